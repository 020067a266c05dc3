namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using System;
    using JetBrains.Annotations;

    #endregion

    /// <summary>
    /// Factory helpers and extension methods that turn a proposed value into a cell write, covering
    /// formatting, constraint checks, index updates and change notification.
    /// </summary>
    internal static class CellValueToken
    {
        /// <summary>
        /// Formatting runs before the token is built, so the constraint check below sees the
        /// formatted value rather than the raw one.
        /// </summary>
        public static CellValueToken<T> FromRawValue<T>(CellToken<T> cellToken, T value, bool format, bool enforceValueConstraints)
        {
            if (format && cellToken.Column.HasFormatter)
            {
                value = cellToken.Column.Formatter(cellToken.Column, value);
            }

            var result = new CellValueToken<T>(cellToken, value);

            if (enforceValueConstraints)
            {
                cellToken.Column.EnforceValueConstraints(result);
            }

            return result;
        }

        /// <summary>
        /// Wraps the cell in a token and then follows the same format-then-constrain order as the
        /// overload above.
        /// </summary>
        [NotNull]
        public static CellValueToken<T> FromRawValue<T>([NotNull] BcfCell<T> cell, T value, bool format, bool enforceValueConstraints)
        {
            return FromRawValue(new CellToken<T>(cell), value, format, enforceValueConstraints);
        }

        /// <summary>
        /// This method updates the relational indexes holding the cell with the wrong (old) value.
        /// It does only work if it's called BEFORE the cell has taken over the new value.
        /// And only three index gets updated explicitly. Value indexes and auto sum columns are updated in a postprocessing-step of the transaction.
        /// </summary>
        /// <param name="cvt">The CVT.</param>
        /// <returns></returns>
        public static bool UpdateIndex3<T>(this CellValueToken<T> cvt)
        {
            return cvt.Column.UpdateIndexes3(cvt.Row);
        }

        /// <summary>
        /// Information for recalculation. This method is to be called if the cell value changes and has been set, so the cell has already the new value.
        /// </summary>
        /// <param name="cvt">The CVT.</param>
        /// <param name="oldValue">The old cell value.</param>
        /// <param name="transaction">The transaction.</param>
        /// <exception cref="ArgumentNullException"><paramref name="transaction"/> must not be <c>null</c>.</exception>
        public static void NotifyChanged<T>(this CellValueToken<T> cvt, T oldValue, BcfTransaction transaction)
        {
            transaction.NotifyValueChanged(cvt, oldValue);
            cvt.Column.OnObservedChanged(cvt.Row, transaction);
        }

        public static bool ValueEquals<T>(this CellValueToken<T> token)
        {
            return token.Column.EqualityComparer.Equals(token.Cell.Value, token.ProposedValue);
        }

        /// <exception cref="BcfColumnReadOnlyException">The cell is read-only. The value of read-only cells can only be changed by the system.</exception>
        /// <exception cref="BcfColumnConstraintException">New cell value violates a constraint such as <see cref="BcfColumn&lt;T&gt;.MaxLength"/> or <see cref="BcfColumn&lt;T&gt;.IsNullable"/></exception>
        internal static void SetValueInternal<T>(this CellValueToken<T> checkedCvt, [NotNull] BcfTransaction transaction)
        {
            // Relation key columns go through the key setter alone, so none of the steps below run
            // for them: no observed switch here, no primary key index update and no invalidation.
            if (checkedCvt.Column.IsRelationKeyColumn)
            {
                // A false result does not throw; the transaction is only flagged as holding
                // suspect keys.
                if (!RelationKeySetter.UpdateKeyCell3(checkedCvt.Cell, checkedCvt.ProposedValue, transaction))
                    transaction.NotifyHasSuspectKeys();
                return;
            }

            SetValueObserved(checkedCvt, transaction);

            // The value must already be switched when the primary key index is updated. A failed
            // update only flags suspect keys.
            if (checkedCvt.Column.IsPrimaryKeyColumn && !checkedCvt.Table.PrimaryKey.KeyIndex.Update3(checkedCvt.Row))
                transaction.NotifyHasSuspectKeys();

            // A column with a function has its cell invalidated after a manual write, so its value
            // is recalculated later.
            if (checkedCvt.Column.HasFunction)
                checkedCvt.Cell.Invalidate();
        }

        /// <summary>
        /// Swaps in the proposed value and reports the old and new values to the transaction. The
        /// sequence is then told about the new value.
        /// </summary>
        public static void SetValueObserved<T>(this CellValueToken<T> checkedCvt, BcfTransaction transaction)
        {
            // set the value, retrieve the old one
            var oldValue = checkedCvt.Cell.SwitchValue(checkedCvt);

            // update calculation value of cell: feed the matching value calculations with old and new cell value of this attempt.
            // Flag rule / function inputs to be recalculated
            NotifyChanged(checkedCvt, oldValue, transaction);

            // The sequence accepts the value only after the switch and the notification have run.
            if (checkedCvt.Column.HasSequence)
                checkedCvt.Column.Sequence.Accept(checkedCvt.Column, checkedCvt.ProposedValue);
        }
        /// <summary>
        /// Sets new cell value should not cause exception.
        /// </summary>
        /// <param name="cvt">The CVT.</param>
        /// <exception cref="BcfColumnReadOnlyException">The cell is read-only. The value of read-only cells can only be changed by the system.</exception>
        /// <exception cref="BcfColumnConstraintException">New cell value violates a constraint such as <see cref="BcfColumn&lt;T&gt;.MaxLength"/> or <see cref="BcfColumn&lt;T&gt;.IsNullable"/></exception>
        /// <remarks>
        /// Attempts to write a cell value, should not cause exception, if both the new and the current value are invalid according to
        /// a column constraint such as <see cref="BcfColumn&lt;T&gt;.MaxLength"/>.
        /// </remarks>
        internal static void SetValueTransactionalWithStateCheck<T>(this CellValueToken<T> cvt)
        {
            // Only Created and Valid rows are handled. Any other state falls through to the
            // InvalidOperationException at the end.
            var oldCellState = cvt.Row.RowState;
            switch (oldCellState)
            {
                case BcfRowState.Created:
                    // A row still in Created takes the value as its default, with no transaction
                    // or trigger.
                    cvt.Cell.SetDefaultValueInternal(cvt);
                    return;
                case BcfRowState.Valid:
                    // Writing an equal value under the column's comparer does nothing, so no
                    // transaction is opened and no trigger runs.
                    if (cvt.ValueEquals())
                    {
                        return;
                    }

                    // Key columns and trigger columns may need a transaction of their own. The
                    // helper decides whether one is opened.
                    var transactionHelper = cvt.Cell.BeginTransactionForCellUpdateIfRequired(cvt.Column.IsKeyColumn, cvt.Column.HasTrigger);
                    try
                    {
                        cvt.Column.TriggerInternal(cvt, cvt.DataSet.CurrentTransaction);
                        transactionHelper.Commit();
                    }
                    catch (BcfUpdateException)
                    {
                        transactionHelper.Rollback();
                        throw;
                    }
                    catch
                    {
                        transactionHelper.FailedNoRollback();
                        throw;
                    }
                    return;
            }

            throw new InvalidOperationException(Sr.InvalidRowState(cvt.Row.RowState,BcfRowState.Valid,BcfRowState.Created));
        }
        /// <summary>
        /// Cleanups discarded new value.
        /// </summary>
        /// <param name="cvt">The CVT.</param>
        public static void CleanupProposedValueIfRequired<T>(this CellValueToken<T> cvt)
        {
            // Only non-null proposed values are handed to the discard action.
            if (cvt.Column.HasDiscardAction && cvt.ProposedValue != null)
            {
                cvt.Column.DiscardValue(cvt.ProposedValue);
            }
        }
    }
}
