/*
 * Packs a parent table index and a child relation index into one 32-bit value and resolves it
 * against a BcfDataSet to the BcfRelation in that table's ToChildRelations. The table index sits
 * in the upper 16 bits and the relation index in the lower 16, so equality, hashing and ordering
 * compare the single int. BcfChildRelationCellId stores this value as the upper half of its own
 * key.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	[DebuggerDisplay ("TableIndex = {ParentTableIndex} ChildRelationIndex = {ChildRelationIndex}")]
	public struct BcfChildRelationId : IComparable<BcfChildRelationId>, IEquatable<BcfChildRelationId>
	{
		private readonly int _innerValue;

		public static bool operator == (BcfChildRelationId left, BcfChildRelationId right)
		{
			return left.Equals (right);
		}

		public static bool operator != (BcfChildRelationId left, BcfChildRelationId right)
		{
			return !(left == right);
		}

		public static implicit operator int (BcfChildRelationId value)
		{
			return value._innerValue;
		}

		public static bool operator > (BcfChildRelationId left, BcfChildRelationId right)
		{
			return left._innerValue > right._innerValue;
		}

		public static bool operator < (BcfChildRelationId left, BcfChildRelationId right)
		{
			return left._innerValue < right._innerValue;
		}

		public static explicit operator BcfChildRelationId (int childRelationId)
		{
			return new BcfChildRelationId (childRelationId);
		}

		public BcfChildRelationId (int parentTableIndex, int childRelationIndex)
		{
			// Each index is masked before packing; table 3 and relation 2 give (3 << 16) | 2 =
			// 196610.
			_innerValue = ((parentTableIndex & Internals.Util.PositiveIntPartsMask) << 16) | (childRelationIndex & Internals.Util.PositiveIntPartsMask);
		}

		public BcfChildRelationId (int childRelationId)
		{
			// Bits outside Internals.Util.PositiveIntPartsMask are cleared, so the conversion from
			// int may not round-trip.
			_innerValue = childRelationId & Internals.Util.PositiveIntPartsMask;
		}

		public override bool Equals (object obj)
		{
			if (obj == null)
				return false;

			return obj is BcfChildRelationId && Equals ((BcfChildRelationId) obj);
		}

		public bool Equals (BcfChildRelationId other)
		{
			return this._innerValue == other._innerValue;
		}

		public int CompareTo (BcfChildRelationId other)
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

		/// <summary>
		/// Both halves are read back as short, by shifting for the table index and by truncating
		/// for the relation index.
		/// </summary>
		public short ParentTableIndex => (short) (_innerValue >> 16);

		public short ChildRelationIndex => (short) _innerValue;

		[NotNull]
		public BcfRelation GetChildRelation ([NotNull] BcfDataSet dataSet) =>
			(dataSet ?? throw new ArgumentNullException (nameof (dataSet))).Tables[ParentTableIndex].ToChildRelations[ChildRelationIndex];

		/// <summary>
		/// Compares each index against the matching Count and returns null rather than indexing
		/// past the end of Tables or ToChildRelations.
		/// </summary>
		[ContractAnnotation ("null=>null; notnull=>canbenull")]
		public BcfRelation TryGetChildRelation (BcfDataSet dataSet)
		{
			if (dataSet == null)
				return null;

			if (ParentTableIndex >= dataSet.Tables.Count)
				return null;

			var table = dataSet.Tables[ParentTableIndex];
			if (ChildRelationIndex >= table.ToChildRelations.Count)
				return null;

			return table.ToChildRelations[ChildRelationIndex];
		}
	}
}
