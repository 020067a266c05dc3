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
		private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

		private static string Run(params string[] args)
		{
			var psi = new ProcessStartInfo(Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), string.Join(" ", args))
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using(var process = Process.Start(psi))
			{
				process.StandardInput.Write("x");
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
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
				Run(outFile, Path.Combine(BaseDir, "BcfEditor.TypeLoader.exe"), Path.Combine(BaseDir, "BcfEditor.TypeLoader.Tests.dll"));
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
		public void WritesTheErrorMessageForAMissingFile()
		{
			string outFile = Path.GetTempFileName();
			string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
			try
			{
				Run(outFile, missing);
				Assert.Contains(missing, File.ReadAllText(outFile));
			}
			finally { File.Delete(outFile); }
		}

		[Fact]
		public void WithoutArgumentsTellsWhatItIsFor()
		{
			Assert.Contains("reflect type information", Run());
		}
	}
}
