/*
 * Finds reference assemblies for .NETCore 4.5.1 on disk: plain assemblies come from the framework
 * reference folder under Program Files (x86), and Windows Runtime metadata comes from the Windows
 * 8.1 kit. Both folders are probed once in the constructor. Absent ones are listed in
 * MissingFrameworkDirectories instead of throwing, so callers can report them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;

using Mono.Cecil;

namespace BcfEditor.Core.Resolver {
    internal class Core451Resolver : IResolver {
        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;
        private readonly DirectoryInfo winrtDirField;

        public Core451Resolver(FrameworkName framework) {
            this.FrameworkName = framework;
            this.searchDirectoriesField = new List<DirectoryInfo>();
            this.missingFrameworkDirectoriesField = new List<DirectoryInfo>();
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            // The folder is built from the framework name, e.g. .NETCore v4.5.1 gives Reference
            // Assemblies\Microsoft\Framework\.NETCore\v4.5.1; it is searched only if it exists.
            var coreExpDir = new DirectoryInfo(Path.Combine(programFiles,
                $"Reference Assemblies\\Microsoft\\Framework\\{framework.Identifier}\\v{framework.Version}"));
            if (coreExpDir.Exists) {
                this.searchDirectoriesField.Add(coreExpDir);
            }
            else {
                this.missingFrameworkDirectoriesField.Add(coreExpDir);
            }

            this.winrtDirField =
                new DirectoryInfo(Path.Combine(programFiles, "Windows Kits\\8.1\\References\\CommonConfiguration\\Neutral"));
            if (!this.winrtDirField.Exists) {
                this.missingFrameworkDirectoriesField.Add(this.winrtDirField);
            }
        }

        public FrameworkName FrameworkName { get; private set; }

        /// <summary>
        /// Looks for exactly the short name plus .dll, so a winmd is never found here; the result
        /// is null when no search folder holds the file.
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

        public FileInfo Resolve(AssemblyNameReference assemblyName) {
            // Windows Runtime references go straight to the kit folder by name plus .winmd. Other
            // references fall back to the short-name search, which ignores the version.
            if (assemblyName.IsWindowsRuntime) {
                return this.winrtDirField.Exists ? this.winrtDirField.GetFiles(assemblyName.Name + ".winmd").FirstOrDefault() : null;
            }

            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get { return this.missingFrameworkDirectoriesField; }
        }

        /// <summary>
        /// Returns both lookups in this order; an entry is null where its file was not found.
        /// </summary>
        public IEnumerable<FileInfo> LoadDefaults() {
            return new[] {
                Resolve(new AssemblyNameReference("Windows", null) { Attributes = AssemblyAttributes.WindowsRuntime }),
                Resolve("mscorlib")
            };
        }
    }
}
