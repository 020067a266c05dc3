/*
 * Extension helpers. IndexOfElement gives the zero-based position of the first item matching a
 * predicate, or -1; for [a, b, c] matching b it returns 1. ToNull returns its argument unchanged.
 * NullIfEmpty turns an empty collection into null.
 */
using System.Collections.Generic;

namespace MelbeBex.ViewModel.Internals
{
    internal static class Util
    {
        public static int IndexOfElement<T>(this IEnumerable<T> items, System.Predicate<T> predicate)
        {
            var i = 0;
            foreach (var e in items)
            {
                if (predicate(e))
                    return i;
                i++;
            }
            return -1;
        }

        public static object ToNull(this object obj)
        {
            return obj;
        }

        public static T NullIfEmpty<T, TItem>(this T obj) where T : class, IReadOnlyCollection<TItem>
        {
            if (obj.Count == 0)
                return null;
            return obj;
        }
    }
}
