/*
 * Redirects an edit: the value is written to the column named ManColumnName in the same row, not
 * to the edited cell.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Setter
{
  sealed class ClassNameOverrideSetter : BcfColumnValueSetter
  {
    public override void SetValue(BcfCell cell, object value)
    {
      cell.Row[ManColumnName].Value = value;
    }

    [BcfMandatory]
    public string ManColumnName { get; set; }
  }
}
