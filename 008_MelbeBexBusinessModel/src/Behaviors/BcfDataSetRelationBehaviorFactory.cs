/*
 * Turns a relation setup into its runtime behavior. CreateRelationBehavior passes the setup's
 * behavior items to the overridable CreateInstance, and a null returned by an override becomes the
 * BehaviorNotCreated exception.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetRelationBehaviorFactory : BcfDataSetBehaviorItemBase
    {

        internal virtual BcfRelationBehavior CreateRelationBehavior(BcfRelationSetup relationSetup)
        {

            var behavior = CreateInstance(relationSetup.BehaviorItems);

            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }
        /// <summary>
        /// By default builds a BcfRelationBehavior from the items, and null items throw
        /// ArgumentNullException.
        /// </summary>
        protected virtual BcfRelationBehavior CreateInstance(IEnumerable<BcfRelationBehaviorItemBase> behaviorItems)
        {
            if (behaviorItems == null)
            {
                throw new ArgumentNullException(nameof(behaviorItems));
            }
            return new BcfRelationBehavior(behaviorItems);
        }





    }
}
