/*
 * Turns the project's assembly file list into absolute, quoted paths in the order given by
 * FileOrder and hands them to AssemblyInspector.LoadFile. Null or empty entries are dropped from
 * both arrays together, so FileNames and FileOrder must be the same length and index-aligned.
 */
using BcfEditor.Core.Reflector;
using MelbeBex.BusinessModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.Core.Functions
{
	/// <summary>
	/// This is the actual function used in the project file.
	///
	/// See this tree of related functions in the project file.
	///  -----------------DataSet.Assemblies
	///  |           |     |
	/// files       sort   list of assemblies
	///  ---LoadFunction
	///      |           |
	/// list of types   filenames
	/// </summary>
	sealed class TypeLoaderResultFunction : BcfFunctionBase<TypeLoaderOutput>
	{
		/// <summary>
		/// Assembly paths, rooted or relative; relative ones are resolved through the owning
		/// ProjectDataSet's MakeAbsolutePath.
		/// </summary>
		[BcfMandatory()]
		public string[] FileNames { get; set; }

		/// <summary>
		/// An index array to sort the FileNames with.
		/// </summary>
		[BcfMandatory()]
		public int[] FileOrder { get; set; }

		/// <summary>
		/// This property is not used in the function, it is there to invalidate the Compute, when it is changed.
		/// </summary>
		[BcfMandatory()]
		public int InvalidationHelper { get; set; }

		/// <summary>
		/// This function is long running, so it is a gooad idea to let a UI thread know that the execution cannot block the calling thread.
		/// </summary>
		public override bool LongRunning { get { return true; } }

		/// <summary>
		/// Gives info that we can run in parallell with output of another function.
		/// </summary>
		public override bool CanExecuteParallel { get { return true; } }

		/// <summary>
		/// Load types and return a TypeLoaderOutput.
		/// </summary>
		public override TypeLoaderOutput Compute()
		{
			// A null FileNames leaves this empty, which makes LoadFile return just the default
			// types without starting the loader.
			string[] fileFullNames = new string[0];
			if (FileNames != null)
			{
				List<string> fileNames = FileNames.ToList();
				List<int> fileOrder = FileOrder.ToList();
				// Walking backwards keeps the remaining indexes valid after each RemoveAt.
				// Removing from both lists keeps each name paired with its order index.
				for (int i = fileNames.Count - 1; i >= 0; --i)
				{
					if (string.IsNullOrEmpty(fileNames[i]))
					{
						fileNames.RemoveAt(i);
						fileOrder.RemoveAt(i);
					}
				}

				// Surround all filesnames with quotation marks
				List<string> filenames2 = new List<string>();
				foreach (string fileName in fileNames)
				{
					// Names are quoted because LoadFile joins them with spaces into one command
					// line. Rooted paths get forward slashes, and relative ones are made absolute
					// through the ProjectDataSet that owns this function's column.
					if (System.IO.Path.IsPathRooted(fileName))
						filenames2.Add("\"" + fileName.Replace('\\', '/') + "\"");
					else
                        filenames2.Add("\"" + ((Models.ProjectDataSet)Column.Table.DataSet).MakeAbsolutePath(fileName) + "\"");
				}
				// Example: FileNames {"a.dll", "", "b.dll"} with FileOrder {2, 0, 1} becomes
				// {"a.dll", "b.dll"} with {2, 1}. Array.Sort then orders the names by those keys,
				// so b.dll is passed first.
				fileFullNames = filenames2.ToArray();

				// Sort the filenames by their order index.
				Array.Sort(fileOrder.ToArray(), fileFullNames);
			}

			// Use the AssemblyInspector to get to the TypeLoaderOutput.
			return AssemblyInspector.LoadFile(fileFullNames);
		}
	}
}
