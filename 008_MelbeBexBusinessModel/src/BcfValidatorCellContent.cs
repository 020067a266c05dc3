/*
 * Pairs a validator message with the cell identified by a row and a validator. Equality and
 * hashing use both parts, so two instances built from the same row, validator and equal message
 * compare equal.
 */
namespace MelbeBex.BusinessModel
{
	public sealed class BcfValidatorCellContent
	{
		private readonly BcfValidatorCell validatorCellField;
		private readonly BcfValidatorMessage messageField;

		internal BcfValidatorCellContent(BcfValidatorBase validator, BcfRow row, BcfValidatorMessage message)
		{
			this.validatorCellField = new BcfValidatorCell(row, validator);
			this.messageField = message;
		}

		public BcfValidatorMessage Message
		{
			get
			{
				return this.messageField;
			}
		}

		public BcfValidatorCell ValidatorCell
		{
			get
			{
				return this.validatorCellField;
			}
		}

		public override int GetHashCode()
		{
			// The hash adds both parts' hash codes, so the hash agrees with Equals, which requires
			// both parts to be equal.
			return this.validatorCellField.GetHashCode() + this.messageField.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var other = obj as BcfValidatorCellContent;
			if (other == null)
			{
				return false;
			}
			return this.messageField.Equals(other.messageField) && this.validatorCellField.Equals(other.validatorCellField);
		}
	}
}
