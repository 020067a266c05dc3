/*
 * Default value source that gives a new row one more than the largest int in its own column, or 1
 * in an empty table; existing values 3 and 7 give 8.
 */
using System.Linq;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Sequencer
{
    /// <summary>
    ///     Supports Int Sequence generation
    /// </summary>
    internal sealed class IntSequencer : BcfColumnDefaultValueSourceBase<int>
    {
        protected override int GetDefaultValue()
        {
            var rows = Column.Table.Rows;
            return rows.Any() ? rows.Max(r => (int)r[Column]) + 1 : 1;
        }
    }
}
