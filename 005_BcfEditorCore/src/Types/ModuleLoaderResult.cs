/*
 * Wraps an assembly resolver as the result of loading a project's assemblies. It exposes the
 * resolved modules, the resolver's error dictionaries and a helper that watches the assembly
 * folders. GetDiagnostics renders all of this as a sectioned text report. GetDefault builds a
 * result from the business-model libraries alone, and the load function falls back to it when a
 * project cannot be loaded.
 */
namespace BcfEditor.Core.Types
{
    using Functions;
    using JetBrains.Annotations;
    using Mono.Cecil;
    using Resolver;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    public sealed class ModuleLoaderResult
    {
        private readonly BcfAssemblyResolver resolverField;

        /// <summary>
        /// The helper starts empty, so a result created here reports no folder changes unless the
        /// caller replaces WatchHelper.
        /// </summary>
        internal ModuleLoaderResult(BcfAssemblyResolver resolver)
        {
            this.WatchHelper = new ModuleLoaderResultFunction.WatcherHelper();
            this.resolverField = resolver;
        }

        [CanBeNull]
        internal ModuleDefinition ModuleDefinition => this.resolverField.RootModule;

        public bool DependenciesOnly => this.resolverField.ReferencesOnly;

        [NotNull]
        internal IEnumerable<ModuleDefinition> Modules => this.Resolver.ResolvedShortNames.Select(a => a.Asm.MainModule).Where(m => m != null);

        /// <summary>
        /// Error and Error2 are set by the fallback path. Error holds the caught exception, and
        /// Error2 holds a short reason.
        /// </summary>
        [CanBeNull]
        public Exception Error { get; set; }

        [CanBeNull]
        public string Error2 { get; set; }

        [NotNull]
        public Dictionary<string, string> AssemblyResolveErrors => this.resolverField.AssemblyResolveErrors;

        [NotNull]
        public Dictionary<string, string> UnresolvableShortNames => this.resolverField.UnresolvableShortNames;

        [NotNull]
        public Dictionary<string, string> UnresolvableCsProj => this.resolverField.UnresolvableCsProj;

        internal BcfAssemblyResolver Resolver => this.resolverField;

        [NotNull]
        public ModuleLoaderResultFunction.WatcherHelper WatchHelper { get; set; }

        /// <summary>
        /// Loaded assemblies and loader errors are sorted by name. The unresolved project files and
        /// assemblies keep dictionary order, and each section after the first is written only when
        /// it has entries.
        /// </summary>
        public string GetDiagnostics()
        {
            var sb = new StringBuilder();
            sb.AppendLine("+++ Loaded Assemblies +++");

            AssemblyDefinition a;
            foreach (var module in this.Modules.OrderBy(m => m.Assembly.Name.Name))
            {
                a = module.Assembly;
                sb.AppendLine($"{a.Name.Name}");
                sb.AppendLine("FullName: " + a.FullName);
                sb.AppendLine("CodeBase: " + a.MainModule.FullyQualifiedName);
                sb.AppendLine();
            }

            if (this.AssemblyResolveErrors.Any())
            {
                sb.AppendLine();
                sb.AppendLine($"+++ Loader Errors +++");
                foreach (var k in this.AssemblyResolveErrors.Keys.OrderBy(k => k))
                {
                   sb.AppendLine($"{this.AssemblyResolveErrors[k]} ({k})");
                }
            }

            if (this.resolverField.UnresolvableCsProj.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine($"+++ Unresolved Project Files +++");

                foreach (var pair in this.resolverField.UnresolvableCsProj)
                {
                   sb.AppendLine($"{pair.Key} - {pair.Value}");
                }
            }

            if (this.resolverField.UnresolvableShortNames.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine($"+++ Unresolved Assemblies +++");

                foreach (var pair in this.resolverField.UnresolvableShortNames)
                {
                    sb.AppendLine($"{pair.Key} - {pair.Value}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Anything other than "WPF" or "Forms", including null, gets only the business-model
        /// assembly.
        /// </summary>
        public static FileInfo[] GetDefaultModules(string context)
        {
            // in relation to design time support:
            // if weird exception rises for paths here, then simple because something went wrong 
            // while building the module loader output, and this because no exception handling is existent
            // for this, because assuming dependency to framework dlls is ok.
            // solution: go to exception at design time, find cause, correct your dialog.
            switch (context)
            {
                case "WPF":
                    return new[]
                    {
                        new FileInfo(typeof(BcfDataSet).Assembly.Location),
                        new FileInfo(typeof(MelbeBex.ViewModel.Windows.BcfViewManager).Assembly.Location)
                    };

                case "Forms":
                    return new[]
                    {
                        new FileInfo(typeof(BcfDataSet).Assembly.Location),
                        new FileInfo(typeof(MelbeBex.ViewModel.Forms.BcfViewManager).Assembly.Location)
                    };

                default:
                    return new[]
                    {
                        new FileInfo(typeof(BcfDataSet).Assembly.Location)
                    };
            }
        }

        public static ModuleLoaderResult GetDefault(string context, string frameworkName = null)
        {
            // A null framework name falls back to the resolver provider's default framework name.
            var resolver = new BcfAssemblyResolver(frameworkName ?? ResolverProvider.DefaultFrameworkName.FullName);
            foreach (var f in GetDefaultModules(context))
            {
                // Each default module is loaded into the same resolver, so the view-model assembly
                // and the business-model assembly share one resolution context.
                resolver.LoadAndRegister(f);
            }

            // No watcher is set up here, so HasChanged on a default result stays false.
            return new ModuleLoaderResult(resolver);
        }
    }
}
