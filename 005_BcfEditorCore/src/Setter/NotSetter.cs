/*
 * Stores the inverse of a boolean into the column named ColumnName of the same row; true stores
 * false, false stores true, and null stores false.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Setter
{
  sealed class NotSetter : BcfColumnValueSetter
  {
    public override void SetValue(BcfCell cell, object value)
    {
      cell.Row[ColumnName].Value = value != null && !(bool)value;
    }

    [BcfMandatory]
    public string ColumnName { get; set; }
  }
}
