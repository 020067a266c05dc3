/*
 * Creates a table's runtime behavior from its setup. The items go to the overridable
 * CreateInstance, and CreateTableBehavior, which can't itself be overridden, throws
 * BehaviorNotCreated when that call returns null.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;
using MelbeBex.BusinessModel.Design;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetTableBehaviorFactory : BcfDataSetBehaviorItemBase
    {
        internal BcfTableBehavior CreateTableBehavior(BcfTableSetup tableSetup)
        {

            var behavior = CreateInstance(tableSetup.BehaviorItems);

            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }
        /// <summary>
        /// Without an override, wraps the items in a BcfTableBehavior, and null items throw
        /// ArgumentNullException.
        /// </summary>
        protected virtual BcfTableBehavior CreateInstance(IEnumerable<BcfTableBehaviorItemBase> behaviorItems)
        {
            if (behaviorItems == null)
            {
                throw new ArgumentNullException(nameof(behaviorItems));
            }
            return new BcfTableBehavior(behaviorItems);
        }

    }
}
