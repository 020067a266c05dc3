/*
 * Binding source for the table behavior grid. It tells whether the current row has any unused
 * property or mandatory property names, and opens the browser for BcfTableBehaviorItemBase types.
 * Setting the type runs one Perform call over all selected rows: empty property rows are deleted,
 * the transaction is computed, the type is written, the transaction is computed again, and then
 * properties are added.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;
using System.Linq;

namespace BcfEditor.ViewModels
{
  public class TableBehaviorBindingSource : ProjectBindingSource<TableBehaviorTableViewModel, TableBehaviorRowViewModel, TableBehaviorRow>
  {
    public TableBehaviorBindingSource(BcfBindingSourceBuilder builder)
      : base(builder)
    {
    }

    public bool CanAddProperties
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedPropertyNames().Length != 0;
      }
    }

    public bool CanAddMandatoryProperties
    {
      get
      {
        // Without a current row, both checks return false and never touch CurrentRow.
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedMandatoryPropertyNames().Length != 0;
      }
    }

    public string[] GetUnusedPropertyNames()
    {
      if (!HasRow)
        return new string[0];

      return CurrentRow.GetUnusedPropertyNames();
    }

    public void BrowseBehavior()
    {
      ViewManager.NavigateTo(CurrentRow);
      // The default-constructor requirement is passed as true, so the browser also demands a
      // non-abstract type.
      BrowseBehavior<BcfTableBehaviorItemBase>(
        CurrentRow.BehaviorTypeName,
        TypeBrowserSetBehaviorTypeName,
        true,
        @"Table Behavior Item");
    }

    private void TypeBrowserSetBehaviorTypeName(string typeName)
    {
      // The rows come from the grid's selection and must be TableBehaviorRow items, or Cast throws
      // InvalidCastException.
      TableBehaviorRow[] rows = Grid.GetSelectedRows().Cast<TableBehaviorRow>().ToArray();
      if (rows.Length == 0)
        return;

      ViewManager.Perform(() =>
      {
        // delete parameter values that are now unused
        foreach (TableBehaviorRow r in rows)
          foreach (TableBehaviorPropertyRow p in r.GetEmptyPropertyRows())
            p.Delete();

        // update values without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (TableBehaviorRow r in rows)
          r.BehaviorTypeName = typeName;

        // update values again without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (TableBehaviorRow r in rows)
          CurrentTableView.GetRowView(r).AddProperties(false);
      }, @"Set Table Behavior Type");
    }
  }
}
