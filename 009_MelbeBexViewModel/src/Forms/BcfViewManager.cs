using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;
using static MelbeBex.ViewModel.Forms.BcfTableViewFactory;

namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    ///     This class provides DataView-like bindable behavior for BcfDataset class.
    /// </summary>
    [ToolboxItem(false)]
    public class BcfViewManager : IListSource, IComponent, IDisposable
    {
        /// <summary>
        ///     View type registration.
        /// </summary>
        internal readonly BcfTableViewFactory TableViewFactory;

        /// <summary>
        ///     Reserved for listener synchronizer.
        /// </summary>
        internal readonly TaskBoard SyncJobs;
        internal readonly InternalViewManager BindingHelper;

        private readonly Dictionary<BcfTable, PropertyDescriptorCollection> _viewItemPropertyDescriptors
            = new Dictionary<BcfTable, PropertyDescriptorCollection>(ReferenceComparer<BcfTable>.Default);

        private int _rowViewIdSequence;
        private BcfViewManagerUpdateProgress _updateProgress;
        private bool _initialized;

        /// <summary>
        ///     Create new instance with default view factory.
        /// </summary>
        public BcfViewManager([NotNull] BcfDataSet dataSet)
            : this(dataSet, CreateUntypedViewFactory(dataSet))
        {
        }

        #region default view factory

        /// <summary>
        ///     Creates the default view factory.
        /// </summary>
        private static BcfTableViewFactory CreateUntypedViewFactory(BcfDataSet dataSet)
        {
            var result = new BcfTableViewFactory();
            foreach (var table in dataSet.Tables)
            {
                // In the default factory, every table is registered with common views, all of its
                // defined columns, and relations mapped to their own names.
                result.RegisterViewType(table.Name,
                    builder => new BcfCommonTableView(builder),
                    builder => new BcfCommonRowView(builder),
                    table.Columns.Defined.Select(c => c.Name),
                    table.ToChildRelations.ToDictionary(r => r.Name, r => r.Name),
                    table.ToParentRelations.ToDictionary(r => r.Name, r => r.Name));
            }

            return result;
        }


        #endregion

        #region special constructor for restricted derivings

        /// <summary>
        ///     Create new instance with custom view facotry. Note, that this constructor is intended only for restricted derived
        ///     classes.
        ///     <para>
        ///         This mechanism is often transparent, unless to replace the binding source (try bind to
        ///         <see cref="BcfViewManagerSource" />
        ///         instead of <see cref="BcfViewManager" />). Note, that you can inherit views as many times you want, however you
        ///         cannot inherit from known-type binding sources - those binding sources exist only to provide compatibility for
        ///         untyped binding sources, like <see cref="BindingSource" />,
        ///         <see cref="System.Collections.Generic.List{T}" />,
        ///         <see cref="System.Collections.IList" /> etc.
        ///     </para>
        ///     <para>
        ///         There are two ways of derivation - with additional restriction or not. All views, except
        ///         <see cref="BcfViewManager" />
        ///         and
        ///         <see cref="BcfViewManagerSource" />
        ///         are registered as restricted - you have to register the inherited view for inter-table view operations, even if
        ///         the same
        ///         view is inherited. This is not necessary for base class, however necessary to keep any additional defined
        ///         properties.
        ///         Since "" is always defined in <see cref="BcfTableViewFactory" />, end users always have initial register
        ///         instance.
        ///     </para>
        /// </summary>
        protected BcfViewManager([NotNull] BcfDataSet dataSet, [NotNull] BcfTableViewFactory tableViewFactory)
            : this(dataSet, tableViewFactory, viewManager => new InternalViewManager(viewManager, true))
        {
        }

        /// <summary>
        ///     Create new instance with custom view facotry. Note, that this constructor is intended only for restricted derived
        ///     classes.
        ///     <para>
        ///         This mechanism is often transparent, unless to replace the binding source (try bind to
        ///         <see cref="BcfViewManagerSource" />
        ///         instead of <see cref="BcfViewManager" />).
        ///     </para>
        ///     <para>
        ///         This version of constructor accepts <see cref="InternalViewManager" /> factory function. Since the binding
        ///         context derived
        ///         from <see cref="BcfViewManagerSource" /> does not support table-specific view instances, the ordinal constructor
        ///         cannot be used.
        ///     </para>
        /// </summary>

        internal BcfViewManager([NotNull] BcfDataSet dataSet, [NotNull] BcfTableViewFactory tableViewFactory,
            [NotNull] Func<BcfViewManager, InternalViewManager> createInternalViewManager)
            : this(tableViewFactory, dataSet)
        {
            // The order matters here. Fake rows and the property descriptors are built from
            // Repository first. The binding helper comes last, because its type descriptor
            // enumerates Repository when useTables is true.
            foreach (var tableViewInfo in Repository)
            {
                tableViewInfo.CreateFakeRow();
            }

            RegisterProperties();

            BindingHelper = createInternalViewManager(this);
        }
        #endregion

        /// <inheritdoc />
        ISite IComponent.Site { get; set; }

        IList IListSource.GetList()
        {
            return BindingHelper;
        }

        bool IListSource.ContainsListCollection
        {
            get { return true; }
        }

        private void RegisterProperties()
        {
            foreach (var viewInfo in Repository)
            {
                _viewItemPropertyDescriptors.Add(viewInfo.Table, GetItemPropertiesInternal(viewInfo.Table));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SupportsClassicBinding()
        {
            // Classic binding means nested child lists exposed as properties, which is turned off
            // for the hierarchical variant.
            return !(this is BcfHierarchicalViewManager);
        }


        private List<PropertyDescriptor> CreateTablePropertyDescriptors(BcfTable table)
        {
            var availableColumns = TableViewFactory.ViewTypes[table.Name].ReflectedColumns;
            // When the view type lists no reflected columns, all columns of the table are exposed.
            var supportedColumns =
                availableColumns != null
                    ? new HashSet<string>(availableColumns)
                    : new HashSet<string>(table.Columns.Select(c => c.Name));

            // classic data properties
            var result = table.Columns
                .Where(c => supportedColumns.Contains(c.Name))
                .Select(column => new BcfColumnPropertyDescriptor(column))
                .Cast<PropertyDescriptor>()
                .ToList();

            // child relation properties
            if (SupportsClassicBinding())
            {
                var reflectedChildViews = TableViewFactory.ViewTypes[table.Name].ReflectedChildViews;
                // A child relation is exposed only when the child table has a row view type and
                // the relation is listed among the reflected child views.
                result = result.Concat(
                    table.ToChildRelations
                        .Where(relation =>
                            TableViewFactory.ViewTypes[relation.ChildTable.Name].RowViewType != null &&
                            reflectedChildViews.ContainsKey(relation.Name))
                        .Select(relation => new BcfChildViewPropertyDescriptor(
                            relation,
                            reflectedChildViews[relation.Name],
                            GetChildViewType(relation))))
                    .ToList();
            }

            // parent-view relation properties
            var reflectedParentRowViews = TableViewFactory.ViewTypes[table.Name].ReflectedParentRowViews;
            // When the view type reflects no parent rows, the parent relations are not scanned at
            // all.
            if (reflectedParentRowViews.Count != 0)
            {
                result = result.Concat(
                    table.ToParentRelations
                        .Where(relation =>
                            TableViewFactory.ViewTypes[relation.ParentTable.Name].RowViewType != null &&
                            reflectedParentRowViews.ContainsKey(relation.Name))
                        .Select(relation => new BcfParentRowViewPropertyDescriptor(
                            relation,
                            reflectedParentRowViews[relation.Name],
                            GetParentRowViewType(relation))))
                    .ToList();
            }

            return result;
        }

        private Type GetChildViewType(BcfRelation relation)
        {
            return TableViewFactory.ViewTypes[relation.ChildTable.Name].RowViewCollectionType;
        }

        private Type GetParentRowViewType(BcfRelation relation)
        {
            return TableViewFactory.ViewTypes[relation.ParentTable.Name].RowViewType;
        }

        private PropertyDescriptorCollection GetItemPropertiesInternal(BcfTable table)
        {
            var result = CreateTablePropertyDescriptors(table);
            //table-specific properties
            var properties = TypeDescriptor.GetProperties(TableViewFactory.ViewTypes[table.Name].RowViewType)
                .Cast<PropertyDescriptor>()
                .Where(p => p.IsBrowsable && p.ComponentType != typeof(BcfRowView)).ToArray();
            // Keying by name makes the exposed properties come out in alphabetical order. A later
            // group replaces an earlier entry that has the same name.
            SortedDictionary<string, PropertyDescriptor> allProperties =
                new SortedDictionary<string, PropertyDescriptor>();

            foreach (PropertyDescriptor p in result.Where(p => p is BcfColumnPropertyDescriptor))
            {
                allProperties.Add(p.Name, p);
            }

            foreach (PropertyDescriptor p in properties)
            {
                // A browsable property declared on a derived row view replaces a column descriptor
                // with the same name. Properties declared by BcfRowView itself are left out.
                allProperties[p.Name] = new BcfCodedPropertyDescriptor(p);
            }

            // Relation descriptors are added last, so they win over a column or a coded property
            // that has the same name.
            foreach (var p in result.OfType<BcfChildViewPropertyDescriptor>())
            {
                allProperties[p.Name] = p;
            }
            foreach (var p in result.OfType<BcfParentRowViewPropertyDescriptor>())
            {
                allProperties[p.Name] = p;
            }

            return new PropertyDescriptorCollection(allProperties.Values.ToArray());
        }

        [NotNull]
        internal PropertyDescriptorCollection GetRowViewProperties([NotNull] BcfTable table)
        {
            // After disposal, binders receive an empty property set instead of failing on the
            // cleared dictionary.
            if (IsDisposed)
            {
                return PropertyDescriptorCollection.Empty;
            }

            // This throws for a table without a registered view, because only those tables are
            // entered by RegisterProperties.
            return _viewItemPropertyDescriptors[table];
        }

        private BcfViewManager([NotNull] BcfTableViewFactory tableViewFactory, [NotNull] BcfDataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException(nameof(dataSet));
            }

            if (tableViewFactory == null)
            {
                throw new ArgumentNullException(nameof(tableViewFactory));
            }

            if (dataSet.IsDisposed)
            {
                throw new ArgumentException("dataset is disposed", nameof(dataSet));
            }

            SyncJobs = new TaskBoard(this);
            DataSet = dataSet;
            TableViewFactory = tableViewFactory;
            // The factory is checked and locked before DataRepository and DefaultViewCollection
            // read its ViewTypes. This means the set of registered tables cannot change after the
            // views are built.
            ValidateFactory(dataSet, TableViewFactory);
            TableViewFactory.LockInstance();
            Repository = new DataRepository(this);

            DefaultViews = new DefaultViewCollection(this);
            // The handlers are attached before LoadViewModel, so a change raised during the
            // initial load is also seen.
            dataSet.DataChanged += DataSetDataChanged;
            dataSet.Disposed += DataSetOnDisposed;
            LoadViewModel();
            // This is set only after the first load, so that UpdateProgressChanged is not raised
            // from inside the constructor.
            _initialized = true;
        }

        private void DataSetDataChanged(object sender, BcfDataChangedEventArgs e)
        {
            // On a clear, the model is only emptied and marked out of sync. The next non-clear
            // change then triggers a full reload through the OutOfSync branch.
            if (e.Clear)
            {
                ClearViewModel();
                return;
            }

            // When the view model is out of sync, a delta cannot be applied, so the whole model is
            // rebuilt from the dataset instead.
            if (OutOfSync)
            {
                ReloadData();
                return;
            }

            try
            {
                UpdateViewModel(e.ChangeSet);                       
            }
            catch (Exception ex)
            {
                OnDataBindingError(this, ex);
                // A failed partial update leaves the views in an unknown state. The error is
                // reported first, and then everything is rebuilt from the dataset.
                ReloadViewModel();
            }
        }


        /// <summary>
        ///     Occurs when error handled within the engine is re-routed via this event. Original concept is - each binding
        ///     related event
        ///     (like DataBindingError) is additionally fired from currency manager.
        /// </summary>
        [SuppressMessage("ReSharper", "EventNeverSubscribedTo.Global")]
        public event EventHandler<BcfDataBindingErrorEventArgs> DataBindingError;

        /// <summary>
        ///     Raises the <see cref="DataBindingError" /> event for an error which occurred in the binding meachanism.
        /// </summary>
        /// <param name="sender">sender passed inter BindingField event</param>
        /// <param name="ex">Error that occurred</param>
        protected internal virtual void OnDataBindingError(object sender, Exception ex)
        {
            DataBindingError?.Invoke(sender, new BcfDataBindingErrorEventArgs(ex));
        }

        /// <summary>
        ///     Gets the Repository that contains all data rows in the dataset.
        /// </summary>
        public DataRepository Repository { get; }

        /// <summary>
        ///     Update internal collections according given changeset.
        /// </summary>
        /// <param name="update"></param>
        private void UpdateViewModel(BcfChangeSet update)
        {
            UpdateProgress = BcfViewManagerUpdateProgress.ProcessingChanges;

            var filterAddedItems = new Dictionary<BcfRowViewRepository, LinkedList<BcfRowView>>(ReferenceComparer<BcfRowViewRepository>.Default);
            var filterDeletedItems = new Dictionary<BcfRowViewRepository, LinkedList<BcfRowView>>(ReferenceComparer<BcfRowViewRepository>.Default);
            var allParentChanges = new HashSet<BcfParentRelationCell>(update.UpdatedParentRow, ReferenceComparer<BcfParentRelationCell>.Default);
            // Every later step groups cells by reference. Cells collected below through
            // CollectRelationCounterparts land in these sets, so a relation cell that is reported
            // twice is merged only once.
            var allChildViewsChanges = new HashSet<BcfChildRelationCell>(update.UpdatedChildRows, ReferenceComparer<BcfChildRelationCell>.Default);
            {
                // publish added and deleted rows
                // we must publish added and deleted row before any other changes. Added or deleted row can be hided from view and then positional update cannot be performed
                foreach (
                    var group in update.AddedRows.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default))
                {
                    var repo = Repository.FromInner(group.Key.Index);
                    if (repo != null)
                    {
                        filterAddedItems[repo] = repo.MergeAdded(group);
                    }
                }
                foreach (
                    var group in update.RemovedRows.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default))
                {
                    var repo = Repository.FromInner(group.Key.Index);
                    if (repo != null)
                    {
                        filterDeletedItems[repo] = repo.MergeRemoved(group);
                    }
                }
            

                // local cell change collector
                // we must publish all changes starting from inner-most level to outer (from lower level to higher)
                var updatedItemsByTable = update.UpdatedCells.ToLookup(c => c.OwningRow)
                    .ToLookup(g => g.Key.Table, ReferenceComparer<BcfTable>.Default);

                // foreach all table containing the cell
                foreach (var groupCellByTable in updatedItemsByTable)
                {
                    // does the repository support the table?
                    var repo = Repository.FromInner(groupCellByTable.Key.Index);
                    if (repo != null)
                    {
                        // check filter
                        var columnFilter = repo.GetColumnFilterIndexes();
                        if (columnFilter != null)
                        {
                            var added = new LinkedList<BcfRowView>();
                            var deleted = new LinkedList<BcfRowView>();

                            // update index for rows updated
                            repo.MergeUpdateFiltered(
                                groupCellByTable.Where(
                                    rowGroup => rowGroup.Any(c => columnFilter.Contains(c.ColumnIndex))).Select(rowGroup => rowGroup.Key),
                                deleted, // positive filtering flag and view was not present lt. local index - add view to repository
                                added); // negative filtering flag and view was present lt. local index - remove view from repository
                            
                            // we must also check the relations to find conterparty rows
                            CollectRelationCounterparts(deleted, repo, allChildViewsChanges, allParentChanges);
                            CollectRelationCounterparts(added, repo, allChildViewsChanges, allParentChanges);

                            // MergeUpdateFiltered's second argument collects views that now pass
                            // the column filter but were not in the local index, so that list is
                            // merged into the added set; the third argument collects views that
                            // dropped out, and goes into the deleted set. The swap of names
                            // between the two blocks is deliberate.
                            LinkedList<BcfRowView> i;
                            if (!filterAddedItems.TryGetValue(repo, out i))
                            {
                                filterAddedItems[repo] = deleted;
                            }
                            else if (deleted.Count!=0)
                            {
                                foreach (var item in deleted)
                                {
                                    i.AddLast(item);
                                }
                            }

                            LinkedList<BcfRowView> j;
                            if (!filterDeletedItems.TryGetValue(repo, out j))
                            {
                                filterDeletedItems[repo] = added;
                            }
                            else if (added.Count != 0)
                            {
                                foreach (var item in added)
                                {
                                    j.AddLast(item);
                                }
                            }
                        }
                    }
                }

                // and flush indexes
                if (filterAddedItems.Count != 0 || filterDeletedItems.Count != 0)
                {
                    foreach (var repo in Repository)
                    {
                        LinkedList<BcfRowView> added;
                        filterAddedItems.TryGetValue(repo, out added);
                        LinkedList<BcfRowView> deleted;
                        filterDeletedItems.TryGetValue(repo, out deleted);
                        repo.SetChange(added, deleted);
                    }
                }

                // Cell values are pushed only after the filter indexes have been flushed. A row
                // that became visible because of this change set therefore already has its view
                // when its cells are updated.
                foreach (var groupCellByTable in updatedItemsByTable)
                {
                    var repo = Repository.FromInner(groupCellByTable.Key.Index);
                    if (repo != null)
                    {
                        foreach (var groupCellByRow in groupCellByTable)
                        {
                            // Views that are being deleted are skipped here, because a removed row
                            // must not receive cell updates.
                            var rowView = ((RowView) repo.TryGetRowViewFromIdExceptDeleting(groupCellByRow.Key.RowId)?.Imp);
                            if (rowView != null)
                            {
                                foreach (var bcfCell in groupCellByRow)
                                {
                                    rowView.UpdateCellValue(bcfCell);
                                }
                            }
                        }
                    }
                }

                // Parent links are merged after the cell values are in place. The parent view may
                // be null when the parent row has no view or no parent is set.
                foreach (
                    var parentGroupByTable in
                        allParentChanges.ToLookup(cell => cell.OwningRow, ReferenceComparer<BcfRow>.Default)
                            .ToLookup(r => r.Key.Table, ReferenceComparer<BcfTable>.Default))
                {
                    var repo = Repository.FromInner(parentGroupByTable.Key.Index);
                    if (repo != null)
                    {
                        foreach (var parentGroupByRow in parentGroupByTable)
                        {
                            var rowView = repo.TryGetRowView(parentGroupByRow.Key.RowId);
                            if (rowView != null)
                            {
                                foreach (var releationCell in parentGroupByRow)
                                {
                                    var parentRowId = releationCell.ParentRowId;
                                    // The parent table's repository is used without a null check.
                                    // This assumes that every parent relation reaching this point
                                    // leads to a table that has a registered view.
                                    var parentRow = Repository.FromInner(releationCell.ParentRelation.ParentTable.Index)
                                        .TryGetRowView(parentRowId);
                                    ((RowView)rowView.Imp).Merge(releationCell, parentRow);
                                }
                            }
                        }
                    }
                }


                foreach (
                    var parentGroupByTable in
                        allChildViewsChanges.ToLookup(cell => cell.OwningRow, ReferenceComparer<BcfRow>.Default)
                            .ToLookup(r => r.Key.Table, ReferenceComparer<BcfTable>.Default))
                {
                    var repo = Repository.FromInner(parentGroupByTable.Key.Index);
                    if (repo != null)
                    {
                        foreach (var childGroupByRow in parentGroupByTable)
                        {
                            var rowView = repo.TryGetRowViewFromIdExceptDeleting(childGroupByRow.Key.RowId);
                            if (rowView != null)
                            {
                                foreach (var childCell in childGroupByRow)
                                {
                                    // A value of -1 means the child relation is not reflected by
                                    // this view type, so that child collection is left as it is.
                                    var childRelationIndex = repo.ReflectedChildRelations.TryGetValueRepositoryIndex(childCell.ChildRelationIndex);
                                    if (childRelationIndex != -1)
                                    {
                                        ((ChildCollectionViewModel)rowView.Imp.ChildViews[childRelationIndex].Imp)
                                            .MergeRows(childCell);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            UpdateProgress = BcfViewManagerUpdateProgress.PublishingChangeEvents;
            {
                // Faults are refreshed only after all rows, cells and relations are merged, so
                // that each fault is attached to its final row view.
                foreach (
                    var tableGroup in Repository
                        .FaultRepository.Update()
                        .ToLookup(c => c.OwningRow)
                        .ToLookup(g => g.Key.Table))
                {
                    var repo = Repository.FromInner(tableGroup.Key.Index);
                    if (repo != null)
                    {
                        foreach (var rowGroup in tableGroup)
                        {
                            // This uses the throwing indexer, not a Try variant, so every faulted
                            // row in a registered table is expected to already have a view at this
                            // point.
                            var rowView = ((RowView) repo[rowGroup.Key.RowId].Imp);
                            foreach (var cell in rowGroup)
                            {
                                rowView.UpdateCellFaults(cell);
                            }
                        }
                    }
                }
            }

            // This call publishes the queued list and item events. It also resets UpdateProgress
            // to None, so edits made by handlers after this point are accepted again.
            SyncJobs.ExecutePendingTasks();

            foreach (var repo in Repository)
            {
                LinkedList<BcfRowView> deleted;
                filterDeletedItems.TryGetValue(repo, out deleted);

                // Deleted views are released only after all change events have been published.
                // This lets listeners still reach them while handling the events.
                repo.ResetChange(deleted);
            }
        }

        private static void CollectRelationCounterparts(LinkedList<BcfRowView> filterAddedOrDeleted, BcfRowViewRepository rowViewRepository, HashSet<BcfChildRelationCell> allChildViewsChanges, HashSet<BcfParentRelationCell> allParentChanges)
        {
            foreach (var rowView in filterAddedOrDeleted)
            {
                foreach (var parentCell in rowViewRepository.ReflectedParentRelations.Select(r => rowView.Row.ParentRowCells[r]))
                {
                    allParentChanges.Add(parentCell);
                    var theOtherCell = parentCell.Counterpart;
                    if (theOtherCell!=null)
                    {
                        allChildViewsChanges.Add(theOtherCell);
                    }
                }

                foreach (var childCell in rowViewRepository.ReflectedChildRelations.Select(r => rowView.Row.ChildRowsCells[r]))
                {
                    allChildViewsChanges.Add(childCell);
                    foreach (var parentCell in childCell.Counterparts)
                    {
                        allParentChanges.Add(parentCell);
                    }
                }
            }
        }

        /// <summary>
        ///     Methods loads current model from dataset.
        /// </summary>
        private void LoadViewModel()
        {
            if (IsDisposed)
            {
                return;
            }

            // The initial load is fed through the same delta path: every row is treated as added,
            // and every parent and child relation cell as updated.
            UpdateViewModel(new BcfChangeSet(
                DataSet.Tables.SelectMany(t => t.Rows).ToImmutableHashSet(ReferenceComparer<BcfRow>.Default), null, null,
                DataSet.Tables.SelectMany(t => t.ToParentRelations.SelectMany(rel => t.Rows.Select(row => row.ParentRowCells[rel]))).ToImmutableHashSet(ReferenceComparer<BcfParentRelationCell>.Default),
                DataSet.Tables.SelectMany(t => t.ToChildRelations.SelectMany(rel => t.Rows.Select(row => row.ChildRowsCells[rel]))).ToImmutableHashSet(ReferenceComparer<BcfChildRelationCell>.Default)
                ));

            // While the dataset is locked and not releasing its changes, further notifications are
            // held back. The model is therefore flagged so that the next change forces a full
            // reload.
            OutOfSync = DataSet.Locked && !DataSet.ReleasingDataChanged;
        }

        /// <summary>
        ///     Method (re)loads entire model from dataset.
        /// </summary>
        public void ReloadData()
        {
            ReloadViewModel();
        }

        internal void ReloadViewModel()
        {
            // Clearing sets OutOfSync to true, and LoadViewModel then sets it again from the
            // dataset lock state.
            ClearViewModel();
            LoadViewModel();
        }

        /// <summary>
        ///     Method clears the model.
        /// </summary>
        private void ClearViewModel()
        {
            Repository.Clear(false);
            
            SyncJobs.Clear();
            // OutOfSync stays true until LoadViewModel runs, so a change that arrives after a
            // clear rebuilds the whole model.
            OutOfSync = true;
        }

        private void DataSetOnDisposed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        ///     Releases resources allocated to handle model updates.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void OnDisposed()
        {
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Occurs when this view has been disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        ///     Gets value indicating why the manager is updating data at the moment.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfViewManagerUpdateProgress UpdateProgress
        {
            get { return _updateProgress; }
            private set
            {
                if (_updateProgress != value)
                {
                    _updateProgress = value;

                    // Before initialization completes, the progress value is stored without
                    // notifying subscribers.
                    if (_initialized)
                    {
                        OnUpdateProgressChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        ///     Occurs when the <see cref="UpdateProgress" /> value has changed.
        /// </summary>
        public event EventHandler<EventArgs> UpdateProgressChanged;

        /// <summary>
        ///     Raises the <see cref="UpdateProgressChanged" /> event.
        /// </summary>
        protected virtual void OnUpdateProgressChanged(EventArgs e)
        {
            UpdateProgressChanged?.Invoke(this, e);
        }

        /// <summary>
        ///     Gets value indicates whether there are row-view change notification, and whehter the change publication is
        ///     deffered.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeferPropertyChanged
        {
            get { return UpdateProgress == BcfViewManagerUpdateProgress.ProcessingChanges; }
        }

        /// <summary>
        ///     Creates new child view. Method is menat for use in BcfRowView
        /// </summary>
        internal BcfTableViewBase CreateChildView(BcfRowView parentRowView, BcfRelation relation)
        {
            EnforceNotDisposed();
            return TableViewFactory.CreateView(relation.ChildTable.Name, new BcfTableViewBuilder(this, parentRowView, relation));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                // IsDisposed is set first. Calls that arrive during the Disposed event then
                // already see the manager as disposed and return an empty result or throw.
                IsDisposed = true;
                DataSet.DataChanged -= DataSetDataChanged;
                DataSet.Disposed -= DataSetOnDisposed;
                OnDisposed();
                // Handlers are detached here, so suppression notifications raised while the
                // repositories are torn down reach no one.
                SuppressingRecurrentUpdate = null;
                Repository.Clear(true);
                SyncJobs.Clear();
            }
        }

        private void EnforceNotDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        ///     Creates new view for given table.
        /// </summary>
        [NotNull]
        public BcfTableViewBase CreateView([NotNull] BcfTable table, [CanBeNull] Predicate<BcfRowView> filter = null)
        {
            EnforceNotDisposed();
            if (table == null)
            {
                throw new ArgumentNullException(nameof(table));
            }

            var rowView = Repository[table];
            return CreateViewInternal(rowView.Table, filter, null);
        }

        /// <summary>
        ///     Creates empty view for given table.
        ///     <para>
        ///         This method creates new in mamory view, however the view is currently bound to the view manager. For example this
        ///         allows you to update cells in the view free space, which will be later aplied to viewManaged data source.
        ///     </para>
        /// </summary>
        [NotNull]
        public BcfTableViewBase CreateEmptyView([NotNull] BcfTable table)
        {
            EnforceNotDisposed();
            if (table == null)
            {
                throw new ArgumentNullException(nameof(table));
            }

            var rowView = Repository[table];
            return CreateViewInternal(rowView.Table, null, null);
        }

        /// <summary>
        ///     Creates copy of table view.
        /// </summary>
        [NotNull]
        public BcfTableViewBase<T> CreateView<T>([NotNull] BcfTableViewBase<T> rowViewSource,
            [CanBeNull] Predicate<BcfRowView> filter = null)
            where T : BcfRowView
        {
            EnforceNotDisposed();
            if (rowViewSource == null)
            {
                throw new ArgumentNullException(nameof(rowViewSource));
            }

            if (!ReferenceEquals(rowViewSource.ViewManager, this))
            {
                throw new ArgumentException("rowViewSource is from different viewmanager instance", nameof(rowViewSource));
            }
            
            return (BcfTableViewBase<T>)CreateViewInternal(rowViewSource.Table, filter, ImmutableHashSet.Create<BcfTableViewBase>(rowViewSource));
        }

        internal BcfTableViewBase CreateViewInternal([NotNull] BcfTable table, [CanBeNull] Predicate<BcfRowView> filter, [CanBeNull] ImmutableHashSet<BcfTableViewBase> rowViewSources)
        {
            return TableViewFactory.CreateView(table.Name,
                new BcfTableViewBuilder(this, table, BcfTableViewType.CustomView, filter, rowViewSources == null ? null : rowViewSources.Select(t => (IRowViewSource)t.Imp).ToImmutableHashSet()));
        }

        /// <summary>
        ///     Source data
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotNull]
        public BcfDataSet DataSet { get; }

        /// <summary>
        ///     Default views access.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultViewCollection DefaultViews { get; }


        /// <summary>
        ///     Gets a value indicating whether the object is disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed { get; private set; }

        /// <summary>
        ///     Gets a value indicating whether the data is out of sync with the dataset.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OutOfSync { get; private set; }

        /// <summary>
        ///     Occurs when recurrent update is suppressed. This usually happend when update is requested within the process of
        ///     update.
        ///     <para>
        ///         This is only a notification feature. This may happen for example if you publish change events and
        ///         reacting on them modify the underlying data.
        ///     </para>
        /// </summary>

        public event EventHandler<EventArgs> SuppressingRecurrentUpdate;

        /// <summary>
        ///     Raises the <see cref="SuppressingRecurrentUpdate" /> event.
        /// </summary>
        protected internal virtual void OnSuppressingRecurrentUpdate()
        {
            SuppressingRecurrentUpdate?.Invoke(this, EventArgs.Empty);
        }

        internal int CreateRowViewId()
        {
            // Ids start at 1 and are never reused. The check runs before the increment, so the
            // sequence throws instead of wrapping to a negative value.
            if (_rowViewIdSequence == Int32.MaxValue)
            {
                throw new InvalidOperationException("Too many virtual row views created. Limit is Int32.MaxValue = 2.147.483.647.");
            }

            return ++_rowViewIdSequence;
        }

        #region modifiers

        internal void DeleteRowInternal([NotNull] BcfRow row)
        {
            // Edits requested while the manager is processing or publishing changes are dropped,
            // not queued. Subscribers are told through SuppressingRecurrentUpdate.
            if (UpdateProgress != BcfViewManagerUpdateProgress.None)
            {
                OnSuppressingRecurrentUpdate();
                return;
            }

            DeleteRow(row);
        }

        /// <summary>
        ///     Protected method used for deleting row. Since the callback method itself cannot distinguish yourself and since the
        ///     hook methods are called from widget core engine callback (<see cref="DataBindingError" />), this method provides
        ///     possibility to remotely check whether the modification is (or is not) issued from the widget engine. The engine
        ///     also provides modification suppression - if any modification is requested while updating UI, such a modification
        ///     is
        ///     ignored. This behavior is indicated throug <see cref="SuppressingRecurrentUpdate" /> event.
        /// </summary>

        protected virtual void DeleteRow([NotNull] BcfRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            row.Delete();
        }

        internal void UpdateCellInternal([NotNull] BcfCell cell, object value)
        {
            // The same suppression rule applies to cell edits: the value is discarded while
            // UpdateProgress is not None.
            if (UpdateProgress != BcfViewManagerUpdateProgress.None)
            {
                OnSuppressingRecurrentUpdate();
                return;
            }

            UpdateCell(cell, value);
        }

        /// <summary>
        ///     Protected method used internally for update cells. Since the callback method itself cannot distinguish yourself and
        ///     since the hook methods are called from widget core engine callback (<see cref="DataBindingError" />), this method
        ///     provides
        ///     possibility to remotely check whether the modification is (or is not) issued from the widget engine. The engine
        ///     also provides modification suppression - if any modification is requested while updating UI, such a modification
        ///     is
        ///     ignored. This behavior is indicated throug <see cref="SuppressingRecurrentUpdate" /> event.
        /// </summary>

        protected virtual void UpdateCell([NotNull] BcfCell cell, object value)
        {
            if (cell == null)
            {
                throw new ArgumentNullException(nameof(cell));
            }

            cell.SetValueObject(value);
        }

        internal void SetParentRowInternal([NotNull] BcfParentRelationCell cell, BcfRow parentRow)
        {
            // The same suppression rule applies to relation edits made during an update.
            if (UpdateProgress != BcfViewManagerUpdateProgress.None)
            {
                OnSuppressingRecurrentUpdate();
                return;
            }

            SetParentRow(cell, parentRow);
        }

        /// <summary>
        ///     Protected method used internally for change relations. Since the callback method itself cannot distinguish
        ///     yourself and
        ///     since the hook methods are called from widget core engine callback (<see cref="DataBindingError" />), this method
        ///     provides
        ///     possibility to remotely check whether the modification is (or is not) issued from the widget engine. The engine
        ///     also provides modification suppression - if any modification is requested while updating UI, such a modification
        ///     is
        ///     ignored. This behavior is indicated throug <see cref="SuppressingRecurrentUpdate" /> event.
        /// </summary>

        protected virtual void SetParentRow([NotNull] BcfParentRelationCell cell, BcfRow parentRow)
        {
            if (cell == null)
            {
                throw new ArgumentNullException(nameof(cell));
            }

            cell.SetParentRow(parentRow);
        }
        #endregion
        #region binding helpers

        /// <summary>
        ///     Binding list which exposes registered binding sources instead of tables.
        /// </summary>
        internal class InternalNavigableViewManager : InternalViewManager
        {
            public InternalNavigableViewManager(BcfViewManager viewManager)
                : base(viewManager, false)
            {
            }

            public override string GetListName(PropertyDescriptor[] listAccessors)
            {
                if (listAccessors == null || listAccessors.Length == 0)
                {
                    return typeof(BcfViewManager).Name;
                }

                // Navigation paths deeper than one level are not supported when the list exposes
                // binding sources instead of tables.
                if (listAccessors.Length > 1)
                {
                    return string.Empty;
                }

                var accessor = listAccessors[0];
                var bindingSourceDescriptor = accessor as BcfBindingSourcePropertyDescriptor;
                if (bindingSourceDescriptor != null)
                {
                    return bindingSourceDescriptor.BindingSource.Name;
                }

                return accessor.Name;
            }

            public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                if (listAccessors == null || listAccessors.Length == 0)
                {
                    return InternalTypeDescriptor.GetProperties();
                }

                // Only direct binding source accessors are resolved, so anything deeper yields no
                // properties.
                if (listAccessors.Length > 1)
                {
                    return PropertyDescriptorCollection.Empty;
                }

                var bindingSourceDescriptor = listAccessors[0] as BcfBindingSourcePropertyDescriptor;
                if (bindingSourceDescriptor != null)
                {
                    return bindingSourceDescriptor.BindingSource.List.Repository.GetRowViewProperties();
                }

                return PropertyDescriptorCollection.Empty;
            }
        }

        /// <summary>
        ///     Read-only single item list which is returned as the bindable list of the view manager.
        /// </summary>
        internal class InternalViewManager : ReadOnlyCollectionBase, IList, ITypedList
        {
            private readonly InternalViewManagerItemTypeDescriptor _internalTypeDescriptor;
            private BcfViewManager _viewManager;

            public InternalViewManager(BcfViewManager viewManager, bool useTables)
            {
                _viewManager = viewManager;
                _internalTypeDescriptor = new InternalViewManagerItemTypeDescriptor(this, useTables);
                // The list always holds exactly one item, its type descriptor. Binders discover
                // tables or binding sources as that item's properties.
                InnerList.Add(InternalTypeDescriptor);
            }

            public BcfViewManager ViewManager
            {
                get { return _viewManager; }
            }

            internal InternalViewManagerItemTypeDescriptor InternalTypeDescriptor
            {
                get { return _internalTypeDescriptor; }
            }

            [ExcludeFromCodeCoverage]
            int IList.Add(object value)
            {
                // The list is fixed at one item, so all mutating members throw.
                throw new NotSupportedException();
            }

            [ExcludeFromCodeCoverage]
            bool IList.Contains(object value)
            {
                return value == InternalTypeDescriptor;
            }

            [ExcludeFromCodeCoverage]
            void IList.Clear()
            {
                throw new NotSupportedException();
            }

            [ExcludeFromCodeCoverage]
            int IList.IndexOf(object value)
            {
                // Only the single descriptor item is found, and it is always at index 0.
                return value != InternalTypeDescriptor ? -1 : 0;
            }

            [ExcludeFromCodeCoverage]
            void IList.Insert(int index, object value)
            {
                throw new NotSupportedException();
            }

            [ExcludeFromCodeCoverage]
            void IList.Remove(object value)
            {
                throw new NotSupportedException();
            }

            [ExcludeFromCodeCoverage]
            void IList.RemoveAt(int index)
            {
                throw new NotSupportedException();
            }

            [ExcludeFromCodeCoverage]
            object IList.this[int index]
            {
                get { return InnerList[index]; }
                set { throw new NotSupportedException(); }
            }

            bool IList.IsReadOnly
            {
                get { return true; }
            }

            bool IList.IsFixedSize
            {
                get { return true; }
            }

            public virtual string GetListName(PropertyDescriptor[] listAccessors)
            {
                if (listAccessors == null || listAccessors.Length == 0)
                {
                    return typeof(BcfViewManager).Name;
                }

                var accessor = listAccessors[listAccessors.Length - 1];
                var tableViewDescriptor = accessor as BcfTableViewPropertyDescriptor;
                // Only the last accessor decides the result, because it names the innermost list
                // in a navigation path.
                if (tableViewDescriptor != null)
                {
                    return tableViewDescriptor.TableView.Table.Name;
                }

                return accessor.Name;
            }

            public virtual PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                if (listAccessors == null || listAccessors.Length == 0)
                {
                    return InternalTypeDescriptor.GetProperties();
                }

                // The innermost accessor decides the properties. A table view or a child
                // collection yields row view properties, and anything else yields none.
                var accessor = listAccessors[listAccessors.Length - 1];
                var tableViewDescriptor = accessor as BcfTableViewPropertyDescriptor;
                if (tableViewDescriptor != null)
                {
                    return _viewManager.GetRowViewProperties(tableViewDescriptor.TableView.Table);
                }

                var childViewDescriptor = accessor as BcfChildViewPropertyDescriptor;
                if (childViewDescriptor != null)
                {
                    return _viewManager.GetRowViewProperties(childViewDescriptor.Relation.ChildTable);
                }

                return PropertyDescriptorCollection.Empty;
            }

            public void AddBindingSourceProperty(BcfBindingSource bindingSource)
            {
                if (bindingSource == null)
                {
                    throw new ArgumentNullException(nameof(bindingSource));
                }

                InternalTypeDescriptor.Add(new BcfBindingSourcePropertyDescriptor(bindingSource));
            }

            public void RemoveBindingSourceProperty(BcfBindingSource bindingSource)
            {
                var propertyDescriptor = InternalTypeDescriptor.GetProperties()
                    .Cast<BcfBindingSourcePropertyDescriptor>()
                    .FirstOrDefault(pd => pd.BindingSource == bindingSource);
                if (propertyDescriptor != null)
                {
                    InternalTypeDescriptor.Remove(propertyDescriptor);
                }
            }
        }

        /// <summary>
        ///     Type descriptor of the single item exposed by <see cref="InternalViewManager" />.
        /// </summary>
        internal class InternalViewManagerItemTypeDescriptor : CustomTypeDescriptor
        {
            private PropertyDescriptorCollection _propertyDescriptorCollection;

            public InternalViewManagerItemTypeDescriptor(InternalViewManager internalViewManager, bool useTables)
            {
                if (useTables)
                {
                    // Each table that has a registered view becomes one list-valued property of
                    // the single item.
                    var properties = internalViewManager.ViewManager.Repository
                        .Select(v => new BcfTableViewPropertyDescriptor(v))
                        .Cast<PropertyDescriptor>()
                        .ToList();
                    _propertyDescriptorCollection = new PropertyDescriptorCollection(properties.ToArray());
                    return;
                }

                // Without tables, the item starts with no properties. Binding source properties
                // are added later through Add.
                _propertyDescriptorCollection = PropertyDescriptorCollection.Empty;
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return _propertyDescriptorCollection;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return GetProperties();
            }

            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                // Every property reads from the descriptor item itself, because it is the only
                // object the list contains.
                return this;
            }

            public void Add(BcfBindingSourcePropertyDescriptor propertyDescriptor)
            {
                // A new collection is built on every change instead of modifying the existing one,
                // so a collection already handed to a binder is never changed.
                var properties = _propertyDescriptorCollection.Cast<PropertyDescriptor>().ToList();
                properties.Add(propertyDescriptor);
                _propertyDescriptorCollection = new PropertyDescriptorCollection(properties.ToArray());
            }

            public void Remove(BcfBindingSourcePropertyDescriptor propertyDescriptor)
            {
                var properties = _propertyDescriptorCollection.Cast<PropertyDescriptor>().ToList();
                properties.Remove(propertyDescriptor);
                _propertyDescriptorCollection = new PropertyDescriptorCollection(properties.ToArray());
            }
        }

        #endregion
        #region listener synchronizer

        /// <summary>
        ///     This class maintains all managed listeners.
        /// </summary>
        internal class TaskBoard
        {
            private readonly BcfViewManager _viewManager;
            private readonly HashSet<CustomCollectionViewModel> _listUpdate = new HashSet<CustomCollectionViewModel>(ReferenceComparer<CustomCollectionViewModel>.Default);
            private readonly LinkedList<BcfRowView> _itemChanged = new LinkedList<BcfRowView>();

            public TaskBoard(BcfViewManager viewManager)
            {
                _viewManager = viewManager;
            }

            /// <summary>
            ///     Remembers CustomCollection in list of collections for which a list change event is going to be sent.
            /// </summary>
            public void AddListUpdate([NotNull] CustomCollectionViewModel customCollectionViewModel)
            {
                // The reference-based set makes sure each collection receives only one list update
                // per publishing pass.
                _listUpdate.Add(customCollectionViewModel);
            }

            /// <summary>
            ///     Remembers RowView in list of collections for which a property change event is going to be sent.
            /// </summary>
            public void AddItemChanged([NotNull] BcfRowView rowView)
            {
                // Item change events may only be queued while changes are being processed. Outside
                // that phase there is no ExecutePendingTasks call to flush them, so queuing is
                // refused.
                if (!_viewManager.DeferPropertyChanged)
                {
                    throw new InvalidOperationException();
                }
                _itemChanged.AddLast(rowView);
            }

            /// <summary>
            ///     Sends notifications about data changed.
            /// </summary>
            /// <param name="action">
            ///     Action executed before change notification. This action may change data, the publisging
            ///     method is executed recurrently.
            /// </param>
            public void ExecutePendingTasks(Action action)
            {

                _viewManager.UpdateProgress = BcfViewManagerUpdateProgress.PublishingChangeEvents;
                try
                {
                    action();
                }
                catch
                {
                    _viewManager.UpdateProgress = BcfViewManagerUpdateProgress.None;
                    throw;
                }
            
                // The action may queue further list updates, and those are then published by the
                // parameterless overload.
                ExecutePendingTasks();
            }

            /// <summary>
            ///     Sends notifications about data changed.
            /// </summary>

            internal void ExecutePendingTasks()
            {
                _viewManager.UpdateProgress = BcfViewManagerUpdateProgress.PublishingChangeEvents;
                try
                {
                    while (_listUpdate.Count != 0)
                    {
                        // Only the group with the lowest update plan index is handled per pass.
                        // UpdateList may queue further collections, so the outer loop repeats
                        // until the set is empty. Each item is removed even when its host is
                        // disposed, which keeps the loop from running forever.
                        foreach (var item in _listUpdate.GroupBy(i => i.GetUpdatePlanIndex()).OrderBy(g => g.Key).First())
                        {
                            if (!item.HostIsDisposed)
                            {
                                item.UpdateList();
                            }
                            _listUpdate.Remove(item);
                        }
                    }

                    // Send remembered ItemChanged events.
                    BcfRowView[] rowViews = _itemChanged.ToArray();
                    _itemChanged.Clear();
                    foreach (BcfRowView item in rowViews)
                    {
                        item.PublishChangeEvents();
                    }
                }
                finally
                {
                    // The reset runs in a finally block. If a listener throws, UpdateProgress
                    // still returns to None, and later edits are no longer suppressed by the
                    // checks in the modifier methods.
                    _viewManager.UpdateProgress = BcfViewManagerUpdateProgress.None;
                }
            }

            /// <summary>
            ///     Clears all collected dependencies.
            /// </summary>
            internal void Clear()
            {
                _listUpdate.Clear();
                _itemChanged.Clear();
            }
        }

        #endregion

        #region repositories

        /// <summary>
        ///     Represents a collection of rows grouped by table. This class provides all functionality to build
        ///     <see cref="BcfRowViewRepository" /> individually for each
        ///     table.
        ///     This operation, as well as the views itself, are done only for tables which are enabled according current
        ///     <see cref="TableViewFactory" />
        /// </summary>
        public class DataRepository : IReadOnlyCollection<BcfRowViewRepository>
        {
            [NotNull]
            internal readonly FaultRepository FaultRepository;

            [NotNull]
            private readonly BcfRowViewRepository[] _rowViewRepository;

            [NotNull]
            private readonly List<BcfRowViewRepository> _allRowViewRepositories;

            private readonly BcfViewManager _viewManager;

            internal DataRepository(BcfViewManager viewManager)
            {
                _viewManager = viewManager;
                // The array is indexed by table index and has one slot per table. Tables without a
                // registered view keep a null slot.
                _rowViewRepository = new BcfRowViewRepository[viewManager.DataSet.Tables.Count];

                foreach (var bcfTable in viewManager.DataSet.Tables)
                {
                    Item tableViewInfo;
                    // filter types we have no view for
                    if (viewManager.TableViewFactory.ViewTypes.TryGetValue(bcfTable.Name, out tableViewInfo))
                    {
                        _rowViewRepository[bcfTable.Index] = new BcfRowViewRepository(viewManager, bcfTable,
                            tableViewInfo);
                    }
                }

                // Enumeration and Count cover only the tables that have a view, in table index
                // order.
                _allRowViewRepositories = _rowViewRepository.Where(e => e != null).ToList();

                FaultRepository = new FaultRepository(viewManager);
            }


            /// <summary>
            ///     Gets the information about a repository for a specified table.
            /// </summary>
            public BcfRowViewRepository this[string tableName]
            {
                get
                {
                    var table = _viewManager.DataSet.Tables[tableName];
                    return FromInner(table.Index);
                }
            }

            /// <summary>
            ///     Gets the information about a repository for a specified table.
            /// </summary>
            [NotNull]
            public BcfRowViewRepository this[[NotNull] BcfTable table]
            {
                get
                {
                    if (table == null)
                    {
                        throw new ArgumentNullException(nameof(table));
                    }

                    if (table.DataSet != _viewManager.DataSet)
                    {
                        throw new ArgumentException("Specified table is from different dataset instance.");
                    }

                    // The table is verified to belong to this dataset, but the result is still
                    // null when the table has no registered view.
                    return FromInner(table.Index);
                }
            }

            /// <summary>
            /// This returns null for a table without a registered view. Callers inside the update
            /// path check for that before using the result.
            /// </summary>
            internal BcfRowViewRepository FromInner(int tableIndex)
            {
                return _rowViewRepository[tableIndex];
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<BcfRowViewRepository>) this).GetEnumerator();
            }

            /// <inheritdoc cref="List{T}.Enumerator" />
            public List<BcfRowViewRepository>.Enumerator GetEnumerator()
            {
                return _allRowViewRepositories.GetEnumerator();
            }

            IEnumerator<BcfRowViewRepository> IEnumerable<BcfRowViewRepository>.GetEnumerator()
            {
                return _allRowViewRepositories.GetEnumerator();
            }

            /// <summary>
            ///     Gets the number of tables which have a view registered in
            ///     <see
            ///         cref="TableViewFactory" />
            ///     .
            /// </summary>
            public int Count
            {
                get { return _allRowViewRepositories.Count; }
            }

            /// <summary>
            ///     Gets repository of the table specified by its name. If the repository for specified name is not present, returns
            ///     null.
            /// </summary>
            [ContractAnnotation("null=>null; notnull=>canbenull")]
            public BcfRowViewRepository TryGetRowViewRepository(string tableName)
            {
                BcfTable table;
                return _viewManager.DataSet.Tables.TryGetTable(tableName, out table) && Contains(table) ? FromInner(table.Index) : null;
            }

            /// <summary>
            ///     Gets repository of the table specified by <paramref name="table" /> from <see cref="BcfDataSet" /> to which this
            ///     instance is attached. If the repository for specified table is not present,
            ///     returns null.
            /// </summary>
            [ContractAnnotation("null=>null; notnull=>canbenull")]
            public BcfRowViewRepository TryGetRowViewRepository(BcfTable table)
            {
                // A table from another dataset yields null rather than an exception.
                return (table == null || table.DataSet != _viewManager.DataSet) ? null : FromInner(table.Index);
            }

            /// <summary>
            ///     Check whether repository for specified table is present.
            /// </summary>
            [ContractAnnotation("null=>false")]
            public bool Contains(BcfTable table)
            {
                return table != null && table.DataSet == _viewManager.DataSet && _rowViewRepository[table.Index] != null;
            }

            /// <summary>
            ///     Check whether repository for specified table is present.
            /// </summary>
            [ContractAnnotation("null=>false")]
            public bool Contains(string tableName)
            {
                BcfTable table;
                return _viewManager.DataSet.Tables.TryGetTable(tableName, out table) && _rowViewRepository[table.Index] != null;
            }

            internal void Clear(bool dispose)
            {
                foreach (var rowViewRepository in _allRowViewRepositories)
                {
                    // Passing dispose as true tears the views down for good. Passing false only
                    // empties them so that the model can be reloaded.
                    rowViewRepository.Clear(dispose);
                }

                FaultRepository.ClearItems(dispose);
            }


            /// <summary>
            ///     Gets all faults in data source.
            /// </summary>
            public IEnumerable<BcfFault> Faults
            {
                get
                {
                    return FaultRepository.Values;
                }
            }
        }

        /// <summary>
        ///     Represents a collection of default (built-in) views.
        /// </summary>
        public class DefaultViewCollection : IReadOnlyCollection<BcfTableViewBase>
        {
            private readonly BcfViewManager _viewManager;
            private readonly Lazy<BcfTableViewBase>[] _inner;

            internal DefaultViewCollection(BcfViewManager viewManager)
            {
                _viewManager = viewManager;
                // Views are created lazily, on first access by indexer, lookup or enumeration.
                // Slots for unregistered tables stay null.
                _inner = new Lazy<BcfTableViewBase>[viewManager.DataSet.Tables.Count];
                foreach (
                    var table in viewManager.DataSet.Tables.Where(t => viewManager.TableViewFactory.IsRegistered(t.Name)))
                {
                    // The lambda captures the loop variable table. In C# 5 and later, foreach
                    // gives each iteration its own variable, so each slot builds its own table's
                    // view.
                    _inner[table.Index] = new Lazy<BcfTableViewBase>(() => CreateDefaultView(viewManager, table));
                    // Count covers only registered tables, so it can be smaller than the number of
                    // tables in the dataset.
                    Count++;
                }
            }

            [NotNull]
            private static BcfTableViewBase CreateDefaultView(BcfViewManager viewManager, [NotNull] BcfTable table)
            {
                return viewManager.CreateView(table);
            }

            /// <summary>
            ///     Gets the default view for a table specified by its name.
            /// </summary>
            public BcfTableViewBase this[string tableName]
            {
                get
                {
                    var table = _viewManager.DataSet.Tables[tableName];
                    return this[table];
                }
            }

            /// <summary>
            ///     Gets the default view for a specified table.
            /// </summary>
            [NotNull]
            public BcfTableViewBase this[[NotNull] BcfTable table]
            {
                get
                {
                    if (table == null)
                    {
                        throw new ArgumentNullException(nameof(table));
                    }

                    if (table.DataSet != _viewManager.DataSet)
                    {
                        throw new ArgumentException("Specified table is from different dataset instance.");
                    }

                    if (_inner[table.Index] == null)
                    {
                        throw new ArgumentException("A view with specified table cannot be found.");
                    }

                    return FromInner(table.Index);
                }
            }

            /// <summary>
            ///     Gets value indicating that default view for specified table has been created.
            /// </summary>
            public bool IsViewCreated([NotNull] BcfTable table)
            {
                if (table == null)
                {
                    throw new ArgumentNullException(nameof(table));
                }

                if (table.DataSet != _viewManager.DataSet)
                {
                    throw new ArgumentException("Specified table is from different dataset instance.");
                }

                if (_inner[table.Index] == null)
                {
                    throw new ArgumentException("A view with specified table cannot be found.");
                }

                // This reports creation without triggering it, unlike the indexer.
                return _inner[table.Index].IsValueCreated;
            }

            private BcfTableViewBase FromInner(int tableIndex)
            {
                return _inner[tableIndex].Value;
            }
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <inheritdoc />
            public IEnumerator<BcfTableViewBase> GetEnumerator()
            {
                // Enumerating creates every default view that has not been created yet.
                return _inner.Where(l => l != null).Select(l => l.Value).GetEnumerator();
            }

            /// <summary>
            ///     Gets the number of default views contained within the collection.
            /// </summary>
            public int Count { get; }

            /// <summary>
            ///     Gets default view for the table specified by its <paramref name="tableName" />. If the view for specified name is
            ///     not present, returns null.
            /// </summary>
            [ContractAnnotation("null=>null; notnull=>canbenull")]
            public BcfTableViewBase TryGetDefaultView(string tableName)
            {
                BcfTable table;
                return _viewManager.DataSet.Tables.TryGetTable(tableName, out table) && Contains(table) ? FromInner(table.Index) : null;
            }

            /// <summary>
            ///     Gets default view for the <paramref name="table" />
            ///     from <see cref="BcfDataSet" />
            ///     to which this instance is attached. If the view for specified table is not present, returns null.
            /// </summary>
            [ContractAnnotation("null=>null; notnull=>canbenull")]
            public BcfTableViewBase TryGetDefaultView(BcfTable table)
            {
                return (table == null || !Contains(table)) ? null : FromInner(table.Index);
            }

            /// <summary>
            ///     Check whether view for specified table is present.
            /// </summary>
            [ContractAnnotation("null=>false")]
            public bool Contains(BcfTable table)
            {
                // This throws on null even though the contract annotation says null yields false.
                // TryGetDefaultView checks for null before calling it.
                if (table == null)
                {
                    throw new ArgumentNullException(nameof(table));
                }

                return table.DataSet == _viewManager.DataSet && _inner[table.Index] != null;
            }

            /// <summary>
            ///     Check whether view for specified table is present.
            /// </summary>
            [ContractAnnotation("null=>false")]
            public bool Contains(string tableName)
            {
                BcfTable table;
                return _viewManager.DataSet.Tables.TryGetTable(tableName, out table) && _inner[table.Index] != null;
            }
        }

        #endregion
    }
}
