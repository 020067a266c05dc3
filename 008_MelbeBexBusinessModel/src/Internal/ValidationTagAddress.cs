/*
 * Key for one validation tag: the tagged cell, the validator and the row being validated, with
 * equality and hashing over all three.
 */
using System;

namespace MelbeBex.BusinessModel.Internal
{
    class ValidationTagAddress
    {
        internal readonly BcfCell CellTagged;
        internal readonly BcfValidatorBase Validator;
        internal readonly BcfRow ValidatingRow;

        internal ValidationTagAddress(BcfCell cellTagged, BcfValidatorBase validator, BcfRow validatingRow)
        {
            CellTagged = cellTagged;
            Validator = validator;
            ValidatingRow = validatingRow;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ValidationTagAddress;

            if (other == null)
            {
                return false;
            }
            return other.CellTagged.Equals(CellTagged) && other.Validator.Equals(Validator) && ValidatingRow.Equals(other.ValidatingRow);
        }

        public override int GetHashCode()
        {
            // The sum matches Equals, which compares all three fields; none may be null or this
            // throws.
            return CellTagged.GetHashCode() + Validator.GetHashCode() + ValidatingRow.GetHashCode();
        }
    }
}
