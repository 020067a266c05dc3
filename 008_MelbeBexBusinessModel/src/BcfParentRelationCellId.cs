/*
 * Packs a parent-relation id and a row id into one 64-bit value that names a single
 * parent-relation cell: the cell a child row holds for one of its table's parent relations.
 * Equality, ordering, hashing and text all use the packed long, so values sort by relation first
 * and then by row. The lookup methods decode the two halves and resolve them against a BcfDataSet.
 * The Get variants index directly, while the Try variants return null when the relation or row
 * cannot be found.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel {
    [System.Diagnostics.DebuggerDisplay("TableIndex = {ParentRelationId.ChildTableIndex} ParentRelationIndex = {ParentRelationId.ParentRelationIndex} RowId = {RowId}")]
    public struct BcfParentRelationCellId : IComparable<BcfParentRelationCellId>, IEquatable<BcfParentRelationCellId> {
        /// <summary>
        /// The upper 32 bits hold the parent-relation id and the lower 32 bits hold the row id.
        /// </summary>
        private readonly long _innerValue;
        public static bool operator == (BcfParentRelationCellId left, BcfParentRelationCellId right) {
            return left.Equals(right);
        }
        public static bool operator != (BcfParentRelationCellId left, BcfParentRelationCellId right) {
            return !(left == right);
        }
        public static bool operator > (BcfParentRelationCellId left, BcfParentRelationCellId right) {
            return left._innerValue > right._innerValue;
        }
        public static bool operator < (BcfParentRelationCellId left, BcfParentRelationCellId right) {
            return left._innerValue < right._innerValue;
        }
        public static implicit operator long(BcfParentRelationCellId value) {
            return value._innerValue;
        }
        public static explicit operator BcfParentRelationCellId(long parentRelationCellId) {
            return new BcfParentRelationCellId(parentRelationCellId);
        }
        /// <summary>
        /// Shifts the relation id into the high half and casts rowId through uint so that a
        /// negative row id is not sign-extended over it. For example, relation id 0x00020001 with
        /// row 5 gives 0x0002000100000005.
        /// </summary>
        public BcfParentRelationCellId(BcfParentRelationId parentRelationId, int rowId) {
            _innerValue =
                ((long)(int)parentRelationId << 32) | ((uint)(rowId));
        }
        /// <summary>
        /// Rebuilds an id from its packed long, masked with Internals.Util.PositiveLongPartsMask;
        /// the two-part constructor applies no mask.
        /// </summary>
        public BcfParentRelationCellId(long parentRelationCellId) {
            _innerValue =
                (parentRelationCellId & Internals.Util.PositiveLongPartsMask);
        }

        public override bool Equals(object obj) {
            if (obj == null) return false;
            return obj is BcfParentRelationCellId && Equals((BcfParentRelationCellId)obj);
        }
        public bool Equals(BcfParentRelationCellId other) {
            // ReSharper disable once ImpureMethodCallOnReadonlyValueField
            return _innerValue == other._innerValue;
        }
        public int CompareTo(BcfParentRelationCellId other) {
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
        /// Uses an arithmetic shift to take the high 32 bits, so 0x0002000100000005 yields relation
        /// id 0x00020001.
        /// </summary>
        public BcfParentRelationId ParentRelationId => new BcfParentRelationId((int)(_innerValue >> 32));
        /// <summary>
        /// Takes the low 32 bits as a signed int, so a negative row id packed through uint comes
        /// back unchanged.
        /// </summary>
        public int RowId => (int)_innerValue;

        [NotNull]
        public BcfParentRelationCell GetParentRelationCell([NotNull] BcfDataSet dataSet) {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            // Resolves the relation first, then the row in that relation's child table, then that
            // row's cell for the same relation.
            var parentRelation = ParentRelationId.GetParentRelation(dataSet);
            return parentRelation.ChildTable.GetRowFromId(RowId).ParentRowCells.GetUnchecked(parentRelation);
        }
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfParentRelationCell TryGetParentRelationCell(BcfDataSet dataSet) {
            var parentRelation = ParentRelationId.TryGetParentRelation(dataSet);
            if (parentRelation == null) return null;
            var row = parentRelation.ChildTable.TryGetRowFromId(RowId);
            if (row == null) return null;
            return row.ParentRowCells.GetUnchecked(parentRelation);
        }
        [NotNull]
        public BcfRow GetOwningRow([NotNull] BcfDataSet dataSet) {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            // Indexes the child table directly without resolving the relation, so unlike
            // TryGetOwningRow it does not check that the relation index exists.
            return dataSet.Tables[ParentRelationId.ChildTableIndex].GetRowFromId(RowId);
        }
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRow TryGetOwningRow(BcfDataSet dataSet) {
            // Goes through TryGetParentRelation, so a null data set or an out-of-range table or
            // relation index yields null before any row lookup.
            var table = ParentRelationId.TryGetParentRelation(dataSet)?.ChildTable;
            return table?.TryGetRowFromId(RowId);
        }
    }
}
