/*
 * Binding source typed for table-behavior property rows, tying together their table view, row view
 * and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class TableBehaviorPropertyBindingSource : ProjectBindingSource<TableBehaviorPropertyTableViewModel, TableBehaviorPropertyRowViewModel, Core.Models.TableBehaviorPropertyRow>
  {
    public TableBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
