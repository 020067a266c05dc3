/*
 * Packs a child relation id and a row id into one 64-bit value naming the cell of one parent row's
 * children under one relation, and resolves it against a BcfDataSet into that cell or its owning
 * row. Equality, hashing and ordering all use the single long. Get methods throw
 * ArgumentNullException on a null data set, while Try methods return null.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	[DebuggerDisplay ("TableIndex = {ChildRelationId.ParentTableIndex} ChildRelationIndex = {ChildRelationId.ChildRelationIndex} RowId = {RowId}")]
	public struct BcfChildRelationCellId : IComparable<BcfChildRelationCellId>, IEquatable<BcfChildRelationCellId>
	{
		/// <summary>
		/// Relation id in the upper 32 bits, row id in the lower 32, so ordering goes by relation
		/// first, then by row read as unsigned.
		/// </summary>
		private readonly long _innerValue;

		public static bool operator == (BcfChildRelationCellId left, BcfChildRelationCellId right)
		{
			return left.Equals (right);
		}

		public static bool operator != (BcfChildRelationCellId left, BcfChildRelationCellId right)
		{
			return !(left == right);
		}

		public static bool operator > (BcfChildRelationCellId left, BcfChildRelationCellId right)
		{
			return left._innerValue > right._innerValue;
		}

		public static bool operator < (BcfChildRelationCellId left, BcfChildRelationCellId right)
		{
			return left._innerValue < right._innerValue;
		}

		public static implicit operator long (BcfChildRelationCellId value)
		{
			return value._innerValue;
		}

		public static explicit operator BcfChildRelationCellId (long childRelationCellId)
		{
			return new BcfChildRelationCellId (childRelationCellId);
		}

		public BcfChildRelationCellId (BcfChildRelationId childRelationId, int rowId)
		{
			// Casting to uint keeps a negative row id from sign-extending over the relation bits;
			// relation 196610 (table 3, relation 2) with row 5 gives 0x0003000200000005.
			_innerValue = ((long) (int) childRelationId << 32) | (uint)rowId;
		}

		public BcfChildRelationCellId (long childRelationCellId)
		{
			// Bits outside Internals.Util.PositiveLongPartsMask are cleared, so a long passed in
			// may not come back unchanged through the implicit long conversion.
			_innerValue = childRelationCellId & Internals.Util.PositiveLongPartsMask;
		}

		public override bool Equals (object obj)
		{
			if (obj == null)
				return false;

			return obj is BcfChildRelationCellId && Equals ((BcfChildRelationCellId) obj);
		}

		public bool Equals (BcfChildRelationCellId other)
		{
			return this._innerValue == other._innerValue;
		}

		public int CompareTo (BcfChildRelationCellId other)
		{
			return _innerValue.CompareTo (other._innerValue);
		}

		public override int GetHashCode ()
		{
			return _innerValue.GetHashCode ();
		}

		public override string ToString ()
		{
			return _innerValue.ToString ();
		}

		public BcfChildRelationId ChildRelationId => new BcfChildRelationId ((int) (_innerValue >> 32));

		public int RowId => (int) _innerValue;

		/// <summary>
		/// Resolves the relation, finds RowId in its parent table, then takes that relation's entry
		/// in the row's ChildRowsCells.
		/// </summary>
		[NotNull]
		public BcfChildRelationCell GetChildRelationCell ([NotNull] BcfDataSet dataSet) =>
			ChildRelationId.GetChildRelation (dataSet ?? throw new ArgumentNullException (nameof (dataSet))).ParentTable.GetRowFromId (RowId).ChildRowsCells.GetUnchecked (ChildRelationId.GetChildRelation (dataSet));

		[ContractAnnotation ("null=>null; notnull=>canbenull")]
		public BcfChildRelationCell TryGetChildRelationCell (BcfDataSet dataSet)
		{
			var childRelation = ChildRelationId.TryGetChildRelation (dataSet);
			// Null if the data set lacks the indexed table or relation, or if the row lookup
			// yields null.
			return childRelation?.ParentTable.TryGetRowFromId (RowId)?.ChildRowsCells.GetUnchecked (childRelation);
		}

		/// <summary>
		/// Indexes the table by ParentTableIndex directly, while TryGetOwningRow resolves the whole
		/// relation first and so also needs ChildRelationIndex in range.
		/// </summary>
		[NotNull]
		public BcfRow GetOwningRow ([NotNull] BcfDataSet dataSet) =>
			(dataSet ?? throw new ArgumentNullException (nameof (dataSet))).Tables[ChildRelationId.ParentTableIndex].GetRowFromId (RowId);

		[ContractAnnotation ("null=>null; notnull=>canbenull")]
		public BcfRow TryGetOwningRow (BcfDataSet dataSet) =>
			ChildRelationId.TryGetChildRelation (dataSet)?.ParentTable.TryGetRowFromId (RowId);
	}
}
