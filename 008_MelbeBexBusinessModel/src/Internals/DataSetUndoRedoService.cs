/*
 * Runs undo and redo on a data set. It takes transactions off the undo repository, replays their
 * compensation items as one combined BcfTransaction, recalculates, fires events and moves the
 * transactions to the opposite stack. Undo and Redo validate state, lock the data set around the
 * shared Internal routine, and persist the repository index on success. RestoreInitialState reuses
 * the redo path with one transaction built from given items, which is neither taken from nor put
 * on any stack. If constraint checks or calculation fail, changes are rolled back and the
 * transactions go back to the stack they came from.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel.UndoRedo;
    using JetBrains.Annotations;

    #endregion

    internal static class DataSetUndoRedoService
    {
        /// <summary>
        /// Returns how many transactions were undone, which can be fewer than requested: asking for
        /// 5 with 3 available undoes 3. State errors throw before the count check. A count below 1
        /// or an empty undo stack returns 0 without locking.
        /// </summary>
        internal static int Undo([NotNull] BcfDataSet dataSet, int transactionCount)
        {
            ValidateDataSetState(dataSet);

            if (!dataSet.UndoRepository.CanUndo() || transactionCount < 1)
            {
                return 0;
            }

            // The lock is released in finally even when Internal throws; PersistIndex runs only
            // after success.
            dataSet.Lock();
            try
            {
                var result = UndoInternal(dataSet, transactionCount);
                dataSet.UndoRepository.PersistIndex();
                return result;
            }
            finally
            {
                dataSet.Unlock();
            }
        }

        private static int UndoInternal([NotNull] BcfDataSet dataSet, int transactionCount)
        {
            return Internal(dataSet, transactionCount, null, false, dataSet.OnBeginUndo, dataSet.OnEndUndo);
        }

        /// <summary>
        /// Throws if the data set is disposed, already locked, or has a current transaction.
        /// </summary>
        private static void ValidateDataSetState(BcfDataSet dataSet)
        {
            if (dataSet.IsDisposed)
            {
                throw new ObjectDisposedException(dataSet.Name);
            }

            if (dataSet.Locked)
            {
                throw new InvalidOperationException(Sr.DataSetIsLocked());
            }

            if (dataSet.CurrentTransaction != null)
            {
                throw ExceptionBuilder.CannotUndoRedoTransactionInProcess();
            }
        }

        /// <summary>
        /// Mirrors Undo, using the redo stack.
        /// </summary>
        public static int Redo([NotNull] BcfDataSet dataSet, int transactionCount)
        {
            ValidateDataSetState(dataSet);

            if (!dataSet.UndoRepository.CanRedo() || transactionCount < 1)
            {
                return 0;
            }

            dataSet.Lock();
            try
            {
                var result = RedoInternal(dataSet, transactionCount, null);
                dataSet.UndoRepository.PersistIndex();
                return result;
            }
            finally
            {
                dataSet.Unlock();
            }
        }

        private static int RedoInternal([NotNull] BcfDataSet dataSet, int count, MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData initialStateTransaction)
        {
            return Internal(dataSet, count, initialStateTransaction, true, dataSet.OnBeginRedo, dataSet.OnEndRedo);
        }

        /// <summary>
        /// Shared undo/redo routine. onBegin and onEnd receive the materialised transaction list.
        /// UndoRedoMode, Undoing and UndoContext are set here and reset in finally whatever
        /// happens.
        /// </summary>
        private static int Internal([NotNull] BcfDataSet dataSet, int count, MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData initialStateTransaction, bool redo, Action<IReadOnlyList<IBcfTransactionData>> onBegin, Action<IReadOnlyList<IBcfTransactionData>> onEnd)
        {
            var usingInitialStateTransaction = initialStateTransaction != null;
            try
            {
                dataSet.UndoRedoMode = UndoRedoMode.UnOrRedoing;
                dataSet.Undoing = !redo;

                // IEnumerables must have executed completely when Io service or Event methods are called
                var transactions = new List<MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData>();
                // An initial-state transaction replaces the repository, and count is then not
                // used.
                if(usingInitialStateTransaction)
                {
                    transactions.Add(initialStateTransaction);
                }
                else
                {
                    // Each enumerated item is popped from the repository, so this pops up to count
                    // transactions at once.
                    transactions.AddRange(GetTransactions(dataSet.UndoRepository, count, redo));
                }
                // One BcfTransaction wraps all gathered transactions and is also published as
                // UndoContext while replaying.
                var undoTransaction = dataSet.UndoContext = new BcfTransaction(transactions, dataSet, redo);

                onBegin(transactions);

                if (usingInitialStateTransaction)
                {
                    dataSet.UndoContext.SetDumbMode();
                }

                // Compensation items are flushed before they are replayed in the chosen direction.
                undoTransaction.CompensationItems.Flush();
                if (redo)
                {
                    undoTransaction.CompensationItems.RedoItems(undoTransaction);
                }
                else
                {
                    undoTransaction.CompensationItems.UndoItems(undoTransaction);
                }

                try
                {
                    undoTransaction.EnforceConstraintsInternal();
                }
                catch (BcfUpdateException)
                {
                    // On a constraint failure, the replay is rolled back and the transactions are
                    // pushed back before the exception is rethrown.
                    undoTransaction.RollbackUndoRedoInternal();
                    PushBackTransactions(dataSet, transactions, redo, usingInitialStateTransaction);
                    throw;
                }

                // Recalculation is skipped entirely when the transaction reports nothing to
                // compute.
                if (undoTransaction.ShouldCompute(true))
                {
                    // Remember cells, that are dirty after undo / redo.
                    var cellsToKeep = undoTransaction.GetDirtyValueCells().ToArray();

                    // Make IsDirty logic uniform.
                    // IsDirty flags may be dirty in two ways: they may be dirty while being into states of being valid or deleted.
                    // If this happens, they may not get undone.
                    // Reset IsDirty also for invalid or deleted cells.
                    foreach (var dirtyNotificationSink in undoTransaction.DirtyValueCells)
                    {
                        // Dirty flags are reset for all dirty cells, then set again below only for
                        // cells of valid rows whose column is excluded from undo.
                        dirtyNotificationSink.ResetIsDirty();
                    }

                    undoTransaction.CalculatingValuesCompleted();

                    // Restore cells, that must be undoable
                    foreach (var cell in cellsToKeep)
                    {
                        var valueCell = cell.GetValueCell();
                        if (valueCell.OwningRow.RowState == BcfRowState.Valid && !valueCell.Column.IncludeInUndo)
                        {
                            // Do not restore state of cells, that are be undone or redone immediately.
                            valueCell.SetIsDirty(undoTransaction);
                        }
                    }

                    // Rules are marked completed only when fault items should persist.
                    if (dataSet.FaultItemsShouldPersist)
                    {
                        undoTransaction.CalculatingRulesCompleted();
                    }


                    var helper = new RewindTransactionHelper(undoTransaction);

                    try
                    {
                        // On calculation failure, the rewind helper rolls back first, then the
                        // undo/redo replay, and then the transactions are pushed back.
                        dataSet.ComputeInternal(true, undoTransaction);
                    }
                    catch (BcfCalculationException)
                    {
                        helper.RollbackImp();
                        undoTransaction.RollbackUndoRedoInternal();

                        // revert changes to undo/redo stack before terminating
                        PushBackTransactions(dataSet, transactions, redo, usingInitialStateTransaction);

                        throw;
                    }

                    helper.CommitImp();
                }

                // After success, each transaction swaps stacks: undone ones go to redo, redone
                // ones go to undo, and an initial-state transaction goes to neither.
                // BcfTransaction items also record whether they are now undone.
                foreach (var data in transactions)
                {
                    var cast = (data as BcfTransaction);
                    if (cast != null)
                    {
                        cast.CompensationItems.SetUndone(!redo);
                    }

                    if (redo && !usingInitialStateTransaction)
                    {
                        dataSet.UndoRepository.PushUndo(data);
                    }

                    if (!redo)
                    {
                        dataSet.UndoRepository.PushRedo(data);
                    }
                }

                // Mode returns to Collecting before events are released, so handlers run outside
                // undo/redo mode.
                dataSet.UndoRedoMode = UndoRedoMode.Collecting;

                // CHILD CHANGE SET:
                var childChangeSetInternal = dataSet.HasDataChangedHandler ? undoTransaction.CreateChangeSetInternal(!redo) : null;
                // Release events after new change set is complete in data set, because client may use this to performs undo.
                dataSet.ReleaseExternalEvents(childChangeSetInternal);

                /* Only separate - not discard - items which indicate TransactionCompleted because:
                 * Although they would be needed to distribute the undo to their data sets, if discarded, these items should not put to redo.
                 */
                undoTransaction.SeparateUndoExcludedItemsPartial();

                // Excluded items are separated first, then discarded. After that the transaction
                // itself is discarded using the data set's SerializesUndo setting.
                undoTransaction.DiscardUndoExcludedItems(!redo);
                undoTransaction.Discard(dataSet.SerializesUndo);

                onEnd(transactions);

                // The number of replayed transactions, which is 1 for an initial-state restore.
                return transactions.Count;
            }
            finally
            {
                dataSet.UndoContext = null;
                dataSet.Undoing = false;
                dataSet.UndoRedoMode = UndoRedoMode.Collecting;
            }
        }

        /// <summary>
        /// Walks the list backwards, so the transaction taken first is put back last. Redo from an
        /// initial state pushes nothing, because its transaction never came from the repository.
        /// </summary>
        private static void PushBackTransactions(BcfDataSet dataSet, List<IBcfTransactionData> transactions, bool redo, bool usingInitialStateTransaction)
        {
            foreach (var data in Enumerable.Reverse(transactions))
            {
                if (redo && !usingInitialStateTransaction)
                {
                    dataSet.UndoRepository.PushRedo(data);
                }

                if (!redo)
                {
                    dataSet.UndoRepository.PushUndo(data);
                }
            }
        }

        /// <summary>
        /// Wraps the items in one new transaction data object and replays it through the redo path.
        /// The -1 count is not used, because the initial-state transaction takes the repository's
        /// place.
        /// </summary>
        internal static void RestoreInitialState([NotNull] BcfDataSet dataSet, List<IBcfUndoRedoItem> initialItems)
        {
            var transaction = new BcfTransaction(new List<IBcfTransactionData> { new BcfTransactionData(dataSet.TransactionFactory.CreateTransactionInfoObject(), initialItems) }, dataSet, true);
            RedoInternal(dataSet, -1, transaction);
        }

        private static IEnumerable<MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData> GetTransactions(BcfUndoRepository repository, int count, bool redo)
        {
            if (redo)
            {
                return GetTransactionsForRedo(repository, count);
            }
            return GetTransactionsForUndo(repository, count);
        }

        /// <summary>
        /// Lazy iterator that pops one transaction per item requested, stopping at count or when
        /// nothing is left to redo.
        /// </summary>
        private static IEnumerable<MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData> GetTransactionsForRedo(BcfUndoRepository repository, int count)
        {
            var done = 0;
            while (done < count)
            {
                if (!repository.CanRedo())
                {
                    break;
                }
                yield return repository.PopRedo();
                done++;
            }
        }

        /// <summary>
        /// Works like the redo iterator, but on the undo stack.
        /// </summary>
        private static IEnumerable<MelbeBex.BusinessModel.UndoRedo.IBcfTransactionData> GetTransactionsForUndo(BcfUndoRepository repository, int count)
        {
            var done = 0;
            while (done < count)
            {
                if (!repository.CanUndo())
                {
                    break;
                }
                yield return repository.PopUndo();
                done++;
            }
        }
    }
}
