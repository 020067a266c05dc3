/*
 * Builds default names for new rows from the table's name plus a running number. The number is one
 * more than the highest IntSequence value among the table's rows. If the table has no IntSequence
 * column, the bare table name is used. The name and column are looked up once, on first use.
 */
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Sequencer
{
    /// <summary>
    ///     Supports Object Name Sequence Generation
    /// </summary>
    internal sealed class ObjectNameSequencer : BcfColumnDefaultValueSourceBase<string>
    {
        private BcfColumn intSequencerColumnField;
        private string prefixField;
        private bool initializedField;

        /// <summary />
        protected override string GetDefaultValue()
        {
            if (!initializedField) Initialize();
            // Example: a table named Order whose rows hold IntSequence 1, 2 and 3 gives Order4,
            // and an empty table gives Order1. Each row's IntSequence value is cast to int.
            return intSequencerColumnField == null
                ? prefixField
                : prefixField + (Column.Table.Rows.Any()
                      ? Column.Table.Rows.Max(r => (int)r[intSequencerColumnField]) + 1
                      : 1);
        }

        /// <summary />
        private void Initialize()
        {
            initializedField = true;
            prefixField = Column.Table.Name;
            intSequencerColumnField = Column.Table.Columns.FirstOrDefault(c => c.Name == "IntSequence");
        }
    }
}
