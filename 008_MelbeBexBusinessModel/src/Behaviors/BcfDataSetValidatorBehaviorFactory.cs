/*
 * Creates a validator's runtime behavior from its setup. CreateValidatorBehavior forwards the
 * setup's behavior items to the overridable CreateInstance and throws BehaviorNotCreated if an
 * override yields null.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetValidatorBehaviorFactory : BcfDataSetBehaviorItemBase
    {

        internal virtual BcfValidatorBehavior CreateValidatorBehavior(BcfValidatorSetup validatorSetup)
        {

            var behavior = CreateInstance(validatorSetup.BehaviorItems);

            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }
        /// <summary>
        /// The base version wraps the items in a BcfValidatorBehavior and throws
        /// ArgumentNullException when the list is null.
        /// </summary>
        protected virtual BcfValidatorBehavior CreateInstance(IEnumerable<BcfValidatorBehaviorItemBase> behaviorItems)
        {
            if (behaviorItems == null)
            {
                throw new ArgumentNullException(nameof(behaviorItems));
            }
            return new BcfValidatorBehavior(behaviorItems);
        }

    }
}
