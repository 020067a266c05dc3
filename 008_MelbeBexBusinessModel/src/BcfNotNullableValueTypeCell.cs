/*
 * Cells for struct columns that never hold null. The generic cell keeps its value in a field,
 * while the bool cell stores it through the base class's boolean-flag helpers. Each reports
 * IsValueNull as false and copies its value into the nullable counterpart cell.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    internal sealed class BcfNotNullableValueTypeCell<T> : BcfCell<T>
        where T : struct
    {
        private T _innerValue;

        #region Constructors

        public BcfNotNullableValueTypeCell(int columnIndex, [NotNull] BcfRow row)
            : base(columnIndex, row)
        {
        }

        #endregion

        #region Methods

	    /// <summary>
	    /// A struct value always exists, so even a new cell counts as non-null and holds
	    /// default(T).
	    /// </summary>
	    public override bool IsValueNull()
	    {
		    return false;
	    }

        /// <summary>
        /// The target must be the matching nullable cell; any other cell type fails the cast.
        /// </summary>
        internal override void CopyTo(BcfCell targetCell)
        {
            ((BcfNullableValueTypeCell<T>)targetCell).Value = Value;
        }

        internal override T GetInnerValue()
        {
            return _innerValue;
        }

        internal override void SetInnerValue(T value)
        {
            _innerValue = value;
        }

        internal override int GetValueHashCode()
        {
            return _innerValue.GetHashCode();
        }

        #endregion
    }

    internal sealed class BcfNotNullableBooleanCell : BcfCell<bool>
    {
        #region Constructors

        public BcfNotNullableBooleanCell(int columnIndex, [NotNull] BcfRow row)
            : base(columnIndex, row)
        {
        }

        #endregion

        #region Methods

        public override bool IsValueNull()
        {
            return false;
        }

        internal override void CopyTo(BcfCell targetCell)
        {
            ((BcfNullableBooleanCell)targetCell).Value = Value;
        }

        internal override bool GetInnerValue()
        {
            return GetBooleanFlag();
        }

        internal override void SetInnerValue(bool value)
        {
            SetBooleanFlag(value);
        }

        internal override int GetValueHashCode()
        {
            return GetInnerValue().GetHashCode();
        }

        /// <summary>
        /// Returns one of two shared boxed objects, so reading the value as an object creates no
        /// new box.
        /// </summary>
        public override object GetValueObject()
        {
            return GetInnerValue() ? BoxedTrue : BoxedFalse;
        }

        internal static object BoxedTrue = true;
        internal static object BoxedFalse = false;

        #endregion
    }
}
