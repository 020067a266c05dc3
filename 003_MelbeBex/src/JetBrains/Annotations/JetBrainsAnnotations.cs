/*
 * Declares internal marker attributes that carry no behaviour; the only state among them is an
 * optional comment string on PublicAPIAttribute.
 */
using System;
using System.Diagnostics;

namespace JetBrains.Annotations
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field)]
    internal sealed class ItemCanBeNullAttribute : Attribute
    {
        public ItemCanBeNullAttribute() { }
    }

    /// <summary>
    /// Because of Conditional("DEBUG"), the compiler keeps applications of this attribute only
    /// where the DEBUG symbol is defined.
    /// </summary>
    [Conditional("DEBUG")]
    internal sealed class PublicAPIAttribute : Attribute
    {
        public PublicAPIAttribute() { }
        public PublicAPIAttribute([NotNull] string comment) { Comment = comment; }

        public string Comment { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class InstantHandleAttribute : Attribute
    {
        public InstantHandleAttribute() { }
    }
}
