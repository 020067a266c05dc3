/*
 * Reports the running assembly's version cut to major and minor, e.g. "2.3".
 */
using System.Reflection;

namespace BcfEditor.Core;

public class Helper {
	public static string MinEditorVersion {
		get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(2); }
	}
}
