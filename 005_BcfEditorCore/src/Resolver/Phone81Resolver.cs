/*
 * Uses the same scheme as the Windows Phone 8.0 lookup, but for 8.1 Silverlight. The framework
 * facade folder serves dll lookups by short name, and the Windows Phone Silverlight kit metadata
 * folder serves Windows Runtime references. Missing folders are listed in
 * MissingFrameworkDirectories at construction instead of failing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;

using Mono.Cecil;

namespace BcfEditor.Core.Resolver {
    internal class Phone81Resolver : IResolver {
        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;
        private readonly DirectoryInfo winrtDirField;

        public Phone81Resolver(FrameworkName framework) {
            this.FrameworkName = framework;
            this.searchDirectoriesField = new List<DirectoryInfo>();
            this.missingFrameworkDirectoriesField = new List<DirectoryInfo>();
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            // For example, WindowsPhone v8.1 gives Reference
            // Assemblies\Microsoft\Framework\WindowsPhone\v8.1; only an existing folder is
            // searched.
            var facadeDir =
                new DirectoryInfo(Path.Combine(programFiles,
                    $"Reference Assemblies\\Microsoft\\Framework\\{framework.Identifier}\\v{framework.Version}"));
            if (facadeDir.Exists) {
                this.searchDirectoriesField.Add(facadeDir);
            }
            else {
                this.missingFrameworkDirectoriesField.Add(facadeDir);
            }

            // The folder is named by the framework version, e.g. Windows Phone Silverlight
            // Kits\8.1\Windows Metadata.
            this.winrtDirField =
                new DirectoryInfo(Path.Combine(programFiles, $"Windows Phone Silverlight Kits\\{framework.Version}\\Windows Metadata\\"));
            if (!this.winrtDirField.Exists) {
                this.missingFrameworkDirectoriesField.Add(this.winrtDirField);
            }
        }

        public FrameworkName FrameworkName { get; private set; }

        /// <summary>
        /// Only .dll files are tried, so a winmd is never returned for a short name; the result is
        /// null when nothing is found.
        /// </summary>
        public FileInfo Resolve(string assemblyShortName) {
            foreach (var searchDir in this.searchDirectoriesField) {
                var firstOrDefault = searchDir.EnumerateFiles(assemblyShortName + ".dll").FirstOrDefault();
                if (firstOrDefault != null) {
                    return firstOrDefault;
                }
            }
            return null;
        }

        /// <summary>
        /// WinRT references use the kit folder by name plus .winmd and ignore the version;
        /// everything else goes through the short-name search.
        /// </summary>
        public FileInfo Resolve(AssemblyNameReference assemblyName) {
            if (assemblyName.IsWindowsRuntime) {
                return this.winrtDirField.Exists ? this.winrtDirField.GetFiles(assemblyName.Name + ".winmd").FirstOrDefault() : null;
            }

            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get { return this.missingFrameworkDirectoriesField; }
        }

        /// <summary>
        /// Returns both lookups in order; missing ones appear as null entries.
        /// </summary>
        public IEnumerable<FileInfo> LoadDefaults() {
            return new[] {
                Resolve(new AssemblyNameReference("Windows", null) { Attributes = AssemblyAttributes.Retargetable | AssemblyAttributes.WindowsRuntime }),
                Resolve("mscorlib")
            };
        }
    }
}
