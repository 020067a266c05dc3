/*
 * Binding source for the table grid: it adds a behavior or a validator to the current table, then
 * opens the browser on the matching behavior or validator binding source.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;
using MelbeBex.BusinessModel;

namespace BcfEditor.ViewModels
{
  public class TableBindingSource : ProjectBindingSource<TableTableViewModel, TableRowViewModel, TableRow>
  {
      
    public TableBindingSource(BcfBindingSourceBuilder builder)
      : base(builder)
    {}

    public void AddBehavior()
    {
      ViewManager.NavigateTo(CurrentRow);
      CurrentRowView.AddBehavior();
      ViewManager.TableBehaviorBindingSource.BrowseBehavior();
    }

    public void AddValidator()
    {
      // Unlike AddBehavior, this method does not navigate to the row first.
      CurrentRowView.AddValidator();
      ViewManager.ValidatorBindingSource.BrowseValidator();
    }
  }
}
