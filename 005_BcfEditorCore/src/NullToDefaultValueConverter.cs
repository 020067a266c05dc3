/*
 * Converts incoming column values. Null or blank input is replaced by the column's default value
 * source when one is set, and any other non-null value becomes its trimmed string form.
 */
using System;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core
{
    public class NullToDefaultValueConverter 
        : BcfColumnBehaviorItemBase, IBcfColumnValueConverter
    {
        public object ConvertValue(object value)
        {
            if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
            {
                if (this.Column.Behavior.DefaultValueSource != null)
                {
                    return this.Column.Behavior.DefaultValueSource.GetDefaultValue();
                }
            }

            // Without a default source, blank input falls through and is trimmed, so a string of
            // only whitespace becomes an empty string.
            if (value != null)
            {
                value = value.ToString().Trim();
            }

            return value;
        }
    }
}
