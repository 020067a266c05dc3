/*
 * IndexOfElement scans in order and returns the zero-based position of the first match, or -1; for
 * example, {4, 7, 9} with x > 5 gives 1.
 */
using System;
using System.Collections.Generic;

namespace MelbeBex.ViewModel.Internals {
	static class Util {
		/// <summary>
		/// 条件に一致する最初の要素のインデックスを返します。見つからない場合は -1 を返します。
		/// </summary>
		public static int IndexOfElement<T>(this IEnumerable<T> items, Predicate<T> predicate) {
			var index = 0;
			foreach (var item in items) {
				if (predicate(item)) return index;
				index++;
			}
			return -1;
		}
	}
}
