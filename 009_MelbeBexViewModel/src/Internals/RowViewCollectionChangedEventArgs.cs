/*
 * Carries the row views added to and removed from a row-view collection as two linked lists,
 * either of which may be null.
 */
using System;
using System.Collections.Generic;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals {
	/// <summary>
	/// 行ビューのコレクションに追加および削除された行ビューの情報を提供するクラス。
	/// </summary>
	class RowViewCollectionChangedEventArgs : EventArgs {
		[CanBeNull]
		internal readonly LinkedList<BcfRowView> Added;
		[CanBeNull]
		internal readonly LinkedList<BcfRowView> Removed;

		public RowViewCollectionChangedEventArgs([CanBeNull] LinkedList<BcfRowView> added, [CanBeNull] LinkedList<BcfRowView> removed) {
			Added = added;
			Removed = removed;
		}
	}
}
