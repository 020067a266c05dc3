/*
 * Binding source for the data set behavior grid, following the same steps as the column and table
 * behavior sources. It tells whether the current behavior row has unused or unused mandatory
 * property names, and lets the user browse for a BcfDataSetBehaviorItemBase type that must be
 * concrete and have a default constructor. The setter applies the type to the selected rows inside
 * one Perform call.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;
using System.Linq;

namespace BcfEditor.ViewModels
{
  public class DataSetBehaviorBindingSource : ProjectBindingSource<DataSetBehaviorTableViewModel, DataSetBehaviorRowViewModel, DataSetBehaviorRow>
  {
    public DataSetBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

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
      BrowseBehavior<BcfDataSetBehaviorItemBase>(
        CurrentRow.BehaviorTypeName,
        TypeBrowserSetBehaviorTypeName,
        true,
        @"DataSet Behavior Item");
    }

    private void TypeBrowserSetBehaviorTypeName(string typeName)
    {
      // A grid must be attached here, because the selection comes from it; with no rows selected,
      // nothing is performed.
      DataSetBehaviorRow[] rows = Grid.GetSelectedRows().Cast<DataSetBehaviorRow>().ToArray();
      if (rows.Length == 0)
        return;

      ViewManager.Perform(() =>
      {
        // delete parameter values that are now unused
        foreach (DataSetBehaviorRow r in rows)
          foreach (DataSetBehaviorPropertyRow p in r.GetEmptyPropertyRows())
            p.Delete();

        // update values without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (DataSetBehaviorRow r in rows)
          r.BehaviorTypeName = typeName;

        // update values again without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        // Property rows are added only after the second Compute, so each row sees its new type.
        foreach (DataSetBehaviorRow r in rows)
          CurrentTableView.GetRowView(r).AddProperties(false);
      }, @"Set DataSet Behavior Type");
    }
  }
}
