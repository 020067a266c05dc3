/*
 * Packs a table index and a rule index into one integer that identifies a rule in a data set, and
 * looks that rule up again. The constructors mask and shift the indices, and TableIndex and
 * RuleIndex unpack them. Equality, ordering and hashing all use the packed value, so ids sort by
 * table first and then by rule.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Индекс таблицы и индекс правила в таблице, упакованные в одно целое число
    /// </summary>
    /// <remarks>
    /// Идентификатор правила однозначно определяет правило в наборе данных.
    /// </remarks>
    [DebuggerDisplay("TableIndex = {TableIndex} RuleIndex = {RuleIndex}")]
    public struct BcfRuleId : IComparable<BcfRuleId>, IEquatable<BcfRuleId>
    {
        /// <summary>
        /// Clearing bits 15 and 31 keeps the packed value non-negative, so neither unpacked index
        /// is ever negative.
        /// </summary>
        private const int IndexMask = 0x7FFF7FFF;

        private readonly int _innerValue;

        public static bool operator ==(BcfRuleId left, BcfRuleId right) => left.Equals(right);
        public static bool operator !=(BcfRuleId left, BcfRuleId right) => !(left == right);

        public static bool operator >(BcfRuleId left, BcfRuleId right) => left._innerValue > right._innerValue;
        public static bool operator <(BcfRuleId left, BcfRuleId right) => left._innerValue < right._innerValue;

        public static implicit operator int(BcfRuleId value) => value._innerValue;
        public static explicit operator BcfRuleId(int ruleId) => new BcfRuleId(ruleId);

        public BcfRuleId(int tableIndex, int ruleIndex)
        {
            // The table index goes into the upper 16 bits and the rule index into the lower 16;
            // table 2 and rule 5 give 0x20005, which is 131077.
            _innerValue = (tableIndex & IndexMask) << 16 | ruleIndex & IndexMask;
        }

        /// <summary>
        /// The same mask applies here, so casting -1 yields 0x7FFF7FFF rather than a negative id.
        /// </summary>
        public BcfRuleId(int ruleId)
        {
            _innerValue = ruleId & IndexMask;
        }

        #region Overrides

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            return (obj is BcfRuleId id) && Equals(id);
        }

        public bool Equals(BcfRuleId other) => _innerValue == other._innerValue;

        public int CompareTo(BcfRuleId other) => _innerValue.CompareTo(other._innerValue);

        public override int GetHashCode() => _innerValue.GetHashCode();

        public override string ToString() => _innerValue.ToString();


        #endregion Overrides

        /// <summary>
        /// Shifting right by 16 recovers the table index; 131077 &gt;&gt; 16 gives 2.
        /// </summary>
        public short TableIndex => (short)(_innerValue >> 16);
        /// <summary>
        /// Truncating to short keeps the low 16 bits; 131077 becomes 5.
        /// </summary>
        public short RuleIndex => unchecked((short)_innerValue);

        [NotNull]
        public BcfRule GetRule([NotNull] BcfDataSet dataSet)
        {
            if (dataSet is null)
                throw new ArgumentNullException(nameof(dataSet));

            return dataSet.Tables[TableIndex].Rules[RuleIndex];
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRule TryGetRule(BcfDataSet dataSet)
        {
            if (dataSet is null)
                return null;

            // The indices are never negative, so only the upper bounds need checking.
            if (TableIndex >= dataSet.Tables.Count)
                return null;

            var ruleTable = dataSet.Tables[TableIndex];
            if (RuleIndex >= ruleTable.Rules.Count)
                return null;

            return ruleTable.Rules[RuleIndex];
        }
    }
}
