/*
 * Lets a behavior item be bound to one validator. A second assignment throws, naming the
 * validator's table.
 */
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfValidatorBehaviorItemBase
	{
		//Fields
		private BcfValidatorBase validatorField;
		
		// Properties
		public BcfValidatorBase Validator
		{
			get
			{
				return this.validatorField;
			}
			internal set
			{
				if (this.validatorField != null)
				{
					throw ExceptionBuilder.BehaviorAlreadyInUse(Validator.Table.Name, this);
				}
				this.validatorField = value;
			}
		}
	}
}
