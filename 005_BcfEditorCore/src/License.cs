/*
 * Holds the current license and falls back to a free edition when no valid license file is stored.
 * Current loads lazily, through LicenseParser, from a text file in the user's application data
 * folder. Save writes a license code to that file and Remove deletes it; file errors are
 * swallowed. The edition string decides the user count and the table limit.
 */
using System;
using System.IO;
using System.Reflection;

namespace BcfEditor.Core;

public class License {

	public const string StreamPrefix = "7b0HYBqYfyXnE20Px80Z5IxL5QTbOIJmMkYToFWK7LEAjhhP4U9bEvXvzhjFxkCVXQ0gZeSR4V84788856826nghqoh4Q05GO/ce/a0iIoZDdHmNJqcRpvUMkxugU760Cx6z";

	public override string ToString() {
		// Fields are joined with '#', with a trailing '#', in the positional order that Parse
		// reads back.
		return Id + "#" + Name + "#" + Edition + "#" + Count + "#" + Version + "#" + Upgrades + "#";
	}

	public static License Parse(string s) {
		// Expects at least six parts; a missing part, a bad GUID or a non-numeric count throws.
		var parts = s.Split('#');
		return new License {
			Id = new Guid(parts[0]),
			Name = parts[1],
			Edition = parts[2],
			Count = int.Parse(parts[3]),
			Version = parts[4],
			Upgrades = int.Parse(parts[5])
		};
	}

	public Guid Id { get; set; }
	public string Name { get; set; }
	public string Edition { get; set; }
	public int Count { get; set; }
	public string Version { get; set; }
	public int Upgrades { get; set; }

	/// <summary>
	/// Use this rather than Current wherever a non-null license is needed.
	/// </summary>
	public static License EffectiveLicense => Current ?? Free;

	public static License Free = new License() {
		Count = 1,
		Edition = "free",
		Id = Guid.Empty,
		Name = "",
		Upgrades = 0,
		Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(2)
	};

	private static License _current;
	public static License Current {
		get {
			// A null _current triggers a load on every read, so while no valid file exists the
			// file is checked again on each access.
			if (_current == null) InitializeLicense();
			return _current;
		}
		set { _current = value; }
	}

	private static string GetFileName() {
		// Creates the folder if it is missing, so callers always get a path inside an existing
		// directory.
		var file = new FileInfo(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"MelbeBex\BcfEditor"), "License.txt"));
		if (!file.Directory.Exists) file.Directory.Create();
		return file.FullName;
	}

	public static void Remove() {
		try {
			var fn = GetFileName();
			if (File.Exists(fn))
				File.Delete(fn);
		}
		catch {
			// ignore
		}
	}

	/// <summary>
	/// Returns false instead of throwing on any write failure; the code is stored as given and is
	/// not validated here.
	/// </summary>
	public static bool Save(string licenseCode) {
		try {
			File.WriteAllText(GetFileName(), licenseCode);
			return true;
		}
		catch {
		}
		return false;
	}

	public bool HasNumberOfUsers => Edition == "business";
	public int NumberOfUsers => HasNumberOfUsers ? Count : 1;
	public bool IsFreeEdition => Edition == "free";
	/// <summary>
	/// The free edition is capped at 5 tables; every other edition is unlimited.
	/// </summary>
	public int MaxTables => IsFreeEdition ? 5 : int.MaxValue;

	public string ToShortString() {
		switch (Edition) {
			case "personal": return "Personal License - " + Name;
			case "business":
				// A business license with fewer than 2 users is shown as one user.
				return NumberOfUsers < 2
					? $"Business License - {Name} (1 User)"
					: $"Business - {Name} ({NumberOfUsers} Users)";
			case "enterprise":
				return $"{Name} - {"Enterprise License"}";
			case "free":
				return $"Free Edition";
			default:
				return "?";
		}
	}

	public static void InitializeLicense() {
		License license = null;
		try {
			var fileName = GetFileName();
			// A missing file or a failing parse leaves license null, so EffectiveLicense reports
			// Free.
			if (File.Exists(fileName))
				license = LicenseParser.Parse(File.ReadAllText(fileName));
		}
		catch {
			// ignore
		}
		Current = license;
	}
}
