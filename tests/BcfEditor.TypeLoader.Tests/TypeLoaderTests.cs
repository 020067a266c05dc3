/*
 * Runs the BcfEditor.TypeLoader.exe found beside the test assembly as a separate process, then
 * checks the data-contract XML it writes. The first argument is the output file; the rest are
 * assemblies or project files to reflect. RunIn starts the process with redirected input and
 * output, writes one character to its input and closes it, reads all of its output and waits up to
 * two minutes for it to exit. The project-file tests build throwaway folders under the temp path,
 * each holding a minimal csproj and copied binaries as its build output. They delete these folders
 * and the output file in finally blocks.
 */
namespace BcfEditor.TypeLoader.Tests
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Xml.Linq;
	using Xunit;

	/// <summary>
	/// Starts BcfEditor.TypeLoader.exe from the test's folder as the editor's AssemblyInspector does:
	/// the output file first, then the assemblies.
	/// </summary>
	public class TypeLoaderTests
	{
		/// <summary>
		/// The loader and the binaries the tests copy are all taken from this folder.
		/// </summary>
		private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

		private static string Run(params string[] args)
		{
			// With an empty working directory, the loader starts in the current directory of the
			// test process.
			return RunIn(string.Empty, args);
		}

		private static string RunIn(string workingDirectory, params string[] args)
		{
			var psi = new ProcessStartInfo(Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), string.Join(" ", args))
			{
				WorkingDirectory = workingDirectory,
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using(var process = Process.Start(psi))
			{
				// Input is written and closed before output is read, so a read of standard input
				// by the loader gets a character and then end of stream instead of blocking.
				process.StandardInput.Write("x");
				process.StandardInput.Close();
				// Output is read to the end before waiting, so the child cannot block on a full
				// output pipe while the test waits for it to exit.
				string output = process.StandardOutput.ReadToEnd();
				// Waits at most 120000 ms, two minutes, and fails the test if the loader is still
				// running.
				Assert.True(process.WaitForExit(120000));
				return output;
			}
		}

		[Fact]
		public void ReflectsTheTypesOfEveryGivenAssembly()
		{
			string outFile = Path.GetTempFileName();
			try
			{
				// The loader reflects itself and this test assembly, so the XML must hold type
				// names from both, and this assembly must appear as a RegisteredAssembly.
				Run(outFile, Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), Path.Combine(BaseDir, "BcfEditor.TypeLoader.Tests.dll"));
				// Every element of the output is in the data-contract namespace of the
				// BcfEditor.Core.Reflector types, so each lookup qualifies its name with it.
				XNamespace ns = "http://schemas.datacontract.org/2004/07/BcfEditor.Core.Reflector";
				var doc = XDocument.Load(outFile);
				var names = doc.Descendants(ns + "basicNameField");
				Assert.Contains(names, n => n.Value == "TypeLoaderTests");
				Assert.Contains(names, n => n.Value == "TypeRegister");
				Assert.Contains(doc.Descendants(ns + "RegisteredAssembly"), a => (string)a.Element(ns + "Name") == "BcfEditor.TypeLoader.Tests");
			}
			finally { File.Delete(outFile); }
		}

		[Fact]
		public void ReflectsTheNewestBuildOutputOfAGivenProject()
		{
			// A GUID folder name gives every run its own project folder.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			string outFile = Path.GetTempFileName();
			try
			{
				// A Debug build from an hour ago and a Release build of now: the Release one is read.
				string debug = Path.Combine(dir, "bin", "Debug", "Sample.dll"), release = Path.Combine(dir, "bin", "Release", "Sample.dll");
				Directory.CreateDirectory(Path.GetDirectoryName(debug));
				Directory.CreateDirectory(Path.GetDirectoryName(release));
				// The Debug output is a copy of the test assembly and the Release output a copy of
				// the loader, so the reflected type names show which file was read.
				File.Copy(Path.Combine(BaseDir, "BcfEditor.TypeLoader.Tests.dll"), debug);
				File.SetLastWriteTime(debug, DateTime.Now.AddHours(-1));
				File.Copy(Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), release);
				File.SetLastWriteTime(release, DateTime.Now);
				string project = Path.Combine(dir, "Sample.csproj");
				File.WriteAllText(project, @"<Project ToolsVersion='15.0' xmlns='http://schemas.microsoft.com/developer/msbuild/2003'>
  <PropertyGroup><ProjectGuid>{6E0F1B6C-5A43-4F1E-9C39-1D2B6E0C8A11}</ProjectGuid><OutputType>Library</OutputType><AssemblyName>Sample</AssemblyName></PropertyGroup>
  <PropertyGroup><OutputPath>bin\Debug\</OutputPath></PropertyGroup>
  <PropertyGroup><OutputPath>bin\Release\</OutputPath></PropertyGroup>
</Project>");

				// The csproj declares both OutputPath values; finding TypeRegister but not
				// TypeLoaderTests shows that the file with the newer write time was chosen.
				Run(outFile, project);

				XNamespace ns = "http://schemas.datacontract.org/2004/07/BcfEditor.Core.Reflector";
				var names = XDocument.Load(outFile).Descendants(ns + "basicNameField");
				Assert.Contains(names, n => n.Value == "TypeRegister");
				Assert.DoesNotContain(names, n => n.Value == "TypeLoaderTests");
			}
			finally
			{
				File.Delete(outFile);
				// Deletes recursively, taking the bin folders and the project file with it.
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ReflectsTheBuildOutputOfAProjectGivenByARelativePath()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			string outFile = Path.GetTempFileName();
			try
			{
				Directory.CreateDirectory(Path.Combine(dir, "bin", "Release"));
				// A copy of the loader executable becomes the project's Release output Sample.dll.
				File.Copy(Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), Path.Combine(dir, "bin", "Release", "Sample.dll"));
				File.WriteAllText(Path.Combine(dir, "Sample.csproj"), @"<Project ToolsVersion='15.0' xmlns='http://schemas.microsoft.com/developer/msbuild/2003'>
  <PropertyGroup><ProjectGuid>{6E0F1B6C-5A43-4F1E-9C39-1D2B6E0C8A11}</ProjectGuid><OutputType>Library</OutputType><AssemblyName>Sample</AssemblyName></PropertyGroup>
  <PropertyGroup><OutputPath>bin\Release\</OutputPath></PropertyGroup>
</Project>");

				// The project file is named relative to the folder the loader runs in.
				RunIn(dir, outFile, "Sample.csproj");

				XNamespace ns = "http://schemas.datacontract.org/2004/07/BcfEditor.Core.Reflector";
				Assert.Contains(XDocument.Load(outFile).Descendants(ns + "basicNameField"), n => n.Value == "TypeRegister");
			}
			finally
			{
				File.Delete(outFile);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void WritesTheErrorMessageForAMissingFile()
		{
			string outFile = Path.GetTempFileName();
			string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
			try
			{
				// Even for a path that does not exist, the loader writes the output file, and its
				// text names that path.
				Run(outFile, missing);
				Assert.Contains(missing, File.ReadAllText(outFile));
			}
			finally { File.Delete(outFile); }
		}

		[Fact]
		public void WithoutArgumentsTellsWhatItIsFor()
		{
			// With no arguments, the usage text goes to standard output, which Run returns.
			Assert.Contains("reflect type information", Run());
		}
	}
}
