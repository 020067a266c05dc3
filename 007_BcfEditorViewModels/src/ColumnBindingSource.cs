/*
 * Binding source for the column grid. It copies generated function and parameter code to the
 * clipboard, reports which parameter names the current column has not used, and opens the type
 * browser for a column's function or data type. A chosen type is applied to every selected row in
 * one ViewManager.Perform call.
 */
using System;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.Core.CodeGenerators;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using BcfEditor.Core.Reflector;
using BcfEditor.Util;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ColumnBindingSource : ProjectBindingSource<ColumnTableViewModel, ColumnRowViewModel, ColumnRow>
  {
    public ColumnBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

    public void GenerateFunctionCode()
    {
      // Code is generated for the current row only, not for the grid selection.
      string code = BcfCodeGenerator.GenerateFunctionCode(this.CurrentRow);
      Util.Util.SetClipboardText(code, "Code Generator", "Nothing to create or add.");
    }

    public void GenerateOptionalParameterCode(BcfRow[] selectedRows)
    {
      string code = GetParameterCode(selectedRows, false);
      Util.Util.SetClipboardText(code, "Code Generator", "Nothing to create or add.");
    }

    public void GenerateMandatoryParameterCode(BcfRow[] selectedRows)
    {
      string code = GetParameterCode(selectedRows, true);
      Util.Util.SetClipboardText(code, "Code Generator", "Nothing to create or add.");
    }

    private static string GetParameterCode(BcfRow[] selectedRows, bool mandatory)
    {
      // Rows with a null or empty name are dropped and the rest are joined in selection order. For
      // example, rows A, unnamed, B give A's snippet followed by B's, and an empty selection gives
      // an empty string. Items that are not ParameterRow make Cast throw InvalidCastException.
      return selectedRows.Cast<ParameterRow>().Where(p => 
        !string.IsNullOrEmpty(p.Name)).Aggregate(
        string.Empty, (current, r) => current + BcfCodeGenerator.GenerateParameterCode(r, mandatory));
    }

    public bool CanAddParameters
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedParameterNames().Length != 0;
      }
    }

    public bool CanAddMandatoryParameters
    {
      get
      {
        if (!HasRow)
          return false;

        return CurrentRow.GetUnusedMandatoryParameterNames().Length != 0;
      }
    }

    public string[] GetUnusedParameterNames()
    {
      if (!HasRow)
        return new string[0];

      return CurrentRow.GetUnusedParameterNames();
    }

    /// <summary>
    /// The order matters: the grid first navigates to the column, then its row view adds a
    /// behavior, and only then does the behavior binding source open the browser for its own
    /// current row.
    /// </summary>
    public void AddBehavior()
    {
      ViewManager.NavigateTo(CurrentRow);
      CurrentRowView.AddBehavior();
      ViewManager.ColumnBehaviorBindingSource.BrowseBehavior();
    }

    public void BrowseFunction()
    {
      // The function type must derive from the open generic BcfFunctionBase under Extensions.Cwns,
      // must have a default constructor and must not be abstract.
      BrowseBehavior(CurrentRow.FunctionTypeName, 
        TypeBrowserSetFunctionTypeName, 
        Extensions.Cwns + @".BusinessModel.BcfFunctionBase<>", 
        true, 
        true,
        @"Function");
    }

    void TypeBrowserSetFunctionTypeName(string typeName)
    {
      // The selection is read from Grid, so this setter needs a grid attached; when nothing is
      // selected, nothing changes.
      ColumnRow[] rows = Grid.GetSelectedRows().Cast<ColumnRow>().ToArray();
      if (rows.Length == 0)
        return;

      ViewManager.Perform(() =>
      {
        // delete parameter values that are now unused
        foreach (ColumnRow r in rows)
          foreach (ParameterRow p in r.GetEmptyParameterRows())
            p.Delete();

        // update values without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        foreach (ColumnRow r in rows)
          r.FunctionTypeName = typeName;

        // update values again without running reactors or validators
        ViewManager.ProjectDataSet.CurrentTransaction.Compute();

        // Parameters are added after the second Compute, once the rows carry the new function type
        // name.
        foreach (ColumnRow r in rows)
          CurrentTableView.GetRowView(r).AddParameters(false);
      }, @"Set Function Type");
    }

    public void BrowseDataType()
    {
      ViewManager.NavigateTo(CurrentRow);
      // A null constraint and false flags let any registered type be chosen as the data type.
      BrowseBehavior(CurrentRow.PropertyTypeName, 
        TypeBrowserSetPropertyTypeName, 
        null, 
        false,
        false, 
        @"");
    }

    void TypeBrowserSetPropertyTypeName(string typeName)
    {
      ColumnRow[] rows = Grid.GetSelectedRows().Cast<ColumnRow>().ToArray();
      if (rows.Length == 0)
        return;

      ViewManager.Perform(() =>
      {
        foreach (ColumnRow r in rows)
          r.PropertyTypeName = typeName;
      }, @"Set Data Type");
    }
  }
}
