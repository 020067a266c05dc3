/*
 * Lets a table view remember which row view was current.
 */
namespace BcfEditor.ViewModels
{
	public interface IEditorTableViewBase
	{
		int PreviousCurrentRowViewId
        {
	        get;
            set;
        }
	}
}
