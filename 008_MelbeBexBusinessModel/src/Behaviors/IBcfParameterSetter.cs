using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// custom parameter setter
    /// </summary>
    public interface IBcfParameterSetter
    {
        /// <summary>
        /// see SetValue
        /// </summary>
        /// <param name="value">value to set</param>
        /// <param name="instance">function instance to use the setter</param>
        void SetValue(Object value, BcfFunctionBaseInternal instance);
    }
}
