/*
 * Lets a behavior item be bound to one relation. Once it is set, a further assignment throws,
 * naming the relation.
 */
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Behaviors
{
	public abstract class BcfRelationBehaviorItemBase
	{
		private BcfRelation relationField;

		public BcfRelation Relation
		{
			get
			{
				return this.relationField;
			}
			internal set
			{
				if (this.relationField != null)
				{
					throw ExceptionBuilder.BehaviorAlreadyInUse(Relation.Name, this);
				}
				this.relationField = value;
			}
		}
	}
}
