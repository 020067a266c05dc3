/*
 * Packs a rule id into the high 32 bits and a row id into the low 32 bits of one long, so a fault
 * id can be stored, compared, hashed and cast to and from a long. Equality, ordering and hashing
 * all use that single long. The lookup methods unpack both halves and resolve them against a
 * BcfDataSet.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    [System.Diagnostics.DebuggerDisplay("TableIndex = {RuleId.TableIndex} RuleIndex = {RuleId.RuleIndex} RowId = {RowId}")]
    public readonly struct BcfFaultId : IComparable<BcfFaultId>, IEquatable<BcfFaultId>
    {
        /// <summary>
        /// The binary contents of this struct is: [<see cref="BcfRuleId"/> (4-bytes)][<see cref="Int32"/> RowId (4-bytes)]
        /// </summary>
        private readonly long _innerValue;

        public static bool operator ==(BcfFaultId left, BcfFaultId right) => left.Equals(right);
        public static bool operator !=(BcfFaultId left, BcfFaultId right) => !(left == right);
        /// <summary>
        /// Comparing the packed long orders by rule first; the row half, compared as unsigned, only
        /// breaks ties, so a negative RowId sorts after positive ones.
        /// </summary>
        public static bool operator >(BcfFaultId left, BcfFaultId right) => left._innerValue > right._innerValue;
        public static bool operator <(BcfFaultId left, BcfFaultId right) => left._innerValue < right._innerValue;
        public static implicit operator long(BcfFaultId value) => value._innerValue;

        public static explicit operator BcfFaultId(long faultId) => new BcfFaultId(faultId); // cast directly to BcfFaultId not RuleId or RowId

        public BcfFaultId(BcfRuleId ruleId, int rowId)
        {
            // The uint cast stops sign extension: rowId -1 fills only the low half, whereas a
            // plain long cast would set all 64 bits and overwrite the rule half.
            _innerValue = ((long)(int)ruleId << 32) | (uint)rowId;
        }

        public BcfFaultId(long faultId)
        {
            // Raw longs go through the mask, so equality and ordering see only the bits it keeps.
            _innerValue = faultId & Internals.Util.PositiveLongPartsMask;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is BcfFaultId && Equals((BcfFaultId)obj);
        }

        public bool Equals(BcfFaultId other) => _innerValue == other._innerValue;
        public int CompareTo(BcfFaultId other) => _innerValue.CompareTo(other._innerValue);
        public override int GetHashCode() => _innerValue.GetHashCode();
        public override string ToString() => _innerValue.ToString();

        /// <summary>
        /// The shift brings the rule half down; RowId's int cast truncates to the low half,
        /// restoring a row such as -1.
        /// </summary>
        public BcfRuleId RuleId => new BcfRuleId((int)(_innerValue >> 32));
        public int RowId => (int)_innerValue;

        [CanBeNull]
        public BcfFault GetFault([NotNull] BcfDataSet dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            BcfRule rule = RuleId.GetRule(dataSet);
            BcfRow row = rule.Table.GetRowFromId(RowId);
            return dataSet.Faults.TryGetFault(row, rule);
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfFault TryGetFault(BcfDataSet dataSet)
        {
            BcfRule rule = RuleId.TryGetRule(dataSet);
            BcfRow row = rule?.Table.TryGetRowFromId(RowId);
            // A missing rule or row yields null, so only a resolved pair reaches the fault lookup.
            if (row == null) return null;

            return dataSet.Faults.TryGetFault(row, rule);
        }

        public BcfRow GetOwningRow([NotNull] BcfDataSet dataSet)
        {
            if (dataSet == null) throw new ArgumentNullException(nameof(dataSet));
            // Unlike TryGetOwningRow, this indexes Tables by TableIndex without resolving the
            // rule.
            return dataSet.Tables[RuleId.TableIndex].GetRowFromId(RowId);
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRow TryGetOwningRow(BcfDataSet dataSet)
        {
            BcfRule rule = RuleId.TryGetRule(dataSet);
            return rule?.Table.TryGetRowFromId(RowId);
        }
    }
}
