/*
 * Reflects over the assemblies named on the command line and writes what it finds, serialized by
 * DataContractSerializer, to the path in the first argument. Input files are loaded
 * reflection-only, and project files are first mapped to their newest built output. The assembly
 * resolve handlers and LoadDependencies share the asdict cache and the currentlyResolving guard.
 * The framework name must be computed before any dependency is resolved, because
 * GetAssemblyLocation searches its folders. If loading fails, the exception message is written to
 * the output file in place of the XML.
 */
namespace BcfEditor.TypeLoader
{
	using BcfEditor.Core.Reflector;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Linq;
	using System.Runtime.Versioning;
	using System.Runtime.InteropServices.WindowsRuntime;

	public class Program
	{
		/// <summary>
		/// Maps assembly full names to reflection-only assemblies; shared by the explicit loads and
		/// by LoadAssembly, so each name is loaded once.
		/// </summary>
		private Dictionary<string, Assembly> asdict = new Dictionary<string, Assembly>();
		/// <summary>
		/// Last request LoadAssembly started; an identical name and requester arriving again means
		/// re-entry and throws instead of recursing.
		/// </summary>
		private ResolveEventArgs currentlyResolving = new ResolveEventArgs(string.Empty);
		/// <summary>
		/// Folder of the running mscorlib, used as the runtime framework directory.
		/// </summary>
		private string currentFrameworkPath = new FileInfo(new Uri(Assembly.Load("mscorlib").CodeBase).LocalPath).DirectoryName;
		private FrameworkName frameworkName;

		public static void Main(string[] args)
		{
			if(args.Length == 0)
			{
				Console.WriteLine("This program is used by the BCF-Editor to reflect type information from referenced assemblies.");
				Console.WriteLine("Press any key...");
				Console.ReadKey(true);
				return;
			}
			TypeLoaderOutput tl;
			// Any failure, including a missing or unknown input file thrown from GetDlls, is
			// caught here.
			try { tl = new Program().LoadTypes(args); }
			catch(Exception ex)
			{
				File.WriteAllText(args[0], ex.Message);
				return;
			}
			DataContractSerializer s = new DataContractSerializer(typeof(TypeLoaderOutput));
			var fs = File.Create(args[0]);
			s.WriteObject(fs, tl);
			fs.Flush();
			fs.Close();
		}

		private TypeLoaderOutput LoadTypes(string[] args)
		{
			var ret = new TypeRegister();
			// Hooks are attached before any load so references met by GetTypes below resolve
			// through LoadAssembly.
			AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += CurrentDomain_ReflectionOnlyAssemblyResolve;
			WindowsRuntimeMetadata.ReflectionOnlyNamespaceResolve += WindowsRuntimeMetadata_ReflectionOnlyNamespaceResolve;

			Assembly[] explicitAssemblies = null;
			List<AssemblyLoadErrors> loadErrors = new List<AssemblyLoadErrors>();
			List<string> dlls = GetDlls(args);

			foreach(var dll in dlls)
			{
				if(string.IsNullOrWhiteSpace(dll))
					continue;

				try
				{
					Assembly asm = null;
					try
					{
						// A FileLoadException skips the file silently; any other exception is
						// recorded in loadErrors with its path.
						asm = Assembly.ReflectionOnlyLoadFrom(dll);
					}
					catch(FileLoadException) { }
					if(asm != null)
					{
						var full = asm.GetName().ToString();
						if(asdict.ContainsKey(full) == false)
						{
							asdict.Add(full, asm);
						}
					}
				}
				catch(Exception ex)
				{
					loadErrors.Add(new AssemblyLoadErrors(dll, ex.Message));
				}
			}

			// Must precede GetTypes, which can trigger resolution that reads frameworkName.
			frameworkName = ComputeFrameworkName();

			explicitAssemblies = asdict.Values.ToArray();

			//Load mscorlib to add the generic types to the register
			foreach(Type t in Assembly.Load("mscorlib").GetExportedTypes().Where(t => t.Namespace != null))
			{
				ret.GetRegisteredType(t);
			}

			// GetTypes includes non-public types of the explicit assemblies; dependencies below
			// contribute exported types only.
			foreach(Type t in explicitAssemblies.SelectMany(a => a.GetTypes().Where(t => t.Namespace != null)).ToArray())
			{
				ret.GetRegisteredType(t);
			}

			LoadDependencies();
			Assembly[] loadedAssemblies = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies().ToArray();
			List<Type> types = new List<Type>();
			foreach(var assembly in loadedAssemblies)
			{
				types.AddRange(assembly.GetExportedTypes().Where(t => t.Namespace != null));
			}
			foreach(Type t in types)
			{
				ret.GetRegisteredType(t);
			}

			// Re-queried because GetExportedTypes above can pull in further assemblies after
			// loadedAssemblies was captured.
			ret.AddAssemblies(AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies().ToArray());
			ret.UpdateFullLoadedAssemblies(loadedAssemblies);
			ret.UpdateExplicitAssemblies(explicitAssemblies);
			return new TypeLoaderOutput(ret.Dictionary.Values.ToArray(), loadErrors.ToArray(), ret.Assemblies.ToArray());
		}

		private void LoadDependencies()
		{
			int lastCount = 0;
			do
			{
				Assembly[] loadedAssemblies = AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies();
				lastCount = loadedAssemblies.Count();
				// Names are lowercased, so "System", "Microsoft" and "mscorlib" prefixes are
				// skipped in any case; only third-party references are walked.
				foreach(var a in loadedAssemblies.Where(a => !a.GetName().Name.ToLower().StartsWith("system") && !a.GetName().Name.ToLower().StartsWith("microsoft") && !a.GetName().Name.ToLower().StartsWith("mscorlib")))
				{
					foreach(var aName in a.GetReferencedAssemblies().Where(r => !r.Name.ToLower().StartsWith("system") && !r.Name.ToLower().StartsWith("microsoft") && !r.Name.ToLower().StartsWith("mscorlib")))
					{
						LoadAssembly(new ResolveEventArgs(aName.FullName, a));
						// Reset so the re-entry guard only catches nested repeats, not the same
						// reference met again in a later pass.
						currentlyResolving = new ResolveEventArgs(string.Empty);
					}
				}
			} while(lastCount != AppDomain.CurrentDomain.ReflectionOnlyGetAssemblies().Count());
		}

		private List<string> GetDlls(string[] args)
		{
			List<string> ret = new List<string>();
			// args[0] is the output path, so inputs start at the second argument.
			foreach(var arg in args.Skip(1))
			{
				if(File.Exists(arg) == false)
					throw new FileNotFoundException(string.Format("File '{0}' not found.", arg),arg);
				if(arg.ToLower().EndsWith(".dll") || arg.ToLower().EndsWith(".exe"))
				{//Common files
					ret.Add(arg);
				}
                else if (arg.ToLower().EndsWith(".csproj") || arg.ToLower().EndsWith(".vbproj"))
                {
                    string file = GetNewestOutputFromProj(arg);
                    if (file == null)
                    {
                        throw new Exception(string.Format("project output not found. project file '{0}'", arg));
                    }
                    ret.Add(file);
                }
                else
                {
                    throw new Exception(string.Format("Unknown file type '{0}'", arg));
                }
            }
            return ret;
        }

        public static string GetNewestOutputFromProj(string file)
        {
            try
            {
                var files = GetPotentialFiles(file);
                // Among candidates that exist, the one written last wins; null when none was
                // built.
                var newest = files.Where(fi => fi.Exists).OrderBy(fi => fi.LastWriteTime).LastOrDefault();
                return newest != null ? newest.FullName : null;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("failed to parse project file '{0}'", file), ex);
            }
        }

        public static List<FileInfo> GetPotentialFiles(string file)
        {
            XDocument xDoc;
            // DTDs are prohibited and no resolver is set, so the project file can pull in no
            // external content.
            using (var reader = XmlReader.Create(file, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                xDoc = XDocument.Load(reader);
            }
            var ns = (XNamespace)"http://schemas.microsoft.com/developer/msbuild/2003";

            // Only PropertyGroups having ProjectGuid, AssemblyName and OutputType name the output;
            // an OutputType of "library" in any case gives .dll, anything else .exe.
            IEnumerable<XElement> projPropGroup = xDoc.Descendants(ns + "Project").Where(t => t.Attribute("ToolsVersion") != null).Elements(ns + "PropertyGroup").Where(r => r.Element(ns + "ProjectGuid") != null).Where(r => r.Element(ns + "AssemblyName") != null).Where(r => r.Element(ns + "OutputType") != null);
            string[] outputFileBodies = projPropGroup.Select(n => n.Element(ns + "AssemblyName").Value.ToString() + (n.Element(ns + "OutputType").Value.ToString().ToLower() == "library" ? ".dll" : ".exe")).ToArray();
            // Every OutputPath in any PropertyGroup is a candidate, so Debug and Release folders
            // are both tried.
            string[] outputOrigins = xDoc.Descendants(ns + "Project").Where(t => t.Attribute("ToolsVersion") != null).Elements(ns + "PropertyGroup").Elements(ns + "OutputPath").Select(n => n.Value.ToString()).ToArray();

            List<FileInfo> files = new List<FileInfo>();
            // Cross product of folders and names: OutputPaths bin\Debug\ and bin\Release\ with
            // AssemblyName Foo of type Library give bin\Debug\Foo.dll and bin\Release\Foo.dll.
            foreach (var outputOrigin in outputOrigins)
            {
                var tpath = System.IO.Path.IsPathRooted(outputOrigin) ? outputOrigin : MakeAbsolutePath(outputOrigin, file);
                foreach (var body in outputFileBodies)
                {
                    var fi = new FileInfo(System.IO.Path.Combine(tpath, body));
                    files.Add(fi);
                }
            }
            return files;
        }

        public static string MakeAbsolutePath(string rel, string anchorFile)
        {
            if (rel == null)
                throw new ArgumentNullException("rel");
            if (System.IO.Path.IsPathRooted(rel))
                return rel;

            Uri a = new Uri(System.IO.Path.GetFullPath(anchorFile));
            // Resolving against the file URI drops the file name, so rel is taken relative to the
            // anchor's folder.
            Uri r = new Uri(a, rel);

            return System.IO.Path.GetFullPath(r.LocalPath);
        }

        private FrameworkName ComputeFrameworkName()
		{
			List<FrameworkName> metadataVersions = new List<FrameworkName>();

			foreach(var asm in asdict.Values.ToArray())
			{
				// Matched by type name through attribute data, since attributes of reflection-only
				// assemblies cannot be instantiated.
				var tfa = asm.GetCustomAttributesData().FirstOrDefault(cad => cad.AttributeType.Name == typeof(TargetFrameworkAttribute).Name);
				if(tfa != null)
				{
					var fn = new FrameworkName(tfa.ConstructorArguments.First().Value.ToString());
					metadataVersions.Add(fn);
				}
			}

			//Use the highest framework version
			var frameworkNames = metadataVersions.Where(n => string.IsNullOrEmpty(n.Profile));
			if(frameworkNames.Count() > 0)
			{
				return frameworkNames.Aggregate((x, y) => x.Version > y.Version ? x : y);
			}
			else
			{
				// Fallback when no explicit assembly carries a profile-free target framework.
				return new FrameworkName(".NETFramework", new Version(4, 5));
			}
		}

		private void WindowsRuntimeMetadata_ReflectionOnlyNamespaceResolve(object sender, NamespaceResolveEventArgs e)
		{
			// Takes the first metadata file holding the namespace; nothing is added when none is
			// found.
			var str = WindowsRuntimeMetadata.ResolveNamespace(e.NamespaceName, Enumerable.Empty<string>()).FirstOrDefault();
			if(str == null)
				return;

			e.ResolvedAssemblies.Add(Assembly.ReflectionOnlyLoadFrom(str));
		}

		private Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
		{
			return LoadAssembly(args);
		}

		private Assembly LoadAssembly(ResolveEventArgs args)
		{
			if(currentlyResolving.Name == args.Name &&
				currentlyResolving.RequestingAssembly == args.RequestingAssembly)
			{
				throw new Exception("failed to resolve '" + args.Name + "'");
			}
			currentlyResolving = args;

			// Cache is keyed by the requested full name, so a repeat request returns the assembly
			// already loaded.
			if(asdict.ContainsKey(args.Name))
				return asdict[args.Name];

			AssemblyName assemblyName = new AssemblyName(args.Name);
			if(assemblyName.Name == "mscorlib")
			{
				// mscorlib is loaded by name from the runtime rather than searched on disk.
				Assembly mscorlib = Assembly.ReflectionOnlyLoad("mscorlib");
				asdict.Add(args.Name, mscorlib);
				return mscorlib;
			}

			string location = GetAssemblyLocation(assemblyName, args.RequestingAssembly);
			var asm = Assembly.ReflectionOnlyLoadFrom(location);
			asdict.Add(args.Name, asm);
			return asm;
		}

		private string GetAssemblyLocation(AssemblyName assemblyName, Assembly requestingAssembly)
		{
			string location;
			// Retargetable references are taken straight from the runtime framework folder.
			if(assemblyName.Flags.HasFlag(AssemblyNameFlags.Retargetable))
			{
				location = currentFrameworkPath + @"\" + assemblyName.Name + ".dll";
			}
			else
			{
				// Search order: the requester's folder, the framework folder, anything below the
				// framework folder, then everything below Windows\Microsoft.NET\assembly; the
				// first hit wins.
				string searchDll = assemblyName.Name + ".dll";

				var codebaseUri = new UriBuilder(requestingAssembly.CodeBase);
				FileInfo localAssemblyLocation = new FileInfo(codebaseUri.Uri.LocalPath);
				string asmFolder = localAssemblyLocation.DirectoryName;
				location = asmFolder + @"\" + searchDll;

				if(File.Exists(location) == false)
				{
					string refAsmFolder = GetFrameworkDir(frameworkName);
					location = refAsmFolder + @"\" + searchDll;
					if(File.Exists(location) == false)
					{
						DirectoryInfo di = new DirectoryInfo(refAsmFolder);
						var files = di.GetFiles(searchDll, SearchOption.AllDirectories);
						if(files.Length > 0)
						{
							location = files.First().FullName;
						}
						else
						{
							string gacLoc = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Microsoft.NET\assembly";

							var loc = Directory.EnumerateFiles(gacLoc, searchDll, SearchOption.AllDirectories).FirstOrDefault();
							if(loc != null)
							{
								location = loc;
							}
							else
							{
								// Propagates through LoadAssembly and the resolve event into the
								// caller that needed the type.
								throw new FileNotFoundException("failed to resolve library " + searchDll);
							}
						}
					}
				}
			}
			return location;
		}

		private string GetFrameworkDir(FrameworkName fn)
		{
			// Other targets map to a reference-assembly folder, e.g. ".NETPortable" version 4.0
			// gives ...\Framework\.NETPortable\v4.0.
			if(fn.Identifier == ".NETFramework" || fn.Identifier == ".NETCore")
			{
				return currentFrameworkPath;
			}
			else
			{
				string frameworkForAssemblyResolution = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Reference Assemblies\Microsoft\Framework\" + fn.Identifier;
				string version = "v" + fn.Version.ToString();
				return frameworkForAssemblyResolution + @"\" + version;
			}
		}
	}
}
