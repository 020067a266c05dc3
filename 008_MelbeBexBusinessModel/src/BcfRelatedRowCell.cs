/*
 * Holds the to-one side of a relation for one child row, which is the parent row that child points
 * at. The public SetRelatedRow overloads and the ParentRow setter check their input first. They
 * then run SetRelatedRowInternal through the transaction helper returned by
 * BeginTransactionForParentRowUpdateIfRequired. SetRelatedRowInternal takes the new parent's key
 * values before SetRelatedRowInternal2 swaps the reference, and writes them into the child key
 * cells afterwards. SetRelatedRowInternal2 invalidates relation steps, notifies the data set,
 * queues the change event and moves the row between the parents' to-many cells. Undo and redo only
 * restore the field and raise the event.
 */
using System;
using System.Diagnostics;
using System.Threading;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel
{
    [DebuggerDisplay("{Row}.{Relation.Name} (to one)")]
    public sealed class BcfRelatedRowCell
    {
        private readonly BcfRelation relationField;
        private readonly BcfRow rowField;
        /// <summary>
        /// Null means the row has no parent. The field is written only by SetRelatedRowInternal2,
        /// UndoSetRelatedRow and RedoSetRelatedRow.
        /// </summary>
        private BcfRow parentRowField;
        /// <summary>
        /// Backing delegate for RelatedRowChanged. The event accessors update it without a lock.
        /// </summary>
        private EventHandler relatedRowChangedHandler;

        internal BcfRelatedRowCell(BcfRelation relation, BcfRow row)
        {
            relationField = relation;
            rowField = row;
        }

        public BcfRelation Relation
        {
            [DebuggerStepThrough]
            get { return relationField; }
        }

        public BcfRow Row
        {
            [DebuggerStepThrough]
            get { return rowField; }
        }

        public BcfRow ParentRow
        {
            [DebuggerStepThrough]
            get { return parentRowField; }
            // Assigning here is the same as SetRelatedRow(value), so it uses the optimistic path.
            set { SetRelatedRow(value); }
        }

        public void SetRelatedRow(BcfRow value)
        {
            SetRelatedRow(value, true);
        }

        /// <summary>
        /// A null value is allowed and clears the parent. The checks run in this order: data set
        /// locked, child row state, parent table, parent row state.
        /// </summary>
        public void SetRelatedRow(BcfRow value, bool optimistic)
        {
            var dataSet = Relation.DataSet;
            if (dataSet.Locked)
            {
                throw ExceptionBuilder.DataSetIsLocked();
            }
            if (Row.RowState != BcfRowState.Valid)
            {
                throw ExceptionBuilder.InvalidRowState(Row);
            }
            if (value != null && value.Table != Relation.ParentTable)
            {
                throw ExceptionBuilder.RowNotInParentTable(value);
            }
            if (value != null && value.RowState != BcfRowState.Valid)
            {
                throw ExceptionBuilder.InvalidRowState(value);
            }
            // Setting the current parent again, including null over null, returns before any
            // transaction starts, so no notification or event fires.
            if (value == parentRowField)
            {
                return;
            }

            var helper = this.BeginTransactionForParentRowUpdateIfRequired(value, optimistic);
            helper.Execute(() => SetRelatedRowInternal(value, true));
        }

        public event EventHandler RelatedRowChanged
        {
            add
            {
                EventHandler oldHandler;
                EventHandler changedHandler = relatedRowChangedHandler;
                // This is a compare-and-swap loop. If another thread replaced the delegate between
                // the read and the exchange, CompareExchange returns that newer delegate and the
                // combine is retried on it, so no concurrent subscription is lost.
                do
                {
                    oldHandler = changedHandler;
                    var newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                    changedHandler = Interlocked.CompareExchange(ref relatedRowChangedHandler, newHandler, oldHandler);
                } while (changedHandler != oldHandler);
            }
            remove
            {
                EventHandler oldHandler;
                EventHandler changedHandler = relatedRowChangedHandler;
                do
                {
                    oldHandler = changedHandler;
                    var newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    changedHandler = Interlocked.CompareExchange(ref relatedRowChangedHandler, newHandler, oldHandler);
                } while (changedHandler != oldHandler);
            }
        }

        internal void SetRelatedRowInternal(BcfRow newRelatedRow, bool updateRelatedRows)
        {
            // For each child key column i, this records the value of parent key column i in the
            // new parent, or null when clearing. For example, two key columns give two sets. The
            // sets are built before the reference changes and applied only after it.
            var isParentKeyRequired = Relation.ChildKeyColumns.Count > 0;
            CellUpdateDependencySet[] sets = null;
            if (isParentKeyRequired)
            {
                sets = new CellUpdateDependencySet[Relation.ChildKeyColumns.Count];
                for (var i = 0; i < Relation.ChildKeyColumns.Count; i++)
                {
                    var parentKeyValue = newRelatedRow != null ? newRelatedRow.Cells[Relation.ParentKeyColumns[i]].Value : null;
                    sets[i] = new CellUpdateDependencySet(Row.Cells[Relation.ChildKeyColumns[i]], BcfRelationRule.NoAction, parentKeyValue, false);
                }
            }

            SetRelatedRowInternal2(newRelatedRow, updateRelatedRows);

            if (isParentKeyRequired)
            {
                RelationKeySetter.UpdateKeyCells(sets);
            }
        }

        internal void SetRelatedRowInternal2(BcfRow newRelatedRow, bool updateRelatedRows)
        {
            var dataSet = Relation.DataSet;
            // Clearing the parent registers this cell as a suspect foreign key. This happens even
            // when the parent was already null, because it runs before the equality return.
            if (newRelatedRow == null)
            {
                Row.Table.AddSuspectForeignKey(this);
            }
            if (newRelatedRow == parentRowField)
            {
                return;
            }
            var oldRelatedRow = parentRowField;
            // Parent relation steps are invalidated once while the old parent is still set, and
            // again after the new parent is set, so both sides are covered.
            if (oldRelatedRow != null)
            {
                Relation.InvalidateParentRelationSteps(Row);
            }
            parentRowField = newRelatedRow;
            dataSet.NotifyRelatedRowSet(this, oldRelatedRow, newRelatedRow);
            OnRelatedRowChanged();

            Relation.InvalidateChildRelationSteps(Row);
            // Callers pass false when the to-many side already changed its own list.
            // RemoveChildRowInternal does this to avoid a second removal.
            if (updateRelatedRows)
            {
                UpdateRelatedRowsCell(oldRelatedRow, newRelatedRow);
            }
            if (newRelatedRow != null)
            {
                Relation.InvalidateParentRelationSteps(Row);
            }
        }

        /// <summary>
        /// Unlike SetRelatedRowInternal2, this does not notify the data set, touch either parent's
        /// to-many cell or change the key cells.
        /// </summary>
        internal void UndoSetRelatedRow(BcfRow oldRelatedRow)
        {
            parentRowField = oldRelatedRow;
            OnRelatedRowChanged();
        }

        internal void RedoSetRelatedRow(BcfRow newRelatedRow)
        {
            parentRowField = newRelatedRow;
            OnRelatedRowChanged();
        }

        private void UpdateRelatedRowsCell(BcfRow oldRelatedRow, BcfRow newRelatedRow)
        {
            if (oldRelatedRow != null)
            {
                // The row leaves the old parent's list without calling back into this cell. The
                // false argument stops RemoveChildRowInternal from clearing the parent again.
                oldRelatedRow.ParentRelationCellsInternal[Relation].RemoveChildRowInternal(Row, false);
            }
            if (newRelatedRow != null)
            {
                newRelatedRow.ParentRelationCellsInternal[Relation].AddChildRowInternal(Row);
            }
        }

        private void OnRelatedRowChanged()
        {
            // The delegate is read into a local so that a concurrent unsubscribe cannot make it
            // null between the check and the use. The event is handed to the data set's collector
            // rather than invoked here.
            var handler = relatedRowChangedHandler;
            if (handler != null)
            {
                Relation.DataSet.CollectExternalEvent(new ExternalRelatedRowEventBase(handler, this));
            }
        }
    }
}
