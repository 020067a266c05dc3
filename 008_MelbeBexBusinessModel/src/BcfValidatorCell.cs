/*
 * Pairs one row with one validator so the pair can be queued for re-validation. Invalidating the
 * cell hands it to the owning data set's collection of invalid validations.
 */
using MelbeBex.BusinessModel.Internal;
using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// a validator cell
    /// </summary>
    public sealed class BcfValidatorCell : ICell
    {
        readonly BcfRow validatingRowField;
        readonly BcfValidatorBase validatorField;

        internal BcfValidatorCell(BcfRow validatingRow, BcfValidatorBase validator)
        {
            validatingRowField = validatingRow;
            validatorField = validator;
        }

        /// <summary>
        /// gets the validating row
        /// </summary>
        public BcfRow ValidatingRow
        {
            get
            {
                return validatingRowField;
            }
        }

        /// <summary>
        /// gets the validator
        /// </summary>
        public BcfValidatorBase Validator
        {
            get
            {
                return validatorField;
            }
        }

        /// <summary>
        /// see Object.Equals
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>true if both objects are euqal</returns>
        public override bool Equals(object obj)
        {
            var other = obj as BcfValidatorCell;

            if (other == null)
            {
                return false;
            }

            // Compares both fields with the == operator, so two separately built cells for the
            // same row and validator are equal.
            return (this.validatingRowField == other.validatingRowField && this.validatorField == other.validatorField);
        }

        /// <summary>
        /// see Object.GetHashCode
        /// </summary>
        /// <returns>the hashcode</returns>
        public override Int32 GetHashCode()
        {
            // Summing both hash codes stays consistent with Equals, because equal cells share both
            // parts.
            return ValidatingRow.GetHashCode() + Validator.GetHashCode();
        }

        /// <summary>
        /// The explicit ICell implementation forwards to the internal method, so internal callers
        /// can invalidate without casting to the interface.
        /// </summary>
        void ICell.Invalidate()
        {
            Invalidate();
        }

        internal void Invalidate()
        {
            // Reaches the data set through the validator's table, not through the validating row.
            Validator.Table.DataSet.AddInvalidValidation(this);
        }

    }
}
