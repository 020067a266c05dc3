/*
 * Locates reference assemblies for a desktop framework target. It searches every installed
 * reference version from 2.0 up to the target version, newest first. The constructor passes the
 * identifier directory to AddSearchDirectoriesWithVersion, which fills the ordered search list or,
 * if that directory is absent, records it as missing. Resolve returns the first matching .dll
 * along that list, so newer versions shadow older ones, and LoadDefaults resolves mscorlib.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using Mono.Cecil;

namespace BcfEditor.Core.Resolver {

    // for Mono, see also http://www.mono-project.com/Library_Resolving_Algorithm

    internal class Net4Resolver : IResolver {

        private readonly List<DirectoryInfo> searchDirectoriesField;
        private readonly List<DirectoryInfo> missingFrameworkDirectoriesField;

        public Net4Resolver(FrameworkName framework) {
            FrameworkName = framework;
            searchDirectoriesField = new List<DirectoryInfo>();
            missingFrameworkDirectoriesField = new List<DirectoryInfo>();

            var programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            var dir = programFilesPath + "\\Reference Assemblies\\Microsoft\\Framework\\" + framework.Identifier;
            //for .NET 3.5 and up:
            AddSearchDirectoriesWithVersion(dir, new Version(2, 0), framework.Version);
        }

        /// <summary>
        /// For each accepted version, its Facades subdirectory is added before the version
        /// directory itself, so facade assemblies take precedence over same-named files beside
        /// them.
        /// </summary>
        private void AddSearchDirectoriesWithVersion(string dir, Version minVersion, Version maxVersion) {
            var dirInfo = new DirectoryInfo(dir);
            if (dirInfo.Exists) {
                // Directory names are parsed after dropping the leading character; names that do
                // not parse are dropped. Example: with v3.0, v3.5, v4.0 and v4.5 installed and
                // target 4.0, the order is v4.0, then v3.5, then v3.0, each preceded by its
                // Facades folder if present.
                foreach (DirectoryInfo versionDir in dirInfo.GetDirectories("v*").Select(d => {
                    Version v;
                    if (!Version.TryParse(d.Name.Substring(1), out v)) {
                        return null;
                    }
                    return v;
                }).Where(v => v != null && v <= maxVersion && v >= minVersion).OrderByDescending(v => v)
                    .Select(v => new DirectoryInfo(Path.Combine(dir, "v" + v)))) {
                    var facadesDir = new DirectoryInfo(Path.Combine(versionDir.FullName, "Facades"));
                    if (facadesDir.Exists) {
                        searchDirectoriesField.Add(facadesDir);
                    }
                    if (versionDir.Exists) {
                        searchDirectoriesField.Add(versionDir);
                    }
                }
                // Returning here skips the missing record. An identifier directory that exists but
                // holds no version in range leaves both lists empty, so Resolve finds nothing and
                // nothing is reported missing.
                return;
            }
            missingFrameworkDirectoriesField.Add(dirInfo);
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
            return Resolve(assemblyName.Name);
        }

        public IEnumerable<DirectoryInfo> MissingFrameworkDirectories {
            get {
                return missingFrameworkDirectoriesField;
            }
        }

        public IEnumerable<FileInfo> LoadDefaults() {
            var mscorlib = Resolve("mscorlib");
            return new[] { mscorlib };
        }
        #endregion methods ///////////////////////////////////////////////

    }

}
