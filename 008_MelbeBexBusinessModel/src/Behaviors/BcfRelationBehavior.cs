using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Represents the behavior of a <see cref="BcfRelation">relation type</see>.</summary>
    public class BcfRelationBehavior : BcfBehavior<BcfRelationBehaviorItemBase>
    {
        /// <summary>Initializes a new instance of this class with the specified behavior items.</summary>
        /// <remarks>
        /// The specified collection of behavior items is usually created by evaluating
        /// <see cref="BcfRelationSetup.BehaviorItems">behavior items</see>.
        /// </remarks>
        protected internal BcfRelationBehavior(IEnumerable<BcfRelationBehaviorItemBase> behaviorItems) :
            base(behaviorItems)
        {
        }
    }
}
