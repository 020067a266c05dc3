// ReSharper disable once CheckNamespace
namespace JetBrains.Annotations
{
    /// <summary>
    /// Specifies the condition type.
    /// </summary>
#pragma warning disable SA1600 // Elements should be documented
    internal enum AssertionConditionType
    {
        /// <summary>
        /// Values are fixed explicitly so annotation tools match members by number, not declaration
        /// order.
        /// </summary>
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }
}
