using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Each <see cref="ChildRowsCells"/> of each <see cref="BcfRow"/> contains a set of <see cref="BcfChildRelationCell"/> representing the related child rows. This class represents a 
    /// relation link to a parent row in another table than the child row.
    /// </summary>
    [DebuggerDisplay("Relation = {ParentRelation.Name}; ParentRow = {ParentRowDebugString,nq}")]
    public sealed class BcfParentRelationCell
    {
        /// <summary>
        /// Holds the link only. The assignment in SetParentRowUnchecked3 goes with invalidation,
        /// transaction notes and updates to the child cells.
        /// </summary>
        private BcfRow _parentRow;

        internal BcfParentRelationCell([NotNull]BcfRelation relation, [NotNull]BcfRow row)
        {
            // Stores the relation index instead of the relation itself; ParentRelation looks it up
            // again through the owning table each time.
            ParentRelationIndex = relation.ToParentRelationIndex;
            OwningRow = row;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        internal string ParentRowDebugString => ParentRow != null ? ("Table = " + ParentRow.Table.Name + "; RowId = " + ParentRowId) : "{null}";

        /// <summary>
        /// Gets the index of the relation. This is equal to Table.ToParentRelations.IndexOf(ParentRelation) and used for easier access without lookup through collection.
        /// </summary>
        public short ParentRelationIndex { get; }

        /// <summary>
        /// Gets the unique composite identifier of the instance. The composite identifier identifies the relation instance independent of the contained <see cref="ParentRow"/>. 
        /// </summary>
        public BcfParentRelationCellId ParentRelationCellId => new BcfParentRelationCellId(new BcfParentRelationId(OwningRow.Table.Index, ParentRelationIndex), OwningRow.RowId);

        /// <summary>
        /// Gets the relation. 
        /// </summary>
        [NotNull]
        public BcfRelation ParentRelation => OwningRow.Table.ToParentRelations[ParentRelationIndex];

        /// <summary>
        /// Gets the row owning the relation cell containing the reference to the related parent.
        /// </summary>
        [NotNull]
        public BcfRow OwningRow { get; }

        /// <summary>
        /// Gets or sets the related parent. Can be null.
        /// </summary>
        [CanBeNull]
        public BcfRow ParentRow
        {
            get => _parentRow;
            set => SetParentRow(value);
        }

        /// <summary>
        /// Gets the <see cref="BcfRow.RowId"/> of the related parent or null if it has no parent.
        /// </summary>
        public int? ParentRowId => (int?)_parentRow?.RowIdInternal;

        /// <summary>
        /// Sets the specified <paramref name="newParentRow"/> as the new related parent.
        /// </summary>
        public void SetParentRow([CanBeNull] BcfRow newParentRow)
        {
            // A null parent clears the link and so skips argument validation. A non-null parent is
            // validated before any state is touched.
            if (newParentRow != null)
            {
                ParentRelation.ValidateParentRowArgument(newParentRow);
            }

            SetParentRowTransactionalWithStateCheck(newParentRow);
        }

        internal void SetParentRowTransactionalWithStateCheck(BcfRow newParentRow)
        {
            // Links can only be changed on rows in the Valid state.
            if (OwningRow.RowState != BcfRowState.Valid)
            {
                throw new InvalidOperationException(Sr.InvalidRowState(OwningRow.RowState, BcfRowState.Valid));
            }

            var relation = ParentRelation;
            SetParentRowTransactionalUnchecked(newParentRow, relation);
        }

        private void SetParentRowTransactionalUnchecked(BcfRow newParentRow, BcfRelation relation)
        {
            // Returns early when nothing changes, so no transaction is opened.
            if (newParentRow == _parentRow)
            {
                return;
            }

            // Update exceptions roll back the helper transaction. Any other exception ends it
            // without a rollback and is rethrown.
            var helper = this.BeginTransactionForParentRowUpdateIfRequired();
            try
            {
                var transaction = relation.DataSet.CurrentTransaction;
                // A false result means the child key cells could not be matched to the new parent
                // keys. The transaction is then told it has suspect keys instead of this method
                // throwing.
                var noKeyUpdateConflict = SetParentRowWithKeyUpdateUnchecked3(newParentRow, true, relation, transaction);
                if (!noKeyUpdateConflict)
                {
                    transaction.NotifyHasSuspectKeys();
                }

                helper.Commit();
            }
            catch (BcfUpdateException)
            {
                helper.Rollback();
                throw;
            }
            catch
            {
                helper.FailedNoRollback();
                throw;
            }
        }

        internal bool SetParentRowWithKeyUpdateUnchecked3(BcfRow newRelatedRow, bool updateRelatedRows, BcfRelation relation, BcfTransaction transaction)
        {
            // Keys are copied only for relations that have key columns and for owning rows in the
            // Valid state. A null parent sets each child key to null.
            var keysToUpdate = relation.ChildKeyColumns.Count > 0 && OwningRow.RowState == BcfRowState.Valid;
            CellUpdateDependencySet[] updateSets = null;

            if (keysToUpdate)
            {
                // New key values are read before the link changes. They are applied after
                // SetParentRowUnchecked3 has run.
                updateSets = new CellUpdateDependencySet[relation.ChildKeyColumns.Count];

                for (var i = 0; i < relation.ChildKeyColumns.Count; i++)
                {
                    var newValue = newRelatedRow?.Cells.GetUnchecked(relation.ParentKeyColumns[i]).GetValueObject();
                    updateSets[i] = new CellUpdateDependencySet(OwningRow.Cells.GetUnchecked(relation.ChildKeyColumns[i]), BcfRelationRule.NoAction, newValue, false);
                }
            }

            SetParentRowUnchecked3(newRelatedRow, updateRelatedRows, relation, transaction);

            return !keysToUpdate || RelationKeySetter.UpdateKeyCells3(updateSets, transaction);
        }

        internal void SetParentRowUnchecked3(BcfRow newRelatedRow, bool updateRelatedRows, BcfRelation relation, BcfTransaction transaction)
        {
            // A null parent on a keyed relation is recorded as a suspect foreign key even when the
            // link was already null.
            if (newRelatedRow == null && relation.ChildKeyColumns.Count > 0)
            {
                transaction.AddSuspectForeignKeyCell(this);
            }

            if (newRelatedRow == _parentRow)
            {
                return;
            }

            var oldRelatedRow = _parentRow;
            // Invalidation runs against the old parent before it is swapped out, then again
            // against the new one once the link is set.
            if (oldRelatedRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }

            _parentRow = newRelatedRow;
            transaction.NotifyRelatedRowSet(this, oldRelatedRow, newRelatedRow);
            relation.InvalidateChildRelationSteps(OwningRow, transaction);

            // Callers that keep the child sets themselves pass false here, so the owning row is
            // not added or removed twice.
            if (updateRelatedRows)
            {
                UpdateChildRelationCells3(oldRelatedRow, newRelatedRow, relation, transaction);
            }

            // this must be the last call so that event handlers also use the new State.
            if (newRelatedRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }
        }

        /// <summary>
        /// Restores the field straight away, without transaction records or child cell updates, but
        /// repeats the same invalidation steps around the swap.
        /// </summary>
        internal void UndoSetRelatedRow(BcfRow oldRelatedRow, BcfTransaction transaction)
        {
            var relation = ParentRelation;

            if (_parentRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }

            _parentRow = oldRelatedRow;
            relation.InvalidateChildRelationSteps(OwningRow, transaction);

            if (_parentRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }
        }

        /// <summary>
        /// Mirror of UndoSetRelatedRow that applies the new parent.
        /// </summary>
        internal void RedoSetRelatedRow(BcfRow newRelatedRow, BcfTransaction transaction)
        {
            var relation = ParentRelation;

            if (_parentRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }

            _parentRow = newRelatedRow;
            relation.InvalidateChildRelationSteps(OwningRow, transaction);

            if (_parentRow != null)
            {
                relation.InvalidateParentRelationSteps(OwningRow, transaction);
            }
        }

        private void UpdateChildRelationCells3(BcfRow oldRelatedRow, BcfRow newRelatedRow, BcfRelation relation, BcfTransaction transaction)
        {
            // The row is removed from the old parent's child cell and then added to the new one; a
            // null on either side is skipped.
            oldRelatedRow?.ChildRowsCells.GetUnchecked(relation).RemoveChildRowUnchecked3(OwningRow, false, relation, transaction, -1);
            newRelatedRow?.ChildRowsCells.GetUnchecked(relation).AddChildRowUnchecked(OwningRow, transaction);
        }

        /// <summary>
        /// Drops the link without invalidation or notification.
        /// </summary>
        internal void Discard()
        {
            _parentRow = null;
        }

        internal void EnforceConstraints()
        {
            // A relation that requires a parent fails here when the link is null.
            if (ParentRelation.HasParentEndNotNullConstraint && ParentRow == null)
            {
                throw new BcfRelationConstraintException(Sr.ExMsgRelationConstraintNotNullViolated(this), "ParentNotNull", ParentRelation.Name, (int)OwningRow.RowIdInternal);
            }
        }

        /// <summary>
        /// Returns the <see cref="BcfChildRelationCell"/> of the <see cref="ParentRow"/> if it exists, otherwise null is returned.
        /// </summary>
        [CanBeNull]
        public BcfChildRelationCell Counterpart => ParentRow?.ChildRowsCells.GetUnchecked(ParentRelation);

        /// <summary>
        /// Compares the contents of the <see cref="ParentRow"/> of the specified <paramref name="otherCell"/>
        /// with <see cref="ParentRow"/> and returns true if they are equal.
        /// </summary>
        /// <param name="otherCell">
        /// The to be compared relation cell. Cannot be null.
        /// </param>
        /// <param name="rowComparisonMode">
        /// Specifies which properties (such as the primary key) of the parent row are used to compare the contents.
        /// Default is <see cref="BcfRowComparisonMode.PrimaryKey"/>.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="otherCell"/> is null.
        /// </exception>
        public bool ParentRowEquals(BcfParentRelationCell otherCell, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey)
        {
            if (otherCell == null)
            {
                throw new ArgumentNullException(nameof(otherCell));
            }

            return ParentRowEquals(otherCell.ParentRow, rowComparisonMode);
        }

        /// <summary>
        /// Compares the contents of the specified <see cref="BcfRow"/> <paramref name="otherRow"/> with <see cref="ParentRow"/>
        /// and returns true if they are equal.
        /// </summary>
        /// <param name="otherRow">
        /// The to be compared row. Can be null.
        /// </param>
        /// <param name="rowComparisonMode">
        /// Specifies which properties (such as the primary key) of the other row are used to compare the contents.
        /// Default is <see cref="BcfRowComparisonMode.PrimaryKey"/>.
        /// </param>
        public bool ParentRowEquals(BcfRow otherRow, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey)
        {
            // Two missing parents count as equal, but a missing parent never equals an existing
            // row.
            if (otherRow == null)
            {
                return ParentRow == null;
            }

            if (ParentRow == null)
            {
                return false;
            }

            return otherRow.IsAdequateRowInternal(ParentRow, rowComparisonMode);
        }
    }
}
