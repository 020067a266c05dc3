/*
 * Locates reference assemblies for a portable library target under the 32-bit Program Files
 * reference folder. The constructor builds the versioned framework directory and its profile
 * subdirectory, then adds each one that exists to an ordered search list and records the others as
 * missing. Resolve returns the first matching .dll in that order, and LoadDefaults resolves only
 * mscorlib.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using Mono.Cecil;

namespace BcfEditor.Core.Resolver {

    // for Mono, see also http://www.mono-project.com/Library_Resolving_Algorithm

    internal class Portable4Resolver : IResolver {

        /// <summary>
        /// Order matters: the profile directory is added before the framework directory, so a
        /// same-named assembly in the profile wins.
        /// </summary>
        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;

        public Portable4Resolver(FrameworkName framework) {
            FrameworkName = framework;
            searchDirectoriesField = new List<DirectoryInfo>();
            missingFrameworkDirectoriesField = new List<DirectoryInfo>();

            var programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var dir = new DirectoryInfo(programFilesPath + "\\Reference Assemblies\\Microsoft\\Framework\\" +
                         framework.Identifier + "\\v" + framework.Version);
            // Example: identifier .NETPortable, version 4.0 and profile Profile47 give the
            // subdirectory ...\.NETPortable\v4.0\Profile\Profile47 under the framework directory.
            var profileDir = new DirectoryInfo(dir.FullName + "\\Profile\\" + framework.Profile);
            if (profileDir.Exists) {
                searchDirectoriesField.Add(profileDir);
            } else {
                missingFrameworkDirectoriesField.Add(profileDir);
            }
            if (dir.Exists) {
                searchDirectoriesField.Add(dir);
            } else {
                missingFrameworkDirectoriesField.Add(dir);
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
            // No Windows Runtime handling here; every reference is matched only by its simple name
            // against .dll files.
            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get {
                return missingFrameworkDirectoriesField;
            }
        }

        public IEnumerable<FileInfo> LoadDefaults() {
            // The single entry is null when mscorlib is in none of the search directories.
            var mscorlib = Resolve("mscorlib");
            return new[] { mscorlib };
        }
        #endregion methods ///////////////////////////////////////////////

    }
}
