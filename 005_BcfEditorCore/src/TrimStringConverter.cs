/*
 * Trims a string value and returns null for an empty or null result when the column allows null;
 * otherwise it returns the trimmed text, even if empty.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core;

public class TrimStringConverter {
	public static string Trim(BcfColumn<string> column, string value) {
		if (value is not null) value = value.Trim();
		if (string.IsNullOrEmpty(value) && column.AllowNull) return null;
		return value;
	}
}
