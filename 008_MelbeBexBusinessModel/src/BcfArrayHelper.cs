using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Shared array helpers used by the list types and the LINQ extensions.
    /// </summary>
    public static class BcfArrayHelper
    {
        /// <summary>
        /// Creates an empty array.
        /// </summary>
        /// <typeparam name="TElement">The type of the element.</typeparam>
        /// <returns>An empty array.</returns>
        /// <remarks>Beware an empty array is shared, so <b>NEVER</b> write to it.</remarks>
        public static TElement[] Empty<TElement>()
        {
            // The same instance is returned on every call for a given TElement.
            return EmptyArray<TElement>.Value;
        }

        /// <summary>
        /// Gets an array of 2 integers, used to exception of 2-element list.
        /// </summary>
        internal static int[] TwoElementArray = new int[2];
    }
}
