/*
 * Cell for reference-type columns. The value sits in a single field, and a null reference is what
 * makes the cell null.
 */
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    internal sealed class BcfReferenceTypeCell<T> : BcfCell<T>
        where T : class
    {
        private T _innerValue;

        #region Constructors

        internal BcfReferenceTypeCell(int columnIndex, [NotNull] BcfRow row)
            : base(columnIndex, row)
        {
        }

        #endregion

        #region Methods

        internal override T GetInnerValue()
        {
            return _innerValue;
        }

        internal override void SetInnerValue(T value)
        {
            _innerValue = value;
        }

        public override bool IsValueNull()
        {
            return _innerValue == null;
        }

        internal override void CopyTo(BcfCell targetCell)
        {
            // Copies through the target's SetValueObject, so the target cell need not be of the
            // same concrete type.
            targetCell.SetValueObject(Value);
        }

        internal override int GetValueHashCode()
        {
            return Util.GetValueHashCode(_innerValue);
        }

        #endregion
    }
}
