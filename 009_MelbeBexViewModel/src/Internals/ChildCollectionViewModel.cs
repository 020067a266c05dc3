/*
 * Keeps the list of child row view ids shown for one parent row under one relation, in step with
 * the parent row's child relation cell. MergeRows is the main path. When nothing observes the
 * list, it replaces the ids outright. Otherwise it works out which row views were added and
 * removed, applies them with per-item or reset notifications, and restores the sort order.
 * AddVirtualRowView and RemoveVirtualRowView add or remove single rows and set or clear
 * IsVirtualRowViewOwner, which keeps MergeRows on its diffing path. Filtering is not supported for
 * this view.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
	internal sealed class ChildCollectionViewModel : CollectionViewModelBase
	{
		[NotNull]
		private readonly BcfRowView _owningRowView;
		/// <summary>
		/// Packs two relation indexes into one int: the to-child index masked to its low 15 bits,
		/// and Relation.Index shifted into the upper 16 bits.
		/// </summary>
		private readonly int _relationIndexes;

		private short RelationIndex
		{
			// Reads back the upper half. For example, Index 3 and ToChildRelationIndex 5 pack to 3
			// << 16 | 5 = 196613, and 196613 >> 16 gives 3.
			get { return unchecked((short)(_relationIndexes >> 16)); }
		}

		public static ChildCollectionViewModel Create(BcfTableViewBuilder builder, BcfTableViewBase host, out CollectionViewModelBase imp)
		{
			return new ChildCollectionViewModel(builder, host, out imp);
		}

		private ChildCollectionViewModel(BcfTableViewBuilder builder, BcfTableViewBase host, out CollectionViewModelBase imp)
			: base(host, builder.Relation.ChildTable, builder.ViewManager, null, out imp)
		{
			_owningRowView = builder.ParentRowView;
			_relationIndexes = builder.Relation.ToChildRelationIndex & 0x7FFF | builder.Relation.Index << 16;
		}

		internal override void Discard()
		{
			// Inside an update bracket, unsubscribes item-change handlers from each row view the
			// repository still resolves and empties the list. A reset is raised only if the list
			// held ids, and the base teardown runs after EndUpdate.
			BeginUpdate();
			try
			{
				foreach(var rowViewId in InnerList.AsList())
				{
					var rowView = Repository.TryGetRowView(rowViewId);
					if(rowView != null)
						UnsubscribeItemChanged(rowView);
				}

				if(InnerList.Immutable.Count > 0)
				{
					InnerList.Clear();
					RaiseListChangedReset();
				}
			}
			finally
			{
				EndUpdate();
			}
			base.Discard();
		}

		internal override BcfTableViewType ViewType
		{
			get { return BcfTableViewType.ChildView; }
		}

		internal override BcfRowView OwningRowView
		{
			get { return _owningRowView; }
		}

		internal override BcfRelation Relation
		{
			// Looked up in the data set's relation table on every access rather than cached.
			get { return Host.ViewManager.DataSet.Relations[RelationIndex]; }
		}

		public override int GetUpdatePlanIndex()
		{
			return 1;
		}

		internal override string Name => Relation.Name;

		/// <summary>
		/// Brings the id list into line with the child ids held by the given relation cell.
		/// </summary>
		internal void MergeRows(BcfChildRelationCell childRelationCell)
		{
			var childRepository = Repository.ViewManager.Repository[Relation.ChildTable];
			var listChangedSubscribed = Host.HasListChangedSubscriber();
			var rowViewCollectionChangedSubscribed = HasRowViewCollectionChangedSubscriber();
			
			// Fast path, taken only when there are no list or row-collection subscribers, no
			// virtual rows and no sort. The ids are replaced wholesale and no event is raised.
			if(!listChangedSubscribed && !rowViewCollectionChangedSubscribed && !IsVirtualRowViewOwner && Sort== null)
			{
				if(childRelationCell.Immutable.Count==0)
				{
					InnerList.Clear();
				}
				else
				{
					// With no repository filter every child id is taken as is. Otherwise only ids
					// for which Repository.WillExist holds are kept.
					if(Repository.Filter.IsDefaultOrEmpty)
					{
						InnerList.Accept(childRelationCell.Immutable.
						                 Select(r => r.RowId).ToArray());
					}
					else
					{
						InnerList.Accept(childRelationCell.Immutable.
						                 Where(r => Repository.WillExist(r.RowId)).
						                 Select(r => r.RowId).ToArray());
					}
				}
			}
			else
			{
				var childRelationIds = childRelationCell.Immutable.Select(r => r.RowId).ToImmutableHashSet();
				ICollection<int> viewedRelationIds = null;
				LinkedList<BcfRowView> addedRowViews = null;
				LinkedList<BcfRowView> removedRowViews = null;

				if(InnerList.Immutable.Count > 0)
				{
					// Only negative ids in the current list take part in the diff. Ids of zero or
					// above are neither removed nor treated as already viewed.
					viewedRelationIds = InnerList.Immutable.Where(i => i < 0)
					                             .ToImmutableHashSet();
				}

				if(viewedRelationIds != null)
				{
					foreach(var id in viewedRelationIds)
					{
						// A viewed id is removed when the cell no longer lists it or when the
						// child repository reports it will not exist.
						if(!childRelationIds.Contains(id) || !childRepository.WillExist(id))
						{
							var rowView = GetRowViewFromId(id);
							if(removedRowViews == null)
								removedRowViews = new LinkedList<BcfRowView>();
							removedRowViews.AddLast(rowView);                   
						}
					}
				}

				foreach(var id in childRelationIds)
				{
					if(viewedRelationIds == null || !viewedRelationIds.Contains(id))
					{
						// A cell id not yet viewed is added only if the child repository yields a
						// row view for it. A null result, such as a row that is being deleted, is
						// skipped.
						var rowView = childRepository.TryGetRowViewFromIdExceptDeleting(id);
						if(rowView != null)
						{
							if(addedRowViews == null)
								addedRowViews = new LinkedList<BcfRowView>();
							addedRowViews.AddLast(rowView);
						}
					}
				}
				
				var itemChangesCount = (addedRowViews?.Count ?? 0) + (removedRowViews?.Count ?? 0);
				if(itemChangesCount > 0)
				{
					// The change is applied as a full reset when the change count exceeds the
					// repository threshold or the list was empty. Per-item events are then
					// suppressed. For example, with threshold 10, 12 adds and 1 removal give 13 >
					// 10, so the list resets.
					var listResetOnUpdate = itemChangesCount > Repository.ListResetOnUpdateThreshold ||
						InnerList.AsList().Count == 0;
					var withEvent =
						listChangedSubscribed && !listResetOnUpdate;

					Comparison<BcfRowView> prevSort = null;

					if(listResetOnUpdate)
					{
						// When the adds alone exceed the threshold (12 > 10 in that example), the
						// sort is taken off during the bulk insert and the list is sorted once
						// afterwards.
						if((addedRowViews?.Count ?? 0) > Repository.ListResetOnUpdateThreshold)
						{
							prevSort = Sort;
							Sort = null;
						}
					}
					if(removedRowViews != null)
						RemoveRangeFromInnerList(removedRowViews, rowViewCollectionChangedSubscribed, withEvent);
					if(addedRowViews != null)
						AddRangeToInnerList(addedRowViews, rowViewCollectionChangedSubscribed, withEvent);
					if(prevSort != null)
					{
						// Add/RemoveRangeでSort解除済みのため再設定
						Sort = prevSort;
						SortInternalList(prevSort);
						Debug.Assert(!InnerList.UnorderedAppended);
					}
					else
					{
						// Without a restored sort, the list is normalized after the range
						// operations.
						InnerList.Normalize();
					}
					if(listResetOnUpdate && listChangedSubscribed)
						RaiseListChangedReset();
					if(rowViewCollectionChangedSubscribed)
						OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(addedRowViews, removedRowViews));
				}
			}
		}

		public override bool IsCustomView
		{
			get { return false; }
		}

		public override void AddVirtualRowView(BcfRowView virtualRowView)
		{
			// Fake rows skip the update bracket and row collection events, and do not mark this list
			// as holding virtual rows.
			if(!virtualRowView.IsFakeRowView())
				BeginUpdate();
			try
			{
				var rowViewCollectionChangedSubscribed = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();
				// Normalizes right after the insert so the list is in order before any collection
				// event is raised.
				AddToInnerList(virtualRowView, rowViewCollectionChangedSubscribed, Host.HasListChangedSubscriber());
				InnerList.Normalize();
				if(!virtualRowView.IsFakeRowView())
					IsVirtualRowViewOwner = true;
				if(rowViewCollectionChangedSubscribed)
				{
					var l = new LinkedList<BcfRowView>();
					l.AddLast(virtualRowView);
					OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(l, null));
				}
			}
			finally
			{
				if(!virtualRowView.IsFakeRowView())
					EndUpdate();
			}
		}

		public override void RemoveVirtualRowView(BcfRowView virtualRowView)
		{
			if(!virtualRowView.IsFakeRowView())
				BeginUpdate();
			var rowViewCollectionChangedSubscribed = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();

			try
			{
				RemoveFromInnerList(virtualRowView, rowViewCollectionChangedSubscribed, Host.HasListChangedSubscriber());
				InnerList.Normalize();
				if(!virtualRowView.IsFakeRowView())
				{
					// Once the list holds no id of zero or above, this view is no longer marked as
					// holding virtual rows.
					if(!InnerList.AsList().Any(id => id > -1))
						IsVirtualRowViewOwner = false;
				}
				if(rowViewCollectionChangedSubscribed)
				{
					var l = new LinkedList<BcfRowView>();
					l.AddLast(virtualRowView);
					OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(null, l));
				}
			}
			finally
			{
				if(!virtualRowView.IsFakeRowView())
					EndUpdate();
			}
		}

		#region ApplyFilter

		internal override Predicate<BcfRowView> Filter
		{
			get { return null; }
			// Setting null is accepted and ignored, and any other predicate throws, so the getter
			// always reports null.
			set
			{
				if(value != null)
					throw new NotSupportedException("Not Supported in ChildViews");
			}
		}

		public override int ItemsFiltered
		{
			get { return 0; }
		}

		public override void ApplyFilter()
		{ }

		protected override void CollectAdded(bool isRowViewSource, BcfRowView rowView)
		{ }

		protected override void CollectRemoved(bool isRowViewSource, BcfRowView rowView)
		{ }

		#endregion

		public override int IndexOf(int rowViewId)
		{
			// Linear search over the id list. Returns -1 when the id is absent.
			return InnerList.AsList().IndexOf(rowViewId);
		}

		public override bool Contains(int rowViewId)
		{
			return InnerList.AsList().Contains(rowViewId);
		}
	}
}
