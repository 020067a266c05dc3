/*
 * Keeps a hash set together with a TempCollection of the items it newly added, so that Truncate
 * can remove the recorded additions from the set again.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace MelbeBex.BusinessModel.Internals {
	[DebuggerDisplay("Count = {HashSet.Count}")]
	internal class RewindableHashSet<T> {
		internal HashSet<T> HashSet;
		internal TempCollection<T> List;

		public RewindableHashSet() {
			HashSet = new HashSet<T>();
			List = new TempCollection<T>();
		}

		/// <summary>
		/// The child shares the parent's HashSet instance, so its additions and rewinds act on that
		/// same set; only the TempCollection is new, built from the parent's.
		/// </summary>
		public RewindableHashSet(RewindableHashSet<T> parent) {
			HashSet = parent.HashSet;
			List = new TempCollection<T>(parent.List);
		}

		/// <summary>
		/// An item already in the set returns false and is not recorded, so each item appears in
		/// List at most once.
		/// </summary>
		public bool Add(T item) {
			var checkHash = HashSet.Add(item);
			if (checkHash) {
				List.Add(item);
				return true;
			}
			return false;
		}

		public void Clear() {
			HashSet.Clear();
			List.Clear();
		}

		public int Count {
			get { return List.Count; }
		}

		public void Flush() {
			List.Flush();
		}

		private void RewindHashSet() {
			if (List.IsUnchanged()) {
				return; // nix geändert
			}
			// Each item that List.Truncate returns is taken out of HashSet again.
			var names = List.Truncate();
			foreach (var name in names) {
				HashSet.Remove(name);
			}
		}

		public void Truncate() {
			RewindHashSet();
		}
	}
}
