/*
 * Holds binding sources keyed by Name in insertion order on top of a KeyedCollection. Lookups by
 * name or index are public, while Add, Remove and Clear are internal. Mutating IList and
 * ICollection members throw NotSupportedException, so outside code sees the collection as
 * read-only. Names must be unique, since KeyedCollection.Add throws ArgumentException on a
 * duplicate key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// <see cref="BcfHierarchicalViewManager"/> の階層構造の中に含まれる全ての
	/// バインディングソースのコレクションを表します。
	/// </summary>
	public sealed class BcfBindingSourceCollection : IReadOnlyList<BcfBindingSource>, IList<BcfBindingSource> {
		private class InnerCollection : KeyedCollection<string, BcfBindingSource> {
			protected override string GetKeyForItem(BcfBindingSource item) {
				return item.Name;
			}

			public bool TryGetValue(string key, out BcfBindingSource value) {
				// KeyedCollection creates its Dictionary only when the first item is added, so an
				// empty collection reports not found here instead of failing.
				if (key == null || Dictionary == null) {
					value = null;
					return false;
				}
				return Dictionary.TryGetValue(key, out value);
			}

			/// <summary>
			/// Makes the protected Dictionary reachable from TryGetValue.
			/// </summary>
			new public System.Collections.Generic.IDictionary<string, BcfBindingSource> Dictionary => base.Dictionary;
		}

		[NotNull]
		readonly InnerCollection _innerCollection = new InnerCollection();

		/// <summary>
		/// A null key throws ArgumentNullException; an unknown name throws KeyNotFoundException
		/// from KeyedCollection.
		/// </summary>
		public BcfBindingSource this[[NotNull] string key] {
			[NotNull]
			get {
				if (key == null) throw new ArgumentNullException(nameof(key));
				return _innerCollection[key];
			}
		}

		public BcfBindingSource this[int index] {
			[NotNull]
			get { return _innerCollection[index]; }
		}

		/// <summary> 指定された名前に対応するバインディングソースを取得します。 </summary>
		/// <param name="key">バインディングソースの名前。</param>
		/// <param name="value">取得されたバインディングソース。存在しなかった場合は null。</param>
		/// <returns> 指定された名前が見つかった場合は true、そうでない場合は false。key が null の場合も false。</returns>
		[ContractAnnotation("key:null => false,value:null;false <= value:null;true <= value:notnull", true)]
		public bool TryGetValue(string key, out BcfBindingSource value) {
			return _innerCollection.TryGetValue(key, out value);
		}

		/// <summary> 指定された名前を持つバインディングソースが含まれているかどうかを返します。 </summary>
		/// <param name="key">調べるバインディングソースの名前。</param>
		/// <returns>true = 存在します。それ以外 = 存在しません。</returns>
		[ContractAnnotation("null=>false")]
		public bool ContainsKey(string key) {
			// The null guard returns false, because KeyedCollection.Contains throws on a null key.
			return key != null && _innerCollection.Contains(key);
		}

		/// <summary> 指定されたバインディングソースが含まれているかどうかを返します。 </summary>
		/// <param name="value">調べるバインディングソース。</param>
		/// <returns>true = 存在します。それ以外 = 存在しません。</returns>
		[ContractAnnotation("null=>false")]
		public bool ContainsValue(BcfBindingSource value) {
			// Searches by item, not by name.
			return value != null && _innerCollection.Contains(value);
		}


		public System.Collections.Generic.IEnumerator<BcfBindingSource> GetEnumerator() => _innerCollection.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		public int Count => _innerCollection.Count;
		/// <summary>
		/// Internal mutators used by the owning view manager code; the interface versions below
		/// refuse changes.
		/// </summary>
		internal void Clear() => _innerCollection.Clear();
		internal void Add(BcfBindingSource bindingSource) => _innerCollection.Add(bindingSource);
		internal void Remove(BcfBindingSource bindingSource) => _innerCollection.Remove(bindingSource);
		public int IndexOf(BcfBindingSource item) => _innerCollection.IndexOf(item);
		/// <summary>
		/// Positional insertion and removal are not supported; entries can only be added or removed
		/// by name through the internal members.
		/// </summary>
		void IList<BcfBindingSource>.Insert(int index, BcfBindingSource item) { throw new NotSupportedException(); }
		void IList<BcfBindingSource>.RemoveAt(int index) { throw new NotSupportedException(); }
		void ICollection<BcfBindingSource>.Add(BcfBindingSource item) { throw new NotSupportedException(); }
		void ICollection<BcfBindingSource>.Clear() { throw new NotSupportedException(); }
		[ContractAnnotation("null=>false")]
		public bool Contains(BcfBindingSource item) => IndexOf(item) != -1;
		public void CopyTo(BcfBindingSource[] array, int arrayIndex) => _innerCollection.CopyTo(array, arrayIndex);
		bool ICollection<BcfBindingSource>.Remove(BcfBindingSource item) { throw new NotSupportedException(); }
		bool ICollection<BcfBindingSource>.IsReadOnly => true;
		BcfBindingSource IList<BcfBindingSource>.this[int index] { get { return _innerCollection[index]; } set { throw new NotSupportedException(); } }
	}
}
