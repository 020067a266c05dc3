using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace System.Linq
{
    /// <summary>
    /// These overloads sit in System.Linq so that, for a BcfReadOnlyArrayList, they bind ahead of
    /// the general Enumerable methods and work on the backing array directly.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class BcfReadOnlyArrayListExtensions
    {
        [NotNull]
        public static IEnumerable<TResult> Select<TSource, TResult>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TResult> selector)
        {
            // The cast makes the call bind to Enumerable.Select rather than back to this overload;
            // the result is lazy and reads the array when enumerated.
            return ((IEnumerable<TSource>)source.InnerArray).Select(selector);
        }

        [NotNull]
        public static IEnumerable<TSource> Where<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            // The cast makes the call bind to Enumerable.Where, so the predicate runs only when
            // the result is enumerated.
            return ((IEnumerable<TSource>)source.InnerArray).Where(predicate);
        }

        [NotNull]
        public static IEnumerable<TSource> Reverse<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            // The array is captured on the first MoveNext, so items are yielded from the array
            // held at that moment, last first.
            var array = source.InnerArray;
            for (int idx = array.Length - 1; idx >= 0; idx--)
                yield return array[idx];
        }

        [ExcludeFromCodeCoverage]
        public static bool Any<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            return source.Count != 0;
        }

        /// <summary>
        /// Walks the list with its own enumerator and stops at the first match; an empty list gives
        /// false.
        /// </summary>
        public static bool Any<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            foreach (var item in source)
                if (predicate(item))
                    return true;
            return false;
        }

        /// <summary>
        /// Stops at the first item that fails; an empty list gives true.
        /// </summary>
        public static bool All<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            foreach (var item in source)
                if (!predicate(item))
                    return false;
            return true;
        }

        public static bool SequenceEqual<TDerived, TBase>([NotNull] this BcfReadOnlyArrayList<TBase> source, [NotNull] BcfReadOnlyArrayList<TDerived> items, [CanBeNull] IEqualityComparer<TBase> comparer = null)
            where TDerived : TBase
        {
            var firstArray = source.InnerArray;
            var secondArray = items.InnerArray;
            // The same backing array on both sides means equal contents, so the element loop is
            // skipped.
            if (ReferenceEquals(firstArray, secondArray))
                return true;

            // Lists of different lengths can never match, so the counts are checked before any
            // element is compared.
            if (source.Count != items.Count)
                return false;

            if (comparer == null)
                comparer = EqualityComparer<TBase>.Default;
            for (int i = 0; i < source.Count; i++)
                if (!comparer.Equals(firstArray[i], secondArray[i]))
                    return false;

            return true;
        }

        /// <summary>
        /// Works for any sequence: a counted collection of the wrong size is rejected before
        /// enumeration, and otherwise the walk stops as soon as items runs longer than the list.
        /// </summary>
        public static bool SequenceEqual<TDerived, TBase>([NotNull] this BcfReadOnlyArrayList<TBase> source, [NotNull] IEnumerable<TDerived> items, [CanBeNull] IEqualityComparer<TBase> comparer = null)
            where TDerived : TBase
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            if (comparer == null)
                comparer = EqualityComparer<TBase>.Default;
            int currentIndex = 0;
            int count = source.Count;
            // Only IReadOnlyCollection is checked; a sequence without a count is compared item by
            // item.
            if (items is IReadOnlyCollection<TDerived> collection && collection.Count != count)
                return false;

            foreach (var item in items)
            {
                // items has more elements than source, so the sequences cannot be equal.
                if (currentIndex == count)
                    return false;
                if (!comparer.Equals(source.InnerArray[currentIndex], item))
                    return false;
                currentIndex++;
            }
            // If items ran out early, currentIndex stays below count; for example 2 of 3 gives
            // false.
            return currentIndex == count;
        }

        /// <summary>
        /// Determines whether the array contains the same elements as another lists using a given predicate.
        /// </summary>
        /// <typeparam name="TDerived">The type of the derived.</typeparam>
        /// <typeparam name="TBase">The type of the base.</typeparam>
        /// <param name="source">The source list.</param>
        /// <param name="items">The items.</param>
        /// <param name="predicate">The predicate.</param>
        public static bool SequenceEqual<TDerived, TBase>([NotNull] this BcfReadOnlyArrayList<TBase> source, [NotNull] BcfReadOnlyArrayList<TDerived> items, [NotNull] Func<TBase, TBase, bool> predicate)
            where TDerived : TBase
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            var firstArray = source.InnerArray;
            var secondArray = items.InnerArray;
            // The predicate is never called when both lists share one array.
            if (ReferenceEquals(firstArray, secondArray))
                return true;

            if (source.Count != items.Count)
                return false;

            for (int i = 0, count = source.Count; i < count; i++)
            {
                if (!predicate(firstArray[i], secondArray[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Applies an accumulator function over the array.
        /// </summary>
        public static TSource Aggregate<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TSource, TSource> func)
        {
            if (func == null)
                throw new ArgumentNullException(nameof(func));

            // Unlike Enumerable.Aggregate, an empty list gives default(TSource) and does not
            // throw.
            if (source.Count == 0)
                return default(TSource);

            var array = source.InnerArray;
            // The first element seeds the accumulator; for [1,2,3] with addition the result is
            // 1+2=3, then 3+3=6.
            var result = array[0];
            for (int i = 1, count = source.Count; i < count; i++)
                result = func(result, array[i]);
            return result;
        }

        /// <summary>
        /// Applies an accumulator function over an array. The specified seed value is used as the initial accumulator value.
        /// </summary>
        public static TAccumulate Aggregate<TAccumulate, TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, TAccumulate seed, [NotNull] Func<TAccumulate, TSource, TAccumulate> func)
        {
            if (func == null)
                throw new ArgumentNullException(nameof(func));

            // An empty list returns the seed unchanged.
            TAccumulate result = seed;
            foreach (var item in source.InnerArray)
                result = func(result, item);

            return result;
        }

        /// <summary>
        /// Applies an accumulator function over an array. The specified seed value is used as the initial accumulator value, and the specified function is used to select the result value.
        /// </summary>
        /// <param name="func">An accumulator function to be invoked on each element.</param>
        /// <param name="resultSelector">A function to transform the final accumulator value into the result value.</param>
        public static TResult Aggregate<TSource, TAccumulate, TResult>([NotNull] this BcfReadOnlyArrayList<TSource> source, TAccumulate seed, [NotNull] Func<TAccumulate, TSource, TAccumulate> func, [NotNull] Func<TAccumulate, TResult> resultSelector)
        {
            if (resultSelector == null)
                throw new ArgumentNullException(nameof(resultSelector));
            // A null func is checked by the inner Aggregate call.
            return resultSelector(Aggregate(source, seed, func));
        }

        [ExcludeFromCodeCoverage]
        public static TSource ElementAt<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, int index)
        {
            // An index out of range throws the array's IndexOutOfRangeException.
            return source.InnerArray[index];
        }

        [ExcludeFromCodeCoverage]
        public static TSource ElementAtOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, int index)
        {
            return index < 0 || index >= source.Count ? default : source.InnerArray[index];
        }

        /// <summary>
        /// Returns the first element of the array that satisfies a condition.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">An IEnumerable&lt;T&gt; to return an element from.</param>
        /// <param name="predicate">A function to test each element for a condition.</param>
        public static TSource First<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            foreach (var item in source.InnerArray)
                if (predicate(item))
                    return item;
            // No item matched, so Enumerable.First is called on an empty sequence to throw the
            // standard exception.
            return Enumerable.Empty<TSource>().First();
        }

        /// <summary>
        /// Returns the first element of the sequence.
        /// </summary>
        public static TSource First<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            // The empty case goes to Enumerable.First so that it throws the standard exception.
            return source.Count > 0 ? source.InnerArray[0] : source.InnerArray.First();
        }

        [ExcludeFromCodeCoverage]
        public static TSource FirstOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            return source.InnerArray.Length == 0 ? default(TSource) : source.InnerArray[0];
        }

        /// <summary>
        /// Returns the first element of the array that satisfies a condition.
        /// </summary>
        /// <returns>The First element in the array that matches the condition, or a default value if it does not.</returns>
        public static TSource FirstOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            foreach (var item in source)
                if (predicate(item))
                    return item;

            return default(TSource);
        }

        /// <summary>
        /// Returns the last element of an array.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static TSource Last<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            // The empty case goes to Enumerable.Last so that it throws the standard exception.
            return source.Count > 0 ? source.InnerArray[source.Count - 1] : source.InnerArray.Last();
        }

        /// <summary>
        /// Returns the last element of an array that satisfies a condition.
        /// </summary>
        public static TSource Last<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            var array = source.InnerArray;
            // The scan runs backwards, so the first match found is the last one in the list.
            for (int i = array.Length - 1; i >= 0; i--)
                if (predicate(array[i]))
                    return array[i];
            // No item matched, so Enumerable.Last is called on an empty sequence to throw the
            // standard exception.
            return Enumerable.Empty<TSource>().Last();
        }

        /// <summary>
        /// Returns the last element of an array, or a default value if no element is found.
        /// </summary>
        /// <returns>default(TSource) if source is empty; otherwise, the last element in source.</returns>
        public static TSource LastOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            return source.Count > 0 ? source.InnerArray[source.Count - 1] : default(TSource);
        }

        /// <summary>
        /// Returns the last element of an array that satisfies a condition or a default value if no such element is found.
        /// </summary>
        /// <returns>default(TSource) if source is empty or if no element passes the test specified by predicate; otherwise, the last element in source that passes the test specified by predicate.</returns>
        public static TSource LastOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            var array = source.InnerArray;
            for (int i = array.Length - 1; i >= 0; i--)
            {
                if (predicate(array[i]))
                    return array[i];
            }
            return default(TSource);
        }

        /// <summary>
        /// Returns the only element of an array, and throws an exception if there is not exactly one element in the array.
        /// </summary>
        public static TSource Single<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            // Any count other than one goes to Enumerable.Single so that it throws the usual
            // exception.
            return source.Count == 1 ? source.InnerArray[0] : source.InnerArray.Single();
        }

        /// <summary>
        /// Returns the only element of an array that satisfies a specified condition, and throws an exception if more than one such element exists.
        /// </summary>
        public static TSource Single<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            // first stays true until a match is seen; a second match throws the "more than one"
            // exception by calling Single on a two-element array.
            bool first = true;
            TSource result = default(TSource);
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    if (!first)
                        BcfArrayHelper.TwoElementArray.Single();
                    first = false;
                    result = item;
                }
            }
            // No match was found, so Single on an empty sequence throws the standard exception.
            if (first)
                Enumerable.Empty<TSource>().Single();
            return result;
        }

        public static TSource SingleOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            return source.InnerArray.SingleOrDefault();
        }

        public static TSource SingleOrDefault<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));

            bool first = true;
            TSource result = default(TSource);
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    // A second match throws, as Enumerable.SingleOrDefault does; no match returns
                    // default.
                    if (!first)
                        BcfArrayHelper.TwoElementArray.Single();
                    first = false;
                    result = item;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a Dictionary&lt;TKey,TValue&gt; from an array according to a specified key selector function. The values are the array items.
        /// </summary>
        [NotNull]
        public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TKey> keySelector)
        {
            return source.ToDictionary(keySelector, EqualityComparer<TKey>.Default);
        }

        /// <summary>
        /// Creates a Dictionary&lt;TKey,TValue&gt; from an array according to a specified key selector function and element selector function.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        [NotNull]
        public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TKey> keySelector, [NotNull] Func<TSource, TElement> elementSelector)
        {
            return source.ToDictionary(keySelector, elementSelector, EqualityComparer<TKey>.Default);
        }

        /// <summary>
        /// Creates a Dictionary&lt;TKey,TValue&gt; from an array according to a specified key selector function and key comparer.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        [NotNull]
        public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TKey> keySelector, [CanBeNull] IEqualityComparer<TKey> comparer)
        {
            if (keySelector == null)
                throw new ArgumentNullException(nameof(keySelector));
            // Add throws on duplicate keys; a null comparer makes Dictionary use the default
            // comparer.
            var result = new Dictionary<TKey, TSource>(comparer);
            foreach (var item in source)
                result.Add(keySelector(item), item);
            return result;
        }

        [NotNull]
        public static Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>([NotNull] this BcfReadOnlyArrayList<TSource> source, [NotNull] Func<TSource, TKey> keySelector, [NotNull] Func<TSource, TElement> elementSelector, [CanBeNull] IEqualityComparer<TKey> comparer)
        {
            if (keySelector == null)
                throw new ArgumentNullException(nameof(keySelector));
            if (elementSelector == null)
                throw new ArgumentNullException(nameof(elementSelector));
            // The capacity is set to Count so the dictionary never has to grow.
            var result = new Dictionary<TKey, TElement>(source.Count, comparer);
            foreach (var item in source)
                result.Add(keySelector(item), elementSelector(item));
            return result;
        }

        [NotNull]
        public static TSource[] ToArray<TSource>([NotNull] this BcfReadOnlyArrayList<TSource> source)
        {
            // A copy is returned so callers cannot change the backing array; an empty list gives
            // the shared empty array.
            return (source.InnerArray.Length == 0) ? EmptyArray<TSource>.Value : (TSource[])source.InnerArray.Clone();
        }

        [NotNull]
        public static IEnumerable<TResult> SelectMany<TSource, TResult>(
            [NotNull] this IEnumerable<TSource> source,
            [NotNull] Func<TSource, BcfReadOnlyArrayList<TResult>> collectionSelector)
        {
            // The iterator is lazy, so collectionSelector runs only when the result is enumerated.
            return SelectManyIterator(source, collectionSelector);
        }

        private static IEnumerable<TResult> SelectManyIterator<TSource, TResult>(
            IEnumerable<TSource> source,
            Func<TSource, BcfReadOnlyArrayList<TResult>> selector)
        {
            foreach (var item in source)
            {
                var selected = selector(item);
                for (int i = 0; i < selected.InnerArray.Length; i++)
                    yield return selected.InnerArray[i];
            }
        }

        public static IEnumerable<TResult> SelectMany<TSource, TCollection, TResult>(
            this IEnumerable<TSource> source,
            Func<TSource, BcfReadOnlyArrayList<TCollection>> collectionSelector,
            Func<TSource, TCollection, TResult> resultSelector)
        {
            // When a delegate is null, the call is passed to Enumerable.SelectMany so that it
            // throws its usual argument exception.
            if (collectionSelector == null || resultSelector == null)
                return Enumerable.SelectMany(source, (Func<TSource, IEnumerable<TCollection>>)collectionSelector, resultSelector);
            return SelectManyIterator(source, collectionSelector, resultSelector);
        }

        private static IEnumerable<TResult> SelectManyIterator<TSource, TCollection, TResult>(this IEnumerable<TSource> source, Func<TSource, BcfReadOnlyArrayList<TCollection>> collectionSelector, Func<TSource, TCollection, TResult> resultSelector)
        {
            foreach (var item in source)
            {
                var selected = collectionSelector(item);
                for (int i = 0; i < selected.InnerArray.Length; i++)
                {
                    yield return resultSelector(item, selected.InnerArray[i]);
                }
            }
        }

        /// <summary>
        /// Flattens the lists and keeps only the items that pass predicate.
        /// </summary>
        internal static IEnumerable<TResult> SelectMany<TSource, TResult>(
            this IEnumerable<TSource> source,
            Func<TSource, BcfReadOnlyArrayList<TResult>> collectionSelector,
            Func<TResult, bool> predicate)
        {
            // A null selector goes to Enumerable.SelectMany so that it throws the standard
            // argument exception.
            if (collectionSelector == null)
                return Enumerable.SelectMany(source, (Func<TSource, IEnumerable<TResult>>)collectionSelector);
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            return SelectManyIterator(source, collectionSelector, predicate);
        }

        private static IEnumerable<TResult> SelectManyIterator<TSource, TResult>(
            this IEnumerable<TSource> source,
            Func<TSource, BcfReadOnlyArrayList<TResult>> collectionSelector,
            Func<TResult, bool> predicate)
        {
            foreach (var item in source)
            {
                var selected = collectionSelector(item);
                for (int i = 0; i < selected.InnerArray.Length; i++)
                {
                    var it = selected.InnerArray[i];
                    if (predicate(it))
                    {
                        yield return it;
                    }
                }
            }
        }
    }
}
