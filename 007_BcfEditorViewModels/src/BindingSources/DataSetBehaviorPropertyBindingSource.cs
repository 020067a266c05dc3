/*
 * Binding source typed for data-set behavior property rows, tying together their table view, row
 * view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class DataSetBehaviorPropertyBindingSource : ProjectBindingSource<DataSetBehaviorPropertyTableViewModel, DataSetBehaviorPropertyRowViewModel, Core.Models.DataSetBehaviorPropertyRow>
  {
    public DataSetBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
