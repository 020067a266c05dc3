/*
 * Resolves a parameter's behavior items, once, in the constructor. It finds a setter, which is
 * looked up as required, and a value source, which is looked up as optional. Both are then exposed
 * read-only.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfParameterBehavior : BcfBehavior<BcfParameterBehaviorItemBase>
    {
        private readonly IBcfParameterSetter parameterSetterField;
        private readonly IBcfParameterValueSource parameterValueSourceField;

        protected internal BcfParameterBehavior(IEnumerable<BcfParameterBehaviorItemBase> behaviorItems)
            : base(behaviorItems)
        {
            parameterSetterField = this.GetUniqueBehaviorItem<IBcfParameterSetter>(true, "parameter setter");
            // The value source lookup passes false, so a parameter may have none, while the setter
            // lookup above passes true.
            parameterValueSourceField = this.GetUniqueBehaviorItem<IBcfParameterValueSource>(false, "parameter value source");
        }

        public IBcfParameterSetter ParameterSetter
        {
            get { return parameterSetterField; }
        }

        public IBcfParameterValueSource ParameterValueSource
        {
            get { return parameterValueSourceField; }
        }
    }
}
