/*
 * Holds the to-many side of a relation, which is a parent row's list of child rows. AddChildRow
 * does not edit the list directly. It sets the child's to-one cell to this row, and that cell
 * removes the child from its old parent's list and then calls AddChildRowInternal here.
 * RemoveChildRow drops the child from the list and then clears the child's parent with
 * updateRelatedRows set to false, so control does not loop back. UndoRedoAdd and UndoRedoRemove
 * change only the list, without notifications.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel
{
    [DebuggerDisplay("{Row}.{Relation.Name} (to many)")]
    public sealed class BcfRelatedRowsCell
    {
        private readonly BcfRowCollection childRowsField;
        private readonly BcfRelation relationField;
        private readonly BcfRow rowField;

        internal BcfRelatedRowsCell(BcfRelation relation, BcfRow row)
        {
            relationField = relation;
            rowField = row;
            // The list starts empty and is tied to the owning row.
            childRowsField = new BcfRowCollection(new Collection<BcfRow>(), row);
        }

        public BcfRelation Relation
        {
            [DebuggerStepThrough]
            get { return relationField; }
        }

        public BcfRowCollection ChildRows
        {
            [DebuggerStepThrough]
            get { return childRowsField; }
        }

        public BcfRow Row
        {
            get { return rowField; }
        }

        public void AddChildRow(BcfRow childRow)
        {
            AddChildRow(childRow, true);
        }

        /// <summary>
        /// Here the data set lock is checked after the row checks, whereas RemoveChildRow checks it
        /// first.
        /// </summary>
        public void AddChildRow(BcfRow childRow, bool optimistic)
        {
            var dataSet = Relation.DataSet;
            if (childRow == null)
            {
                throw new ArgumentNullException("childRow");
            }
            if (Row.RowState != BcfRowState.Valid)
            {
                throw ExceptionBuilder.InvalidRowState(Row);
            }
            if (childRow.Table != Relation.ChildTable)
            {
                throw ExceptionBuilder.RowNotInParentTable(childRow);
            }
            if (childRow.RowState != BcfRowState.Valid)
            {
                throw ExceptionBuilder.InvalidRowState(childRow);
            }
            if (dataSet.Locked)
            {
                throw ExceptionBuilder.DataSetIsLocked();
            }

            var helper = this.BeginTransactionForChildRowAddIfRequired(childRow, optimistic);
            // No duplicate check is made here. A child that already belongs to this row is turned
            // away by the to-one cell's same-parent return, so it is not added twice.
            helper.Execute(() => childRow.GetRelatedRowCellInternal(Relation).SetRelatedRowInternal(Row, true));
        }

        internal void AddChildRowInternal(BcfRow relatedRow)
        {
            var dataSet = Relation.DataSet;
            ChildRows.Add(relatedRow);
            dataSet.NotifyRelatedRowAdded(this, relatedRow);
        }

        /// <summary>
        /// Used for undo and redo: the list changes with no data set notification and no change to
        /// the child's to-one cell.
        /// </summary>
        internal void UndoRedoAdd(BcfRow relatedRow)
        {
            ChildRows.Add(relatedRow);
        }

        internal void UndoRedoRemove(BcfRow relatedRow)
        {
            ChildRows.Remove(relatedRow);
        }

        public void RemoveChildRow(BcfRow relatedRow)
        {
            RemoveChildRow(relatedRow, true);
        }

        public void RemoveChildRow(BcfRow relatedRow, bool optimistic)
        {
            var dataSet = Relation.DataSet;
            if (relatedRow == null)
            {
                throw new ArgumentNullException("relatedRow");
            }
            if (dataSet.Locked)
            {
                throw ExceptionBuilder.DataSetIsLocked();
            }
            if (Row.RowState != BcfRowState.Valid)
            {
                throw ExceptionBuilder.InvalidRowState(Row);
            }
            // Only a row that is currently in ChildRows can be removed. Any other row throws, even
            // if it belongs to the child table.
            if (!ChildRows.Contains(relatedRow))
            {
                throw ExceptionBuilder.RowNotInList(relatedRow);
            }

            var helper = this.BeginTransactionForChildRowRemoveIfRequired(relatedRow, optimistic);
            helper.Execute(() => RemoveChildRowInternal(relatedRow, true));
        }

        internal void RemoveChildRowInternal(BcfRow relatedRow, bool updateRelatedRow)
        {
            var dataSet = Relation.DataSet;
            // The row leaves the list before the data set is notified, so handlers see the updated
            // list.
            ChildRows.Remove(relatedRow);
            dataSet.NotifyRelatedRowRemoved(this, relatedRow);
            if (updateRelatedRow)
            {
                // Passing false keeps the to-one cell from calling RemoveChildRowInternal on this
                // cell again. Its null parent then clears the child key values and marks the row
                // as a suspect foreign key.
                relatedRow.ChildRelationCellsInternal[Relation].SetRelatedRowInternal(null, false);
            }
        }
    }
}
