/*
 * Treats two references as equal only when they are the same instance or both null, hashes with
 * each object's own GetHashCode, and shares one instance through Default.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class ReferenceComparer<T> : IEqualityComparer<T> where T : class {
        public static ReferenceComparer<T> Default = new ReferenceComparer<T>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Equals(T x, T y) {
            return ReferenceEquals(x, y);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetHashCode(T obj) {
            return obj.GetHashCode();
        }
    }
}
