/*
 * Opens transactions for row add or delete, cell update, parent-row change and child-row add or
 * remove, and runs work inside them. Each Begin...IfRequired method returns null when optimistic
 * is true and the data set already has a current transaction, so the work runs in that
 * transaction. Otherwise it begins a new transaction from a BcfTransactionBuilder that carries the
 * reason and the affected objects, with auto rollback enforced. Execute takes the returned helper:
 * with null it only runs the action, otherwise it commits after the action or rolls back on
 * failure.
 */
using System;

namespace MelbeBex.BusinessModel.Internal
{
    internal static class InternalExtensions
    {

        /// <summary>
        /// Wraps the data set's new transaction so Execute can commit it or roll it back.
        /// </summary>
        private static TransactionHelper BeginNewTransaction(this BcfDataSet dataSet, BcfTransactionBuilder builder)
        {
            return new TransactionHelper(dataSet.BeginTransaction(builder));
        }

        internal static TransactionHelper BeginTransactionForRowDeleteIfRequired(this BcfRow row, bool optimistic)
        {
            BcfDataSet ds = row.Table.DataSet;
            // If a transaction is open but optimistic is false, control falls through and a new
            // transaction is still requested from the data set.
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.DeleteRow)
                {
                    Row = row,
                    EnforceAutoRollback = true
                });
        }

        internal static TransactionHelper BeginTransactionForRowAddIfRequired(this BcfRow row, bool optimistic)
        {
            BcfDataSet ds = row.Table.DataSet;
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.AddRow)
                {
                    Row = row,
                    EnforceAutoRollback = true
                });

        }

        internal static TransactionHelper BeginTransactionForCellUpdateIfRequired(this BcfCell updateCell, object newValue, bool optimistic)
        {
            BcfDataSet ds = updateCell.Column.Table.DataSet;
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.CellUpdate)
            {
                UpdateCell = updateCell,
                NewValue = newValue,
                EnforceAutoRollback = true
            });
        }


        internal static TransactionHelper BeginTransactionForParentRowUpdateIfRequired(this BcfRelatedRowCell updateCell, BcfRow newParentRow, bool optimistic)
        {
            // Here the data set comes from the relation, not from a table as in the row and cell
            // variants.
            BcfDataSet ds = updateCell.Relation.DataSet;
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.SetParentRow)
            {
                UpdateRelatedRowCell = updateCell,
                NewParentRow = newParentRow,
                EnforceAutoRollback = true
            });
        }

        internal static TransactionHelper BeginTransactionForChildRowAddIfRequired(this BcfRelatedRowsCell updateCell, BcfRow childRow, bool optimistic)
        {
            BcfDataSet ds = updateCell.Relation.DataSet;
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.AddChildRow)
            {
                UpdateRelatedRowsCell = updateCell,
                AddChildRow = childRow,
                EnforceAutoRollback = true
            });
        }

        internal static TransactionHelper BeginTransactionForChildRowRemoveIfRequired(this BcfRelatedRowsCell updateCell, BcfRow childRow, bool optimistic)
        {
            BcfDataSet ds = updateCell.Relation.DataSet;
            if (ds.CurrentTransaction != null)
            {
                if (optimistic)
                {
                    return null;
                }
            }
            return ds.BeginNewTransaction(new BcfTransactionBuilder(BcfTransactionCreationReason.RemoveChildRow)
            {
                UpdateRelatedRowsCell = updateCell,
                RemoveChildRow = childRow,
                EnforceAutoRollback = true
            });
        }

        internal static void Execute(this TransactionHelper h, Action action)
        {
            if (h == null)
            {
                // A null helper means no transaction is owned here, so the action runs and any
                // exception reaches the caller without a commit or rollback.
                action();
                return;
            }
            try
            {
                action();
                h.ManageCommit();
            }
            catch (BcfRollbackException)
            {
                // A BcfRollbackException is rethrown without calling ManageException.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including one from ManageCommit, rolls back a transaction
                // that is neither committed nor discarded; the bare throw keeps the original
                // stack.
                h.ManageException(ex);
                throw;
            }
        }
    }
}
