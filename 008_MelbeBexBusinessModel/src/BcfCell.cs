using System.ComponentModel;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// Base class for generic cells (typed cells).
	/// </summary>
	public abstract class BcfCell<T> : BcfCell
	{
		internal BcfCell(int columnIndex, [NotNull] BcfRow row)
			: base(columnIndex, row)
		{
		}

		#region get/set value

		internal abstract T GetInnerValue();

		internal abstract void SetInnerValue(T value);

		/// <summary>
		/// Gets and sets the value of the cell.
		/// </summary>
		public T Value { get { return GetInnerValue(); } set {SetValue(value); } }

		/// <summary>
		/// Strongly typed inner-only version of SetValue.
		/// </summary>
		internal void SetInnerValue(CellValueToken<T> formattedCvt)
		{
			SetInnerValue(formattedCvt.ProposedValue);
		}

		/// <summary>
		/// Strongly typed inner-only version of SwitchValue, returning an old value but not triggering
		/// notifications or performing constraint validations..
		/// </summary>
		internal T SwitchValue(T value)
		{
			// Value must be read before SetInnerValue so the previous value can be returned.
			// Nothing here runs formatting, constraint checks or notifications.
			T retval = Value;
			SetInnerValue(value);
			return retval;
		}

		/// <summary>
		/// Strongly typed version of SwitchValue from value token.
		/// </summary>
		internal T SwitchValue(CellValueToken<T> checkedCvt)
		{
			// Same read-then-write order as the overload above. The token's ProposedValue is
			// stored as it is.
			T retval = Value;
			SetInnerValue(checkedCvt.ProposedValue);
			return retval;
		}

		#endregion

		#region set value via interface

		/// <summary>
		/// Gets the value of the cell as an object. Same as accessing the <see cref="Value"/> property, but without
		/// having to cast the result. Likely to box the property value.
		/// </summary>
		/// <returns>Value of the cell.</returns>
		public override object GetValueObject()
		{
			return Value;
		}

		/// <summary>
		/// Sets the value of the cell from an object. Should only be used in interface code - i.e. from database, spreadsheet,
		/// or text file users. Attempts to set an incompatible column value type will throw.
		/// </summary>
		/// <param name="value">Value to set.</param>
		public override void SetValueObject(object value)
		{
			var column = Column;
			var proposedValue = column.ConvertValue(value);
			// ConvertValue runs first, so an incompatible object fails before any transactional
			// work starts.
			CellValueToken.SetValueTransactionalWithStateCheck(CellValueToken.FromRawValue<T>(new CellToken<T>(this, column), proposedValue, true, true));
		}

		internal override void LoadValueObject(object value, BcfTransaction transaction)
		{
			var column = Column;
			var proposedValue = column.ConvertValue(value);
			var cvt = CellValueToken.FromRawValue<T>(new CellToken<T>(this, column), proposedValue, true, true);
			// An unchanged value returns early, so loading identical data fires no trigger.
			if (CellValueToken.ValueEquals(cvt))
				return;
			// This runs in the caller's transaction and bypasses
			// SetValueTransactionalWithStateCheck, so no row-state check is made here.
			cvt.Column.TriggerInternal(cvt, transaction);
		}

		internal override void SetKeyValueObjectInternalUnchecked(object keyValue, BcfTransaction transaction)
		{
			var column = Column;
			// This check comes before the cast because unboxing null to a non-nullable value type
			// would throw NullReferenceException. That exception would lack the table, column and
			// row context given here.
			if (!column.AllowNull && keyValue == null)
				throw new BcfValueConstraintException(Sr.ExMsgValueConstraintViolated(column, "Not Null"), Table.Name, column.Name, (int)OwningRow.RowIdInternal);
			// Formatting is off (false, false), so the key value is stored exactly as supplied.
			var cvt = CellValueToken.FromRawValue<T>(new CellToken<T>(this, column), (T)keyValue, false, false);
			if (CellValueToken.ValueEquals(cvt))
			{
				return;
			}
			CellValueToken.SetValueObserved(cvt, transaction);
		}

		#endregion

		#region get/set value with parameters

		/// <summary>
		/// Sets the value of the cell with formatting and constraint validation. If the supplied value is null and 
		/// the column type is a reference type, null is accepted, but an attempt to set a null value on a value type 
		/// will throw. Also, a <seealso cref="FuncColumn{T}"/> will throw if an attempt is made to explicitly set the 
		/// value.
		/// </summary>
		/// <param name="value">Value to set.</param>
		public void SetValue([CanBeNull] T value)
		{
			CellValueToken.SetValueTransactionalWithStateCheck(CellValueToken.FromRawValue<T>(this, value, true, true));
		}
		
		/// <summary>
		/// Returns whether the value in the cell is equivalent to the input value.
		/// </summary>
		/// <param name="value">Value to compare.</param>
		/// <param name="comparisonMode">Mode of comparison.</param>
		/// <param name="format">If set to false, value will not get formatted for comparison. Defaults to true.</param>
		/// <returns>True if value of cell matches the specified value.</returns>
		public bool ValueEquals(T value, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
		{
			return ValueEqualsInternal(Column, Value, value, comparisonMode, format);
		}

		internal static bool ValueEqualsInternal(BcfColumn<T> column, T leftValue, T rightValue, BcfValueComparisonMode comparisonMode, bool format)
		{
			// Only the right-hand value is formatted. The left-hand value is compared as it is
			// stored in the cell.
			if (format)
				rightValue = column.FormatValue(rightValue);

			// Reference mode on a value type falls back to equality. ReferenceEquals on two boxed
			// copies is always false, so it would never match.
			if (comparisonMode == BcfValueComparisonMode.Value
				|| (comparisonMode == BcfValueComparisonMode.Reference && !column.ValueTypeIsClass))
			{
				return column.EqualityComparer.Equals(leftValue, rightValue);
			}

			// Content mode uses the column's own content comparison, not its EqualityComparer.
			if (comparisonMode == BcfValueComparisonMode.Content)
			{
				return column.CompareContent(leftValue, rightValue);
			}

			// This is reached only in Reference mode with a class value type: identity, not
			// equality.
			return ReferenceEquals(leftValue, rightValue);
		}
		#endregion

		#region key methods

		internal override bool KeyValueEquals(object keyValue)
		{
			// Null goes through IsValueNull so that null is never cast to T.
			if (keyValue == null)
				return IsValueNull();
			// This uses the default comparer rather than the column's EqualityComparer, and it
			// does not format.
			return System.Collections.Generic.EqualityComparer<T>.Default.Equals((T)keyValue, Value);
		}

		/// <summary>
		/// Returns whether the value object equals the value in the cell. Conversion of the supplied value object to
		/// the cell's column value type is applied before comparison if the supplied value and column value types 
		/// differ.
		/// </summary>
		/// <param name="valueObject">Value to compare.</param>
		/// <param name="comparisonMode">Mode of comparison.</param>
		/// <param name="format">If set to false, value will not get formatted for comparison. Defaults to true.</param>
		/// <returns>True if value of cell matches the specified value.</returns>
		public sealed override bool ValueObjectEquals(object valueObject, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
		{
			var column = Column;
			T value;
			// A value that cannot be converted counts as not equal, so this returns false instead
			// of throwing.
			if (!column.ConvertValue(valueObject, out value))
				return false;
			return ValueEqualsInternal(column, Value, value, comparisonMode, format);
		}

		#endregion
		
		#region undo-related methods

		internal override object UndoRedoSetValueFromSurrogate(object surrogate, BcfTransaction transaction, out object valueBefore)
		{
			var value = Table.DataSet.GetSerializationSurrogateConverter<T>().GetValueFromSurrogate(surrogate);
			valueBefore = UndoRedoSetValueObject(value, transaction);
			return value;
		}

		internal override object UndoRedoSetValueObject(object value, BcfTransaction transaction)
		{
			return UndoRedoSetValue((T)value, transaction, true);
		}

		internal T UndoRedoSetValue([CanBeNull] T value, BcfTransaction transaction, bool formatValue)
		{
			// Undo/redo skips the state-checked transactional path. Formatting follows
			// formatValue.
			var cvt = CellValueToken.FromRawValue<T>(this, value, formatValue, false);
			// The value is switched before the index update and the observer notification, so both
			// see the new value.
			var valueBefore = SwitchValue(cvt.ProposedValue);
			// A failed index update does not abort undo/redo. The transaction is flagged as having
			// suspect keys.
			if (!CellValueToken.UpdateIndex3(cvt))
				transaction.NotifyHasSuspectKeys();
			cvt.Column.OnObservedChanged(cvt.Row, transaction);
			return valueBefore;
		}

		#endregion

		#region SetValue methods from default

		/// <summary>
		/// Sets the next value for the cell automatically from the column sequence, if it has one, or else to the
		/// column default value. If the column type is a <see cref="VolatileColumn{T}"/> and the cell is for 
		/// a transient row, this method is a no-op. If the column type is a <see cref="FuncColumn{T}"/>, this method
		/// causes the cell value to get recomputed.
		/// </summary>
		public override void SetNextFromSequenceOrDefaultValue()
		{
			CellValueToken.SetValueTransactionalWithStateCheck(CellValueToken.FromRawValue<T>(this, Column.GetNextFromSequenceOrDefaultValue(), true, true));
		}

		/// <summary>
		/// Sets the value of the cell to the column default. If the column type is a <see cref="VolatileColumn{T}"/> and
		/// the cell is for a transient row, this method is a no-op. If the column type is a <see cref="FuncColumn{T}"/>,
		/// this method causes the cell value to get recomputed.
		/// </summary>
		public override void SetDefaultValue()
		{
			CellValueToken.SetValueTransactionalWithStateCheck(CellValueToken.FromRawValue<T>(this, Column.DefaultValue, true, true));
		}

		internal override void SetDefaultObjectInternal(object defaultValue)
		{
			var column = Column;
			var cvt = CellValueToken.FromRawValue<T>(new CellToken<T>(this, column), column.ConvertValue(defaultValue), true, true);
			SetDefaultValueInternal(cvt);
		}

		internal void SetDefaultValueInternal(CellValueToken<T> checkedCvt)
		{
			SetInnerValue(checkedCvt);
			// When the column has a sequence, the row is passed to AcceptSequence after the value
			// is stored.
			if (checkedCvt.Column.HasSequence)
				checkedCvt.Column.AcceptSequence(checkedCvt.Row);
		}

		#endregion

		/// <summary>
		/// Gets the column definition.
		/// </summary>
		public new BcfColumn<T> Column { get { return (BcfColumn<T>)base.Column; } }
		
		#region copy from other column

		/// <summary>
		/// Copy from a cell with strongly-typed value. Equivalent to copying with LoadFromCell().
		/// </summary>
		/// <param name="cell">Cell to copy from.</param>
		public void Load([NotNull] BcfCell<T> cell)
		{
			if (cell == null)
				throw new System.ArgumentNullException("cell");
			// This goes through SetValue, so formatting, constraints and the state check apply as
			// for any public set.
			SetValue(cell.Value);
		}

		/// <summary>
		/// Returns whether the values of this cell are equivalent to those of the specified cell.
		/// </summary>
		/// <param name="cell">Cell to compare.</param>
		/// <param name="comparisonMode">Mode of comparison.</param>
		/// <param name="format">If set to false, values will not get formatted for comparison. Defaults to true.</param>
		/// <returns>True if value of cells match.</returns>
		public bool IsValueEquivalent([NotNull] BcfCell<T> cell, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
		{
			if (cell == null)
				throw new System.ArgumentNullException("cell");
			return ValueEquals(cell.Value, comparisonMode, format);
		}

		internal override void LoadFromCellInternal(BcfCell sourceCell, bool pragmaticNull)
		{
			// The destination CheckState must be Valid or Created. The source CheckState is disregarded.
			OwningRow.EnforceState(BcfRowState.Valid, BcfRowState.Created);

			var sourceColumn = sourceCell.Column;
			var destinationColumn = Column;
			
			// Handle cases where source and destination column ValueTypes are the same.
			if (sourceColumn.ValueType == destinationColumn.ValueType)
			{
				// Equal ValueTypes are relied on to mean the source is a BcfCell<T>. Otherwise
				// this cast throws InvalidCastException.
				SetValue(((BcfCell<T>)sourceCell).Value);
				return;
			}
			// At this point, the source and destination column DataTypes are the same, but not the ValueTypes - i.e.
			// they are of different nullable value types. This case handled next using a specialized method with full 
			// type-checking considering nullable ValueTypes.
			if (sourceColumn.DataType == destinationColumn.DataType && sourceCell.CopyToCellOfSimilarTypeTransactional(this, pragmaticNull))
				return;
			
			// Handle remaining cases via SetValueObject() and ValueObject.GetValue(). Note SetValueObject() will throw 
			// if sourceCell.GetValueObject() equals null (i.e. sourceColumn needs to accept nulls and destinationColumn 
			// needs to refuse).
			SetValueObject(sourceCell.GetValueObject());
		}

		internal static void CheapCopy(BcfColumn<T> column, BcfCell<T> source, BcfCell<T> target)
		{
			// Equal values return early. Otherwise the value is written raw, with no formatting,
			// constraint check, notification or transaction.
			if (column.EqualityComparer.Equals(source.Value, target.Value))
				return;
			var cvt = CellValueToken.FromRawValue<T>(new CellToken<T>(target, column), source.Value, false, false);
			cvt.Cell.SetInnerValue(cvt.ProposedValue);
		}
		#endregion

		#region value constraint validation

		internal override void EnforceValueConstraint()
		{
			// The stored value is validated as it is, without reformatting it first.
			var cvt = CellValueToken.FromRawValue<T>(this, Value, false, false);
			Column.EnforceValueConstraints(cvt);
		}
		#endregion

		#region Other methods

		internal override bool IsValueEquivalentInternal(BcfCell cell, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull)
		{
			var thisColumn = Column;
			var thatColumn = cell.Column;
			// Check if ValueType matches. Can do the comparison directly.
			if (thisColumn.ValueType == thatColumn.ValueType)
			{
				// Only this branch honours the caller's comparisonMode.
				return ValueEqualsInternal(thisColumn, Value, ((BcfCell<T>)cell).Value, comparisonMode, format);
			}

			// At this point, the source and destination column DataTypes are the same, but not the ValueTypes - i.e.
			// they are of different nullable value types. This case handled next using a specialized method with full 
			// type-checking considering nullable ValueTypes.
			if (thisColumn.DataType == thatColumn.DataType && ValueEqualsCellValueOfSimilarType(cell, BcfValueComparisonMode.Value, true, pragmaticNull))
				return true;

			// This fallback always uses Content mode with formatting, whatever comparisonMode and
			// format the caller passed. The similar-type branch above always uses Value mode.
			return ValueObjectEquals(cell.GetValueObject(), BcfValueComparisonMode.Content, true);
		}

		internal override void SetValueFromSurrogate(object surrogate)
		{
			var value = Table.DataSet.GetSerializationSurrogateConverter<T>().GetValueFromSurrogate(surrogate);
			// This uses SetValue, so the deserialized value is formatted and validated like any
			// other public set.
			SetValue(value);
		}

		internal override object GetSurrogateFromValue()
		{
			return Table.DataSet.GetSerializationSurrogateConverter<T>().GetSurrogateFromValue(Value);
		}

		internal abstract bool ValueEqualsCellValueOfSimilarType([NotNull] BcfCell sourceCell, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull);
		
		#endregion

		#region visitor

		internal sealed override void Accept1(BcfDataSetVisitorBase visitor)
		{
			visitor.VisitCell(this);
		}

		internal sealed override TResult Accept1<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
		{
			return visitor.VisitCell(this, arg);
		}

		internal abstract void Accept2(BcfDataSetVisitorBase visitor);

		internal abstract TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

		#endregion
	}
}
