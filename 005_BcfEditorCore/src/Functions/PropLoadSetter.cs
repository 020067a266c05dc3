/*
 * Sends any value written to a cell into the LoadMan column of the same row.
 */
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Functions
{
    public class PropLoadSetter
        : BcfColumnValueSetter
    {
        public override void SetValue(BcfCell cell, object value)
        {
            cell.Row.SetValue("LoadMan", value);
        }
    }
}
