/*
 * Locates reference assemblies for a phone app framework target under the 32-bit Program Files
 * folder. The constructor computes two directories: the framework reference directory, which is
 * searched for .dll files, and a Windows Runtime metadata directory, which is looked up directly.
 * It records every directory that does not exist in MissingFrameworkDirectories. Resolve sends
 * Windows Runtime references to the metadata directory as .winmd files and sends all others
 * through the .dll search list. LoadDefaults resolves the two base assemblies the target needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;

using Mono.Cecil;

namespace BcfEditor.Core.Resolver {

    internal class PhoneApp81Resolver : IResolver {

        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;
        private readonly DirectoryInfo winrtDirField;

        public PhoneApp81Resolver( FrameworkName framework) {
            FrameworkName = framework;
            searchDirectoriesField = new List<DirectoryInfo>();
            missingFrameworkDirectoriesField = new List<DirectoryInfo>();

            String programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            // The directory is searched only if it exists; otherwise it is reported as missing and
            // the search list stays empty, so every short-name Resolve returns null.
            var dir = new DirectoryInfo(Path.Combine(programFilesPath, string.Format("Reference Assemblies\\Microsoft\\Framework\\{0}\\v{1}",
                framework.Identifier, framework.Version)));
            if (dir.Exists) {
                searchDirectoriesField.Add(dir);
            } else {
                missingFrameworkDirectoriesField.Add(dir);
            }
            // Kept in a field even when absent, because Resolve reads it directly for Windows
            // Runtime references; it is never added to the .dll search list.
            winrtDirField = new DirectoryInfo(Path.Combine(programFilesPath, string.Format("Windows Phone Kits\\{0}\\References\\CommonConfiguration\\Neutral",
                framework.Version)));
            if (!winrtDirField.Exists) {
                missingFrameworkDirectoriesField.Add(winrtDirField);
            }
        }

        #region //properties region ///////////////////////////////////////////

        public FrameworkName FrameworkName {
            get;
            private set;
        }
        #endregion properties ///////////////////////////////////////////////

        #region //methods region /////////////////////////////////////////////

        public FileInfo Resolve(string assemblyShortName) {
            foreach (DirectoryInfo directory in searchDirectoriesField) {
                var x = directory.EnumerateFiles(assemblyShortName + ".dll").FirstOrDefault();
                if (x != null) {
                    return x;
                }
            }
            return null;
        }

        public FileInfo Resolve(AssemblyNameReference assemblyName) {
            if (assemblyName.IsWindowsRuntime) {
                // Windows Runtime references are matched by simple name plus .winmd in the
                // metadata directory only; the first match wins.
                return winrtDirField.Exists ? winrtDirField.GetFiles(assemblyName.Name + ".winmd").FirstOrDefault() : null;
            }
            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get {
                return missingFrameworkDirectoriesField;
            }
        }

        public IEnumerable<FileInfo> LoadDefaults() {
            // The result always has two entries, each null when its file is not found; setting the
            // Windows Runtime attribute routes the first lookup to the metadata directory.
            return new[] { 
                Resolve(new AssemblyNameReference("Windows", null){ Attributes = AssemblyAttributes.WindowsRuntime}),
                Resolve("mscorlib") 
            };
        }
        #endregion methods ///////////////////////////////////////////////

    }
}
