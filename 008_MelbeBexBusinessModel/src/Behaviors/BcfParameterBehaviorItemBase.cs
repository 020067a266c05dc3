/*
 * Lets a behavior item be bound to one parameter. Once set, a second assignment throws, naming the
 * parameter.
 */
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfParameterBehaviorItemBase
	{
		private BcfParameter parameterField;

		public BcfParameter Parameter
		{
			get
			{
				return this.parameterField;
			}
			internal set
			{
				if (this.parameterField != null)
				{
					throw ExceptionBuilder.BehaviorAlreadyInUse(
						Parameter.Name, this);
				}
				this.parameterField = value;
			}
		}
	}
}
