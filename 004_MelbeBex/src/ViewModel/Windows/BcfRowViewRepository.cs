/*
 * Keeps the row views of one table keyed by RowViewId, uses its filters to decide which rows get
 * views, and reports additions and deletions through RowViewCollectionChanged. The merge methods
 * only work out lists of added and deleting views. SetChange publishes them and marks the deleting
 * ids, and ResetChange later discards those views and clears the mark, so the two calls form a
 * pair with listeners running between them. While ids are marked, WillExist and
 * TryGetRowViewFromIdExceptDeleting treat them as gone even though they are still stored. The
 * repository also keeps a register of notification forwards keyed by source property name, which
 * relays value, error and parent-relation changes to other row views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    [DebuggerDisplay(@"{Table.Name} Count = {Count}")]
    [DebuggerTypeProxy(typeof(DebuggerProxy))]
    public sealed class BcfRowViewRepository : ReadOnlyDictionary<int, BcfRowView>, IRowViewSource
    {

        /// <summary>
        /// Created when the first forward is registered and set back to null when the last one is
        /// removed, so null means there are no forwards.
        /// </summary>
        private Dictionary<string, List<BcfNotificationForward>> ForwardRegister;


        internal void ForwardChanged(string propertyName, RowViewBase rowView, bool errorsChanged)
        {
            if (ForwardRegister == null)
            {
                return;
            }
            // A null or empty property name means every property changed, so every registered
            // forward fires, whatever its source property.
            if (string.IsNullOrEmpty(propertyName))
            {
                foreach (var forward in ForwardRegister.Values.SelectMany(l => l))
                {
                    if (errorsChanged)
                    {
                        forward.ForwardErrorsChanged(rowView);
                    }
                    else
                    {
                        forward.ForwardValueChanged(rowView);
                    }
                }
            }
            else
            {
                if (ForwardRegister.TryGetValue(propertyName, out var list))
                {
                    list.ForEach(f =>
                    {
                        if (errorsChanged)
                        {
                            f.ForwardErrorsChanged(rowView);
                        }
                        else
                        {
                            f.ForwardValueChanged(rowView);
                        }
                    });

                }
            }
        }

        internal void ForwardParentChanged(RowViewBase rowView, BcfRelation relation, bool notifyOwnerProperties)
        {
            if (ForwardRegister != null)
            {
                // Forwards on this table that follow this relation tell their own target rows that
                // the parent changed.
                foreach (var forward in ForwardRegister.Values.SelectMany(v => v).OfType<BcfToParentNotificationForward>().Where(f => f.Relation == relation))
                {
                    forward.ForwardChanged(rowView);
                }
            }

            if (notifyOwnerProperties)
            {
                // Forwards toward children are registered on the parent table's repository. Their
                // properties are notified directly on this row view's Host, for both value and
                // errors.
                var forwardRegister = ViewManager.Repository[relation.ParentTable].ForwardRegister;
                var propertyQuery = forwardRegister?.Values.SelectMany(v => v).OfType<BcfToChildNotificationForward>().Where(f => f.Relation == relation);
                if (propertyQuery != null)
                {
                    foreach (var forward in propertyQuery)
                    {
                        forward.NotifyTargetProperty(rowView.Host, true, true);
                    }
                }
            }

        }


        internal void RegisterForward(BcfNotificationForward forward)
        {
            if (ForwardRegister == null)
            {
                ForwardRegister = new Dictionary<string, List<BcfNotificationForward>>();
            }
            // Several forwards can share a source property and are called in registration order.
            // Registering the same forward twice adds it twice.
            if (!ForwardRegister.TryGetValue(forward.SourcePropertyName, out var list))
            {
                list = new List<BcfNotificationForward>();
                ForwardRegister.Add(forward.SourcePropertyName, list);
            }
            list.Add(forward);
        }

        internal void UnregisterForward(BcfNotificationForward forward)
        {
            if (ForwardRegister == null)
            {
                return;
            }
            if (!ForwardRegister.TryGetValue(forward.SourcePropertyName, out var list))
            {
                return;
            }
            // Only the first occurrence is removed. Empty lists and an empty register are dropped,
            // so ForwardChanged can return early.
            list.Remove(forward);
            if (list.Count == 0)
            {
                ForwardRegister.Remove(forward.SourcePropertyName);
            }
            if (ForwardRegister.Count == 0)
            {
                ForwardRegister = null;
            }
        }

        [NotNull] internal readonly BcfTableViewFactory.Item FactoryItem;

        internal BcfRowViewRepository([NotNull] BcfViewManager viewManager, [NotNull] BcfTable table,
            [NotNull] BcfTableViewFactory.Item factoryItem) : base(new Dictionary<int, BcfRowView>())
        {
            ViewManager = viewManager;
            Table = table;

            FactoryItem = factoryItem;

            // Table must already be assigned, because the reflected collections read
            // repository.Table while they are built.
            ReflectedColumns = BcfReflectedColumnCollection.Create(factoryItem.ReflectedColumns, this);
            ReflectedChildRelations =
                BcfReflectedChildRelationCollection.Create(factoryItem.ReflectedChildViews, this);
            ReflectedParentRelations =
                BcfReflectedParentRelationCollection.Create(factoryItem.ReflectedParentRowViews, this);

            // Defaults to 30.
            ListResetOnUpdateThreshold = 30;
            // Starts as an empty filter, so every row matches.
            _filter = ImmutableArray<BcfRowFilter>.Empty;


        }

        [NotNull] public BcfReflectedColumnCollection ReflectedColumns { get; }

        [NotNull] public BcfReflectedChildRelationCollection ReflectedChildRelations { get; }

        [NotNull] public BcfReflectedParentRelationCollection ReflectedParentRelations { get; }

        [NotNull] public BcfViewManager ViewManager { get; }

        private ImmutableArray<BcfRowFilter> _filter;

        public ImmutableArray<BcfRowFilter> Filter
        {
            get => _filter;
            set => _filter = value;
        }

        public void AddFilter<T>([NotNull] BcfColumn<T> column, [NotNull] Func<T, bool> predicate)
        {

            // ImmutableArray.Add returns a new array, so a loop in FilterMatches that already
            // holds the old array is not affected.
            _filter = _filter.Add(BcfRowFilter.Create(column, predicate));

        }

        public void ClearFilter() => _filter = ImmutableArray<BcfRowFilter>.Empty;

        [NotNull] public BcfTable Table { get; }

        private bool FilterMatches([NotNull] BcfRow row)
        {
            // Reading the field once gives the loop a single snapshot. IsDefaultOrEmpty also
            // covers a default array assigned through the Filter setter.
            var filter = _filter;
            if (filter.IsDefaultOrEmpty)
            {
                return true;
            }
            // All filters must match, so one failing filter excludes the row.
            for (var i = 0; i < filter.Length; i++)
            {
                if (!filter[i].Matches(row))
                {
                    return false;
                }
            }
            return true;
        }

        internal void MergeUpdateFiltered([NotNull] IEnumerable<BcfRow> rows,
            [NotNull] LinkedList<BcfRowView> addedRowViews, [NotNull] LinkedList<BcfRowView> deletingRowViews)
        {
            // Rows that now match and have no view get one. Views whose rows no longer match are
            // only queued for deletion, and nothing is removed from the dictionary here.
            foreach (var row in rows)
            {
                if (FilterMatches(row))
                {
                    if (!Dictionary.ContainsKey(row.RowId))
                    {
                        addedRowViews.AddLast(Add(row));
                    }
                }
                else
                {
                    if (Dictionary.TryGetValue(row.RowId, out var r))
                    {
                        deletingRowViews.AddLast(r);
                    }
                }
            }
        }

        [NotNull] internal LinkedList<BcfRowView> MergeAdded([NotNull] IEnumerable<BcfRow> rows)
        {
            // Non-matching rows are skipped. A row whose view id is already stored makes
            // Dictionary.Add throw ArgumentException.
            return new LinkedList<BcfRowView>(rows.Where(FilterMatches).Select(Add));
        }

        [NotNull] private BcfRowView Add([NotNull] BcfRow row)
        {
            return Add(CreateRowView(row));
        }

        [NotNull] private BcfRowView Add([NotNull] BcfRowView rowView)
        {
            // Views are keyed by RowViewId, while lookups by row use row.RowId. The two agree
            // because CreateRowView passes row.RowId as the builder's id.
            Dictionary.Add(rowView.RowViewId, rowView);
            return rowView;
        }

        [NotNull] internal BcfRowView CreateRowView([NotNull] BcfRow row)
        {
            var builder = new BcfRowViewBuilder(row, this);
            return builder.Built();
        }

        [NotNull] internal LinkedList<BcfRowView> MergeRemoved([NotNull] IEnumerable<BcfRow> rows)
        {
            // Only collects the existing views. Rows that have no view are ignored, and the
            // dictionary is left as it is.
            var deletingRowViews = new LinkedList<BcfRowView>();
            foreach (var row in rows)
            {
                if (TryGetValue(row.RowId, out var r))
                {
                    deletingRowViews.AddLast(r);
                }
            }
            return deletingRowViews;
        }

        [CanBeNull]
        internal HashSet<int> GetColumnFilterIndexes()
        {
            // Gives the column indexes used by the filters, or null when there is no filter.
            return Filter.IsDefaultOrEmpty ? null : new HashSet<int>(Filter.Select(f => (int)f.Column.Index));

        }


        internal void Clear(bool dispose)
        {
            // Without dispose, virtual row views are kept. With dispose, every view is deleted.
            var deleting = new LinkedList<BcfRowView>(Dictionary.Values.Where(v => !v.IsVirtual() || dispose));
            // 破棄フラグを立てる前を通知することでデータバインドコントロールでのエラーを抑制出来る
            _deletingRows = ImmutableHashSet.ToImmutableHashSet(deleting.Select(v => v.RowViewId));
            // Listeners are told, with the ids already marked as deleting, before any view is
            // discarded.
            OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(null, deleting));
            foreach (var d in deleting)
            {
                d.Discard();
            }
            _deletingRows = null;

            // Only a dispose empties the dictionary and detaches every listener.
            if (dispose)
            {
                Dictionary.Clear();
                RowViewCollectionChanged = null;
            }
        }

        internal void AddVirtual([NotNull] BcfRowView rowView)
        {
            // Throws ArgumentException if the id is already present.
            Dictionary.Add(rowView.RowViewId, rowView);
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView(int? rowViewId) => rowViewId != null && TryGetValue(rowViewId.Value, out var r) ? r : null;

        [ContractAnnotation("rowViewId:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView(int? rowViewId, out BcfRowView rowView)
        {
            if (rowViewId != null && TryGetValue(rowViewId.Value, out rowView))
            {
                return true;
            }
            rowView = null;
            return false;
        }


        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView(BcfRow row) => row != null && TryGetValue(row.RowId, out var r1) && (ReferenceEquals(row, r1.Row)) ? r1 : null;

        [ContractAnnotation("null=>false;")]
        public bool Contains(BcfRowView rowView) => rowView != null && ReferenceEquals(this, rowView.Repository) && !rowView.IsDiscarded;

        [ContractAnnotation("null=>false;")]
        public bool Contains(BcfRow row) => row != null && TryGetValue(row.RowId, out var r1) && ReferenceEquals(row, r1.Row);

        [ContractAnnotation("row:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView(BcfRow row, out BcfRowView rowView)
        {
            rowView = TryGetRowView(row);
            return rowView != null;
        }

        [CanBeNull]
        internal BcfRowView TryGetRowViewFromIdExceptDeleting(int? rowViewId) => rowViewId != null && TryGetValue(rowViewId.Value, out var r) && !InDeleting(rowViewId.Value) ? r : null;


        internal bool WillExist(int rowViewId)
        {
            return Dictionary.ContainsKey(rowViewId) && !InDeleting(rowViewId);
        }

        internal event EventHandler<RowViewCollectionChangedEventArgs> RowViewCollectionChanged;

        event EventHandler<RowViewCollectionChangedEventArgs> IRowViewSource.RowViewCollectionChanged
        {
            add => RowViewCollectionChanged += value;
            remove => RowViewCollectionChanged -= value;
        }

        private void OnRowViewCollectionChanged(RowViewCollectionChangedEventArgs e)
        {
            // Once the view manager is disposed, no change events reach listeners.
            if (ViewManager.IsDisposed)
            {
                return;
            }
            RowViewCollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// As a row view source, the repository lists every stored view without filtering and
        /// always reports plan index 0.
        /// </summary>
        IEnumerable<BcfRowView> IRowViewSource.InnerListItems() => Values;

        bool IRowViewSource.IsCustomView => false;

        bool IRowViewSource.CanDispose => false;

        public int ListResetOnUpdateThreshold { get; set; }

        int IRowViewSource.GetUpdatePlanIndex() => 0;

        internal void SetChange([CanBeNull] LinkedList<BcfRowView> added, [CanBeNull] LinkedList<BcfRowView> deleting)
        {
            // When both lists are null there is nothing to report and no event is raised.
            if (added == null && deleting == null)
            {
                return;
            }
            if (deleting != null)
            {
                // Deleting ids are marked before the event, so handlers calling WillExist already
                // see them as going away. Added views are reported only through the event.
                _deletingRows = ImmutableHashSet.ToImmutableHashSet(deleting.Select(r => r.RowViewId));

            }
            OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(added, deleting));
        }

        /// <summary>
        /// Pass the same deleting list that was given to SetChange. The views are discarded and the
        /// mark is cleared, but they are not removed from the dictionary here.
        /// </summary>
        internal void ResetChange([CanBeNull] LinkedList<BcfRowView> deleting)
        {
            if (deleting != null)
            {
                foreach (var r in deleting)
                {
                    r.Discard();
                }
            }
            _deletingRows = null;
        }

        private bool InDeleting(int rowViewId)
        {
            // With no mark set, no id counts as deleting.
            return _deletingRows?.Contains(rowViewId) == true;
        }

        [CanBeNull]
        private ImmutableHashSet<int> _deletingRows;

        internal void UnregisterRowView(BcfRowView rowView)
        {
            // Removes the entry only and raises no event.
            Dictionary.Remove(rowView.RowViewId);
        }

        /// <summary>
        /// Shown by the debugger in place of the raw dictionary. It lists the views, the reflected
        /// members and an HTML rendering of the rows.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class DebuggerProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly BcfRowViewRepository _repository;

            public DebuggerProxy(BcfRowViewRepository repository)
            {
                _repository = repository;
            }

            public int Count => _repository.Count;

            public int ListResetOnUpdateThreshold => _repository.ListResetOnUpdateThreshold;


            public BcfReflectedChildRelationCollection ReflectedChildRelations
                => _repository.ReflectedChildRelations;

            public BcfReflectedColumnCollection ReflectedColumns => _repository.ReflectedColumns;

            public BcfReflectedParentRelationCollection ReflectedParentRelations
                => _repository.ReflectedParentRelations;

            public BcfTable Table => _repository.Table;

            /// <summary>
            /// Builds a new list on each read, so the debugger sees a copy.
            /// </summary>
            public List<BcfRowView> RowViews => new List<BcfRowView>(_repository.Values);



            public string AsHtmlTable =>
                HtmlRowViewCollectionRenderer.ToPage(RowViews.Select(r => r.Imp), _repository,
                    @"Repository: " + Table.Name);


        }

    }
}
