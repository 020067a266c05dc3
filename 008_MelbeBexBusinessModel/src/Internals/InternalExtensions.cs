/*
 * Decides, for each kind of data set change, whether the operation can run inside the current
 * transaction or needs a new one, and wraps the outcome in an ITransactionHelper. Most
 * BeginTransactionFor methods first ask UseRewindOrDisabled, which, depending on the micro
 * transaction mode, yields a rewind helper, a constraint-enforcing helper or null. Only when it
 * declines do they build a new transaction carrying a reason and the changed row or cell. A null
 * helper means the caller runs without its own transaction, which is why Commit, Rollback and
 * FailedNoRollback accept null. Small collection helpers follow.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
    internal static class InternalExtensions
    {
        /// <summary>
        /// Validates the current transaction before nesting a new one. With subtransactions off,
        /// the builder is forced to Disabled micro mode without constraint enforcement, whatever
        /// the factory set.
        /// </summary>
        private static ITransactionHelper BeginNewTransaction(this BcfDataSet dataSet, BcfTransactionBuilder builder, bool enableSubtransactions)
        {
            var currentTransaction = dataSet.CurrentTransaction;
            if (currentTransaction != null)
            {
                EnforceTransactionIsValid(currentTransaction);
            }

            if (!enableSubtransactions)
            {
                builder.MicroTransactionMode = BcfMicroTransactionMode.Disabled;
                builder.EnforceConstraints = false;
            }

            var transaction = dataSet.BeginTransaction(builder);
            return new TransactionHelper(transaction);
        }

        /// <summary>
        /// Wraps the existing transaction rather than starting a new one.
        /// </summary>
        private static ITransactionHelper CreateRewindHelper(this BcfTransaction currentTransaction)
        {
            EnforceTransactionIsValid(currentTransaction);
            return new RewindTransactionHelper(currentTransaction);
        }

        [ExcludeFromCodeCoverage]
        public static void EnforceTransactionIsValid(this BcfTransaction currentTransaction)
        {
            if (!currentTransaction.IsCurrent)
            {
                throw ExceptionBuilder.TransactionNotCurrent();
            }

            if (currentTransaction.MustRollback)
            {
                throw new InvalidOperationException("Transaction caused an invalid state and must rollback. See: BcfTransaction.MustRollback");
            }

            if (currentTransaction.InRewindMicroTransaction)
            {
                throw new InvalidOperationException("Can not use method while having a RewindMicroTransaction on stack.");
            }
        }

        private static ITransactionHelper CreateEnforceConstraintsTransactionHelper(this BcfTransaction currentTransaction)
        {
            EnforceTransactionIsValid(currentTransaction);
            return new EnforceConstraintsTransactionHelper(currentTransaction);
        }

        /// <summary>
        /// True means the current transaction is used, with helper possibly null; false means the
        /// caller must begin a new transaction, which is also the result when there is no
        /// transaction. With mayFail false there is no helper, and the result is true unless the
        /// mode is Subtransaction. With mayFail true, Rewind gives a rewind helper. Disabled gives
        /// a constraint-enforcing helper if EnforceConstraints is set, otherwise null.
        /// Subtransaction gives false.
        /// </summary>
        private static bool UseRewindOrDisabled(bool mayFail, BcfTransaction currenTransaction, out ITransactionHelper helper)
        {
            if (currenTransaction == null)
            {
                helper = null;
                return false;
            }

            if (!mayFail)
            {
                helper = null;
                return currenTransaction.MicroTransactionMode != BcfMicroTransactionMode.Subtransaction;
            }

            switch (currenTransaction.MicroTransactionMode)
            {
                case BcfMicroTransactionMode.Rewind:
                    helper = CreateRewindHelper(currenTransaction);
                    return true;
                case BcfMicroTransactionMode.Disabled:
                    helper = currenTransaction.EnforceConstraints ? CreateEnforceConstraintsTransactionHelper(currenTransaction) : null;
                    return true;
                case BcfMicroTransactionMode.Subtransaction:
                    helper = null;
                    return false;
            }
            // Any mode other than the three handled ones also asks for a new transaction.
            helper = null;
            return false;
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForCompute(this BcfDataSet ds)
        {
            var transaction = ds.CurrentTransaction;

            if (transaction == null || transaction.MicroTransactionMode == BcfMicroTransactionMode.Disabled)
            {
                return null;
            }

            return transaction.CreateRewindHelper();
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForRowDeleteIfRequired(this BcfRow row)
        {
            var dataSet = row.Table.DataSet;

            if (UseRewindOrDisabled(true, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.DeleteRow;
            builder.Row = row;

            // Row add and delete and the relation changes pass mayFail true and open any new
            // transaction with subtransactions disabled.
            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForRowAddIfRequired(this BcfRow row)
        {
            var dataSet = row.Table.DataSet;

            if (UseRewindOrDisabled(true, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.AddRow;
            builder.Row = row;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForLoadRowIfRequired(this BcfDataSet ds)
        {
            var transaction = ds.CurrentTransaction;
            // In Rewind mode the current transaction is not reused, so the load gets a new
            // transaction with subtransactions enabled, just as when no transaction exists.
            if (transaction != null && transaction.MicroTransactionMode != BcfMicroTransactionMode.Rewind)
                if (UseRewindOrDisabled(true, ds.CurrentTransaction, out var helper))
                {
                    return helper;
                }

            var builder = ds.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.Unknown;

            return ds.BeginNewTransaction(builder, true);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForCellUpdateIfRequired(this BcfCell updateCell, bool isKeyColumn, bool hasTrigger)
        {
            var dataSet = updateCell.OwningRow.Table.DataSet;

            var currentTransaction = dataSet.CurrentTransaction;
            if (currentTransaction != null)
            {
                // A trigger only counts when the current transaction has triggers enabled.
                hasTrigger &= currentTransaction.TriggersEnabled;
                // A triggered update under a Rewind transaction skips reuse and always gets a new
                // transaction. Otherwise only key column updates count as able to fail. Example: a
                // non-key update in Subtransaction mode gets false from UseRewindOrDisabled and
                // opens a new transaction.
                if (!(hasTrigger && currentTransaction.MicroTransactionMode == BcfMicroTransactionMode.Rewind))
                    if (UseRewindOrDisabled(isKeyColumn, dataSet.CurrentTransaction, out var helper))
                    {
                        return helper;
                    }
            }
            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.CellUpdate;
            builder.UpdateCell = updateCell;

            // The new transaction allows subtransactions only when a trigger applies.
            return dataSet.BeginNewTransaction(builder, hasTrigger);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForParentRowUpdateIfRequired(this BcfParentRelationCell updateCell)
        {
            var dataSet = updateCell.OwningRow.Table.DataSet;

            if (UseRewindOrDisabled(true, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.SetParentRow;
            builder.UpdateRelatedRowCell = updateCell;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForChildRowAddIfRequired(this BcfChildRelationCell updateCell)
        {
            var dataSet = updateCell.OwningRow.Table.DataSet;

            if (UseRewindOrDisabled(true, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.AddChildRow;
            builder.UpdateRelatedRowsCell = updateCell;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForChildRowRemoveIfRequired(this BcfChildRelationCell updateCell)
        {
            var dataSet = updateCell.OwningRow.Table.DataSet;

            if (UseRewindOrDisabled(true, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.RemoveChildRow;
            builder.UpdateRelatedRowsCell = updateCell;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForChildRowSortIfRequired(this BcfChildRelationCell updateCell)
        {
            var dataSet = updateCell.OwningRow.Table.DataSet;

            // Sorting passes mayFail false, so no helper is created; in Rewind or Disabled mode it
            // runs directly on the current transaction.
            if (UseRewindOrDisabled(false, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.Unknown;
            builder.UpdateRelatedRowsCell = updateCell;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForTableSortIfRequired(this BcfTable table)
        {
            var dataSet = table.DataSet;

            if (UseRewindOrDisabled(false, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.Unknown;

            return dataSet.BeginNewTransaction(builder, false);
        }

        [CanBeNull]
        internal static ITransactionHelper BeginTransactionForInvalidateIfRequired(this BcfTable updateTable)
        {
            var dataSet = updateTable.DataSet;

            if (UseRewindOrDisabled(false, dataSet.CurrentTransaction, out var helper))
            {
                return helper;
            }

            var builder = dataSet.TransactionFactory.CreateTransactionBuilder();
            builder.Reason = BcfTransactionCreationReason.Unknown;

            return dataSet.BeginNewTransaction(builder, false);
        }

        internal static void Execute(this ITransactionHelper helper, Action action)
        {
            Util.Execute(helper, action);
        }

        /// <summary>
        /// A null helper owns no transaction, so there is nothing to commit.
        /// </summary>
        internal static void Commit(this ITransactionHelper helper)
        {
            helper?.CommitImp();
        }

        [ExcludeFromCodeCoverage]
        internal static void Rollback(this ITransactionHelper helper)
        {
            helper?.RollbackImp();
        }

        internal static void FailedNoRollback(this ITransactionHelper helper)
        {
            helper?.FailedNoRollbackImp();
        }

        [ExcludeFromCodeCoverage]
        internal static bool IsMainTransaction(this ITransactionHelper helper)
        {
            // False for a null helper.
            return helper != null && helper.IsMainTransactionImp;
        }

        // ReSharper disable once PossibleInvalidCastException
        public static int GetRowIdOrZero(this BcfRow row)
        {
            // A null row maps to 0.
            return row == null ? 0 : (int)row.RowIdInternal;
        }

        [CanBeNull]
        public static T[] ToArrayOrNull<T>(this IEnumerable<T> items)
        {
            var array = items.ToArray();
            // Example: an empty sequence yields null rather than an empty array.
            return array.Length == 0 ? null : array;
        }

        [NotNull]
        public static BcfReadOnlyArrayList<T> ToReadOnlyArrayList<T>(this IEnumerable<T> items)
        {
            var array = items.ToArray();
            return BcfReadOnlyArrayList<T>.Wrap(array);
        }

        /// <summary>
        /// Returns self unchanged when either array is default or empty, so a default self stays
        /// default. Otherwise it keeps, in order and including duplicates, the items of self not
        /// found in other. Each lookup scans other, so the cost grows with the product of both
        /// lengths.
        /// </summary>
        internal static ImmutableArray<T> Except<T>(this ImmutableArray<T> self, ImmutableArray<T> other)
        {
            if (self.IsDefaultOrEmpty || other.IsDefaultOrEmpty)
            {
                return self;
            }

            var builder = ImmutableArray.CreateBuilder<T>();
            var e = self.GetEnumerator();
            while (e.MoveNext())
            {
                var item = e.Current;
                if (!other.Contains(item))
                {
                    builder.Add(item);
                }
            }

            return builder.ToImmutable();
        }
    }
}
