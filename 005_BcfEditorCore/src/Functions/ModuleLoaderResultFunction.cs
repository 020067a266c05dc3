/*
 * Loads a project's assemblies as a business-model function whose result is a ModuleLoaderResult.
 * Compute returns no result when there is no path or loading is disabled. It falls back to the
 * default libraries for the context when the file is missing or one of the known load exceptions
 * is raised. On success it watches the folder of every resolved assembly, so the owner can poll
 * HasChanged to decide when to reload.
 */
namespace BcfEditor.Core.Functions
{
    using MelbeBex.BusinessModel;
    using JetBrains.Annotations;
    using Resolver;
    using Types;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.IO;

    public sealed class ModuleLoaderResultFunction : BcfFunctionBase<ModuleLoaderResult>
    {
        [BcfMandatory]
        public string LocalPath { get; set; }

        [BcfProperty]
        public bool? Disabled { get; set; }

        [BcfMandatory(PreviousResult = true)]
        public ModuleLoaderResult OldResult { get; set; }

        [BcfMandatory]
        public string ContextName { get; set; }

        [BcfProperty]
        public bool ReferencesOnly { get; set; }

        [BcfMandatory]
        public string FrameworkFallback { get; set; }

        public override ModuleLoaderResult Compute()
        {
            if (this.LocalPath == null)
            {
                return null;
            }

            // Only an explicit true disables loading, so null behaves like false.
            if (this.Disabled == true)
            {
                return null;
            }

            if (!File.Exists(this.LocalPath))
            {
                // A missing file yields the default libraries with no Error set, which keeps it
                // distinct from a failed load.
                return this.Fallback();
            }

            try
            {
                var resolver = new BcfAssemblyResolver(this.LocalPath, this.ReferencesOnly, this.FrameworkFallback);

                return new ModuleLoaderResult(resolver)
                {
                    WatchHelper = new WatcherHelper(resolver.ResolvedShortNames.Select(r => new FileInfo(r.Asm.MainModule.FullyQualifiedName)))
                };
            }
            catch (FileResolutionException fRex)
            {
                return this.Fallback(ex: fRex, ex2: "project has no output");
            }
            catch (FileNotFoundException fNFEx)
            {
                return this.Fallback(fNFEx);
            }
            catch (InvalidOperationException iopEx)
            {
                return this.Fallback(iopEx);
            }
            catch (NotSupportedException notSuppEx)
            {
                return this.Fallback(ex: notSuppEx, ex2: "file type not supported");
            }
            catch (BadImageFormatException notValid)
            {
                return this.Fallback(ex: notValid, ex2: "invalid file");
            }
        }

        private ModuleLoaderResult Fallback(Exception ex = null, string ex2 = null)
        {
            var fallbackResult = ModuleLoaderResult.GetDefault(this.ContextName, this.FrameworkFallback);
            if (ex != null)
            {
                fallbackResult.Error = ex;
            }

            if (ex2 != null)
            {
                fallbackResult.Error2 = ex2;
            }

            return fallbackResult;
        }

        public class WatcherHelper
        {
            private DirectoryWatcher[] watchersField;

            public WatcherHelper()
            {
                this.watchersField = EmptyArray<DirectoryWatcher>.Default;
            }

            /// <summary>
            /// Creates one watcher per distinct folder, compared case-insensitively, so several
            /// assemblies in one folder share a single watcher. Files without a directory are
            /// skipped.
            /// </summary>
            public WatcherHelper([NotNull]IEnumerable<FileInfo> files)
            {
                this.watchersField = files.Select(f => f.Directory)
                    .Where(d => d != null)
                    .GroupBy(d => d.FullName.ToLowerInvariant())
                    .Select(d => d.First())
                    .Select(d => new DirectoryWatcher(d)).ToArray();
            }

            public bool HasChanged => this.watchersField.Any(w => w.IsChanged());

            public void Renew()
            {
                // Replaces every watcher with a new one on the same folder. Afterwards HasChanged
                // reflects only what the new watchers detect.
                this.watchersField = this.watchersField.Select(w => new DirectoryWatcher(w.Directory)).ToArray();
            }
        }
    }
}
