/*
 * Wraps an Int32 that FromInt32 restricts to negative values, and compares, orders and hashes
 * purely by that integer. The decrement operator counts down from -1 and wraps from Int32.MinValue
 * back to -1, so repeated decrements cycle through the negative range. The default value holds
 * zero, which lies outside that range.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace MelbeBex.BusinessModel.Internals
{
    internal struct RowId : IComparable<RowId>, IEquatable<RowId>
    {
        /// <summary>
        /// -1 is the largest value FromInt32 accepts, and decrementing MinValue wraps back to it.
        /// </summary>
        public static readonly RowId MaxValue = new RowId(-1);
        public static readonly RowId MinValue = new RowId(Int32.MinValue);

        /// <summary>
        /// A default struct holds 0, which FromInt32 rejects, so it cannot equal any checked value.
        /// </summary>
        public static readonly RowId UninitializedValue = new RowId();

        private const String InvalidCastMessage = "Specified integer must be lower then 0.";

        private readonly Int32 _innerValue;

        public static implicit operator Int32(RowId value)
        {
            return value._innerValue;
        }

        public static Boolean operator == (RowId x, RowId y)
        {
            return x._innerValue == y._innerValue;
        }

        [ExcludeFromCodeCoverage]
        public static Boolean operator != (RowId x, RowId y)
        {
            return !(x == y);
        }

        public static RowId operator -- (RowId value)
        {
            // The wrap is needed because MinValue minus one would overflow; for example, -5
            // becomes -6 but MinValue becomes -1.
            if (value == RowId.MinValue)
            {
                return RowId.MaxValue;
            }

            return new RowId(value._innerValue - 1);
        }

        public static RowId FromInt32(Int32 i)
        {
            // Zero and positives throw; -1 is the highest accepted input.
            if (i > -1)
            {
                throw new ArgumentException(InvalidCastMessage);
            }

            return FromInt32Unchecked(i);
        }

        /// <summary>
        /// Skips the range check, so zero or positive ids can be created here.
        /// </summary>
        public static RowId FromInt32Unchecked(Int32 i)
        {
            return new RowId(i);
        }

        private RowId(Int32 i)
        {
            this._innerValue = i;
        }

        [ExcludeFromCodeCoverage]
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is RowId))
            {
                return false;
            }

            return Equals((RowId)obj);
        }

        public Boolean Equals(RowId other)
        {
            return this._innerValue == other._innerValue;
        }

        [ExcludeFromCodeCoverage]
        public Int32 CompareTo(RowId other)
        {
            return this._innerValue.CompareTo(other._innerValue);
        }

        public override Int32 GetHashCode()
        {
            return this._innerValue.GetHashCode();
        }

        public override String ToString()
        {
            return this._innerValue.ToString();
        }
    }
}
