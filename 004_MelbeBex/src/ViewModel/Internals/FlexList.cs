/*
 * Ordered list of int ids held in one of two forms: a read-only array wrapper (_current) for
 * reads, or an ImmutableList builder (_list) while it is being edited. Each edit copies the array
 * into a builder, clears _current and bumps _version. Normalize, or a read of Immutable, turns the
 * builder back into an array, and Accept replaces the contents outright. Enumeration goes through
 * the normalized array and passes this list to its enumerator.
 */
namespace MelbeBex.ViewModel.Internals {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using MelbeBex.BusinessModel;

    internal class FlexList : IBcfMutableEnumerable, IEnumerable<int> {
        /// <summary>
        /// Incremented by every edit and by Accept but not by Normalize, which leaves the contents
        /// unchanged; exposed through IBcfMutableEnumerable.
        /// </summary>
        private int _version;

        [CanBeNull]
        private BcfReadOnlyArrayList<int> _current;
        [CanBeNull]
        private ImmutableList<int>.Builder _list;

        public BcfReadOnlyArrayList<int> Immutable {
            get {
                lock (this) {
                    if (_list != null) {
                        Normalize();
                    }
                    return _current ?? BcfReadOnlyArrayList<int>.Empty;
                }
            }
        }

        public void Normalize() {
            lock (this) {
                if (_list != null) {
                    // An empty builder normalizes to null, which Immutable reports as the shared
                    // empty list.
                    _current = _list.Count == 0 ? null : BcfReadOnlyArrayList<int>.Wrap(_list.ToArray());
                    _list = null;
                }
            }
        }

        internal IList<int> AsList() {
            // Returns the pending builder when one exists, so callers see edits that are not yet
            // normalized.
            return (IList<int>) _list ?? Immutable;
        }

        private ImmutableList<int>.Builder GetInnerList() {
            if (_list == null) {
                _list = _current == null ? ImmutableList<int>.Empty.ToBuilder() : _current.ToImmutableList().ToBuilder();
            }
            return _list;
        }

        public void Clear() {
            Accept(BcfArrayHelper.Empty<int>());
        }

        public void Accept(int[] items) {
            lock (this) {
                _list = null;
                _version += 1;
                _current = BcfReadOnlyArrayList<int>.Wrap(items);
            }
        }

        public int Add(int id) {
            lock (this) {
                GetInnerList().Add(id);
                _version += 1;
                _current = null;

                return _list.Count - 1;
            }
        }

        /// <summary>
        /// Arguments come as (id, index), the reverse of the builder's Insert.
        /// </summary>
        public void Insert(int id, int index) {
            lock (this) {
                GetInnerList().Insert(index, id);
                _version += 1;
                _current = null;
            }
        }

        public int Remove(int id) {
            lock (this) {
                var list = GetInnerList();
                var index = list.IndexOf(id);
                // The id must be present: for a missing id, IndexOf gives -1 and RemoveAt throws.
                list.RemoveAt(index);
                _version += 1;
                _current = null;

                return index;
            }
        }

        public void RemoveAt(int index) {
            lock (this) {
                GetInnerList().RemoveAt(index);
                _version += 1;
                _current = null;
            }
        }

        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumeratorObject();
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator() {
            return GetEnumeratorObject();
        }

        private IEnumerator<int> GetEnumeratorObject() {
            return Immutable.GetEnumeratorObject(this);
        }

        int IBcfMutableEnumerable.Version => _version;
    }
}
