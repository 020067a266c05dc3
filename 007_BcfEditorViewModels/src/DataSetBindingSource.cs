/*
 * Binding source for the data set grid: AddBehavior adds a behavior to the current data set's row
 * view, then opens the browser on the data set behavior binding source.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class DataSetBindingSource : ProjectBindingSource<DataSetTableViewModel, DataSetRowViewModel, DataSetRow>
  {
    public DataSetBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

    public void AddBehavior()
    {
      CurrentRowView.AddBehavior();
      ViewManager.DataSetBehaviorBindingSource.BrowseBehavior();
    }
  }
}
