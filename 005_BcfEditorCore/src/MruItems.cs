/*
 * Keeps most-recently-used lists of project files and their folders. The lists are loaded on first
 * use from an XML file in the user's application data folder and saved back through
 * DataContractSerializer. Instance falls back to empty lists when the file is missing or
 * unreadable. AddProjectPath moves a path to the end of each list, caps both lists at ten entries
 * and saves only when a list changed. All file errors are swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

using System.Xml;

namespace BcfEditor.Core;

[DataContract]
public class MruItems {
	private static MruItems _instance;

	public static MruItems Instance {
		get {
			// If loading fails, a new empty instance is kept, so later reads do not retry the
			// file.
			if (_instance is null) {
				LoadInstance();
				if (_instance is null)
					_instance = new MruItems();
			}
			return _instance;
		}
	}

	private static void LoadInstance() {
		try {
			var serializer = new DataContractSerializer(typeof(MruItems));
			var fileName = GetFileName();
			if (!File.Exists(fileName))
				return;

			using (Stream s = File.OpenRead(fileName))
			using (XmlReader reader = XmlReader.Create(s, new XmlReaderSettings {
				       MaxCharactersFromEntities = int.MaxValue,
				       MaxCharactersInDocument = int.MaxValue
			       }))
			using (var dictionaryReader = XmlDictionaryReader.CreateDictionaryReader(reader)) {
				// DataContractSerializer does not run the constructor, so lists absent from the
				// file come back null; the next lines replace them.
				_instance = (MruItems)serializer.ReadObject(dictionaryReader);
			}
			if (Instance.ProjectFileList == null) Instance.ProjectFileList = new List<string>();
			if (Instance.ProjectDirList == null) Instance.ProjectDirList = new List<string>();
		} catch {
			// ignore
		}
	}


	public MruItems() {
		ProjectDirList = new List<string>();
		ProjectFileList = new List<string>();
	}

	public void Save() {
		try {
			var serializer =
				new DataContractSerializer(typeof(MruItems), new DataContractSerializerSettings {
					MaxItemsInObjectGraph = int.MaxValue
				});
			using (Stream s = File.Create(GetFileName())) {
				using (XmlWriter writer = XmlWriter.Create(s, new XmlWriterSettings { Indent = true }))
				using (XmlDictionaryWriter dictionaryWriter = XmlDictionaryWriter.CreateDictionaryWriter(writer)) {
					// Writes the static _instance, whichever object Save is called on.
					serializer.WriteObject(dictionaryWriter, _instance);
					dictionaryWriter.Flush();
				}
				s.Flush();
			}
		} catch {
			// ignore
		}
	}

	private static string GetFileName() {
		var file = new FileInfo(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"MelbeBex\BcfEditor"), "MruLists.xml"));
		if (!file.Directory.Exists)
			file.Directory.Create();

		return file.FullName;
	}


	[DataMember]
	public List<string> ProjectDirList { get; set; }

	[DataMember]
	public List<string> ProjectFileList { get; set; }

	public void AddProjectPath(string fileName) {

		try {
			var file = new FileInfo(fileName);
			// A path whose FileInfo has no directory is ignored.
			if (file.Directory == null) return;
			var oldDirList = ProjectDirList.ToArray();
			var dir = file.Directory.FullName;
			// Remove followed by Add moves an existing entry to the end, so the newest entry is
			// last and it is not added twice. Example: adding b to [a,b,c] gives [a,c,b].
			ProjectDirList.Remove(dir);
			ProjectDirList.Add(dir);
			// Drops the oldest entry, at index 0, once the list passes 10.
			if (ProjectDirList.Count > 10)
				ProjectDirList.RemoveAt(0);

			var oldFileList = ProjectFileList.ToArray();
			ProjectFileList.Remove(fileName);
			ProjectFileList.Add(fileName);
			if (ProjectFileList.Count > 10)
				ProjectFileList.RemoveAt(0);

			// Re-adding the path that is already last leaves both lists unchanged and skips the
			// write.
			if (!ProjectDirList.SequenceEqual(oldDirList) || !ProjectFileList.SequenceEqual(oldFileList))
				Save();
		}
		catch {
			// ignore
		}
	}

}
