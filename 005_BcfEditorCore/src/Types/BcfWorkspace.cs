/*
 * Builds a Roslyn AdhocWorkspace from up to four project files named by a BcfWorkspaceSetup, then
 * compiles the root projects to collect their warnings and errors. Each project file is read
 * twice: through CsProj for its references, and as XML for its Compile items. LoadProject recurses
 * into project references and shares the loadedProjects map, so each full path becomes one
 * ProjectId. ResolveAssembly finds each library from its hint path or a fixed list of folders. The
 * constructor does all the work, so the public properties are final once it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// The user's C# projects, loaded once from the project files of a BcfWorkspaceSetup: the
    /// references and project references CsProj reads, and the C# files the project compiles. A
    /// project file named twice is loaded once, so the data set project may be the core project.
    /// Load failures go to Errors; the compiler's warnings and errors of the loaded projects go to
    /// Diagnostics.
    /// </summary>
    public class BcfWorkspace {
        /// <summary>
        /// MSBuild namespace the Compile elements are matched in; a project file whose elements
        /// carry no namespace yields no documents.
        /// </summary>
        private const string Xns = "http://schemas.microsoft.com/developer/msbuild/2003";

        /// <summary>
        /// Maps a full project path to its ProjectId, ignoring case. An entry is added before its
        /// project reaches the workspace.
        /// </summary>
        private readonly Dictionary<string, ProjectId> loadedProjects = new Dictionary<string, ProjectId>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The solution is read only after all four loads, because each AddProject replaces
        /// Workspace.CurrentSolution. Compiling through Result blocks until every compilation is
        /// built. A null setup loads nothing and leaves all four projects null.
        /// </summary>
        public BcfWorkspace(BcfWorkspaceSetup setup) {
            Setup = setup;
            Workspace = new AdhocWorkspace();

            var coreId = LoadProject(setup?.CoreProjectFileFullname);
            var dataSetId = LoadProject(setup?.DataSetProjectFileFullname);
            var formsId = LoadProject(setup?.FormsProjectFileFullname);
            var wpfId = LoadProject(setup?.WpfProjectFileFullname);

            var solution = Workspace.CurrentSolution;
            CoreProject = coreId == null ? null : solution.GetProject(coreId);
            DataSetProject = dataSetId == null ? null : solution.GetProject(dataSetId);
            FormsProject = formsId == null ? null : solution.GetProject(formsId);
            WpfProject = wpfId == null ? null : solution.GetProject(wpfId);

            // Distinct drops a Project that fills two roles, so it is compiled once. A project
            // reached only through a project reference is not compiled here, and its diagnostics
            // are left out.
            foreach (var project in new[] { CoreProject, DataSetProject, FormsProject, WpfProject }.Where(p => p != null).Distinct()) {
                var compilation = project.GetCompilationAsync().Result;
                // Severity Warning or higher keeps warnings and errors and drops hidden and info
                // entries.
                Diagnostics.AddRange(compilation.GetDiagnostics().Where(d => d.Severity >= DiagnosticSeverity.Warning));
            }
        }

        public BcfWorkspaceSetup Setup { get; }

        public AdhocWorkspace Workspace { get; }

        /// <summary>
        /// Null when the setup names no file for this role or the file failed to load.
        /// </summary>
        public Project CoreProject { get; }

        public Project DataSetProject { get; }

        public Project FormsProject { get; }

        public Project WpfProject { get; }

        /// <summary>Project files or references that could not be loaded.</summary>
        public IList<string> Errors { get; } = new List<string>();

        public List<Diagnostic> Diagnostics { get; } = new List<Diagnostic>();

        /// <summary>
        /// Returns null for a null or empty path or a FileResolutionException. A path already in
        /// loadedProjects returns its id at once, even while that project is still loading higher
        /// up the recursion.
        /// </summary>
        private ProjectId LoadProject(string projectFileFullname) {
            if (string.IsNullOrEmpty(projectFileFullname)) {
                return null;
            }

            var fullname = Path.GetFullPath(projectFileFullname);
            if (loadedProjects.TryGetValue(fullname, out var loadedId)) {
                return loadedId;
            }

            CsProj csProj;
            XDocument projXml;
            try {
                // Only FileResolutionException becomes an entry in Errors. The failed path is not
                // recorded, so a second mention of it tries again.
                csProj = new CsProj(fullname);
                projXml = XDocument.Load(fullname);
            }
            catch (FileResolutionException ex) {
                Errors.Add(ex.Message);
                return null;
            }

            // Registered before the references are followed, so a project that refers back to
            // this one ends there.
            var id = ProjectId.CreateNewId(fullname);
            loadedProjects[fullname] = id;

            var projectDir = Path.GetDirectoryName(fullname);
            var metadataReferences = new List<MetadataReference>();
            var projectReferences = new List<ProjectReference>();
            var referencedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var reference in csProj.References) {
                if (reference is ProjectRef projectRef) {
                    var referencedId = LoadProject(projectRef.ProjectFileFullname);
                    // ContainsProject is false for a project that is registered but still loading.
                    // In a cycle A to B to A, B's reference back to A is dropped, since A reaches
                    // the workspace only after B returns.
                    if (referencedId != null && Workspace.CurrentSolution.ContainsProject(referencedId)) {
                        projectReferences.Add(new ProjectReference(referencedId));
                    }
                } else if (reference is LibRef libRef && referencedNames.Add(libRef.AssemblyShortName)) {
                    var file = ResolveAssembly(libRef.AssemblyShortName, libRef.HintPath, projectDir);
                    if (file == null) {
                        Errors.Add($"{csProj.AssemblyShortName}: reference '{libRef.AssemblyShortName}' not found");
                    } else {
                        metadataReferences.Add(MetadataReference.CreateFromFile(file));
                    }
                }
            }

            // mscorlib, and the facades the referenced assemblies may be built against.
            foreach (var implicitReference in new[] { "mscorlib", "netstandard", "System.Runtime" }) {
                // Skipped when the project already listed the name. An implicit reference that is
                // not found is left out without an entry in Errors.
                if (referencedNames.Add(implicitReference)) {
                    var file = ResolveAssembly(implicitReference, null, projectDir);
                    if (file != null) {
                        metadataReferences.Add(MetadataReference.CreateFromFile(file));
                    }
                }
            }

            var documents = new List<DocumentInfo>();
            XNamespace ns = Xns;
            foreach (var include in projXml.Descendants(ns + "Compile").Select(e => e.Attribute("Include")?.Value).Where(v => !string.IsNullOrEmpty(v))) {
                // Backslashes in Include are turned into this platform's separator before the path
                // is resolved against the project file.
                var file = ProjUtil.MakeAbsolutePath(include.Replace('\\', Path.DirectorySeparatorChar), fullname);
                if (!File.Exists(file)) {
                    Errors.Add($"{csProj.AssemblyShortName}: file '{include}' not found");
                    continue;
                }

                // The file is read whole at load time, so the document is a snapshot and later
                // changes on disk do not reach this workspace.
                documents.Add(DocumentInfo.Create(DocumentId.CreateNewId(id, file), Path.GetFileName(file), filePath: file,
                    loader: TextLoader.From(TextAndVersion.Create(SourceText.From(File.ReadAllText(file), Encoding.UTF8), VersionStamp.Create(), file))));
            }

            // Every project compiles as a library with the latest language version, whatever the
            // project file sets.
            var projectInfo = ProjectInfo.Create(id, VersionStamp.Create(), Path.GetFileNameWithoutExtension(fullname), csProj.AssemblyShortName, LanguageNames.CSharp,
                filePath: fullname,
                compilationOptions: new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary),
                parseOptions: new CSharpParseOptions(LanguageVersion.Latest),
                documents: documents,
                projectReferences: projectReferences,
                metadataReferences: metadataReferences);
            Workspace.AddProject(projectInfo);
            return id;
        }

        /// <summary>
        /// The hint path first, then the framework the editor runs on (with its facades and WPF
        /// folders), then the project's folder and the editor's own folder.
        /// </summary>
        private static string ResolveAssembly(string assemblyShortName, string hintPath, string projectDir) {
            if (!string.IsNullOrEmpty(hintPath) && File.Exists(hintPath)) {
                return hintPath;
            }

            var frameworkDir = Path.GetDirectoryName(typeof(object).Assembly.Location);
            var dirs = new[] {
                frameworkDir,
                Path.Combine(frameworkDir, "Facades"),
                Path.Combine(frameworkDir, "WPF"),
                projectDir,
                Util.AssemblyDirectory
            };
            // The first folder holding the name plus .dll wins. For System.Xaml with no hint path,
            // the framework folder is tried, then Facades, then WPF, then the project and editor
            // folders; if none has it, the result is null.
            foreach (var dir in dirs) {
                var file = Path.Combine(dir, assemblyShortName + ".dll");
                if (File.Exists(file)) {
                    return file;
                }
            }

            return null;
        }
    }
}
