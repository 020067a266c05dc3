/*
 * Binding source for the column behavior grid. It reports which behavior property names the
 * current row has not used and opens the type browser limited to BcfColumnBehaviorItemBase types.
 * The chosen type is written to every selected row in one Perform call, which first deletes empty
 * property rows and ends by adding property rows for the new type.
 */
using System;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using BcfEditor.Core.Reflector;
using BcfEditor.Util;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ColumnBehaviorBindingSource : ProjectBindingSource<ColumnBehaviorTableViewModel, ColumnBehaviorRowViewModel, ColumnBehaviorRow>
  {
    public ColumnBehaviorBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

    /// <summary>
    /// False when there is no current row; otherwise true while GetUnusedPropertyNames returns at
    /// least one name.
    /// </summary>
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

    /// <summary>
    /// The grid first navigates to the current row, then opens the browser with that row's behavior
    /// type name as the starting input.
    /// </summary>
    public void BrowseBehavior()
    {
      ViewManager.NavigateTo(CurrentRow);
      BrowseBehavior<BcfColumnBehaviorItemBase>(
        CurrentRow.BehaviorTypeName,
        TypeBrowserSetBehaviorTypeName,
        true,
        @"Column Behavior Item");
    }

    void TypeBrowserSetBehaviorTypeName(string typeName)
    {
      // Every selected row gets the type, not only the current one; an empty selection returns
      // before any change.
      ColumnBehaviorRow[] rows = Grid.GetSelectedRows().Cast<ColumnBehaviorRow>().ToArray();
      if (rows.Length == 0)
        return;

      ViewManager.Perform(() =>
      {
        // delete parameter values that are now unused
        foreach (ColumnBehaviorRow r in rows)
          foreach (ColumnBehaviorPropertyRow p in r.GetEmptyPropertyRows())
            p.Delete();

        // update values without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (ColumnBehaviorRow r in rows)
          r.BehaviorTypeName = typeName;

        // update values again without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (ColumnBehaviorRow r in rows)
          CurrentTableView.GetRowView(r).AddProperties(false);
      }, @"Set Column Behavior Type");
    }
  }
}
