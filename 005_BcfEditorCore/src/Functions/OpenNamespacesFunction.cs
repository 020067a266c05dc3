/*
 * Supplies a compiler context. Normally it builds a new one from the type system and the namespace
 * list. When Redirect is true, the given Redirected context is passed through unchanged, and a
 * null Redirect counts as false.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Functions
{
    internal class OpenNamespacesFunction
        : BcfFunctionBase<CompilerContext>
    {
        [BcfMandatory]
        public TypeSystem2 TypeSystem2
        {
            get;
            set;
        }

        [BcfMandatory]
        public string[] Namespaces
        {
            get;
            set;
        }

        [BcfProperty]
        public bool? Redirect
        {
            get;
            set;
        }

        [BcfProperty]
        public CompilerContext Redirected
        {
            get;
            set;
        }

        public override CompilerContext Compute()
        {
            if (this.Redirect.HasValue && this.Redirect.Value)
            {
                return this.Redirected;
            }

            return new CompilerContext(this.TypeSystem2, this.Namespaces);
        }
    }
}
