/*
 * Builds a lookup from C# type-name text to Mono.Cecil TypeDefinitions for the types a project may
 * use, and remembers which business-model library and mscorlib modules were loaded. The
 * constructor first registers the types of every dependency module, then the project module's own
 * types, then scans all modules by assembly name. Lookups go through GetTypeDefinition, and
 * validators read the remembered modules directly or through GetBcfModules.
 */
using Mono.Cecil;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.Core.Types
{
    using Resolver;
    using System.Runtime.CompilerServices;

    public class TypeSystem2
    {
        /// <summary>
        /// Keyed by each type's ToCsCode text; a later registration under the same key replaces the
        /// earlier one, so the project's own types, registered last, win.
        /// </summary>
        private readonly Dictionary<string, TypeDefinition> fullNameRegisterField = new Dictionary<string, TypeDefinition>();

        internal TypeSystem2(ModuleLoaderResult loaded)
        {
            this.ModuleLoaderResult = loaded;

            ModuleDefinition module = loaded.ModuleDefinition;

            foreach (var otherModule in loaded.Modules.Where(m => m != module))
            {
                // Whether this dependency exposes its internal types to the project module decides
                // if they are registered.
                var internalsVisible = BcfAssemblyResolver.InternalsVisible(module, true, otherModule);

                foreach (TypeDefinition def in otherModule.Types)
                {
                    this.Register(def, internalsVisible);
                }
            }

            // The project's own types are registered with internals always visible, unless only
            // dependencies were loaded.
            if (!loaded.DependenciesOnly)
            {
                if(module != null)
                {
                    foreach (TypeDefinition def in module.Types)
                    {
                        this.Register(def, true);
                    }
                }
            }

            foreach(var moduleDef in loaded.Modules)
            {
                if(moduleDef.Assembly.Name.Name == "MelbeBex.BusinessModel")
                {
                    this.BcfCoreModule = moduleDef;
                }

                if (moduleDef.Assembly.Name.Name == "MelbeBex.ViewModel.Forms")
                {
                    this.BcfFormsModule = moduleDef;
                }

                if (moduleDef.Assembly.Name.Name == "MelbeBex.ViewModel.Windows")
                {
                    this.BcfWpfModule = moduleDef;
                }

                // The Windows Runtime variant of mscorlib is skipped; if several modules match one
                // name, the last one in Modules is kept.
                if (moduleDef.Assembly.Name.Name == "mscorlib" && !moduleDef.Assembly.Name.Attributes.HasFlag(AssemblyAttributes.WindowsRuntime))
                {
                    this.MscorlibModule = moduleDef;
                }
            }
        }

        internal Dictionary<string, TypeDefinition> FullNameRegister
        {
            get { return this.fullNameRegisterField; }
        }

        internal TypeDefinition GetTypeDefinition(string csCode)
        {
            TypeDefinition td;

            // The text goes through ResolveAlias before lookup, so it must then equal the ToCsCode
            // form a type was registered under; a miss returns null.
            if (this.FullNameRegister.TryGetValue(csCode.ResolveAlias(), out td))
            {
                return td;
            }

            return null;
        }

        public ModuleLoaderResult ModuleLoaderResult { get; private set; }

        internal ModuleDefinition MscorlibModule { get; private set; }

        internal ModuleDefinition BcfWpfModule { get; private set; }

        internal ModuleDefinition BcfFormsModule { get; private set; }

        internal ModuleDefinition BcfCoreModule { get; private set; }

        internal IEnumerable<ModuleDefinition> GetBcfModules()
        {
            // Fixed order of core, forms, WPF, with missing libraries left out; validators that
            // stop at the first problem report in this order.
            var defs = new [] { this.BcfCoreModule, this.BcfFormsModule, this.BcfWpfModule };

            return defs.Where(m => m != null);
        }

        /// <summary>
        /// A nested type needs matching nested accessibility: with internals visible, public,
        /// internal and protected internal count; otherwise only public does. A top-level type
        /// counts when it is public or when internals are visible.
        /// </summary>
        private void Register(TypeDefinition typeDefinition, bool internals)
        {
            //https://msdn.microsoft.com/de-de/library/vstudio/ms173121(v=vs.100).aspx
            var visible = typeDefinition.IsNested
                ? internals
                    ? typeDefinition.IsNestedPublic || typeDefinition.IsNestedAssembly || typeDefinition.IsNestedFamilyOrAssembly
                    : typeDefinition.IsNestedPublic
                : typeDefinition.IsPublic || internals; 

            if (visible)
            {
                // Compiler-generated types and names starting with '<' are skipped together with
                // everything nested in them, because nested types are reached only through a
                // registered parent.
                if(typeDefinition.CustomAttributes.All(a => a.AttributeType.FullName != typeof(CompilerGeneratedAttribute).FullName) && !typeDefinition.ToString().StartsWith("<"))
                {
                    var csCode = typeDefinition.ToCsCode();

                    this.FullNameRegister[csCode] = typeDefinition;

                    if (typeDefinition.HasNestedTypes)
                    {
                        foreach (TypeDefinition def in typeDefinition.NestedTypes)
                        {
                            this.Register(def, internals);
                        }
                    }
                }
            }
        }
    }
}
