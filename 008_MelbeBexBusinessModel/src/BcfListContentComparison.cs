using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Provides <see cref="IEqualityComparer{T}"/>-like delegates to compare whole <see cref="IList{T}"/>s
    /// </summary>
    /// <typeparam name="T">The type of compared lists.</typeparam>
    [SuppressMessage("ReSharper", "StaticMemberInGenericType")]
    public static class BcfListContentComparison<T>
    {
        #region Public method

        /// <summary>
        /// Creates the simpliest lists comparison which relies on the items equality comparison.
        /// </summary>
        /// <param name="comparer">The comparer to use for individual item comparisons.</param>
        /// <returns>A delegate which compares two <see cref="IList{T}"/>s.</returns>
        [NotNull]
        public static Func<IList<T>, IList<T>, bool> FromItemComparer(IEqualityComparer<T> comparer = null)
        {
            // The default comparer gets the cached Default delegate, so no new closure is
            // allocated.
            if (comparer == null || EqualityComparer<T>.Default == comparer)
                return Default;
            return GetEqualityComparison(comparer.Equals);
        }

        /// <summary>
        /// Creates the simpliest lists comparison which relies on the items equality comparison.
        /// </summary>
        /// <param name="itemEqualityComparison">The comparison to use for individual item comparisons.</param>
        /// <returns>A delegate which compares two <see cref="IList{T}"/>s.</returns>
        [NotNull]
        public static Func<IList<T>, IList<T>, bool> FromItemComparison(Func<T, T, bool> itemEqualityComparison = null)
        {
            if (itemEqualityComparison == null)
                return Default;
            return GetEqualityComparison(itemEqualityComparison);
        }

        [NotNull]
        private static Func<IList<T>, IList<T>, bool> GetEqualityComparison([NotNull] Func<T, T, bool> itemEqualityComparison)
        {
            // Two nulls, or the same instance, count as equal. A single null counts as unequal.
            // Lists are equal only when their counts match and every pair at the same index
            // compares equal.
            return (left, right) =>
           {
               if (ReferenceEquals(left, right))
                   return true;
               if (left == null || right == null)
                   return false;

               int count = left.Count;
               if (count != right.Count)
                   return false;
               for (int i = 0; i < count; i++)
                   if (!itemEqualityComparison(left[i], right[i]))
                       return false;
               return true;
           };
        }
        #endregion

        #region Public field

        /// <summary>
        /// The default lists comparison.
        /// </summary>
        [NotNull] public static readonly Func<IList<T>, IList<T>, bool> Default = GetEqualityComparison(EqualityComparer<T>.Default.Equals);
        #endregion
    }
}
