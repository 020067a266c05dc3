/*
 * Table view models for data-set behaviors and their properties. Each overrides CreateRowView to
 * wrap the builder it receives in the matching row view model, and internal constructors keep
 * creation inside this assembly.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class DataSetBehaviorTableViewModel : EditorTableViewBase<DataSetBehaviorRowViewModel>
  {
    internal DataSetBehaviorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override DataSetBehaviorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new DataSetBehaviorRowViewModel(rowViewBuilder);
    }
  }

  public class DataSetBehaviorPropertyTableViewModel : EditorTableViewBase<DataSetBehaviorPropertyRowViewModel>
  {
    internal DataSetBehaviorPropertyTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override DataSetBehaviorPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new DataSetBehaviorPropertyRowViewModel(rowViewBuilder);
    }
  }
}
