/*
 * Stores model objects keyed by their Name, using ordinal, case-sensitive comparison on top of
 * KeyedCollection. Each constructor passes a dictionary-creation threshold derived from the
 * expected count. Below that threshold the base class keeps no lookup dictionary, so TryGetValue
 * falls back to scanning the list. A duplicate name is rejected by the base Add with an
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.Design;
namespace MelbeBex.BusinessModel
{
	public class BcfModelObjectCollection<T> : KeyedCollection<string, T>
		where T : class, IBcfModelObject
	{
		#region コンストラクタ
		public BcfModelObjectCollection()
			: this(10)
		{
		}

		public BcfModelObjectCollection(int initialCount) : base(StringComparer.Ordinal, Util.CountToDictionaryThreshold(initialCount))
		{
		}

		public BcfModelObjectCollection(ICollection<T> items)
			: base(StringComparer.Ordinal, Util.CountToDictionaryThreshold(CheckItems(items).Count))
		{
			Add(items);
		}

		private static ICollection<T> CheckItems(ICollection<T> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}

			return items;
		}
		#endregion

		#region KeyedCollection<T>のオーバーライド
		[DebuggerStepThrough]
		protected override string GetKeyForItem(T item)
		{
			return item.Name;
		}
		#endregion

		public bool TryGetValue(string key, out T value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			// Dictionary stays null until the item count passes the threshold given to the base
			// constructor. The fallback scan compares with ==, which is ordinal, matching the
			// dictionary's comparer.
			if (Dictionary != null)
			{
				return Dictionary.TryGetValue(key, out value);
			}

			value = this.FirstOrDefault(i => i.Name == key);
			return value != null;
		}

		[DebuggerStepThrough]
		internal IEnumerable<T> GetItems(IEnumerable<string> itemNames)
		{
			return itemNames.Select(n => this[n]);
		}

		#region privateメソッド
		[DebuggerStepThrough]
		private void Add(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}
		#endregion
	}
}
