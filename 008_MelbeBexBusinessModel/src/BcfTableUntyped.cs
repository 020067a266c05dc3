/*
 * Serves as the fallback table that BcfTableFactory uses for unregistered names. Its rows are
 * plain BcfRow instances, and its options are typed as object, so SetOptions accepts any value.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfTableUntyped : BcfTable<BcfRow, object>
    {
        public BcfTableUntyped([NotNull] BcfTableBuilder builder) : base(builder)
        {
        }

        internal BcfTableUntyped([NotNull] BcfDataSet tempDataSet, [NotNull] BcfTable originalTable, Func<BcfColumn, bool> columnPredicate) : base(tempDataSet, originalTable, columnPredicate)
        {
        }

        protected override BcfRow CreateRow(BcfRowBuilder builder)
        {
            return new BcfRow(builder);
        }
    }
}
