/*
 * Lets a behavior item be bound to one column. After the column is set, any further assignment
 * throws an error naming the column as Table.Column.
 */
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfColumnBehaviorItemBase
	{
		private BcfColumn columnField;

		public BcfColumn Column
		{
			get
			{
				return columnField;
			}
			internal set
			{
				if (columnField != null)
				{
					throw ExceptionBuilder.BehaviorAlreadyInUse(Column.Table.Name + "." + Column.Name, this);
				}
				columnField = value;
			}
		}
	}
}
