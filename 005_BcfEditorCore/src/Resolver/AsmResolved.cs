/*
 * Pairs a loaded Cecil assembly with its simple name, captured at construction, which the resolver
 * uses as the case-insensitive cache name; ToString shows that name.
 */
using MelbeBex.BusinessModel;
using JetBrains.Annotations;
using Mono.Cecil;

namespace BcfEditor.Core.Resolver
{
    internal class AsmResolved : IBcfModelObject
    {
        private readonly AssemblyDefinition asmField;
        private readonly string nameField;

        public AsmResolved([NotNull] AssemblyDefinition asm)
        {
            this.asmField = asm;
            this.nameField = asm.Name.Name;
        }

        [NotNull]
        public string Name => this.nameField;

        public AssemblyDefinition Asm => this.asmField;

        /// <inheritdoc />
        public override string ToString()
        {
            return this.Name;
        }
    }
}
