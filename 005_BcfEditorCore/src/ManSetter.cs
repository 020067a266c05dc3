/*
 * Redirects a cell write to the sibling column in the same table named after the cell's column
 * plus Man, e.g. Price to PriceMan.
 */
using MelbeBex.BusinessModel.Behaviors;

// ReSharper disable once CheckNamespace
namespace BcfEditor.Core {
    public class ManSetter : BcfColumnValueSetter {
        public override void SetValue(MelbeBex.BusinessModel.BcfCell cell, object value) {
            var manColName = cell.Column.Name + "Man";
            var manCol = cell.Column.Table.Columns[manColName];
            cell.Row.SetValue(manCol, value);
        }
    }
}
