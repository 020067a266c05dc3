using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// A lightweight structure that encapsulates the IDs of a column and row, representing a cell.
	/// Provides convenient lookup functions.
	/// </summary>
	[DebuggerDisplay("TableIndex = {ColumnId.TableIndex} ColumnIndex = {ColumnId.ColumnIndex} RowId = {RowId}")]
	public struct BcfCellId : IComparable<BcfCellId>, IEquatable<BcfCellId>
	{
		#region Fields
		readonly long _innerValue;
		#endregion

		#region Operators

		/// <summary>
		/// Returns true if and only if two instances are equal.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>True if the left and right operands are equal.</returns>
		public static bool operator ==(BcfCellId left, BcfCellId right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Returns false if and only if two instances are equal.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>False if the left and right operands are equal.</returns>
		public static bool operator !=(BcfCellId left, BcfCellId right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Greater than operator. Overload compares the underlying values of the CellIds.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>True if the left operand is greater than the right.</returns>
		public static bool operator >(BcfCellId left, BcfCellId right)
		{
			// Comparing the packed long orders ids by column id first, then by the low 32 bits as
			// unsigned. A negative row id therefore sorts after positive ones in the same column.
			return left._innerValue.CompareTo(right._innerValue) > 0;
		}

		/// <summary>
		/// Less than operator. Overload compares the underlying values of the CellIds.
		/// </summary>
		/// <param name="left">Left operand.</param>
		/// <param name="right">Right operand.</param>
		/// <returns>True if the left operand is less than the right.</returns>
		public static bool operator <(BcfCellId left, BcfCellId right)
		{
			return left._innerValue.CompareTo(right._innerValue) < 0;
		}

		/// <summary>
		/// Implicit cast to long.
		/// </summary>
		/// <param name="value">Value to cast.</param>
		/// <returns>Value cast to long.</returns>
		public static implicit operator long(BcfCellId value)
		{
			// This returns the stored bits as they are. Casting back with the explicit operator
			// masks bits 47 and 63.
			return value._innerValue;
		}

		/// <summary>
		/// Explicit construction cast.
		/// </summary>
		/// <param name="cellId">Cell id to cast from.</param>
		/// <returns>Instance cast from long.</returns>
		public static explicit operator BcfCellId(long cellId)
		{
			return new BcfCellId(cellId);
		}
		
		#endregion

		#region Construct
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="columnId">Column id.</param>
		/// <param name="rowId">Row id.</param>
		public BcfCellId(BcfColumnId columnId, int rowId)
		{
			// The (uint) cast stops a negative rowId from sign-extending into the column half. For
			// example, column 3 and row 5 give (3 << 32) | 5 = 12884901893.
			_innerValue = (long)(int)columnId << 32 // high order bits, the column index
				| (uint)rowId; // low order bits, the row index
		}

		/// <summary>
		/// Explicit construction cast for raw long.
		/// </summary>
		/// <param name="cellId">Cell id to construct from.</param>
		public BcfCellId(long cellId)
		{
			// The mask clears bit 63 and bit 47, so the result is never negative. For example, -1
			// becomes 0x7FFF7FFFFFFFFFFF, and longs that differ only in those two bits give equal
			// ids. A value built by the other constructor survives a round trip through long only
			// when both bits are clear.
			_innerValue = cellId & (long.MaxValue ^ (1L << 47));
		}
		#endregion

		#region Equals and ToString

		/// <summary>
		/// Test for equality.
		/// </summary>
		/// <param name="obj">Object to test.</param>
		/// <returns>True if the object is equal to this.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// A boxed BcfCellId is compared by value. Any other type is unequal.
			return obj is BcfCellId && Equals((BcfCellId)obj);
		}

		/// <summary>
		/// Test for equality, strongly typed.
		/// </summary>
		/// <param name="other">Object to test.</param>
		/// <returns>True if the instance is equal to this.</returns>
		public bool Equals(BcfCellId other)
		{
			return _innerValue == other._innerValue;
		}

		/// <summary>
		/// Provides an ordering for instances.
		/// </summary>
		/// <param name="other">Instance to compare.</param>
		/// <returns>The comparison result.</returns>
		public int CompareTo(BcfCellId other)
		{
			// This gives the same ordering as the < and > operators.
			return _innerValue.CompareTo(other._innerValue);
		}

		/// <summary>
		/// Generates a hash code.
		/// </summary>
		/// <returns>32-bit hash of the cell identifier. (Xor of the high-order and low-order 32-bit integers.)</returns>
		public override int GetHashCode()
		{
			return _innerValue.GetHashCode();
		}

		/// <summary>
		/// String representation.
		/// </summary>
		/// <returns>String representation.</returns>
		public override string ToString()
		{
			return _innerValue.ToString();
		}
		#endregion
	
		/// <summary>
		/// Column id.
		/// </summary>
		public BcfColumnId ColumnId { get { return new BcfColumnId((int)(_innerValue >> 32)); } }

		/// <summary>
		/// Row id.
		/// </summary>
		public int RowId { get { return (int)_innerValue; } }
		
		#region Get column and row

		/// <summary>
		/// Gets the cell from a dataset.
		/// </summary>
		/// <param name="dataSet">Dataset associated with the id.</param>
		/// <returns>Cell with id.</returns>
		[NotNull]
		public BcfCell GetCell([NotNull] BcfDataSet dataSet)
		{
			if (dataSet == null)
				throw new System.ArgumentNullException("dataSet");
			// The column is resolved first because its table is needed to find the row.
			var column = ColumnId.GetColumn(dataSet);
			return column.Table.GetRowFromId(RowId).Cells.GetUnchecked(column);
		}

		/// <summary>
		/// Gets the cell or null from a dataset.
		/// </summary>
		/// <param name="dataSet">Dataset associated with the id.</param>
		/// <returns>Cell with id.</returns>
		[ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfCell TryGetCell(BcfDataSet dataSet)
		{
			// A column or row that cannot be resolved gives null here instead of an exception.
			var column = ColumnId.TryGetColumn(dataSet);
			var row = column?.Table.TryGetRowFromId(RowId);
			return row?.Cells.GetUnchecked(column);
		}
		
		/// <summary>
		/// Gets the row that owns the cell from a dataset.
		/// </summary>
		/// <param name="dataSet">Dataset associated with the id.</param>
		/// <returns>Row that owns cell with the id.</returns>
		[NotNull]
		public BcfRow GetOwningRow([NotNull] BcfDataSet dataSet)
		{
			if (dataSet == null)
				throw new System.ArgumentNullException("dataSet");
			// The table comes straight from ColumnId.TableIndex, so the column itself is never
			// resolved. TryGetOwningRow below goes through the column instead, so it returns null
			// when the column cannot be found, even if the table exists.
			return dataSet.Tables[ColumnId.TableIndex].GetRowFromId(RowId);
		}
		
		/// <summary>
		/// Gets the row that owns the cell or null from a dataset.
		/// </summary>
		/// <param name="dataSet">Dataset associated with the id.</param>
		/// <returns>Row that owns cell with the id.</returns>
		[ContractAnnotation("null=>null; notnull=>canbenull")]
		public BcfRow TryGetOwningRow(BcfDataSet dataSet)
		{
			return ColumnId.TryGetColumn(dataSet)?.Table.TryGetRowFromId(RowId);
		}
		#endregion
	}
}
