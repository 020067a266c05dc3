/*
 * Typed binding source for data set rows. It adds only a constructor to ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class DataSetBindingSource : ProjectBindingSource<DataSetTableViewModel, DataSetRowViewModel, DataSetRow>
    {
        public DataSetBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
