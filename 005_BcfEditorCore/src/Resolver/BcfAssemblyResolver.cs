/*
 * Finds and loads, with Mono.Cecil, the assemblies that a compiled module or a C#/VB project file
 * depends on, and keeps every loaded assembly in one case-insensitive short-name cache. The file
 * constructor reads the project graph, picks the target framework from the root module's
 * TargetFrameworkAttribute or a fallback, loads that framework's defaults, then walks the
 * references. Each lookup tries the cache, the known failures, the framework resolver, project
 * outputs and hint paths, and last Cecil's default resolver. Modules are read with this instance
 * as their resolver, so references Cecil meets later come back through the same cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using JetBrains.Annotations;
using Mono.Cecil;

namespace BcfEditor.Core.Resolver
{
    internal class BcfAssemblyResolver : IAssemblyResolver
    {
        /// root module of loaded assembly structure
        internal readonly ModuleDefinition RootModule;

        /// indicate if the system itself is referenced
        internal readonly bool ReferencesOnly;

        /// resolving the right framework to provide the default assemblies
        internal readonly IResolver FrameworkResolver;

        /// <summary>
        /// Full paths of the framework directories that the framework resolver reports as missing,
        /// for showing to the user.
        /// </summary>
        internal IEnumerable<string> MissingFrameWorkDirs => this.FrameworkResolver.MissingFrameworkDirectories.Select(d => d.FullName);

        /// <summary>
        ///     indicates that fallback to other then requested framework was needed
        /// </summary>
        public bool FrameworkFallback { get; private set; }

        /// The resolved target framework
        public FrameworkName TargetFramework => this.FrameworkResolver.FrameworkName;

        /// <summary>
        ///     Maps shortnames to loaded definitions,
        ///     so the have certainly to be loaded
        /// </summary>
        internal readonly CaseInsensitiveKeyedCollection<AsmResolved> ResolvedShortNames = new CaseInsensitiveKeyedCollection<AsmResolved>();

        /// <summary>
        ///     key:shortname,value:error diag
        /// </summary>
        internal readonly Dictionary<string, string> UnresolvableShortNames = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// contains loaded/resolved cs-project descriptions
        internal readonly CaseInsensitiveKeyedCollection<CsProj> ResolvedCsProj = new CaseInsensitiveKeyedCollection<CsProj>();

        /// unresolved references get stored here, they wont be available 
        internal readonly Dictionary<string, string> UnresolvableCsProj = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Filled only by ResolveReferences, keyed by reference short name; the indexer overwrites,
        /// so a name keeps only its latest message.
        /// </summary>
        internal readonly Dictionary<string, string> AssemblyResolveErrors = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// the wrapped cecil assemblyresolver (default)
        private readonly BaseAssemblyResolver AR = new DefaultAssemblyResolver();

        /// <summary>
        /// Framework default assemblies loaded by RegisterDefaults; the constructor uses this list
        /// to keep defaults out of the transitive reference walk.
        /// </summary>
        private readonly List<AssemblyDefinition> DefaultAssemblies = new List<AssemblyDefinition>();

        /// initialize the resolver for the provided target framework 
        ///     
        /// <param name="frameworkName">framework name to use, ie netcoreapp1.0, if no framework name is provided fall back to the default framework</param>
        public BcfAssemblyResolver(string frameworkName)
        {
            // DefaultAssemblyResolver starts with its own search directories, so clearing them
            // leaves only the directories this class adds later.
            this.ClearSeachDirectories();
            // A null name falls back to the default framework; an unknown one makes
            // FromFrameworkName return null, which the next line replaces with the default
            // resolver.
            var frameworkModel = frameworkName ?? ResolverProvider.DefaultFrameworkName.FullName;
            this.FrameworkResolver = ResolverProvider.FromFrameworkName(new FrameworkName(frameworkModel)) ?? ResolverProvider.FromFrameworkName(ResolverProvider.DefaultFrameworkName);
            this.RegisterDefaults();
            // This constructor has no root module, so only references are ever reported.
            this.ReferencesOnly = true;
        }

        /// <summary>
        ///     initialize the resolver for the provided target file
        ///     if its c# project only default references, otherwise they are also resolved
        ///     if its an assembly, the reference are resolved
        /// </summary>
        /// <param name="fileFullname">file to find assembly references/load them up (must be: ".dll", ".exe", ".winmd", ".csproj" or ".vbproj")</param>
        /// <param name="referencesOnly">state if the file itself is part of the returned assemblies</param>
        /// <param name="frameworkNameFallback">framework name to use, is only honored if not attribute is discovered</param>
        public BcfAssemblyResolver([NotNull] string fileFullname, bool referencesOnly, string frameworkNameFallback)
        {
            // load project structure
            var csProj = this.ResolveProjectStucture(fileFullname);
            // The module read here is used only to read the target framework attribute, because
            // FrameworkResolver does not exist yet; for a project file it is the project's output,
            // or null when the project has no output file.
            var rootModule = this.ResolveRootProject(fileFullname);
            // resolve target framework
            var rootFrameWorkName = BcfAssemblyResolver.ReadFrameworkName(rootModule, string.IsNullOrWhiteSpace(frameworkNameFallback) ? ResolverProvider.DefaultFrameworkName.FullName : frameworkNameFallback);
            this.FrameworkResolver = ResolverProvider.FromFrameworkName(new FrameworkName(rootFrameWorkName)) ?? ResolverProvider.FromFrameworkName(ResolverProvider.DefaultFrameworkName);
            // Defaults must be loaded and cached before any reference walk, so that framework
            // names resolve from the cache first.
            this.RegisterDefaults();
            // provide project directories to resolver
            this.ClearSeachDirectories();
            if (rootModule != null)
            {
                // The root is read again with this instance as its resolver, so any reference
                // Cecil follows from it lands in the shared cache.
                this.RootModule = ModuleDefinition.ReadModule(rootModule.FullyQualifiedName, new ReaderParameters {AssemblyResolver = this});
                this.AddSeachDirectory(this.RootModule.Assembly);
                // The root's folder was added just before, so sibling files next to the root can
                // be found by the default resolver too.
                this.ResolveReferences(this.RootModule);
            }
            else
            {
                // no rootmodule detected, only work with the csproj file
                this.ReferencesOnly = true;
                // Without a compiled root, the project file's folder is the only search directory
                // and its references are resolved directly.
                var info = new FileInfo(fileFullname);
                if (info.Directory != null) this.AR.AddSearchDirectory(info.Directory.FullName);
                if (csProj != null) this.ResolveProjectReferences(csProj, true);
            }
            if (this.ResolvedCsProj.Any())
            {
                // Iterates a snapshot, because resolving projects adds more projects to
                // ResolvedCsProj during the loop.
                foreach (var proj in this.ResolvedCsProj.ToArray())
                {
                    // resolve root assemblies from projects, if not processed already
                    if (proj.OutputFile != null &&
                        !proj.OutputFile.Extension.ToLowerInvariant().EndsWith("proj") &&
                        proj != csProj &&
                        this.ShouldResolveProject(proj.AssemblyShortName)) Resolve(proj.AssemblyShortName);
                    // Each project's library and project references are resolved here, one project
                    // level deep.
                    this.ResolveProjectReferences(proj, true);
                }
            }
            else
            {
                //add default assemblies
                foreach (var asm in this.ResolvedShortNames
                    .Where(r => r.Asm.Name.IsWindowsRuntime || this.DefaultAssemblies.All(da => da != r.Asm))
                    .ToArray())
                foreach (var reference in asm.Asm.MainModule.AssemblyReferences) this.ResolveSave(reference);
            }

            // Stays true once set by the project-only branch; otherwise takes the caller's value,
            // e.g. a root module with referencesOnly false gives false.
            this.ReferencesOnly = this.ReferencesOnly ? true : referencesOnly;
        }

        /// <summary>
        ///     registers the default asms in the resolver for the selected frameworks
        ///     default assemblies are all entries of the resolved storage
        /// </summary>
        private void RegisterDefaults()
        {
            foreach (var corelib in this.FrameworkResolver.LoadDefaults())
            {
                // Defaults whose files are absent on this machine are skipped rather than failing
                // construction.
                if (corelib == null || !corelib.Exists) continue;
                this.DefaultAssemblies.Add(this.LoadAndRegister(corelib));
            }
        }

        /// loads the assembly from the file and registers it in the index
        internal AssemblyDefinition LoadAndRegister(FileInfo file)
        {
            // Reading with this instance as the resolver keeps the loaded module's own later
            // reference lookups inside this cache; a missing or invalid file throws to the caller.
            var module = ModuleDefinition.ReadModule(file.FullName, new ReaderParameters {AssemblyResolver = this});
            this.Register(module.Assembly);
            return module.Assembly;
        }

        private void ResolveSave(AssemblyNameReference reference)
        {
            try
            {
                // Any exception is swallowed and nothing is recorded here, so the name stays
                // unresolved and may be tried again later.
                this.Resolve(reference);
            }
            catch
            {//still missing
            }
        }

        /// register the assembly in the index
        public void Register(AssemblyDefinition asm) { this.ResolvedShortNames.Add(new AsmResolved(asm)); }

        public void ClearSeachDirectories()
        {
            BcfAssemblyResolver.ClearSeachDirectories(this.AR);
        }

        /// <summary>
        ///     Clears the directory search list.
        /// </summary>
        private static void ClearSeachDirectories(BaseAssemblyResolver resolver)
        {
            // Removes every directory, including those added by earlier calls, so repeated calls
            // leave an empty list.
            foreach (var directory in resolver.GetSearchDirectories())
                resolver.RemoveSearchDirectory(directory);
        }

        /// <param name="asm">Add the directory of the main module of an assembly to the search list.</param>
        public void AddSeachDirectory(AssemblyDefinition asm)
        {
            // Modules read from memory have no file name, so no directory is added for them.
            if (!string.IsNullOrEmpty(asm.MainModule.FullyQualifiedName))
                this.AR.AddSearchDirectory(new FileInfo(asm.MainModule.FullyQualifiedName).DirectoryName);
        }

        /// <param name="module">triggers a resolution of the framework targeted by an assembly</param>
        /// <param name="fallback">fallback resolving if root is not resolveable</param>
        /// <returns>The framework name of an assembly or <paramref name="fallback"/> if the attribute is not present</returns>
        public static string ReadFrameworkName(ModuleDefinition module, string fallback)
        {
            if (module != null)
            {
                // Matched by full type name text, because the attribute type comes from the read
                // metadata, not from a loaded runtime type.
                var attr = module.Assembly.CustomAttributes.FirstOrDefault(a =>
                    a.AttributeType.ToString() == typeof(TargetFrameworkAttribute).ToString());
                // The first constructor argument holds the framework string, for example
                // ".NETFramework,Version=v4.6".
                if (attr != null) return attr.ConstructorArguments[0].Value.ToString();
            }

            return fallback;
        }

        /// <param name="name">resolves the name provided as argument</param>
        [CanBeNull]
        public AssemblyDefinition Resolve(AssemblyNameReference name)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            // TargetFramework reads through FrameworkResolver, so this holds only once a framework
            // was chosen.
            if (this.TargetFramework == null)
                throw new InvalidOperationException("TargetFramework not specified");

            AssemblyDefinition assembly = null;

            // Cache lookup is by short name only, so any version of a name returns the first
            // assembly loaded under it.
            assembly = this.FromResolved(name);
            if (assembly != null) return assembly;
            // Names that failed before are answered with null at once instead of probing the disk
            // again.
            if (this.UnresolvableShortNames.ContainsKey(name.Name))
                return null;

            // The framework resolver only returns a file; loading it also registers it, so the
            // next lookup hits the cache.
            var framworkReference = this.FrameworkResolver.Resolve(name);
            if (framworkReference != null)
            {
                assembly = this.LoadAndRegister(framworkReference);
                if (assembly != null) return assembly;
            }

            // Assemblies built for .NET Core reference System.Private.CoreLib; here it maps to the
            // already cached mscorlib, giving null if that was never loaded.
            if (string.Equals(name.Name, "System.Private.CoreLib", StringComparison.InvariantCultureIgnoreCase))
                return this.FromResolved(new AssemblyNameReference("mscorlib", null));

            try
            {
                // Last disk probe: Cecil's default resolver over the search directories added in
                // this class; its result is cached like the others.
                assembly = this.AR.Resolve(name, new ReaderParameters {AssemblyResolver = this});
                this.Register(assembly);
                return assembly;
            }
            catch (AssemblyResolutionException)
            {
                // On failure, a loaded project producing this assembly is tried; if none does, the
                // original resolution exception is rethrown and no failure is recorded.
                assembly = this.FromProjectReferences(name);
                if (assembly == null) throw;
                return assembly;
            }
        }

        /// scan all cs proj references under resolved projects
        ///
        [CanBeNull]
        private object FromAnyProjectReferences(AssemblyNameReference name)
        {
            // Picks the first loaded project that has a library reference of this short name with
            // a hint path.
            var csProj = this.ResolvedCsProj.FirstOrDefault(p =>
                p.References.OfType<LibRef>().Any(r =>
                    string.Equals(r.AssemblyShortName, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    !string.IsNullOrEmpty(r.HintPath)));
            if (csProj == null) return null;

            var r2 = csProj.References.OfType<LibRef>().First(r =>
                string.Equals(r.AssemblyShortName, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                !string.IsNullOrEmpty(r.HintPath));
            // The library is resolved against the project that declared it, so that project's
            // output folder is probed before the hint path.
            return this.Resolve(r2, csProj.OutputFile);
        }

        /// <returns>file: returns the assembly by loading the project definitions from the referenced source and resolving the projects root output </returns>
        [CanBeNull]
        private AssemblyDefinition FromProjectReferences(AssemblyNameReference name)
        {
            // Finds a loaded project whose output assembly has this short name.
            var project = this.ResolvedCsProj.FirstOrDefault(p => string.Equals(p.AssemblyShortName, name.Name, StringComparison.InvariantCultureIgnoreCase));
            if (project == null) return null;
            // An assembly already cached or already marked as failed yields null here, leaving the
            // caller to use its other routes.
            if (this.ShouldResolveAssembly(project.AssemblyShortName))
            {
                if (project.OutputFile == null)
                {
                    // Recording the failure stops later lookups of this name from reaching the
                    // project again.
                    this.UnresolvableShortNames.Add(name.Name, $"project '{project.FileFullname}' output not found");
                    return null;
                }
                return this.LoadAndRegister(project.OutputFile);
            }

            return null;
        }

        /// <summary>first resolving attempt to find the root module to start with</summary>
        /// <param name="fileFullname">filename to load, if its a project file, an additonal output_file-entry must be present</param>
        [CanBeNull]
        public ModuleDefinition ResolveRootProject([NotNull] string fileFullname)
        {
            var ext = Path.GetExtension(fileFullname).ToLowerInvariant();
            // Compiled files are read directly; project files are read only through their output
            // file.
            if (ext == ".dll" || ext == ".exe" || ext == ".winmd")
            {
                //no resolver assigned by intention
                var reader = ModuleDefinition.ReadModule(fileFullname);
                return reader;
            }

            if (ext == ".csproj" || ext == ".vbproj")
            {
                var proj = new CsProj(fileFullname);
                ModuleDefinition mod = null;
                // A project without an output file gives a null module, which switches the
                // constructor to project-only mode.
                if (proj.OutputFile != null) mod = ModuleDefinition.ReadModule(proj.OutputFile.FullName);
                return mod;
            }
            // Any other extension is rejected, which ends construction with this exception.
            throw new NotSupportedException("file type not supported");
        }

        /// <summary>
        /// Loads a project file and, recursively, every project it references, caching each by full
        /// path; other extensions give null.
        /// </summary>
        [CanBeNull]
        private CsProj ResolveProjectStucture([NotNull] string fileFullname)
        {
            var ext = Path.GetExtension(fileFullname).ToLowerInvariant();
            if (ext == ".csproj" || ext == ".vbproj")
            {
                // Cached projects are returned as they are; because a project is added before its
                // references are walked, cyclic project references stop here instead of recursing
                // forever.
                if (this.ResolvedCsProj.Contains(fileFullname)) return this.ResolvedCsProj[fileFullname];
                CsProj proj;
                try
                {
                    proj = new CsProj(fileFullname);
                }
                catch (Exception ex)
                {
                    // A project that cannot be parsed is recorded by path with its message, and
                    // the caller gets null.
                    this.UnresolvableCsProj[fileFullname] = ex.Message;
                    return null;
                }
                this.ResolvedCsProj.Add(proj);
                //referenced projects as well
                foreach (var reference in proj.References.OfType<ProjectRef>()) this.ResolveProjectStucture(reference.ProjectFileFullname);
                return proj;
            }
            return null;
        }

        /// <summary>
        /// Library references are resolved against this project's output folder; project references
        /// are loaded, and with the flag set their library references too.
        /// </summary>
        private void ResolveProjectReferences([NotNull] CsProj proj, bool resolveReferences)
        {
            foreach (var r in proj.References.OfType<LibRef>()) this.Resolve(r, proj.OutputFile);

            foreach (var r in proj.References.OfType<ProjectRef>())
                this.Resolve(r, resolveReferences);
        }

        /// <param name="proj">the project reference to add to the resolver(with or without root dll)</param>
        private void Resolve(ProjectRef proj, bool resolveReferences)
        {
            //assembly is not resolved, but project specified, try to resolve the project
            if (!this.ShouldResolveProject(proj.ProjectFileFullname))
                return;
            // A project that cannot be loaded is recorded by path with its message, and the walk
            // goes on.
            try
            {
                var project = new CsProj(proj.ProjectFileFullname);
                this.ResolvedCsProj.Add(project);
                if (resolveReferences)
                    this.ResolveProjectReferences(project, false);
            }
            catch (Exception ex)
            {
                this.UnresolvableCsProj.Add(proj.ProjectFileFullname, ex.Message);
            }
        }

        /// <summary>
        /// False for an empty name, an already cached assembly or a name that failed before; true
        /// means a lookup is still worth doing.
        /// </summary>
        private bool ShouldResolveAssembly(string asmShortName)
        {
            if (string.IsNullOrEmpty(asmShortName)) return false;
            if (this.ResolvedShortNames.Contains(asmShortName))
                return false;
            if (this.UnresolvableShortNames.ContainsKey(asmShortName))
                return false;
            return true;
        }

        /// <summary>
        /// The same rule as ShouldResolveAssembly, applied to project file paths.
        /// </summary>
        private bool ShouldResolveProject(string fileFullname)
        {
            if (string.IsNullOrEmpty(fileFullname)) return false;
            if (this.ResolvedCsProj.Contains(fileFullname))
                return false;
            if (this.UnresolvableCsProj.ContainsKey(fileFullname))
                return false;
            return true;
        }

        /// <summary>resolves an assembly from project -> lib -> output or library file</summary>
        [CanBeNull]
        private AssemblyDefinition Resolve([NotNull] LibRef lib, [CanBeNull] FileInfo projOutput)
        {
            // Route order: the project's output folder, then the hint path, then the general name
            // lookup.
            if (!this.ShouldResolveAssembly(lib.AssemblyShortName)) return null;
            //first try to resolve from output files like: ConsoleApplication277.exe, Windows.Foundation.winmd, ...
            if (projOutput != null && projOutput.Directory != null)
            {
                FileInfo libOutput=null;
                // Extension order follows ExecutableExtensions, so for a library "Lib" next to
                // "bin\App.exe", "Lib.dll" wins over "Lib.winmd" and "Lib.exe".
                foreach (var ext in BcfAssemblyResolver.ExecutableExtensions)
                {
                    libOutput = projOutput.Directory.GetFiles($"{lib.AssemblyShortName}{ext}").FirstOrDefault();
                    if (libOutput != null) break;
                }

                if (libOutput != null)
                {
                    var asm = this.LoadAndRegister(libOutput);
                    // The found folder becomes a search directory, so later lookups by name can
                    // find neighbouring files there.
                    this.AR.AddSearchDirectory(libOutput.Directory.FullName);
                    return asm;
                }
            }
            //try: to resolve from hint path provided in proj file
            if (string.IsNullOrWhiteSpace(lib.HintPath) || !File.Exists(lib.HintPath))
                // could not be resolved, wait for resolver to look it up in the framework
                return this.Resolve(lib.AssemblyShortName);

            try
            {
                var asm = this.LoadAndRegister(new FileInfo(lib.HintPath));
                this.AR.AddSearchDirectory(new FileInfo(lib.HintPath).Directory.FullName);
                return asm;
            }
            catch (Exception ex)
            {
                // A hint path file that cannot be read marks the name as failed, so it is not
                // tried again.
                this.UnresolvableShortNames.Add(lib.AssemblyShortName, ex.Message);
                return null;
            }
        }

        /// try resolving from map
        private AssemblyDefinition FromResolved(AssemblyNameReference name)
        {
            return this.FromResolved(name.Name);
        }

        /// try resolving from map
        private AssemblyDefinition FromResolved(string shortName)
        {
            if (this.ResolvedShortNames.Contains(shortName))
                return this.ResolvedShortNames[shortName].Asm;
            return null;
        }

        //loads the assembly by short name or strong name
        // but notalways into the list nessesarily only if resolvable
        // could not be resolved it stores an error into a dict and
        // prevents new lookups of the same entry
        [CanBeNull]
        public AssemblyDefinition Resolve(string name)
        {
            var asmName = new AssemblyName(name);
            var reference = new AssemblyNameReference(asmName.Name, null);

            AssemblyDefinition assembly;
            assembly = this.FromResolved(reference);
            if (assembly != null) return assembly;
            if (this.UnresolvableShortNames.ContainsKey(asmName.Name))
                return null;

            // Unlike the other Resolve overload, project outputs are tried here before the
            // framework.
            assembly = this.FromProjectReferences(reference);
            if (assembly != null) return assembly;

            var framworkReference = this.FrameworkResolver.Resolve(reference);
            if (framworkReference != null)
            {
                assembly = this.LoadAndRegister(framworkReference);
                if (assembly != null) return assembly;
            }

            try
            {
                assembly = this.AR.Resolve(AssemblyNameReference.Parse(name), new ReaderParameters {AssemblyResolver = this});
            }
            catch (AssemblyResolutionException ex)
            {
                // A failure here is recorded and returned as null rather than thrown, so callers
                // get null for unresolvable names.
                this.UnresolvableShortNames[asmName.Name] = ex.Message;
                return null;
            }
            this.ResolvedShortNames.Add(new AsmResolved(assembly));
            return assembly;
        }

        private string FindCoreLib()
        {
            foreach (var dir in this.AR.GetSearchDirectories())
            {
                var file = Path.Combine(dir, "mscorlib.dll");
                if (File.Exists(file))
                    return file;
            }
            return null;
        }

        /// <summary>
        /// resolve indirect assembly references...eg: nuget packages
        /// </summary>
        public void ResolveReferences([CanBeNull] ModuleDefinition rootModule)
        {
            if (rootModule != null)
            {
                // Each direct reference goes through a fixed order: a file beside the root, a
                // project's output, a hint path in any project, and finally the general lookup.
                foreach (var reference in rootModule.AssemblyReferences)
                {
                    // Names already cached, such as framework defaults, or already failed are
                    // skipped.
                    if (!this.ShouldResolveAssembly(reference.Name)) continue;
                    //at first scan if any references are in local folder
                    string file = null;
                    var info = new FileInfo(rootModule.FullyQualifiedName);
                    FileInfo reffile=null;
                    foreach (var ext in BcfAssemblyResolver.ExecutableExtensions)
                    {
                        // Files beside the root are probed by extension in ExecutableExtensions
                        // order, so a .dll is used before a .winmd or .exe of the same name.
                        reffile = info.Directory.GetFiles($"{reference.Name}{ext}").FirstOrDefault();
                        if (reffile != null)
                        {
                            file = reffile.FullName;
                            break;
                        }
                    }
                    // load it by our own if it could not be resolved at runtime
                    if (file != null)
                        try
                        {
                            var asm = this.LoadAndRegister(new FileInfo(file));
                        }
                        catch (BadImageFormatException ex)
                        {
                            // A file of the right name that is not a valid assembly is recorded
                            // and the other routes are still tried.
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                            file = null;
                        }

                    if (file == null)
                    {
                        // if assembly is not resolvable directly try to get it via
                        // the project references
                        var asm = this.FromProjectReferences(reference);
                        if (asm != null)
                            file = "resolved";
                    }
                    if (file == null)
                    {
                        var asm = this.FromAnyProjectReferences(reference);
                        if (asm != null)
                            file = "resolved";
                    }

                    if (file == null)
                        try
                        {
                            // Failures are recorded per name instead of stopping the walk; Cecil's
                            // AssemblyResolutionException derives from FileNotFoundException, so
                            // the IOException handler records plain not-found results too.
                            this.Resolve(reference);
                        }
                        catch (IOException ex)
                        {
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                        }
                        catch (NotSupportedException ex)
                        {
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                        }
                        catch (BadImageFormatException ex)
                        {
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                        }
                        catch (ArgumentException ex)
                        {
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                        }
                        catch (InvalidOperationException ex)
                        {
                            this.AssemblyResolveErrors[reference.Name] = ex.Message;
                        }
                }
            }
        }

        /// <summary>
        /// Order sets probing priority for files of the same short name: .dll, then .winmd, then
        /// .exe.
        /// </summary>
        internal static readonly string[] ExecutableExtensions = {".dll", ".winmd", ".exe"};

        /// <summary>
        /// resolves, whether an assembly has an open back door for internal classes, types, ...
        /// </summary>
        internal static bool InternalsVisible([CanBeNull] ModuleDefinition module, bool respectInternalsVisibleTo, [NotNull] ModuleDefinition dependency)
        {
            if (module == null) return false;

            // True only when the flag is set, both assemblies are signed and the dependency has an
            // InternalsVisibleTo naming the module's short name with a public key whose token
            // equals the module's token.
            if (respectInternalsVisibleTo &&
                dependency.Assembly.Name.HasPublicKey &&
                module.Assembly.Name.HasPublicKey && dependency.Assembly.CustomAttributes
                    .Where(a => a.AttributeType.FullName == typeof(InternalsVisibleToAttribute).FullName)
                    .Select(a => new AssemblyName(a.ConstructorArguments[0].Value.ToString()))
                    .Any(a => a.Name == module.Assembly.Name.Name &&
                              a.GetPublicKeyToken().SequenceEqual(module.Assembly.Name.PublicKeyToken)))
                return true;

            return false;
        }

        /// <summary>
        /// Treats the argument as a file path: its file name without extension is the cache key,
        /// and on a miss the file itself is loaded.
        /// </summary>
        public AssemblyDefinition Resolve(string fullName, ReaderParameters parameters)
        {
            var shortname = Path.GetFileNameWithoutExtension(fullName);
            var assembly = this.FromResolved(shortname);
            if (assembly != null)
                return assembly;
            return this.LoadAndRegister(new FileInfo(fullName));
        }

        /// <summary>
        /// Entry point Cecil calls while reading modules; a cache hit returns at once, otherwise
        /// the full lookup runs and the reader parameters are not used.
        /// </summary>
        public AssemblyDefinition Resolve(AssemblyNameReference name, ReaderParameters parameters)
        {
            var asm = this.FromResolved(name);
            if (asm != null)
                return asm;
            return this.Resolve(name);
        }

        public void Dispose()
        {
            this.AR.Dispose();
        }
    }
}
