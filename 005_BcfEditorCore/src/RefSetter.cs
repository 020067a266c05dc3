/*
 * Redirects a cell write to the source column of the cell function's parameter named Reference. A
 * function without that parameter makes First throw InvalidOperationException.
 */
using System.Linq;

using MelbeBex.BusinessModel.Behaviors;

// ReSharper disable once CheckNamespace
namespace BcfEditor.Core {
    // ReSharper disable once InconsistentNaming
    public class RefSetter : BcfColumnValueSetter {
        public override void SetValue(MelbeBex.BusinessModel.BcfCell cell, object value) {
            var refCol = ((MelbeBex.BusinessModel.BcfFunctionBaseInternal)cell.Column.Function).Parameters.First(p => p.Name == "Reference").SourceColumn;
            cell.Row.SetValue(refCol, value);
        }
    }
}
