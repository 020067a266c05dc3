/*
 * Holds two mask constants and a ToHashSet extension that builds a HashSet using reference
 * identity, so distinct but equal objects stay as separate entries.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal static class Util {
        internal const Int32 PositiveIntPartsMask = 0x7FFF7FFF;
        internal const Int64 PositiveLongPartsMask = 0x7FFF_7FFF_FFFF_FFFF;

        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> items) where T : class {
            return new HashSet<T>(items, ReferenceComparer<T>.Default);
        }
    }
}
