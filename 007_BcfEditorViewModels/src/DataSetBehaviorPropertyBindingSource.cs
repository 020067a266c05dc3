/*
 * Binds data set behavior property rows to their table view; all behavior comes from the base
 * project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class DataSetBehaviorPropertyBindingSource : ProjectBindingSource<DataSetBehaviorPropertyTableViewModel, DataSetBehaviorPropertyRowViewModel, DataSetBehaviorPropertyRow>
    {
        public DataSetBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
