/*
 * Lets a behavior item be bound to one table. Any later assignment throws, naming the table
 * already bound.
 */
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfTableBehaviorItemBase
	{
		private BcfTable tableField;

		public BcfTable Table
		{
			get
			{
				return tableField;
			}
			internal set
			{
				if (tableField != null)
				{
					throw ExceptionBuilder.BehaviorAlreadyInUse(Table.Name, this);
				}
				tableField = value;
			}
		}
	}
}
