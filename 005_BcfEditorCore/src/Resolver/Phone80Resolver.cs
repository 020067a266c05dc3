/*
 * Finds reference assemblies for Windows Phone 8.0. The framework facade folder under Reference
 * Assemblies supplies dll and winmd files by short name, and the Windows Phone kit's metadata
 * folder supplies Windows Runtime references. Folders that do not exist are recorded in
 * MissingFrameworkDirectories at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;

using Mono.Cecil;

namespace BcfEditor.Core.Resolver {
    internal class Phone80Resolver : IResolver {
        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;
        private readonly DirectoryInfo winrtDirField;

        public Phone80Resolver(FrameworkName framework) {
            this.FrameworkName = framework;
            this.searchDirectoriesField = new List<DirectoryInfo>();
            this.missingFrameworkDirectoriesField = new List<DirectoryInfo>();
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            // For WindowsPhone v8.0 this is Reference
            // Assemblies\Microsoft\Framework\WindowsPhone\v8.0 below Program Files (x86); only an
            // existing folder is searched.
            var facadeDir =
                new DirectoryInfo(Path.Combine(programFiles,
                    $"Reference Assemblies\\Microsoft\\Framework\\{framework.Identifier}\\v{framework.Version}"));
            if (facadeDir.Exists) {
                this.searchDirectoriesField.Add(facadeDir);
            }
            else {
                this.missingFrameworkDirectoriesField.Add(facadeDir);
            }

            // The kit folder is named by the framework version, e.g. Windows Phone
            // Kits\8.0\Windows MetaData.
            this.winrtDirField =
                new DirectoryInfo(Path.Combine(programFiles, $"Windows Phone Kits\\{framework.Version}\\Windows MetaData"));
            if (!this.winrtDirField.Exists) {
                this.missingFrameworkDirectoriesField.Add(this.winrtDirField);
            }
        }

        public FrameworkName FrameworkName { get; private set; }

        private readonly string[] Extensions = { ".dll", ".winmd" };
        public FileInfo Resolve(string assemblyShortName) {
            // Extensions form the outer loop, so a .dll in any search folder wins over a .winmd of
            // the same name; the result is null when neither exists.
            foreach (var ext in this.Extensions) {
                foreach (var searchDir in this.searchDirectoriesField) {
                    var firstOrDefault = searchDir.EnumerateFiles(assemblyShortName + ext).FirstOrDefault();
                    if (firstOrDefault != null) {
                        return firstOrDefault;
                    }
                }
            }
            return null;
        }

        public FileInfo Resolve(AssemblyNameReference assemblyName) {
            // WinRT references bypass the search folders and use only the kit folder, matched by
            // name plus .winmd.
            if (assemblyName.IsWindowsRuntime) {
                return this.winrtDirField.Exists ? this.winrtDirField.GetFiles(assemblyName.Name + ".winmd").FirstOrDefault() : null;
            }

            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get { return this.missingFrameworkDirectoriesField; }
        }

        /// <summary>
        /// Entries come back in this order and are null where their file was not found.
        /// </summary>
        public IEnumerable<FileInfo> LoadDefaults() {
            return new[] {
                Resolve(new AssemblyNameReference("Windows", null) { Attributes = AssemblyAttributes.Retargetable }),
                Resolve("mscorlib")
            };
        }
    }
}
