/*
 * Runs one code generator per target file and keeps enough state to undo and redo the write.
 * RunAsync reads the existing file, runs the generator off the calling thread with retries, and
 * writes only when the output differs. UndoAsync restores the original text, or deletes a file the
 * run created, and RedoAsync writes the generated text again. File opens and deletes are retried
 * with pauses. GenerateAllCodeEventArgs carries the project data set and a list that collects
 * these items.
 */
using System;
using System.Collections.Generic;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace BcfEditor.Core; 

public class CodeGeneratorItem {
	public CodeGeneratorItem(string codeFileFullName, Func<string> contentGenerator, GeneratorCodeItem generatorCodeItem) {
		CodeFileFullName = codeFileFullName;
		GenerateCode = contentGenerator;
		GeneratorCodeItem = generatorCodeItem;
	}

	public string CodeFileFullName { get; set; }
	/// <summary>
	/// Null marks the item as excluded from generation.
	/// </summary>
	private Func<string> GenerateCode { get;  }
	public string GeneratedCode { get; set; }

	public string OriginalCode { get; set; }

	public bool CanUndoRedo { get; set; }
	/// <summary>
	/// True while the file holds the original content rather than the generated content.
	/// </summary>
	public bool IsUndome { get; set; }

	public Exception Exception { get; set; }

	public CodeGeneratorStatus Status { get; private set; }

	public bool NewFile { get; private set; }

	public GeneratorCodeItem GeneratorCodeItem { get; }

	public async Task<bool> UndoAsync() {
		// Returns true without touching the file when nothing was written or the write is already
		// undone.
		if (!CanUndoRedo || IsUndome) return true;
		try {
			// A file that did not exist before the run is deleted instead of being emptied.
			if (NewFile) {
				DeleteFile(CodeFileFullName);
			}
			else {
				await Save(CodeFileFullName, OriginalCode).ConfigureAwait(false);
			}
		}
		catch (Exception ex) {
			Exception = ex;
			return false;
		}
		IsUndome = true;
		return true;
	}

	public async Task<bool> RedoAsync() {
		if (!CanUndoRedo || !IsUndome) return true;
		try {
			await Save(CodeFileFullName, GeneratedCode).ConfigureAwait(false);
		}
		catch (Exception ex) {
			Exception = ex;
			return false;
		}
		// A successful redo clears an earlier error and restores the written status.
		Exception = null;
		IsUndome = false;
		Status = NewFile ? CodeGeneratorStatus.GeneratedFileCreated : CodeGeneratorStatus.GeneratedFileUpdated;
		return true;
	}

	public async Task RunAsync() {
		if (GenerateCode == null) {
			Status = CodeGeneratorStatus.Excluded;
			return;
		}

		Status = CodeGeneratorStatus.InProcess;
		try {

			// OriginalCode stays null for a new file, and the comparison below sees that null.
			if (File.Exists(CodeFileFullName))
				OriginalCode = (File.ReadAllText(CodeFileFullName));
			else NewFile = true;
		}
		catch (Exception ex) {
			Exception = ex;
			Status = CodeGeneratorStatus.IoError;
			return;
		}
		try {
			var code = await Task.Run(GenerateCode2).ConfigureAwait(false);
			GeneratedCode = code;
		}
		catch (Exception ex) {
			Exception = ex;
			Status = CodeGeneratorStatus.GeneratorError;
			return;
		}

		// Identical text skips the write and leaves CanUndoRedo false, so undo and redo do
		// nothing.
		if (GeneratedCode == OriginalCode) {
			Status = CodeGeneratorStatus.GeneratedFileUnchanged;
			return;
		}

		await SaveNew().ConfigureAwait(false);
	}

	/// <summary>
	/// Tries the generator up to three times, 200 ms apart; the third failure propagates to
	/// RunAsync and becomes a generator error.
	/// </summary>
	private string GenerateCode2() {
		try {
			return GenerateCode.Invoke();
		}
		catch (Exception) {
			Task.Delay(200).Wait();
			try {
				return GenerateCode.Invoke();
			}
			catch (Exception) {
				Task.Delay(200).Wait();
				return GenerateCode.Invoke();
			}
		}
	}

	private async Task SaveNew() {
		try {
			using (var stream = OpenFile(CodeFileFullName)) {
				try
				{
					using (var writer = new StreamWriter(stream, Encoding.UTF8))
					{
						await writer.WriteAsync(GeneratedCode).ConfigureAwait(false);
						await writer.FlushAsync().ConfigureAwait(false);
						// trim extra characters from file end (happens if original file was longer than new content)
						// ReSharper disable once PossiblyMistakenUseOfChangeInMethod
						stream.SetLength(stream.Position);
					}

					// Set only after the text is flushed and the file is truncated to the written
					// length.
					Status = NewFile ? CodeGeneratorStatus.GeneratedFileCreated : CodeGeneratorStatus.GeneratedFileUpdated;

				}
				catch (Exception ex)
				{
					Exception = ex;
					Status = CodeGeneratorStatus.IoError;
				}
			}
		}
		catch (Exception ex) {
			Exception = ex;
			Status = CodeGeneratorStatus.IoError;
			// When the file cannot even be opened, the item counts as undone, so UndoAsync leaves
			// the file alone while RedoAsync can retry the write.
			IsUndome = true;
		}

		// Set even after a write error, so undo and redo become available.
		CanUndoRedo = true;
	}

	private static FileStream OpenFile(string fileFullname) {
		var count = 0;
		for (;;) {
			count++;
			try {
				// OpenOrCreate keeps the existing bytes until truncation, and FileShare.Read lets
				// other readers open the file meanwhile.
				return File.Open(fileFullname, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
			}
			catch (Exception) {
				// Three attempts with one-second pauses make two waits before the third error is
				// rethrown. Example: attempts at about 0 s, 1 s and 2 s.
				if (count < 3) Task.Delay(1000).Wait();
				else throw;
			}
		}
	}

	private static void DeleteFile(string fileFullname) {
		var count = 0;
		for (;;) {
			count++;
			try {
				File.Delete(fileFullname);
				break;
			}
			catch (Exception) {
				if (count < 3) Task.Delay(1000).Wait();
				else throw;
			}
		}
	}

	/// <summary>
	/// Used by undo and redo; unlike SaveNew, it lets exceptions reach the caller.
	/// </summary>
	private static async Task Save(string fileFullname, string content) {
		using (var stream = OpenFile(fileFullname)) {
			using (var writer = new StreamWriter(stream, Encoding.UTF8)) {
				await writer.WriteAsync(content).ConfigureAwait(false);
				await writer.FlushAsync().ConfigureAwait(false);
				// trim extra characters from file end (happens if original file was longer than new content)
				// ReSharper disable once PossiblyMistakenUseOfChangeInMethod
				stream.SetLength(stream.Position);
			}
		}
	}
}

public class GenerateAllCodeEventArgs : EventArgs {

	public List<CodeGeneratorItem> Items { get; } = new List<CodeGeneratorItem>();

	public GenerateAllCodeEventArgs(ProjectDataSet projectDataSet) {
		// A null project data set throws.
		if (projectDataSet == null) throw new ArgumentNullException(nameof(projectDataSet));
		ProjectDataSet = projectDataSet;
	}

	public ProjectDataSet ProjectDataSet { get; }

}
