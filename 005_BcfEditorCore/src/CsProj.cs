/*
 * Loads a C# or VB project file once and keeps what ProjUtil extracts from it: references,
 * assembly short name, output directories and the newest built assembly. Everything is computed in
 * the constructor. It throws FileResolutionException when the file is missing, is not valid XML or
 * names no assembly, so a constructed instance always has an assembly name. Elements are matched
 * only in the MSBuild 2003 namespace, so a project file without that namespace yields no assembly
 * name and is rejected.
 */
namespace BcfEditor.Core {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using MelbeBex.BusinessModel;
    using JetBrains.Annotations;


    public class CsProj : IBcfModelObject {
        private static readonly string[] AssemblyFileExt = { ".dll", ".exe", ".winmd" };
        private const string Xns = "http://schemas.microsoft.com/developer/msbuild/2003";

        private readonly string fileFullnameField;
        private readonly IEnumerable<IProjectReferenceItem> referencesField;
        private readonly string assemblyShortNameField;
        private readonly DirectoryInfo[] outputDirsField;
        private readonly FileInfo outputFileField;

        // Initialize all readonly fields here
        public CsProj([NotNull] string fileFullname) {
            if (!File.Exists(fileFullname)) {
                throw new FileResolutionException("file '" + fileFullname + "' not found");
            }

            this.fileFullnameField = fileFullname;
            XDocument projXml;
            try {
                projXml = XDocument.Load(fileFullname);
            }
            catch (Exception ex) {
                throw new FileResolutionException("file '" + fileFullname + "' invalid", ex);
            }

            XNamespace ns = Xns;
            // Passing the stored path as the anchor makes reference and output paths absolute
            // relative to the project file.
            this.referencesField = ProjUtil.GetProjReferences(projXml, ns, this.FileFullname);
            this.assemblyShortNameField = ProjUtil.GetProjectAssemblyShortName(projXml, ns);
            if (this.assemblyShortNameField == null) {
                throw new FileResolutionException("file '" + fileFullname + "' has no output");
            }

            this.outputDirsField = ProjUtil.GetOutputDirs(projXml, ns, this.FileFullname);
            if (this.outputDirsField == null) {
                throw new FileResolutionException("file '" + fileFullname + "' has no output directories");
            }

            // This must run last, because GetAllOutput reads both the assembly name and the output
            // directories set above.
            this.outputFileField = this.GetNewestOutput();
        }

        [NotNull]
        public string AssemblyShortName {
            get { return this.assemblyShortNameField; }
        }

        [CanBeNull]
        public FileInfo OutputFile {
            get { return this.outputFileField; }
        }

        [NotNull]
        public IEnumerable<IProjectReferenceItem> References {
            get { return this.referencesField; }
        }

        private FileInfo GetNewestOutput() {
            var allOutput = GetAllOutput();

            // Picks the most recently written candidate across all directories and extensions; the
            // result is null when nothing has been built yet.
            var fileInfo = allOutput.OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
            return fileInfo;
        }

        public List<FileInfo> GetAllOutput() {
            var allOutput = new List<FileInfo>();

            // Directories that do not exist are skipped. A file named exactly AssemblyShortName
            // plus an extension is taken, so Foo.dll and Foo.exe in one folder both count.
            foreach (var dir in this.outputDirsField) {
                if (!dir.Exists) {
                    continue;
                }

                foreach (var ext in AssemblyFileExt) {
                    var outputFiles = dir.GetFiles(this.AssemblyShortName + ext);
                    if (outputFiles.Length > 0) {
                        allOutput.Add(outputFiles[0]);
                    }
                }
            }

            return allOutput;
        }

        string IBcfModelObject.Name {
            get { return this.FileFullname; }
        }

        public string FileFullname {
            get { return this.fileFullnameField; }
        }

        public override string ToString() {
            return this.FileFullname;
        }
    }
}
