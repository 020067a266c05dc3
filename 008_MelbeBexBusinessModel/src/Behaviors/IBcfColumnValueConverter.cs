using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// behavior of a column value behavior to convert a value before accept the value
    /// </summary>
    public interface IBcfColumnValueConverter
    {
        /// <summary>
        /// see Convert
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>converted value</returns>
        Object ConvertValue(Object value);
    }
}
