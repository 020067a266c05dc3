/*
 * Builds delegates that decide whether two sequences hold equal elements in the same order. The
 * public factories return the shared Default delegate when given null or the default comparer, and
 * otherwise wrap the element test in a new closure through GetEqualityComparison. Every such
 * delegate treats a shared reference, including two nulls, as equal and a single null as unequal.
 * Otherwise it runs SequenceEqual through an adapter comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	public static class BcfEnumerableContentComparison<T>
	{
		/// <summary>
		/// Adapts a plain equality function to IEqualityComparer for SequenceEqual, which calls
		/// only Equals, so the constant hash code is never consulted.
		/// </summary>
		private class StupidEqualityCompaer : IEqualityComparer<T>
		{
			public StupidEqualityCompaer(Func<T, T, bool> elementEqualityComparison)
			{
				ElementEqualityComparison = elementEqualityComparison;
			}

			public Func<T, T, bool> ElementEqualityComparison { get; }

			public bool Equals(T x, T y)
			{
				return ElementEqualityComparison(x, y);
			}

			public int GetHashCode(T obj)
			{
				return 0;
			}
		}

		[NotNull]
		public static Func<IEnumerable<T>, IEnumerable<T>, bool> FromItemComparer(IEqualityComparer<T> comparer = null)
		{
			if (comparer == null || EqualityComparer<T>.Default == comparer)
				return Default;
			return GetEqualityComparison(comparer.Equals);
		}

		[NotNull]
		public static Func<IEnumerable<T>, IEnumerable<T>, bool> FromItemComparison(Func<T, T, bool> itemEqualityComparison = null)
		{
			if (itemEqualityComparison == null)
				return Default;
			return GetEqualityComparison(itemEqualityComparison);
		}

		[NotNull]
		private static Func<IEnumerable<T>, IEnumerable<T>, bool> GetEqualityComparison([NotNull] Func<T, T, bool> elementEqualityComparison)
		{
			return (left, right) =>
			{
				if (ReferenceEquals(left, right))
					return true;
				if (left == null || right == null)
					return false;
				return left.SequenceEqual(right, new StupidEqualityCompaer(elementEqualityComparison));
			};
		}

		[NotNull]
		public static readonly Func<IEnumerable<T>, IEnumerable<T>, bool> Default = GetEqualityComparison(EqualityComparer<T>.Default.Equals);
	}
}
