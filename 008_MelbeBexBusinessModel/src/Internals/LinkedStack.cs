/*
 * Implements a singly linked stack whose nodes never change, so copies can share them. Push and
 * Pop only move a stack's own top reference, which means Copy, ToStack and Accept each cost one
 * assignment. Later changes to one stack never show in another. Enumeration runs from the top down
 * over a private copy, leaving the source untouched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Internals
{
	internal class LinkedStackNode<T>
	{
		public readonly LinkedStackNode<T> PreviousNode;
		public readonly T Value;

		public LinkedStackNode(LinkedStackNode<T> previousNode, T value)
		{
			PreviousNode = previousNode;
			Value = value;
		}

		public LinkedStack<T> ToStack()
		{
			return new LinkedStack<T>(this);
		}
	}

	[DebuggerDisplay("IsEmpty = {IsEmpty}")]
	internal class LinkedStack<T>
    {
		#region Variables

		private LinkedStackNode<T> _last;

		#endregion

		#region Constructors

		public LinkedStack(LinkedStackNode<T> last)
		{
			_last = last;
		}

		public LinkedStack()
		{
		}

		public LinkedStack(IEnumerable<T> items) : this()
		{
			PushRange(items);
		}

		#endregion

		#region Updates

		public void PushRange(IEnumerable<T> items)
		{
            foreach (var item in items)
                Push(item);
        }


        public LinkedStack<T> Push(T value)
		{
			_last = new LinkedStackNode<T>(_last, value);
			return this;
		}

        /// <summary>
        /// Replaces this stack's contents with range's by sharing its top node, so nothing is
        /// copied.
        /// </summary>
        public LinkedStack<T> Accept(LinkedStack<T> range)
        {
            _last = range._last;
            return this;
        }

        /// <summary>
        /// Requires a non-empty stack. On an empty one _last is null and the dereference throws.
        /// </summary>
        public T Pop()
		{
			T result = _last.Value;
			_last = _last.PreviousNode;
			return result;
		}

		#endregion

		#region Query

		public bool IsEmpty => _last == null;

		public T Peek() => _last.Value;

		public LinkedStackNode<T> LastNode => _last;

		#endregion

		#region Misc

		public void Clear()
		{
			_last = null;
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		public IEnumerable<T> Items
		{
			get
			{
				Enumerator enumerator = GetEnumerator();
				while (enumerator.MoveNext())
					yield return enumerator.Current;
			}
		}

		#endregion

		#region Copy & modify

		public LinkedStack<T> Copy() 
		{
			return new LinkedStack<T>(_last);
		}

		/// <summary>
		/// Keeps each item's first occurrence in top-down order. With no repeats, the unchanged
		/// order comes back as a copy. Otherwise the kept items are pushed in enumeration order, so
		/// they enumerate reversed: top-down A, B, A gives B, A.
		/// </summary>
		public LinkedStack<T> Distinct(IEqualityComparer<T> comparer)
		{
			LinkedStack<T> result = new LinkedStack<T>();
			HashSet<T> set = new HashSet<T>(comparer);

			bool seenBefore = false;
			foreach (T item in Items)
			{
				if (set.Add(item))
					result.Push(item);
				else
					seenBefore = true;
			}
			return seenBefore ? result : Copy();
		}

		#endregion

		#region Enumeration helper

		public void ForEach(Action<T> action)
		{
			foreach (T item in this)
			{
				action(item);
			}
		}

		#endregion

		#region Enumerator

		// ReSharper disable once MemberHidesStaticFromOuterClass
		// ReSharper disable once InconsistentNaming
		public struct Enumerator
		{
			private readonly LinkedStack<T> _list;
			private bool _initialized;

			/// <summary>
			/// Works on a copy so that popping during enumeration leaves the enumerated stack as it
			/// was.
			/// </summary>
			internal Enumerator(LinkedStack<T> list)
			{
				_list = list.Copy();
				_initialized = false;
			}

			public bool MoveNext()
			{
				// The first call only marks the start, so Current then reads the top. Each later
				// call pops one node.
				if (_initialized)
					_list.Pop();
				else
					_initialized = true;

				return !_list.IsEmpty;
			}

			public T Current => _list.Peek();
		}

		#endregion
	}
}
