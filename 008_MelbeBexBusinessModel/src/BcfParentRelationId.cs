/*
 * Packs a child-table index and a parent-relation index into one int that identifies one entry of
 * a table's ToParentRelations list. The table index sits in the upper 16 bits and the relation
 * index in the lower 16, so equality, hashing and ordering on the packed value compare by table
 * and then by relation. BcfParentRelationCellId stores this value in its own high 32 bits. The two
 * lookup methods turn it back into a BcfRelation from a BcfDataSet.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel {
    [System.Diagnostics.DebuggerDisplay("TableIndex = {ChildTableIndex} ParentRelationIndex = {ParentRelationIndex}")]
    public struct BcfParentRelationId : IComparable<BcfParentRelationId>, IEquatable<BcfParentRelationId> {
        private readonly int _innerValue;

        public static bool operator == (BcfParentRelationId left, BcfParentRelationId right) {
            return left.Equals(right);
        }
        public static bool operator != (BcfParentRelationId left, BcfParentRelationId right) {
            return !(left == right);
        }
        public static bool operator > (BcfParentRelationId left, BcfParentRelationId right) {
            return left._innerValue > right._innerValue;
        }
        public static bool operator < (BcfParentRelationId left, BcfParentRelationId right) {
            return left._innerValue < right._innerValue;
        }
        public static implicit operator int(BcfParentRelationId value) {
            return value._innerValue;
        }
        public static explicit operator BcfParentRelationId(int parentRelationId) {
            return new BcfParentRelationId(parentRelationId);
        }
        /// <summary>
        /// Masks each part with Internals.Util.PositiveIntPartsMask before combining, and shifts
        /// the table index into the upper half.
        /// </summary>
        public BcfParentRelationId(int childTableIndex, int parentRelationIndex) {
            _innerValue =
                ((childTableIndex & Internals.Util.PositiveIntPartsMask) << 16) |
                ((parentRelationIndex & Internals.Util.PositiveIntPartsMask));
        }
        /// <summary>
        /// Restores an id from its packed form, applying the same mask.
        /// </summary>
        public BcfParentRelationId(int parentRelationId) {
            _innerValue =
                (parentRelationId & Internals.Util.PositiveIntPartsMask);
        }

        public override bool Equals(object obj) {
            if (obj == null) return false;
            return obj is BcfParentRelationId && Equals((BcfParentRelationId)obj);
        }
        public bool Equals(BcfParentRelationId other) {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            return _innerValue == other._innerValue;
        }
        public int CompareTo(BcfParentRelationId other) {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            return _innerValue.CompareTo(other._innerValue);
        }
        public override int GetHashCode() {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            return _innerValue.GetHashCode();
        }
        public override string ToString() {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            return _innerValue.ToString();
        }

        /// <summary>
        /// Reads the upper 16 bits; for example, the packed value 0x00030002 gives table 3.
        /// </summary>
        public short ChildTableIndex => (short)(_innerValue >> 16);
        /// <summary>
        /// Truncates to the low 16 bits; for 0x00030002 this gives relation 2.
        /// </summary>
        public short ParentRelationIndex => (short)_innerValue;

        [NotNull]
        public BcfRelation GetParentRelation([JetBrains.Annotations.NotNull] BcfDataSet dataSet) {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            // Indexes without bounds checks, so an id that does not match the data set fails in
            // the indexers instead of returning null.
            return dataSet.Tables[ChildTableIndex].ToParentRelations[ParentRelationIndex];
        }
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRelation TryGetParentRelation(BcfDataSet dataSet) {
            if (dataSet == null) return null;
            // Each index is checked against its list count before it is used, first the table
            // count and then the relation count, so an out-of-range id returns null.
            if (ChildTableIndex >= dataSet.Tables.Count) return null;
            var table = dataSet.Tables[ChildTableIndex];
            if (ParentRelationIndex >= table.ToParentRelations.Count) return null;
            return table.ToParentRelations[ParentRelationIndex];
        }
    }
}
