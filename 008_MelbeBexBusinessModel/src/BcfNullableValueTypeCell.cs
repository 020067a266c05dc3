/*
 * Cells for nullable struct columns. Nullness is kept in the base class's is-null flag, and the
 * value sits in a field for the generic cell or in the boolean flag for the bool cell. Reads check
 * the null flag first, so a value left behind after null is set is never seen. CopyTo writes into
 * the non-nullable counterpart and turns null into default(T) or false.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    internal sealed class BcfNullableValueTypeCell<T> : BcfCell<T?>
        where T : struct
    {
        private T _innerValue;

        #region Constructors

        public BcfNullableValueTypeCell(int columnIndex, [NotNull] BcfRow row)
            : base(columnIndex, row)
        {
        }

        #endregion

        #region Methods

        public override bool IsValueNull()
        {
            return GetIsNullFlag();
        }


        internal override void CopyTo(BcfCell targetCell)
        {
            ((BcfNotNullableValueTypeCell<T>)targetCell).Value = IsValueNull() ? default(T) : _innerValue;
        }

        internal override T? GetInnerValue()
        {
            return IsValueNull() ? new T?() : _innerValue;
        }

        /// <summary>
        /// Setting null only raises the flag and leaves the old value stored. A non-null value is
        /// written before the flag is cleared.
        /// </summary>
        internal override void SetInnerValue(T? value)
        {
            if (value == null)
                SetIsNullFlag(true);
            else
            {
                _innerValue = value.Value;
                SetIsNullFlag(false);
            }
        }


        internal override int GetValueHashCode()
        {
            // Every null cell hashes to the same fixed constant, 999983; a non-null cell hashes
            // its value.
            return IsValueNull() ? 999983 : _innerValue.GetHashCode();
        }


        #endregion
    }

    internal sealed class BcfNullableBooleanCell : BcfCell<bool?>
    {
        #region Constructors

        public BcfNullableBooleanCell(int columnIndex, [NotNull] BcfRow row)
            : base(columnIndex, row)
        {
        }

        #endregion

        #region Methods

        public override bool IsValueNull()
        {
            return GetIsNullFlag();
        }


        internal override void CopyTo(BcfCell targetCell)
        {
            ((BcfNotNullableBooleanCell)targetCell).Value = IsValueNull() ? false : GetBooleanFlag();
        }

        internal override bool? GetInnerValue()
        {
            return IsValueNull() ? new bool?() : GetBooleanFlag();
        }

        internal override void SetInnerValue(bool? value)
        {
            if (value == null)
                SetIsNullFlag(true);
            else
            {
                SetBooleanFlag(value.Value);
                SetIsNullFlag(false);
            }
        }


        internal override int GetValueHashCode()
        {
            return IsValueNull() ? 999983 : GetInnerValue().GetHashCode();
        }

        public override object GetValueObject()
        {
            // Returns null or one of the shared boxed objects from the non-nullable bool cell, so
            // no new box is created.
            return IsValueNull() ? null :
                GetBooleanFlag() ? BcfNotNullableBooleanCell.BoxedTrue :
                BcfNotNullableBooleanCell.BoxedFalse;
        }

        #endregion

    }
}
