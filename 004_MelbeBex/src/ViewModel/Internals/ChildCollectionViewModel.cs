/*
 * Keeps the child row view ids shown under one parent row view for one relation in InnerList. The
 * updater calls MergeRows with the relation's child cell. MergeRows either overwrites the list in
 * one step or compares old and new ids, then applies removals, additions, sorting and events.
 * Virtual row views are added and removed separately and set IsVirtualRowViewOwner, which forces
 * MergeRows to compare ids. Filtering is not supported, so the filter members are fixed. Discard
 * unsubscribes from the remaining rows and empties the list before the base teardown.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel;
using System.Collections.Immutable;
using System.Diagnostics.Contracts;
using MelbeBex.BusinessModel.Internals;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals {
    /// <summary>
    /// Represents a collection of ChildRowViews as a member of <see cref="BcfTableViewModel"/>.
    /// </summary>
    internal sealed class ChildCollectionViewModel : CollectionViewModelBase {
        [NotNull]
        private readonly Windows.BcfRowView _owningRowView;
        /// <summary>
        /// Holds the relation's Index in the upper 16 bits and ToChildRelationIndex in the low 15
        /// bits.
        /// </summary>
        private readonly int _relationIndexes;

        public static ChildCollectionViewModel Create(Windows.BcfTableViewBuilder builder, Windows.BcfTableViewBase host, out CollectionViewModelBase imp) {
            return new ChildCollectionViewModel(builder, host, out imp);
        }

        private ChildCollectionViewModel(Windows.BcfTableViewBuilder builder, Windows.BcfTableViewBase host, out CollectionViewModelBase imp) 
        : base(host, builder.Relation.ChildTable, builder.ViewManager, null, out imp) {
            _owningRowView = builder.ParentRowView;
            // Shift binds tighter than & and |, so this reads (ToChildRelationIndex & 0x7FFF) |
            // (Index << 16); e.g. 3 and 5 give 3 | 327680 = 327683.
            _relationIndexes = builder.Relation.ToChildRelationIndex  & 0x7FFF | builder.Relation.Index << 16;
        }

        /// <summary>
        /// Recovers the upper half; for 327683 this is 327683 &gt;&gt; 16 = 5.
        /// </summary>
        private short RelationIndex => (short)(_relationIndexes >> 16);
        /// <summary>
        /// Item-changed handlers are detached only for ids the repository can still resolve, and a
        /// reset is raised only if the list held something. EndUpdate in finally closes the bracket
        /// even on failure, and only then does base.Discard run.
        /// </summary>
        internal override void Discard() {
            BeginUpdate();
            try {
                foreach (var rowViewId in InnerList.AsList()) {
                    var rowView = Repository.TryGetRowView(rowViewId);
                    if (rowView != null) {
                        UnsubscribeItemChanged(rowView);
                    }
                }
                if (InnerList.Immutable.Count != 0) {
                    InnerList.Clear();
                    RaiseListChangedReset();
                }
            } finally {
                EndUpdate();
            }
            base.Discard();
        }

        internal override Windows.BcfTableViewType ViewType => Windows.BcfTableViewType.ChildView;

        internal override Windows.BcfRowView OwningRowView => _owningRowView;

        /// <summary>
        /// Looked up from the data set on every read, using the upper half of _relationIndexes.
        /// </summary>
        internal override BusinessModel.BcfRelation Relation => Host.ViewManager.DataSet.Relations[RelationIndex];

        public override int GetUpdatePlanIndex() {
            return 1;
        }

        internal override string Name => Relation.Name;

        /// <summary>
        /// Called by updater. Synchronize rows.
        /// </summary>
        internal void MergeRows(BcfChildRelationCell childRelationCell) {
            var rowViewRepository = Repository.ViewManager.Repository[Relation.ChildTable];
            var showListChanged = Host.HasListChangedSubscriber();
            var showRowViewCollectionChanged = HasRowViewCollectionChangedSubscriber();

            // This path changes InnerList with no events, unsubscribes or sorting, so it is taken
            // only when nobody listens, no virtual row view is held and Sort is null.
            if (!showListChanged && !showRowViewCollectionChanged && !IsVirtualRowViewOwner && Sort == null) {
                // resolved in fast way.
                if (childRelationCell.Immutable.Count == 0) {
                    InnerList.Clear();
                    return;
                }
                // With no repository filter every child id is taken; otherwise only ids for which
                // WillExist is true are kept.
                if (Repository.Filter.IsDefaultOrEmpty) {
                    InnerList.Accept(childRelationCell.Immutable.Select(r => r.RowId).ToArray());
                    return;
                }
                InnerList.Accept(childRelationCell.Immutable.Where(r => Repository.WillExist(r.RowId)).Select(r => r.RowId).ToArray());
                return;
            }

            var right = childRelationCell.Immutable.Select(r => r.RowId).ToImmutableHashSet();

            ICollection<int> left = null;
            if (InnerList.Immutable.Count != 0) {
                // left holds only the ordinary rows (negative ids); virtual rowviews (positive ids) are left out, because they could be reset while paging.
                left = InnerList.Immutable.Where(i => i < 0).ToImmutableHashSet();
            }

            LinkedList<Windows.BcfRowView> rowViewsToBeAdded = null;
            LinkedList<Windows.BcfRowView> rowViewsToBeDeleted = null;

            if (left != null) {
                // Removal candidates are ids that are no longer children, or that the child
                // repository says will not exist.
                foreach (var i in left) {
                    if (!right.Contains(i) || !rowViewRepository.WillExist(i)) {
                        var rowView = GetRowViewFromId(i); // could not be returns null
                        if (rowViewsToBeDeleted == null) {
                            rowViewsToBeDeleted = new LinkedList<Windows.BcfRowView>();
                        }
                        rowViewsToBeDeleted.AddLast(rowView);
                    }
                }
            }
            // When the view was empty, left is null and every child id is a candidate. Ids for
            // which TryGetRowViewFromIdExceptDeleting returns null are skipped.
            foreach (var i in right) {
                if (left == null || !left.Contains(i)) {
                    var rowView = rowViewRepository.TryGetRowViewFromIdExceptDeleting(i);
                    if (rowView != null) {
                        // rowView could not be returned because neighbors exists but includes external other relation(not included current relation)
                        // and the rowview has been recognized by rowview repository.

                        // if filter paused, filter allways includes all rowview.
                        if (rowViewsToBeAdded == null) {
                            rowViewsToBeAdded = new LinkedList<Windows.BcfRowView>();
                        }
                        rowViewsToBeAdded.AddLast(rowView);
                    }
                }
            }

            var collect = (rowViewsToBeAdded?.Count ?? 0) + (rowViewsToBeDeleted?.Count ?? 0);
            if (collect != 0) {
                // A reset replaces per-item events when the change count exceeds
                // ListResetOnUpdateThreshold or the list was empty. E.g. with a threshold of 100,
                // 60 removals plus 50 additions give 110, so showAddDelete is false and one reset
                // follows.
                var resetList = collect > Repository.ListResetOnUpdateThreshold || InnerList.AsList().Count == 0;
                var showAddDelete = showListChanged && !resetList;
                Comparison<Windows.BcfRowView> sort = null;
                // For a large insert under reset, Sort is detached so the rows go in unsorted,
                // then restored and applied once by SortInternalList; otherwise the list is only
                // normalized.
                if (resetList && rowViewsToBeAdded?.Count > Repository.ListResetOnUpdateThreshold) {
                    sort = Sort;
                    Sort = null;
                }
                if (rowViewsToBeDeleted != null) {
                    RemoveRangeFromInnerList(rowViewsToBeDeleted, showRowViewCollectionChanged, showAddDelete);
                }
                if (rowViewsToBeAdded != null) {
                    AddRangeToInnerList(rowViewsToBeAdded, showRowViewCollectionChanged, showAddDelete);
                }
                if (sort != null) {
                    Sort = sort;
                    SortInternalList(sort);
                } else {
                    InnerList.Normalize();
                }
                if (resetList && showListChanged) {
                    RaiseListChangedReset();
                }
                if (showRowViewCollectionChanged) {
                    // Either list may be null when that side had no changes.
                    OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(rowViewsToBeAdded, rowViewsToBeDeleted));
                }
            }
        }

        public override bool IsCustomView => false;

        /// <summary>
        /// A fake row view is added without an update bracket, without view events and without marking
        /// this view as a virtual row owner.
        /// </summary>
        public override void AddVirtualRowView(Windows.BcfRowView virtualRowView) {
            // A fake row view skips the update bracket and this event and leaves
            // IsVirtualRowViewOwner alone, but the ListChanged flag here still depends only on the
            // host's subscribers. The same check guards BeginUpdate and EndUpdate, which keeps
            // them paired.
            if (!virtualRowView.IsFakeRowView()) {
                BeginUpdate();
            }
            try {
                var showRowViewCollectionChanged = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();
                AddToInnerList(virtualRowView, showRowViewCollectionChanged, Host.HasListChangedSubscriber());
                InnerList.Normalize();
                if (!virtualRowView.IsFakeRowView()) {
                    IsVirtualRowViewOwner = true;
                }
                if (showRowViewCollectionChanged) {
                    var rowViewsToBeAdded = new LinkedList<Windows.BcfRowView>();
                    rowViewsToBeAdded.AddLast(virtualRowView);
                    OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(rowViewsToBeAdded, null));
                }
            } finally {
                if (!virtualRowView.IsFakeRowView()) {
                    EndUpdate();
                }
            }
        }

        public override void RemoveVirtualRowView(Windows.BcfRowView virtualRowView) {
            if (!virtualRowView.IsFakeRowView()) {
                BeginUpdate();
            }
            var showRowViewCollectionChanged = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();
            try {
                RemoveFromInnerList(virtualRowView, showRowViewCollectionChanged, Host.HasListChangedSubscriber());
                InnerList.Normalize();
                if (!virtualRowView.IsFakeRowView()) {
                    // Ownership ends once no id above -1 remains; e.g. removing 7 from {-4, -2, 7}
                    // leaves only negative ids.
                    if (!InnerList.AsList().Any(id => id > -1)) {
                        IsVirtualRowViewOwner = false;
                    }
                }
                if (showRowViewCollectionChanged) {
                    var rowViewsToBeDeleted = new LinkedList<Windows.BcfRowView>();
                    rowViewsToBeDeleted.AddLast(virtualRowView);
                    OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(null, rowViewsToBeDeleted));
                }
            } finally {
                if (!virtualRowView.IsFakeRowView()) {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Reading always gives null; assigning null is ignored, and any other predicate throws
        /// NotSupportedException.
        /// </summary>
        internal override System.Predicate<Windows.BcfRowView> Filter {
            get => null; set {
                if (value != null) {
                    throw new System.NotSupportedException("Not Supported in ChildViews");
                }
            }
        }

        public override int ItemsFiltered => 0;

        public override void ApplyFilter() {
            // Filterが設定できないのでなにもしない。
        }

        protected override void CollectAdded(bool isRowViewSource, Windows.BcfRowView rowView) {
            // Nop
        }
        protected override void CollectRemoved(bool isRowViewSource, Windows.BcfRowView rowView) {
            // Nop
        }

        /// <summary>
        /// Both lookups scan AsList linearly, so they also see edits still pending in the builder.
        /// </summary>
        public override int IndexOf(int rowViewId) {
            return InnerList.AsList().IndexOf(rowViewId);
        }

        public override bool Contains(int rowViewId) {
            return InnerList.AsList().Contains(rowViewId);
        }
    }
}
