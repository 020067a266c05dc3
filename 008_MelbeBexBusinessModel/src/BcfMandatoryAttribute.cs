/*
 * Marks a property as mandatory; allowed once per property and inherited by overriding properties.
 */
using System;

namespace MelbeBex.BusinessModel
{
    [AttributeUsage(AttributeTargets.Property,AllowMultiple = false,Inherited = true)]
    public sealed class BcfMandatoryAttribute:Attribute
    {
    }
}
