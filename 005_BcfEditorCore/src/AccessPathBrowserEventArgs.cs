/*
 * Cancelable event data carrying a parameter row, a new path string and a link-with-options flag.
 */
using MelbeBex.BusinessModel;
using System.ComponentModel;


namespace BcfEditor.Core
{
	public class AccessPathBrowserEventArgs :  CancelEventArgs
	{
		public BcfRow ParameterRow { get; set; }
		public string NewPath { get; set; }
		public bool LinkWithOptions { get; set; }
	}
}
