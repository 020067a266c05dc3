/*
 * Enumerates a fixed array while watching a version counter from an owning list, failing once that
 * list changes. An empty array gets the shared empty enumerator instead of a new instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	internal class MutableArrayEnumerator<T> : IEnumerator<T>
	{
		private readonly T[] _array;
		private readonly IBcfMutableEnumerable _list;
		private int _index;
		private readonly int _version;

		[NotNull]
		public static IEnumerator<T> Create([NotNull] T[] array, IBcfMutableEnumerable list)
		{
			if (array.Length == 0)
			{
				return ArrayEnumerator<T>.Empty;
			}

			return new MutableArrayEnumerator<T>(array, list);
		}

		private MutableArrayEnumerator(T[] array, IBcfMutableEnumerable list)
		{
			_array = array;
			_list = list;
			_index = -1;
			_version = list.Version;
		}

		public void Dispose()
		{
		}

		public bool MoveNext()
		{
			// The version is taken at construction, so any change to the list after that makes the
			// next MoveNext throw.
			if (_version != _list.Version)
			{
				throw new InvalidOperationException("Enumeration changed");
			}

			int nextIndex = _index + 1;
			int count = _array.Length;

			// The index stops at the array length, so further MoveNext calls keep returning false
			// without moving on.
			if (nextIndex <= count)
			{
				_index = nextIndex;
			}

			return nextIndex < count;
		}

		[ExcludeFromCodeCoverage]
		public void Reset()
		{
			_index = -1;
		}

		public T Current
		{
			get { return _array[_index]; }
		}

		[ExcludeFromCodeCoverage]
		object IEnumerator.Current
		{
			get { return Current; }
		}
	}
}
