/*
 * Resolves references for .NETCore 5.0. Windows Runtime metadata comes from the Windows 10 kit
 * under Program Files (x86), while short-name lookups are handed to a Net4Resolver built for the
 * framework this library itself targets. Only the kit folder is checked and reported as missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;

using Mono.Cecil;

namespace BcfEditor.Core.Resolver {
    internal class Core50Resolver : IResolver {
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;
        private readonly DirectoryInfo winrtDirField;
        private readonly Net4Resolver netResolverField;

        public Core50Resolver(FrameworkName framework) {
            this.FrameworkName = framework;
            this.missingFrameworkDirectoriesField = new List<DirectoryInfo>();
            var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            this.winrtDirField =
                new DirectoryInfo(Path.Combine(programFiles, "Windows Kits\\10"));
            if (!this.winrtDirField.Exists) {
                this.missingFrameworkDirectoriesField.Add(this.winrtDirField);
            }

            // Uses DefaultFrameworkName rather than the requested framework, so this depends on
            // the attribute on this library's own assembly.
            this.netResolverField = new Net4Resolver(ResolverProvider.DefaultFrameworkName);
        }

        public FrameworkName FrameworkName { get; private set; }

        public FileInfo Resolve(string assemblyShortName) {
            return this.netResolverField.Resolve(assemblyShortName);
        }

        public FileInfo Resolve(AssemblyNameReference assemblyName) {
            if (assemblyName.IsWindowsRuntime) {
                if (!this.winrtDirField.Exists) {
                    return null;
                }

                if (string.Equals(assemblyName.Name, "Windows", StringComparison.InvariantCultureIgnoreCase)) {
                    return this.winrtDirField.GetFiles("UnionMetadata\\Facade\\windows.winmd").FirstOrDefault();
                }

                return this.winrtDirField.GetFiles($"References\\{assemblyName.Name}\\{assemblyName.Version}\\{assemblyName.Name}.winmd").FirstOrDefault();
            }

            return null;
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get { return this.missingFrameworkDirectoriesField; }
        }

        public IEnumerable<FileInfo> LoadDefaults() {
            return new[] {
                Resolve(new AssemblyNameReference("Windows", null) { Attributes = AssemblyAttributes.WindowsRuntime }),
                Resolve("mscorlib")
            };
        }
    }
}
