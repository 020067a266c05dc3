/*
 * Wraps an ImmutableArray in a list type that reads straight from the array and exposes it through
 * the generic and non-generic list interfaces. Each mutating member either goes to the array's own
 * IList<T> view or throws NotSupportedException. Two flag bits record whether the items are known
 * to be distinct. Distinct() checks once, caches a deduplicated box when it finds duplicates, and
 * EnsuresDistinct reports the outcome. The two enumerator types below wrap another enumerator and
 * make MoveNext throw once the source's Version differs from the value captured when enumeration
 * began.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Provides a readonly list which contains consecutive objects that are passed to the constructor to avoid copying.
    /// </summary>
    /// <typeparam name="T">The type of items.</typeparam>
    [DebuggerDisplay("Count = {Count}")]
    public class BcfArrayBox<T> : IList<T>, IReadOnlyList<T>, IList
    {
        public BcfArrayBox(ImmutableArray<T> array)
            : this(array, false)
        {
        }

        public BcfArrayBox(ImmutableArray<T> array, bool ensuresDistinct)
        {
            Array = array;
            // The array is also kept as IList<T>, so the explicit ICollection<T> and IList<T>
            // members and the interface enumerators delegate to the array's own interface
            // implementation.
            List = array;

            // Without a distinctness guarantee the unchecked bit is set, so the first Distinct()
            // call scans the items. With the guarantee the flags stay zero and EnsuresDistinct is
            // true at once.
            if (ensuresDistinct == false)
                _flags = DISTINCT_UNCHECKED_MASK;
        }

        public T this[int index]
        {
            get
            {
                // Reports an out-of-range index, for example index 3 on a three-item box, as
                // ArgumentOutOfRangeException before the array is read.
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
                return Array[index];
            }
            // Writes go through the ImmutableArray's IList<T> view, which throws
            // NotSupportedException, as its Add, Clear, Insert, Remove and RemoveAt also do.
            set => List[index] = value;
        }

        public ImmutableArray<T> Array { get; }

        public int Count => Array.Length;

        bool ICollection<T>.IsReadOnly => List.IsReadOnly;

        private IList<T> List { get; }

        void ICollection<T>.Add(T item)
        {
            List.Add(item);
        }

        void ICollection<T>.Clear()
        {
            List.Clear();
        }

        public bool Contains(T item)
        {
            return Array.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Array.CopyTo(array, arrayIndex);
        }

        public int IndexOf(T item)
        {
            return Array.IndexOf(item);
        }

        void IList<T>.Insert(int index, T item)
        {
            List.Insert(index, item);
        }

        bool ICollection<T>.Remove(T item)
        {
            return List.Remove(item);
        }

        void IList<T>.RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorObject();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumeratorObject();
        }

        internal IEnumerator<T> GetEnumeratorObject()
        {
            return List.GetEnumerator();
        }

        /// <summary>
        /// foreach binds to this public struct-returning method on the concrete type, so loops over
        /// a BcfArrayBox variable bypass the interface enumerators.
        /// </summary>
        public ImmutableArray<T>.Enumerator GetEnumerator()
        {
            return Array.GetEnumerator();
        }

        #region IList

        bool ICollection.IsSynchronized => true;

        object ICollection.SyncRoot => throw new NotSupportedException();

        /// <summary>
        /// Every mutating non-generic IList member throws NotSupportedException, in line with
        /// IsFixedSize and IsReadOnly below.
        /// </summary>
        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        void IList.Clear()
        {
            throw new NotSupportedException();
        }

        bool IList.Contains(object value)
        {
            // The object is cast to T, so a value of another type, or null when T is a value type,
            // makes the cast throw instead of returning false.
            return Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((T)value);
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        void IList.RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        bool IList.IsFixedSize => true;

        bool IList.IsReadOnly => true;

        object IList.this[int index]
        {
            get => this[index];
            set => throw new NotSupportedException();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // The target must be a T[]; any other array type fails the cast.
            Array.CopyTo((T[])array, index);
        }

        #endregion

        #region Flags

        /// <summary>
        /// Shared empty instance, built as distinct, so its flags are zero and Distinct() returns
        /// it unchanged.
        /// </summary>
        public static readonly BcfArrayBox<T> Empty = new BcfArrayBox<T>(ImmutableArray<T>.Empty, true);

        /// <summary>
        /// Holds the two masks below; when both bits are clear, the items are known to be distinct.
        /// </summary>
        private int _flags;

        private const int DISTINCT_UNCHECKED_MASK = 1 << 0;
        private const int ITEMS_NOT_UNIQUE_MASK = 1 << 1;

        #endregion

        #region Distinct

        /// <summary>
        /// Set only when Distinct() finds duplicates; null means this box is itself the distinct
        /// result.
        /// </summary>
        private BcfArrayBox<T> _distinctList;

        [NotNull]
        public BcfArrayBox<T> Distinct()
        {
            // Only the first call scans. Both outcomes clear the unchecked bit, so later calls
            // just return the cached result.
            if (GetFlag(DISTINCT_UNCHECKED_MASK))
            {
                var hashSet = new HashSet<T>();
                foreach (var item in Array)
                {
                    hashSet.Add(item);
                }

                // Example: [a, b, a] gives a set of 2 against a Count of 3, so a two-item distinct
                // box is built. [a, b] matches its Count, and this box becomes known distinct.
                if (hashSet.Count == Count)
                    SetFlag(false, DISTINCT_UNCHECKED_MASK);
                else
                {
                    // The item order follows the HashSet's enumeration. The new box is marked
                    // distinct, so it never scans again.
                    _distinctList = new BcfArrayBox<T>(hashSet.ToImmutableArray(), true);
                    _flags = ITEMS_NOT_UNIQUE_MASK;
                }
            }

            return _distinctList ?? this;
        }

        /// <summary>
        /// True only if the box was built as distinct or Distinct() found no duplicates. It is
        /// false while unchecked and after duplicates were found.
        /// </summary>
        public bool EnsuresDistinct => (_flags & (DISTINCT_UNCHECKED_MASK | ITEMS_NOT_UNIQUE_MASK)) == 0;

        #endregion

        private void SetFlag(bool value, int mask)
        {
            if (value)
                _flags |= mask;
            else
                _flags &= ~mask;
        }

        private bool GetFlag(int mask)
        {
            return (_flags & mask) != 0;
        }
    }

    /// <summary>
    /// Class enumerator for the interface path; it delegates to the inner enumerator and throws
    /// once the parent's Version changes.
    /// </summary>
    public sealed class BcfMutableCollectionEnumeratorObject<T> : IEnumerator<T>
    {
        public BcfMutableCollectionEnumeratorObject([NotNull] IEnumerator<T> inner, IBcfMutableEnumerable list)
        {
            // A null list is not checked here; it fails below when its Version is read.
            if (inner == null)
                throw new ArgumentNullException(nameof(inner));

            _inner = inner;
            _parent = list;
            // This snapshot is compared on every MoveNext, so any change to the parent's Version
            // after this point makes enumeration throw.
            _version = list.Version;
        }

        #region Implementation

        private readonly IEnumerator<T> _inner;
        private readonly IBcfMutableEnumerable _parent;
        private readonly int _version;

        #endregion

        #region IEnumerator<T> Implementation

        bool IEnumerator.MoveNext()
        {
            if (_parent.Version != _version)
                throw new InvalidOperationException("Enumeration changed");

            return _inner.MoveNext();
        }

        void IEnumerator.Reset()
        {
            // Reset rewinds only the inner enumerator and keeps the captured version, so a
            // collection changed since creation still throws.
            _inner.Reset();
        }

        object IEnumerator.Current => _inner.Current;

        void IDisposable.Dispose()
        {
            _inner.Dispose();
        }

        T IEnumerator<T>.Current => _inner.Current;

        #endregion
    }

    /// <summary>
    /// Struct counterpart with the same version check; it exposes no Dispose, so the inner
    /// enumerator is never disposed through it.
    /// </summary>
    public struct BcfMutableCollectionEnumerator<T>
    {
        public BcfMutableCollectionEnumerator(IEnumerator<T> inner, IBcfMutableEnumerable list)
        {
            _inner = inner;
            _parent = list;
            _version = list.Version;
        }

        #region Implementation

        private readonly IEnumerator<T> _inner;
        private readonly IBcfMutableEnumerable _parent;
        private readonly int _version;

        #endregion

        #region Methods

        public bool MoveNext()
        {
            if (_parent.Version != _version)
                throw new InvalidOperationException("Enumeration changed");

            return ((IEnumerator) _inner).MoveNext();
        }

        public T Current
        {
            get { return _inner.Current; }
        }

        #endregion
    }
}
