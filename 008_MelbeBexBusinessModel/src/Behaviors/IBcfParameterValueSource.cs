using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// custom paramter getter
    /// </summary>
    public interface IBcfParameterValueSource
    {
        /// <summary>
        /// see GetValue
        /// </summary>
        /// <returns>value of the parameter</returns>
        Object GetParameterValue();
    }
}
