/*
 * Shares one zero-length array per element type, so empty results need no new allocation.
 */
namespace MelbeBex.BusinessModel.Internals
{
    #region Using Directives

    using JetBrains.Annotations;

    #endregion

    internal static class EmptyArray<TElement>
    {
        [NotNull]
        internal static readonly TElement[] Value = new TElement[0];
    }
}
