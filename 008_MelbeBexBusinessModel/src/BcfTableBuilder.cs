/*
 * Gathers what a table constructor needs: the owning data set, the setup, the table index and a
 * combined column list. The columns are the setup's own columns followed by the add-on's columns,
 * in that order. A null add-on, or one without columns, adds nothing to the list.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfTableBuilder
    {
        internal BcfTableBuilder([NotNull] BcfDataSet dataSet, [NotNull] BcfTableSetup tableSetup, short tableIndex, [CanBeNull] BcfTableSetup tableAddOn)
        {
            DataSet = dataSet;
            TableSetup = tableSetup;
            TableIndex = tableIndex;
            Columns = new List<BcfColumnSetup>();

            if (tableSetup.HasColumns)
            {
                Columns.AddRange(tableSetup.Columns);
            }

            if (tableAddOn != null && tableAddOn.HasColumns)
            {
                Columns.AddRange(tableAddOn.Columns);
            }
        }

        [NotNull]
        internal BcfDataSet DataSet { get; }

        [NotNull]
        internal BcfTableSetup TableSetup { get; }
        internal short TableIndex { get; }

        [NotNull]
        internal List<BcfColumnSetup> Columns { get; }
    }
}
