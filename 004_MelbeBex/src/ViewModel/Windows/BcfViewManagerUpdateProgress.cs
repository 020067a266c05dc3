/*
 * Three states of a view-manager update, with None as the zero default.
 */
namespace MelbeBex.ViewModel.Windows
{
	public enum BcfViewManagerUpdateProgress
	{
		None,
		ProcessingChanges,
		PublishingChangeEvents,
	}
}
