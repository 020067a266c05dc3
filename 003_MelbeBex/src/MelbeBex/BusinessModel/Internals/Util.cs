/*
 * Shared helpers: two bit-mask constants and a ToHashSet extension that builds a set deduplicated
 * by reference identity through ReferenceComparer, not by Equals overrides.
 */
using System.Collections.Generic;
using JetBrains.Annotations;


namespace MelbeBex.BusinessModel.Internals
{
  internal static class Util
  {
    #region Constants

    internal const int PositiveIntPartsMask = 0x7fff7fff;
    internal const long PositiveLongPartsMask = 0x7fff7fffffffffffL;

    #endregion

    #region Methods

    public static HashSet<T> ToHashSet<T> (this IEnumerable<T> items) where T : class
    {
      return new HashSet<T> (items, ReferenceComparer<T>.Default);
    }

    #endregion
  }
}
