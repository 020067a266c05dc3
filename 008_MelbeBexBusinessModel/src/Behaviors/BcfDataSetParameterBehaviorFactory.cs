/*
 * Builds the runtime behavior of a parameter from its setup. CreateParameterBehavior hands the
 * setup's behavior items to the overridable CreateInstance and rejects a null result, so a
 * subclass can return its own behavior type.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetParameterBehaviorFactory : BcfDataSetBehaviorItemBase
    {

        internal virtual BcfParameterBehavior CreateParameterBehavior(BcfParameterSetup parameterSetup)
        {

            var behavior = CreateInstance(parameterSetup.BehaviorItems);

            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }

        /// <summary>
        /// The default builds a plain BcfParameterBehavior, and a null item list throws
        /// ArgumentNullException.
        /// </summary>
        protected virtual BcfParameterBehavior CreateInstance(IEnumerable<BcfParameterBehaviorItemBase> behaviorItems)
        {
            if (behaviorItems == null)
            {
                throw new ArgumentNullException(nameof(behaviorItems));
            }
            return new BcfParameterBehavior(behaviorItems);
        }



    }
}
