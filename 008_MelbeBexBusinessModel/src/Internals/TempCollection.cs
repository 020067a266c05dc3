/*
 * Gathers items in a working list and, on Flush, pushes that list onto a stack of earlier batches;
 * Count and enumeration cover the stacked batches first, then the working list. A child built from
 * a parent flushes it and shares its batch lists by reference, which lets GetDiff find the child's
 * additions by skipping that shared prefix instead of hashing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	/// <summary>
	/// A class used to store items temporarily. Items are added to the
	/// InnerList; flushed lists are kept in the ListStack.
	/// </summary>
	[DebuggerDisplay("Count = {Count}")]
	internal class TempCollection<T> : IEnumerable<T>
	{
		internal LinkedList<LinkedList<T>> ListStack { get; private set; }
		internal LinkedList<T> InnerList { get; private set; }

		/// <summary>
		/// Sum of the stacked lists' counts; the working list is counted separately in Count.
		/// </summary>
		int _stackItemsCount;

		internal TempCollection()
		{
			ListStack = new LinkedList<LinkedList<T>>();
			InnerList = new LinkedList<T>();
		}

		internal TempCollection(TempCollection<T> parent)
			: this()
		{
			// Flushing first turns the parent's pending items into a shared batch; the new
			// collection starts with an empty working list.
			parent.Flush();
			foreach (var innerList in parent.ListStack)
			{
				ListStack.AddLast(innerList);
				_stackItemsCount += innerList.Count;
			}
		}

		internal void Add(T item)
		{
			InnerList.AddLast(item);
		}

		internal void Clear()
		{
			ListStack = new LinkedList<LinkedList<T>>();
			InnerList = new LinkedList<T>();
			_stackItemsCount = 0;
		}

		internal bool IsUnchanged()
		{
			// True when nothing was added since the last flush or construction, whatever the stack
			// holds.
			if (InnerList.Count == 0)
				return true;
			else
				return false;
		}

		[NotNull]
		internal IEnumerable<T> GetDiff(TempCollection<T> parent, out IEnumerable<T> removed)
		{
			// An empty parent means everything here counts as added. When both stacks start with
			// the same list object, e.g. parent with 2 batches and this with 3 plus working items,
			// the third batch and the working items are returned. Otherwise both sides are hashed,
			// duplicates collapse, and both results are lazy set differences.
			if (parent.Count == 0)
			{
				removed = null;
				return this;
			}

			if (ListStack.Count > 0 && parent.ListStack.Count > 0 && parent.ListStack.First.Value == ListStack.First.Value)
			{
				var tc = new TempCollection<T>
				{
					ListStack = new LinkedList<LinkedList<T>>(ListStack.Skip(parent.ListStack.Count))
				};
				tc._stackItemsCount = tc.ListStack.Sum(l => l.Count);
				tc.InnerList = InnerList;
				removed = null;
				return tc;
			}

			var parentHashSet = parent.ToImmutableHashSet();
			var thisHashSet = this.ToImmutableHashSet();
			removed = parentHashSet.Where(i => !thisHashSet.Contains(i));
			return thisHashSet.Where(i => !parentHashSet.Contains(i));
		}

		internal void AddRange(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				InnerList.AddLast(item);
			}
		}

		/// <summary>
		/// Moves the content of <paramref name="other"/> into this instance and clears <paramref name="other"/>.
		/// </summary>
		/// <param name="other"></param>
		internal void StealContent(TempCollection<T> other)
		{
			// This instance's own pending items stay last, so they enumerate after the stolen
			// batches; clearing gives other fresh lists, so it no longer reaches the moved
			// batches.
			other.Flush();
			foreach (var innerList in other.ListStack)
			{
				ListStack.AddLast(innerList);
			}
			_stackItemsCount += other._stackItemsCount;
			other.Clear();
		}

		internal void Flush()
		{
			// Only a non-empty list is pushed, so every stacked batch holds at least one item,
			// which the enumerator relies on.
			if (InnerList.Count > 0)
			{
				ListStack.AddLast(InnerList);
				_stackItemsCount += InnerList.Count;
				InnerList = new LinkedList<T>();
			}
		}

		public int Count
		{
			get { return _stackItemsCount + InnerList.Count; }
		}

		internal bool IsEmpty
		{
			get
			{
				return Count == 0;
			}
		}

		/// <summary>
		/// Detaches and returns the pending items, or null when none; the stacked count is
		/// unaffected.
		/// </summary>
		internal IEnumerable<T> Truncate()
		{
			if (InnerList.Count > 0)
			{
				var r = InnerList;
				InnerList = new LinkedList<T>();
				return r;
			}
			return null;
		}

		/// <summary>
		/// Used by foreach on this type: stack [a,b],[c] with working [d] yields a, b, c, d.
		/// </summary>
		public struct Enumerator
		{
			private readonly TempCollection<T> _list;
			private LinkedList<LinkedList<T>>.Enumerator _stackEnumerator;
			private LinkedList<T>.Enumerator _listEnumerator;
			private bool _enumeratingExt;

			internal Enumerator(TempCollection<T> list)
			{
				_list = list;
				_stackEnumerator = (_list.ListStack).GetEnumerator();
				if (_stackEnumerator.MoveNext())
				{
					_listEnumerator = _stackEnumerator.Current.GetEnumerator();
					_enumeratingExt = false;
				}
				else
				{
					_listEnumerator = list.InnerList.GetEnumerator();
					_enumeratingExt = true;
				}
			}

			public bool MoveNext()
			{
				if (_enumeratingExt)
				{
					return _listEnumerator.MoveNext();
				}
				else
				{
					if (_listEnumerator.MoveNext())
					{
						return true;
					}
					else
					{
						while (_stackEnumerator.MoveNext())
						{
							_listEnumerator = _stackEnumerator.Current.GetEnumerator();
							// Succeeds because stacked batches are never empty.
							_listEnumerator.MoveNext();
							return true;
						}

						_listEnumerator = _list.InnerList.GetEnumerator();
						_enumeratingExt = true;
						return _listEnumerator.MoveNext();
					}
				}
			}


			public T Current
			{
				get { return _listEnumerator.Current; }
			}
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		internal IEnumerable<T> AsEnumerable()
		{
			// No batches returns the working list itself, and one batch with nothing pending
			// returns that batch, both live lists rather than copies.
			switch (ListStack.Count)
			{
				case 0:
					return InnerList;
				case 1:
					if (InnerList.Count == 0)
						return ListStack.First.Value;
					break;
			}

			return ListStack.SelectMany(l => l).Concat(InnerList);
		}

		internal bool Any(System.Predicate<T> predicate)
		{
			foreach (var item in this)
			{
				if (predicate.Invoke(item))
				{
					return true;
				}
			}
			return false;
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return AsEnumerable().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return AsEnumerable().GetEnumerator();
		}
	}
}
