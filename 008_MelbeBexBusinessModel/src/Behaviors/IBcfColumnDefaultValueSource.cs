using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// behavior of a column default / new value values
    /// </summary>
    public interface IBcfColumnDefaultValueSource
    {
        /// <summary>
        /// gets the default value for this cell
        /// </summary>
        /// <returns>the default value</returns>
        Object GetDefaultValue();
    }
}
