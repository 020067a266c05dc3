using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// Base class of all cells. A cell holds the value of one column in one row.
	/// </summary>
	[DebuggerDisplay("Table={Table.Name}; Column={Column.Name}; RowId={OwningRow.RowIdInternal}; Value={GetValueObject()}")]
	public abstract class BcfCell
	{
		private const byte BooleanFlagMask = 0x01;
		private const byte IsNullFlagMask = 0x02;
		private const byte IsDirtyFlagMask = 0x04;

		private readonly short _columnIndex;
		private byte _flags;

		internal BcfCell(int columnIndex, [NotNull] BcfRow row)
		{
			_columnIndex = (short)columnIndex;
			OwningRow = row ?? throw new ArgumentNullException(nameof(row));
		}

		#region identity

		/// <summary>
		/// Gets the row owning the cell.
		/// </summary>
		[NotNull]
		public BcfRow OwningRow { get; }

		/// <summary>
		/// Gets the index of the column of the cell.
		/// </summary>
		public short ColumnIndex => _columnIndex;

		/// <summary>
		/// Gets the column definition.
		/// </summary>
		[NotNull]
		public BcfColumn Column => OwningRow.Table.Columns[_columnIndex];

		/// <summary>
		/// Gets the table of the cell.
		/// </summary>
		[NotNull]
		public BcfTable Table => OwningRow.Table;

		/// <summary>
		/// Gets the id of the cell, made of the column id and the row id.
		/// </summary>
		public BcfCellId CellId => new BcfCellId(Column.ColumnId, OwningRow.RowId);

		/// <summary>
		/// Gets the faults tagged to the cell.
		/// </summary>
		[NotNull]
		public IEnumerable<BcfFault> Faults => OwningRow.GetFaultsInternal(_columnIndex);

		#endregion

		#region value

		/// <summary>
		/// Gets the value of the cell as an object.
		/// </summary>
		public abstract object GetValueObject();

		/// <summary>
		/// Sets the value of the cell from an object, converting it to the column value type.
		/// </summary>
		public abstract void SetValueObject(object value);

		/// <summary>
		/// Returns whether the value object equals the value in the cell.
		/// </summary>
		public abstract bool ValueObjectEquals(object valueObject, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true);

		/// <summary>
		/// Indicates whether the cell holds a null value.
		/// </summary>
		public abstract bool IsValueNull();

		/// <summary>
		/// Sets the next value from the column sequence, or else the column default value.
		/// </summary>
		public abstract void SetNextFromSequenceOrDefaultValue();

		/// <summary>
		/// Sets the value of the cell to the column default.
		/// </summary>
		public abstract void SetDefaultValue();

		/// <summary>
		/// Copies the value of another cell into this cell, converting it where the value types differ.
		/// </summary>
		/// <param name="cell">Cell to copy from.</param>
		/// <param name="pragmaticNull">If true, a null source value is loaded as the default value of a not nullable value type.</param>
		public void Load([NotNull] BcfCell cell, bool pragmaticNull = false)
		{
			if (cell == null)
				throw new ArgumentNullException(nameof(cell));
			LoadFromCellInternal(cell, pragmaticNull);
		}

		/// <summary>
		/// Returns whether the value of this cell is equivalent to the value of the specified cell.
		/// </summary>
		public bool IsValueEquivalent([NotNull] BcfCell cell, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
		{
			if (cell == null)
				throw new ArgumentNullException(nameof(cell));
			return IsValueEquivalentInternal(cell, comparisonMode, format, false);
		}

		internal abstract void LoadValueObject(object value, BcfTransaction transaction);

		internal abstract void SetKeyValueObjectInternalUnchecked(object keyValue, BcfTransaction transaction);

		internal abstract bool KeyValueEquals(object keyValue);

		internal abstract object UndoRedoSetValueObject(object value, BcfTransaction transaction);

		internal abstract object UndoRedoSetValueFromSurrogate(object surrogate, BcfTransaction transaction, out object valueBefore);

		internal abstract void SetDefaultObjectInternal(object defaultValue);

		internal abstract void LoadFromCellInternal(BcfCell sourceCell, bool pragmaticNull);

		internal abstract void EnforceValueConstraint();

		internal abstract bool IsValueEquivalentInternal(BcfCell cell, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull);

		internal abstract void SetValueFromSurrogate(object surrogate);

		internal abstract object GetSurrogateFromValue();

		internal abstract int GetValueHashCode();

		internal abstract bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull);

		#endregion

		#region generic access

		/// <summary>
		/// Returns the cell as a value cell of the struct type TValue, or null if the value type differs.
		/// </summary>
		public virtual IBcfValueCell<TValue> AsValueCell<TValue>() where TValue : struct
		{
			return this as IBcfValueCell<TValue>;
		}

		internal virtual TValue GetValueGeneric<TValue>()
		{
			var value = GetValueObject();
			if (value is TValue v)
				return v;
			// A null value reads as default(TValue) for reference or nullable targets only.
			if (value == null && default(TValue) == null)
				return default(TValue);
			throw TypeMismatchException<TValue>();
		}

		internal virtual void SetValueGeneric<TValue>(TValue value)
		{
			if (!Column.ValueType.IsAssignableFrom(typeof(TValue)) && Nullable.GetUnderlyingType(Column.ValueType) != typeof(TValue))
				throw TypeMismatchException<TValue>();
			SetValueObject(value);
		}

		internal virtual bool ValueEqualsGeneric<TValue>(TValue value, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
		{
			// Values of another type are never equal; null is compared as null.
			if (value != null && !(GetValueObject() is TValue) && !Column.ValueType.IsAssignableFrom(typeof(TValue)))
				return false;
			return ValueObjectEquals(value, comparisonMode, format);
		}

		internal BcfTypeConstraintException TypeMismatchException<TValue>()
		{
			return new BcfTypeConstraintException($"Type mismatch: the column [{Table.Name}].[{Column.Name}] has the value type {Column.ValueType} and not {typeof(TValue)}.");
		}

		#endregion

		#region flags

		internal bool GetBooleanFlag() => (_flags & BooleanFlagMask) != 0;

		internal void SetBooleanFlag(bool value) => SetFlag(value, BooleanFlagMask);

		internal bool GetIsNullFlag() => (_flags & IsNullFlagMask) != 0;

		internal void SetIsNullFlag(bool value) => SetFlag(value, IsNullFlagMask);

		private void SetFlag(bool value, byte mask)
		{
			if (value)
				_flags |= mask;
			else
				_flags &= (byte)~mask;
		}

		#endregion

		#region calculation

		/// <summary>
		/// Gets the notification sink of the function computing this cell.
		/// </summary>
		internal NotificationSink NotificationSink => new NotificationSink(Column.Function, OwningRow);

		/// <summary>
		/// Gets or sets the bucket of the execution plan the cell is computed in.
		/// </summary>
		internal int PlanBucketIndex
		{
			get => OwningRow.GetPlanBucketIndex(_columnIndex);
			set => OwningRow.SetPlanBucketIndex(_columnIndex, value);
		}

		/// <summary>
		/// Returns whether the calculated value of the cell waits to be recomputed.
		/// </summary>
		internal bool IsDirty() => (_flags & IsDirtyFlagMask) != 0;

		/// <summary>
		/// Marks the cell for recomputation in the given transaction.
		/// </summary>
		internal void SetIsDirty([NotNull] BcfTransaction transaction)
		{
			if (IsDirty())
				return;
			SetFlag(true, IsDirtyFlagMask);
			transaction.AddDirtyCell(NotificationSink);
		}

		/// <summary>
		/// Sets the dirty flag to the given value, without touching any transaction.
		/// </summary>
		internal void ResetIsDirty(bool set = false)
		{
			SetFlag(set, IsDirtyFlagMask);
		}

		/// <summary>
		/// Returns true if the cell is to be recomputed, false if it is up to date and null if that
		/// depends on the cells it is computed from.
		/// </summary>
		public bool? IsOutdated()
		{
			if (!Column.HasFunction)
				return false;
			if (IsDirty())
				return true;
			var transaction = Table.DataSet.CurrentTransaction;
			if (transaction == null || !transaction.ShouldCompute(false))
				return false;
			return null;
		}

		/// <summary>
		/// Marks a calculated cell for recomputation.
		/// </summary>
		public void Invalidate()
		{
			var column = Column;
			if (!column.HasFunction)
				return;
			var dataSet = Table.DataSet;
			if (dataSet.CurrentTransaction?.ObservationDisabled ?? false)
				return;
			Util.Execute(Table.BeginTransactionForInvalidateIfRequired(), () => SetIsDirty(dataSet.CurrentTransaction));
		}

		#endregion

		#region visitor

		internal abstract void Accept1(BcfDataSetVisitorBase visitor);

		internal abstract TResult Accept1<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

		#endregion

		/// <inheritdoc />
		public override string ToString() => $"{Table.Name}.{Column.Name}[{OwningRow.RowIdInternal}]";
	}
}
