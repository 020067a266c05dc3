/*
 * Holds an ordered list of int ids in one of two forms: an immutable snapshot in _current or a
 * pending ImmutableList builder in _list. Each edit switches to the builder, clears the snapshot
 * and bumps _version. Reading Immutable or calling Normalize turns the builder back into a
 * snapshot. Enumeration goes through Immutable.GetEnumeratorObject(this), and the version is
 * exposed through IBcfMutableEnumerable.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals {
	/// <summary>
	/// 外観上変更不能なリスト。
	/// </summary>
	/// <remarks>
	/// 現在のバージョンではリストの Immutable 性を完全に保つことはできないので注意すること (FlexList を .Immutable で大量に取っていると遅くなる)
	/// </remarks>
	class FlexList : IBcfMutableEnumerable, IEnumerable<int> {
		/// <summary>
		/// Incremented by every edit and by Accept.
		/// </summary>
		int _version;

		[CanBeNull]
		BcfReadOnlyArrayList<int> _current;
		/// <summary>
		/// ビルダーつきのイミュータブルリスト。
		/// </summary>
		[CanBeNull]
		ImmutableList<int>.Builder _list;

		public BcfReadOnlyArrayList<int> Immutable {
			get {
				lock (this) {
					// Pending edits are folded into a snapshot before it is returned.
					if (_list != null) Normalize();
					return _current ?? BcfReadOnlyArrayList<int>.Empty;
				}
			}
		}

		public void Normalize() {
			lock (this) {
				if (_list != null) {
					// An empty builder becomes a null snapshot, which Immutable reports as Empty.
					_current = (_list.Count == 0) ? null : BcfReadOnlyArrayList<int>.Wrap(_list.ToArray());
					_list = null;
				}
			}
		}

		/// <summary>
		/// Returns the pending builder when edits exist, otherwise the normalized snapshot.
		/// </summary>
		internal IList<int> AsList() {
			IList<int> b = _list;
			return b ?? Immutable;
		}

		private ImmutableList<int>.Builder GetInnerList() {
			if (_list == null)
				_list = _current == null ? ImmutableList<int>.Empty.ToBuilder() : _current.ToImmutableList().ToBuilder();
			return _list;
		}

		public void Clear() {
			Accept(BcfArrayHelper.Empty<int>());
		}

		/// <summary>
		/// Replaces the whole contents with the given array, drops any pending builder and clears
		/// UnorderedAppended.
		/// </summary>
		public void Accept(int[] items) {
			lock (this) {
				_list = null;
				++_version;
				_current = BcfReadOnlyArrayList<int>.Wrap(items);
				UnorderedAppended = false;
			}
		}

		/// <summary>
		/// Returns the new id's index, which is always the last one; for example, three existing
		/// ids give 3.
		/// </summary>
		public int Add(int id) {
			lock (this) {
				GetInnerList().Add(id);
				++_version;
				UnorderedAppended = true;
				_current = null;
				return _list.Count - 1;
			}
		}

		public void Insert(int id, int index) {
			lock (this) {
				GetInnerList().Insert(index, id);
				++_version;
				_current = null;
			}
		}

		/// <summary>
		/// Returns the index the id held before it was removed.
		/// </summary>
		public int Remove(int id) {
			lock (this) {
				var list = GetInnerList();
				var index = list.IndexOf(id);
				list.RemoveAt(index);
				++_version;
				_current = null;
				return index;
			}
		}

		public void RemoveAt(int index) {
			lock (this) {
				GetInnerList().RemoveAt(index);
				++_version;
				_current = null;
			}
		}

		[ExcludeFromCodeCoverage]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumeratorObject();

		IEnumerator<int> IEnumerable<int>.GetEnumerator() => GetEnumeratorObject();

		private IEnumerator<int> GetEnumeratorObject() => Immutable.GetEnumeratorObject(this);

		int IBcfMutableEnumerable.Version => _version;

		/// <summary>
		/// True once Add has appended an id without regard to any sort order; Accept (and so Clear)
		/// resets it.
		/// </summary>
		public bool UnorderedAppended { get; private set; }
	}
}
