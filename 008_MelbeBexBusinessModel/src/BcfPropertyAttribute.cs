using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// <para>Marks a property.</para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class BcfPropertyAttribute : Attribute
    {
    }
}
