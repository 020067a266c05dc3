/*
 * Keeps a view's visible rows as a list of row-view ids and resolves each id to a BcfRowView
 * through the table's repository in the view manager. Single and range adds and removes keep that
 * list in Sort order when a comparison is set. They report each change to the subclass through
 * CollectAdded or CollectRemoved and can forward ListChanged events to the host. One int of bit
 * flags holds the update state, host disposal and other switches, and BeginUpdate and EndUpdate
 * must be called in pairs around a sort. ItemState packs a copy count and a filtered bit into one
 * int.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
	///<summary>基本となるコレクションモデル。</summary>
	internal abstract class CollectionViewModelBase : IDisposableRowViewSource
	{
		///<summary>ホストビュー。</summary>
		[NotNull]
		internal readonly BcfTableViewBase Host;

		///<summary>テーブル。</summary>
		[NotNull]
		internal readonly BcfTable Table;

		///<summary>インナーリスト。</summary>
		[NotNull]
		internal readonly FlexList InnerList;

		/// <summary>
		/// All boolean state is packed into this int; each mask below selects one bit, and SetFlag
		/// and GetFlag touch only that bit.
		/// </summary>
		private int _flags;
		private const int IsVirtualRowViewOwnerMask = 1 << 0;
		private const int UpdateTaskAddedMask = 1 << 1;
		private const int UpdatingListMask = 1 << 2;
		private const int HostIsDisposedMask = 1 << 3;
		private const int PreferResetMask = 1 << 4;
		/// <summary>
		/// Sets the bit with OR or clears it with AND of the inverted mask; e.g. _flags 0b10110
		/// cleared with mask 1&lt;&lt;2 gives 0b10010.
		/// </summary>
		private void SetFlag(bool value, int mask) { if (value) _flags |= mask; else _flags &= ~mask; }
		private bool GetFlag(int mask) { return (_flags & mask) != 0; }
		protected bool UpdateTaskAdded { get { return GetFlag(UpdateTaskAddedMask); } set { SetFlag(value, UpdateTaskAddedMask); } }
		private bool UpdatingList { get { return GetFlag(UpdatingListMask); } set { SetFlag(value, UpdatingListMask); } }
		protected bool IsVirtualRowViewOwner { get { return GetFlag(IsVirtualRowViewOwnerMask); } set { SetFlag(value, IsVirtualRowViewOwnerMask); } }
		[NotNull]
		internal readonly BcfRowViewRepository Repository;

		///<summary>フィルター。</summary>
		internal abstract Predicate<BcfRowView> Filter { get; set; }

		///<summary>テーブルのビューのタイプ。</summary>
		internal abstract BcfTableViewType ViewType { get; }

		///<summary>所属行ビュー。カスタムビューなどで、ほかの行ビューから参照されて初めて存在を許される行ビューが持つ。</summary>
		internal abstract BcfRowView OwningRowView { get; }

		///<summary>リレーション。</summary>
		internal abstract BcfRelation Relation { get; }

		///<summary>名前。</summary>
		internal abstract string Name { get; }

		///<summary>次に行う更新の番号を得る。</summary>
		public abstract int GetUpdatePlanIndex();

		///<summary>仮想行ビューを追加する。</summary>
		public abstract void AddVirtualRowView(BcfRowView virtualRowView);

		///<summary>カスタムビューかどうか。</summary>
		public abstract bool IsCustomView { get; }

		///<summary>フィルター不通過。</summary>
		public abstract int ItemsFiltered { get; }

		///<summary>仮想行ビューを除く。</summary>
		public abstract void RemoveVirtualRowView(BcfRowView host);

		///<summary>フィルターを適用する。</summary>
		public abstract void ApplyFilter();

		///<summary>追加アイテムを収集する。</summary>
		protected abstract void CollectAdded(bool isRowViewSource, BcfRowView rowView);

		///<summary>削除アイテムを収集する。</summary>
		protected abstract void CollectRemoved(bool isRowViewSource, BcfRowView rowView);

		///<summary>RowViewの要素インデックスを得る。</summary>
		public abstract int IndexOf(int rowViewId);
		public abstract bool Contains(int rowViewId);

		/// <summary>
		/// Once set, OnRowViewCollectionChanged and OnListChanged both return early, so no
		/// collection events or host list notifications are raised.
		/// </summary>
		internal bool HostIsDisposed { get { return GetFlag(HostIsDisposedMask); } set { SetFlag(value, HostIsDisposedMask); } }
		internal bool PreferReset { get { return GetFlag(PreferResetMask); } set { SetFlag(value, PreferResetMask); } }

		///<summary>ソート手順。</summary>
		internal Comparison<BcfRowView> Sort { get; set; }

		#region ActiveSet
		///<summary>初期化。</summary>
		protected CollectionViewModelBase(BcfTableViewBase host, BcfTable table, BcfViewManager viewManager, Predicate<BcfRowView> filter, out CollectionViewModelBase imp)
		{
			// Filter goes through the abstract setter, so the subclass override runs here, before
			// the subclass constructor body; imp receives this instance before construction ends.
			Host = host;
			Table = table;
			Filter = filter;
			imp = this;
			Repository = viewManager.Repository[table];
			InnerList = new FlexList();
		}

		///<summary>リスト内のビュー（表示されるビュー）を IEnumerable で得る。</summary>
		public IEnumerable<BcfRowView> InnerListItems()
		{
			// Ids are mapped lazily, so the sequence reflects the list as it is when enumerated,
			// not when this method is called.
			return InnerList.Select(r => GetRowViewFromId(r));
		}

		///<summary>ソートされたかどうか。</summary>
		internal bool IsSorted { get { return Sort != null; } }
		#endregion //ActiveSet

		#region Collection

		#region Collection - Event

		///<summary>イベントが発生したときに、制約するControllerに通知する。</summary>
		public event EventHandler<RowViewCollectionChangedEventArgs> RowViewCollectionChanged;

		///<summary>イベントを発生させる。</summary>
		protected void OnRowViewCollectionChanged(RowViewCollectionChangedEventArgs e)
		{
			if (HostIsDisposed) return;
			var handler = RowViewCollectionChanged;
			if (handler != null)
				handler(this, e);
		}

		protected bool HasRowViewCollectionChangedSubscriber()
		{
			// A null event gives zero through the null-conditional, so the result is false when
			// nobody is subscribed.
			return (RowViewCollectionChanged?.GetInvocationList().Length ?? 0) != 0;
		}
		#endregion //Collection event

		protected void RaiseListChangedReset()
		{
			// A reset carries -1 for both indices and no item.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1, -1), null);
		}

		private void OnListChanged(ListChangedEventArgs e, BcfRowView item)
		{
			if (HostIsDisposed) return;
			Host.OnListChanged(e, item);
		}

		public BcfViewManager ViewManager
		{
			get { return Repository.ViewManager; }
		}

		protected BcfRowView GetRowViewFromId(int rowViewId)
		{
			return Repository[rowViewId];
		}

		#endregion Collection

		/// <summary>
		/// Writes each visible row view to consecutive slots starting at index, in list order; the
		/// array must have room for all of them.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			foreach (var i in InnerListItems())
				array.SetValue(i, index++);
		}

		[ExcludeFromCodeCoverage]
		protected bool MatchesFilter(BcfRowView rowView)
		{
			// Discarded rows fail before the filter is consulted, so they are excluded even when
			// Filter is null; fake row views pass regardless of the filter.
			if (rowView == null)
				throw new ArgumentNullException("rowView");
			if (rowView.IsDiscarded)
				return false;
			if (Filter == null)
				return true;
			if (rowView.IsFakeRowView())
				return true;
			return Filter(rowView);
		}

		#region Dispose
		internal virtual void Discard()
		{
			// Clearing the event field drops every subscriber at once.
			RowViewCollectionChanged = null;
		}

		#region IDisposable Members

		public bool CanDispose
		{ get { return true; } }

		/// <summary>
		/// Subscriptions are stored on the host's Disposed event, so listeners are notified when
		/// the host raises it.
		/// </summary>
		public event EventHandler Disposed
		{
			add { Host.Disposed += value; }
			remove { Host.Disposed -= value; }
		}

		#endregion
		#endregion Dispose

		#region Updating
		#region Updating - Enforce
		[ExcludeFromCodeCoverage]
		protected void EnforceNotUpdating()
		{
			if (UpdatingList)
				throw new InvalidOperationException("Operation not allowed while list is in updating state.");
		}

		[ExcludeFromCodeCoverage]
		protected void EnforceUpdating()
		{
			if (!UpdatingList)
				throw new InvalidOperationException("Operation requires list is in updating-state.");
		}
		#endregion //Updating - Enforce

		/// <summary>
		/// BeginUpdate throws if already updating and EndUpdate throws if not, so update sections
		/// cannot nest and must pair exactly.
		/// </summary>
		protected void BeginUpdate()
		{
			EnforceNotUpdating();
			UpdatingList = true;
		}

		protected void EndUpdate()
		{
			EnforceUpdating();
			UpdatingList = false;
		}
		#endregion //Updating

		#region Add Remove
		/// <summary>
		/// Unsubscribes, removes the id, reports to the subclass, then optionally raises
		/// ItemDeleted at the index the list returned.
		/// </summary>
		protected void RemoveFromInnerList(BcfRowView rowView, bool isRowViewSource, bool withEvent)
		{
			UnsubscribeItemChanged(rowView);
			var index = InnerList.Remove(rowView.RowViewId);
			CollectRemoved(isRowViewSource, rowView);
			if (withEvent)
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index), rowView);
		}
		protected void RemoveRangeFromInnerList(IEnumerable<BcfRowView> rowViews, bool isRowViewSource, bool withEvent)
		{
			var list = InnerList;
			// 添え字の大きい方から順に消していく。
			foreach (var i in OrderedByIndexDesc(rowViews))
			{
				// Found entries fill the result array from the front, so the first null means no
				// further rows were found (or the single requested row is absent) and the loop can
				// stop.
				if (i == null)
				{
					break;
				}
				UnsubscribeItemChanged(i.Item1);
				// Removing from the highest index down keeps the pending indices valid; removing
				// position 2 before 5 would shift the row at 5 to 4.
				list.RemoveAt(i.Item2);
				CollectRemoved(isRowViewSource, i.Item1);
				if (withEvent)
					OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, i.Item2, i.Item2), i.Item1);
			}
		}

		private Tuple<BcfRowView, int>[] OrderedByIndexDesc(IEnumerable<BcfRowView> distinctRowViewsOfThisTable)
		{
			// Rows are keyed by id so each list slot is matched with one lookup.
			var table = distinctRowViewsOfThisTable.ToImmutableSortedDictionary(v => v.RowViewId, v => v);
			var list = InnerList.Immutable;
			// A single row needs no scan; IndexOf finds it directly, and an absent id gives a
			// null slot as below.
			if (table.Count == 1)
			{
				var i = table.First();
				var index = list.IndexOf(i.Key);
				return new[] { index < 0 ? null : Tuple.Create(i.Value, index) };
			}
			var result = new Tuple<BcfRowView, int>[table.Count];
			var ti = 0;
			// Scanning from the end yields entries in descending index order and stops once all
			// requested rows are found; e.g. list [7,3,9,4] with requested {3,4} gives (row 4,
			// index 3) then (row 3, index 1).
			for (var li = list.Count - 1; li >= 0; --li)
			{
				var rowViewId = list[li];
				BcfRowView rowView;
				if (table.TryGetValue(rowViewId, out rowView))
				{
					result[ti] = Tuple.Create(rowView, li);
					++ti;
					if (ti == table.Count)
						break;
				}
			}
			return result;
		}

		protected void AddToInnerList(BcfRowView rowView, bool isRowViewSource, bool withEvent)
		{
			SubscribeItemChanged(rowView);

			// Insert returns the position used, which becomes the ItemAdded index.
			var index = Insert(rowView);
			CollectAdded(isRowViewSource, rowView);
			if (withEvent)
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index, -1), rowView);
		}

		protected void AddRangeToInnerList(LinkedList<BcfRowView> range, bool isRowViewSource, bool withEvent)
		{
			// An empty range returns without any events.
			if (range.Count == 0) return;
			var sort = Sort;
			// 早抜け
			if (sort == null)
			{
				foreach (var i in range)
					AddToInnerList(i, isRowViewSource, withEvent);
				return;
			}
			// 1個しかないならソートする必要がない
			if (range.Count == 1)
			{
				AddToInnerList(range.First.Value, isRowViewSource, withEvent);
				return;
			}
			// 順に追加すると恐ろしく遅かったので、まとめて追加するようにした。
			var rowViewList = range.ToList();
			// Sorting the batch lets each insertion resume searching after the previous one.
			rowViewList.Sort(sort); // rangeはソートしない。

			// With an empty list the sorted batch is appended in order, so ai equals each row's
			// final position and serves as the event index.
			if (InnerList.AsList().Count == 0)
			{
				for (var ai = 0; ai < rowViewList.Count; ++ai)
				{
					var rowView = rowViewList[ai];
					SubscribeItemChanged(rowView);
					InnerList.Add(rowView.RowViewId);
					CollectAdded(isRowViewSource, rowView);
					if (withEvent)
						OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, ai, -1), rowView);
				}
				return;
			}

			var min = 0;
			for (var ai = 0; ai < rowViewList.Count; ++ai)
			{
				var rowView = rowViewList[ai];
				SubscribeItemChanged(rowView);
				var list = InnerList.AsList();
				int index;
				// Finds the first existing row the new row compares less than or equal to, or the
				// end. Because the batch is sorted, later rows never belong before this one, hence
				// min = index + 1. E.g. list [1,5] with batch [2,6]: 2 stops at index 1 giving
				// [1,2,5] and min 2; 6 passes 5 and reaches the end at 3.
				for (index = min; index <= list.Count; ++index)
					if (index == list.Count)
						break;
					else if (sort(rowView, GetRowViewFromId(list[index])) <= 0)
						break;
				InnerList.Insert(rowView.RowViewId, index);
				min = index + 1;
				CollectAdded(isRowViewSource, rowView);
				if (withEvent)
					OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index, -1), rowView);
			}
		}
		private int Insert(BcfRowView rowView)
		{
			var cmp = Sort;
			// ソートしなくていいから
			if (cmp == null)
				return InnerList.Add(rowView.RowViewId);
			// ソートするからアイテムを検索して、挿入する
			var index = InnerList.AsList().TakeWhile(id => cmp(rowView, GetRowViewFromId(id)) > 0).Count();
			InnerList.Insert(rowView.RowViewId, index);
			return index;
		}
		#endregion Add Remove

		#region Sort

		///<summary>内部リストをソートする。</summary>
		/// <returns>ソートされたかどうか。OnListChangedで、リセットイベントを発生しないといけないかどうかを判定するのに使う。</returns>
		protected bool SortInternalList([CanBeNull] Comparison<BcfRowView> sorts)
		{
			// No comparison or an empty list changes nothing and returns false, so no reset is
			// raised.
			if (sorts == null || InnerList.Immutable.Count == 0)
				return false;
			var list = InnerListItems().ToList();
			list.Sort(sorts);
			var rowViewIds = list.Select(r => r.RowViewId).ToArray();
			// True only when the order actually changed; the new order is stored either way.
			var sorted = !InnerList.Immutable.SequenceEqual(rowViewIds);
			InnerList.Accept(rowViewIds);
			return sorted;
		}

		///<summary>ビューに適用されたソート条件でソートする。</summary>
		public void SortInternal(Comparison<BcfRowView> sorts)
		{
			BeginUpdate();
			try
			{
				// A reset is raised only when the order changed and the host has listeners;
				// finally clears the update flag even if sorting throws.
				if (SortInternalList(sorts) && Host.HasListChangedSubscriber())
					RaiseListChangedReset();
			}
			finally
			{
				EndUpdate();
			}
		}
		#endregion Sort

		#region RowView
		#region RowView OnItemChanged
		protected void RowViewOnItemChanged(object sender, EventArgs e)
		{ }
		#endregion RowView OnItemChanged

		#region RowView Subscribe
		///<summary>RowViewの変更リスナを登録する</summary>
		protected void SubscribeItemChanged(BcfRowView rowView)
		{ }
		#endregion RowView Subscribe

		#region RowView Unsubscribe
		///<summary>RowViewの変更リスナを解除する</summary>
		protected void UnsubscribeItemChanged(BcfRowView rowView)
		{ }
		#endregion RowView Unsubscribe
		#endregion RowView
	}

	/// <summary>
	/// An immutable value: the low 15 bits (mask short.MaxValue) hold the copy count and bit 17
	/// marks filtered. AddCopy and RemoveCopy add or subtract 1 on the whole value, so the count
	/// stays in its bits only within 0 to 32767. E.g. 2 copies filtered is 131074, and Copies reads
	/// 2.
	/// </summary>
	struct ItemState
	{
		const int FilterMask = 1 << 17;

		private readonly int _value;

		private ItemState(int value)
		{
			_value = value;
		}

		public int Copies { get { return _value & short.MaxValue; } }
		public bool Filtered { get { return (_value & FilterMask) != 0; } }
		public ItemState AddCopy() { return new ItemState(_value + 1); }
		public ItemState RemoveCopy() { return new ItemState(_value - 1); }

		/// <summary>
		/// Changes only bit 17 and leaves the copy count as it was.
		/// </summary>
		public ItemState WithFiltered(bool filtered)
		{
			var value = _value;
			if (filtered)
				value |= FilterMask;
			else
				value &= ~FilterMask;
			return new ItemState(value);
		}
	}
}
