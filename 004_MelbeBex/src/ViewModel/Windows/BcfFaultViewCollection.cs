using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>
    /// Represents a view collection of <see cref="BcfFaultView"/>.
    /// </summary>
    public class BcfFaultViewCollection : BcfFaultViewCollection<BcfFaultView>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewManager">A view manager.</param>
        /// <param name="filter">A filter for the collection.</param>
        /// <param name="sort">A comparison by which the collection is sorted.</param>
        public BcfFaultViewCollection ([NotNull]BcfViewManager viewManager, [CanBeNull]Predicate<BcfFault> filter = null, [CanBeNull]Comparison<BcfFaultView> sort = null)
            : base (viewManager, filter)
        {
            // When no sort is given, the array holds a single null, and CreateSort returns that
            // null, so the collection stays unsorted. The base constructor has already built the
            // rows, so a non-null sort reorders them here and raises a Reset.
            SetSort (new[] { sort });
        }

        /// <summary>
        /// Creates a new instance of <see cref="BcfFaultView"/>.
        /// </summary>
        /// <param name="fault">A fault.</param>
        /// <returns>A fault view of the fault.</returns>
        public override BcfFaultView CreateFaultView (BcfFault fault) => new BcfFaultView (fault);
    }

    /// <summary>
    /// Represents a view collection of <see cref="BcfFaultView"/>.
    /// </summary>
    [DebuggerDisplay ("Count = {Count}")]
    public abstract class BcfFaultViewCollection<TFaultView>
        : IList<TFaultView>, IReadOnlyList<TFaultView>, IDisposable, INotifyCollectionChanged
        where TFaultView : BcfFaultView
    {
        /// <summary>
        /// A fault reposittory whose faults are rendered in this collection.
        /// </summary>
        [NotNull]
        private readonly FaultRepository _repository;

        /// <summary>
        /// A predicate which is used to filter rows.
        /// </summary>
        [CanBeNull]
        private Predicate<BcfFault> _predicate;

        /// <summary>
        /// Gets the list of the views of the rows.
        /// </summary>
        [NotNull]
        private IList<TFaultView> InnerItems { get; } = new List<TFaultView>();

        /// <summary>
        /// The comparison by which the rows are sorted.
        /// </summary>
        [CanBeNull]
        private Comparison<TFaultView> _comparison;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="viewManager">A view manager.</param>
        /// <param name="filter">A filter for the collection.</param>
        protected BcfFaultViewCollection ([NotNull]BcfViewManager viewManager, [CanBeNull]Predicate<BcfFault> filter = null)
        {
            // Checked before the repository is read from the manager, so a null manager gives an
            // ArgumentNullException rather than a NullReferenceException.
            if (viewManager == null) {
                throw new ArgumentNullException(nameof(viewManager));
            }

            // The field is set directly rather than through Predicate, so the rows are built only
            // once, by the ApplyFilter call at the end of the constructor.
            _predicate = filter;

            // Register Add/RemoveNew event handler
            _repository = viewManager.Repository.FaultRepository;
            // Ties this collection's lifetime to the manager. When the manager is disposed, this
            // collection disposes itself and detaches from the repository.
            viewManager.Disposed += ViewManagerDisposed;
            // The repository handler is attached before the first ApplyFilter, so a change made
            // after this point is seen either by the rebuild or by the handler. ApplyFilter calls
            // the abstract CreateFaultView before a derived constructor body has run, so an
            // override must not rely on state set there.
            _repository.CollectionChanged += repository_Update;

            // Rebuild the rows based on the table contents
            ApplyFilter();
        }

        /// <summary>
        /// Raised when this collection is disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Raised when this views has changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// A function which creates a new instance of <see cref="BcfFaultView"/>.
        /// </summary>
        /// <param name="fault">A fault.</param>
        /// <returns>A fault view of the fault.</returns>
        [NotNull]
        public abstract TFaultView CreateFaultView([NotNull]BcfFault fault);

        /// <summary>
        /// An event handler which called when the view manager is disposed.
        /// </summary>
        /// <param name="sender">A sender.</param>
        /// <param name="e">Event args.</param>
        private void ViewManagerDisposed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Sets a predicate.
        /// </summary>
        /// <param name="predicate">A new predicate.</param>
        public void SetFilter([CanBeNull]Predicate<BcfFault> predicate)
        {
            Predicate = predicate;
        }

        /// <summary>
        /// Clears the predicate which filters the rows.
        /// </summary>
        public void ClearFilter() { Predicate = null; }

        /// <summary>
        /// Determines if the collection is filtered.
        /// </summary>
        public bool IsFiltered => _predicate != null;

        /// <summary>
        /// Provides a predicate to this collection.
        /// </summary>
        [CanBeNull]
        internal Predicate<BcfFault> Predicate {
            get { return _predicate; }
            set {
                // After disposal a new predicate is silently ignored and no rebuild happens.
                if (IsDisposed) {return;}
                _predicate = value;
                // Any predicate change rebuilds the rows against the whole repository and ends
                // with a Reset.
                ApplyFilter();
            }
        }

        /// <summary>
        /// Sets the comparisons for sort this collection.
        /// </summary>
        /// <param name="comparisons">A goup of the comparison functions to sort this collection.</param>
        public void SetSort([NotNull, ItemNotNull]params Comparison<TFaultView>[] comparisons)
        {
            Comparison = CreateSort (comparisons);
        }

        /// <summary>
        /// Sets the comparisons for sort this collection.
        /// </summary>
        /// <param name="comparisons">A goup of the comparison functions to sort this collection.</param>
        public void SetSort([CanBeNull]IEnumerable<Comparison<TFaultView>> comparisons)
        {
            // ToList copies the sequence, so the composite comparison does not change if the
            // caller changes the sequence later.
            Comparison = CreateSort (comparisons?.ToList ());
        }

        /// <summary>
        /// Clears the comparisons for sort this collection.
        /// </summary>
        public void ClearSort()
        {
            Comparison = null;
        }

        /// <summary>
        /// Gets the sort comparison of this view.
        /// </summary>
        [CanBeNull]
        internal Comparison<TFaultView> Comparison {
            get { return _comparison; }
            set
            {
                // The comparison is stored before sorting, because SortInternal reads it through
                // the property. A null comparison keeps the current order.
                _comparison = value;
                SortInternal();
                // A Reset is always raised, even when the order did not change, because a full
                // sort has no per-item events.
                RaiseReset();
            }
        }

        /// <summary>
        /// An event handler which is called upon the CollectionChanged event of the table being viewed.
        /// </summary>
        /// <param name="sender">A sender.</param>
        /// <param name="e">Event arguments.</param>
        private void repository_Update ([CanBeNull]object sender, [NotNull]FaultRepositoryChangeEventArgs e)
        {
            switch (e.ChangeType) {
                case FaultRepositoryChangeType.Add:
                    // With no predicate every fault matches.
                    if (FilterMatches(e.NewFault)) {
                        AddFault (e.NewFault);
                    }
                    break;

                case FaultRepositoryChangeType.Update:
                    // The view is found by the old fault's FaultId, not by reference, because the
                    // repository supplies a different instance for the new state.
                    var index = IndexOfFault (e.OldFault);
                    var newMatched = FilterMatches (e.NewFault);
                    if (index > -1) {
                        if (newMatched) {
                            // The new view takes the old view's index and the list is not
                            // re-sorted, so an update that changes a sort key leaves the row where
                            // it was.
                            UpdatedFault (index, InnerItems[index], CreateFaultView (e.NewFault));
                        }
                        else {
                            // The updated fault no longer passes the filter, so its view is
                            // removed and discarded.
                            RemoveFault (index);
                        }
                    }
                    else {
                        if (newMatched) {
                            // The fault was filtered out before and now passes, so it is inserted
                            // at its sorted position as a new row.
                            AddFault (e.NewFault);
                        }
                    }
                    break;

                case FaultRepositoryChangeType.Remove:
                    // A removal of a fault that is not shown, for example one that is filtered
                    // out, does nothing.
                    RemoveFault (e);
                    break;

                case FaultRepositoryChangeType.Reset:
                    // A repository reset rebuilds the rows from the current repository contents.
                    ApplyFilter();
                    break;

                default:
                    // Any new change type must get a case here. Otherwise this throws inside the
                    // repository's CollectionChanged event.
                    throw new BcfUnreachableCodeException ();
            }
        }

        /// <summary>
        /// Removes the row at the specified row index.
        /// </summary>
        /// <param name="index">An index of the row to remove.</param>
        private void RemoveFault(int index)
        {
            // The order matters. The view leaves the list before the Remove event, so handlers see
            // the new Count. It is discarded only after the event, so handlers still get a live
            // view.
            var fault = InnerItems[index];
            InnerItems.RemoveAt(index);
            FaultRemoved (index, fault);
            fault.Discard();
        }

        /// <summary>
        /// Raises the collection changed event.
        /// </summary>
        /// <param name="index">An index of the removed row.</param>
        /// <param name="fault">A fault view which is removed.</param>
        private void FaultRemoved(int index, [NotNull]TFaultView fault)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, fault, index));
        }

        /// <summary>
        /// Raises the collection changed event.
        /// </summary>
        /// <param name="index">An index of the row view.</param>
        /// <param name="fault">A fault view which is added.</param>
        private void FaultAdded(int index, [NotNull]TFaultView fault)
        {
            OnCollectionChanged (new NotifyCollectionChangedEventArgs (NotifyCollectionChangedAction.Add, fault, index));
        }

        /// <summary>
        /// Updates the specified row view.
        /// </summary>
        /// <param name="index">An index.</param>
        /// <param name="oldFault">An old row view.</param>
        /// <param name="newFault">A new row view.</param>
        private void UpdatedFault(int index, TFaultView oldFault, TFaultView newFault)
        {
            // Each event is raised right after its own list change, so the index in every event
            // matches the list at that moment. Between the two events the list is one item
            // shorter.
            InnerItems.RemoveAt (index);
            OnCollectionChanged (new NotifyCollectionChangedEventArgs (NotifyCollectionChangedAction.Remove, oldFault, index));
            InnerItems.Insert (index, newFault);
            OnCollectionChanged (new NotifyCollectionChangedEventArgs (NotifyCollectionChangedAction.Add, newFault, index));
            oldFault.Discard();
        }

        /// <summary>
        /// Adds a new row view at an appropriate position.
        /// </summary>
        /// <param name="fault">A row to be added.</param>
        private void AddFault([NotNull]BcfFault fault)
        {
            // The view is created before insertion so that the comparison can evaluate it against
            // the existing rows.
            var view = CreateFaultView (fault);
            var index = InsertFault (view);
            FaultAdded (index, view);
        }

        /// <summary>
        /// Removes a row view which refers to the specified row.
        /// </summary>
        /// <param name="e">A event argument affect the repository collection.</param>
        private void RemoveFault(FaultRepositoryChangeEventArgs e)
        {
            var index = IndexOfFault (e.OldFault);
            if (index > -1) {
                RemoveFault (index);
            }
        }

        /// <summary>
        /// Searches the specified row in the collection.
        /// </summary>
        /// <param name="fault">A fault to locate.</param>
        /// <returns>An index of the row view if found. <code>-1</code> otherwise.</returns>
        private int IndexOfFault ([NotNull]BcfFault fault)
        {
            var id = fault.FaultId;
            // Matched by FaultId, and the first match wins.
            return InnerItems.IndexOfElement (i => i.FaultId == id);
        }

        /// <summary>
        /// Gets faults filterd by the predicate of this view.
        /// </summary>
        /// <returns>Faults filtered.</returns>
        [NotNull, ItemNotNull]
        private IEnumerable<BcfFault> GetFaultsFiltered()
        {
            var filter = _predicate;
            // The predicate is copied to a local, so the lambda uses the filter that was current
            // when this was called.
            return (filter != null) ? _repository.Values.Where(f => filter(f)) : _repository.Values;
        }

        /// <summary>
        /// Raises the ordinal collection changed event.
        /// </summary>
        private void RaiseReset()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Inserts the specified row view to the appropriate position.
        /// </summary>
        /// <param name="fault">A row view to be inserted.</param>
        /// <returns>An index of the inserted row view.</returns>
        private int InsertFault([NotNull]TFaultView fault)
        {
            var index = FindRowIndexForInsert (fault);
            InnerItems.Insert (index, fault);
            return index;
        }

        /// <summary>
        /// Finds an appropriate index where the specified row view is inserted.
        /// </summary>
        /// <param name="resultView">A row view to be inserted.</param>
        /// <returns>An index to which the row view specified is inserted.</returns>
        private int FindRowIndexForInsert([NotNull]TFaultView resultView)
        {
            // Without a sort, new rows are appended at the end.
            var index = InnerItems.Count;
            if (IsSortedCore) {
                // The comparison is read once, so the whole scan uses the same comparison.
                var comparison = _comparison;
                for
                    (       var i = 0
                        ;   i < InnerItems.Count
                        ;   ++i
                    ) {
                    // The new row goes before the first row that sorts strictly after it, so rows
                    // that compare equal keep their arrival order. For example, with keys [1, 2,
                    // 2, 3], a new 2 goes to index 3. The scan is linear in Count.
                    if (comparison (InnerItems[i], resultView) > 0) {
                        index = i;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Filters and (re)builds the row views.
        /// </summary>
        public void ApplyFilter()
        {
            // This set compares faults by reference, while IndexOfFault matches on FaultId. Existing
            // views whose fault is still present are kept and struck from the set, which leaves
            // only the faults that still need views.
            var faults = MelbeBex.BusinessModel.Internals.Util.ToHashSet(GetFaultsFiltered());
            // The loop walks a snapshot, because removing from InnerItems while enumerating it
            // would throw.
            foreach (var fault in InnerItems.ToArray()) {
                if (faults.Contains (fault.Fault)) {
                    faults.Remove (fault.Fault);
                }
                else {
                    // Removals here raise no per-item events. The single Reset at the end covers
                    // them.
                    InnerItems.Remove (fault);
                    fault.Discard();
                }
            }

            foreach (var item in faults) {
                // Each new view goes to its sorted position as it is added, so the set's
                // enumeration order matters only when the collection is unsorted.
                InsertFault (CreateFaultView (item));
            }

            // A Reset is raised even when nothing was added or removed.
            RaiseReset();
        }

        /// <summary>
        /// Sorts the rows.
        /// If the collection is not sorted, nothing will do.
        /// </summary>
        private void SortInternal()
        {
            // With no comparison the current order is kept as it is.
            if (IsDisposed || Comparison == null) {
                return;
            }

            ((List<TFaultView>)InnerItems).Sort (Comparison);
        }

        /// <summary>
        /// Creates a new instance of <see cref="Comparison{TFaultView}"/> from a sort group.
        /// </summary>
        /// <param name="sorts">A collection of comparisons for sort fault views.</param>
        /// <returns>A composite comparison consisted of the specified list, or null if the specified list is null or has no comparison.</returns>
        [CanBeNull]
        internal static Comparison<TFaultView> CreateSort([CanBeNull]IList<Comparison<TFaultView>> sorts)
        {
            // A null or empty group yields null, which means unsorted.
            if (sorts == null || sorts.Count == 0) {return null;}
            // A single comparison is returned as is, without a wrapper. That includes a null
            // element, which also leaves the collection unsorted.
            if (sorts.Count == 1) {return sorts[0];}

            // The comparisons are applied in order and the first non-zero result decides. For
            // example, with [bySeverity, byId], two faults of equal severity are ordered by id.
            // The closure holds the list it was given.
            return  (left, right) => {
                        for (var i = 0; i < sorts.Count; i++) {
                            var result = sorts[i] (left, right);
                            if (result != 0) {
                                return result;
                            }
                        }

                        // If every comparison returns 0, return 0
                        return 0;
                    };
        }

        /// <summary>
        /// Determines if the specified row view matches a condition set to this collection as the predicate.
        /// </summary>
        /// <param name="fault">A row view to be evaluated.</param>
        /// <returns>True if and only if the row view is matched to the condition.</returns>
        private bool FilterMatches([NotNull]BcfFault fault) => _predicate?.Invoke(fault) ?? true;

        /// <summary>
        /// Disposes resources allocated to this collection view.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes resources allocated to this collection view.
        /// </summary>
        /// <param name="disposing">True if this method is called via <code>Dispose</code>; otherwise false.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing, including the one that can come
            // from the manager's Disposed event.
            if (disposing && !IsDisposed) {
                // The flag is set before Disposed is raised, so a handler that calls back finds
                // the collection already disposed and cannot change the filter.
                IsDisposed = true;

                // Raise the Disposed event
                OnDisposed();

                // Detach the event handlers
                _repository.CollectionChanged -= repository_Update;
                _repository.ViewManager.Disposed -= ViewManagerDisposed;

                // Reset stored automatic filter objects
                _predicate = null;
                _comparison = null;
            }
        }

        /// <summary>
        /// Determines if this view is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Raises <see cref="Disposed"/> to tell that this object was disposed.
        /// </summary>
        private void OnDisposed()
        {
            // Handlers run while the repository handler is still attached and the predicate and
            // comparison are still set.
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Remove any sorts.
        /// You will be back with the order returned by repository.
        /// </summary>
        public void RemoveSort()
        {
            // Behaves exactly like ClearSort.
            Comparison = null;
        }

        /// <summary>
        /// Gets an indicator, which tells you whether this collection supports automatic sorting.
        /// This indicator will turn to true if and only if a sort is set to this collection.
        /// </summary>
        /// <returns>True if this collection supports automatic sorting.</returns>
        private bool IsSortedCore => IsSorted;

        /// <summary>
        /// Gets an indicator, which tells you whether this collection supports automatic sorting.
        /// This indicator will turn to true if and only if a sort is set to this collection.
        /// </summary>
        /// <returns>True if this collection supports automatic sorting.</returns>
        public bool IsSorted => _comparison != null;

        /// <summary>
        /// Fires the <see cref="CollectionChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke (this, e);
        }

        /// <summary>
        /// Called by <see cref="ICollection{T}"/>.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        public IEnumerator<TFaultView> GetEnumerator() => InnerItems.GetEnumerator();

        /// <summary>
        /// Called by <see cref="ICollection{T}"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool ICollection<TFaultView>.Contains(TFaultView faultView) => InnerItems.Contains(faultView);

        /// <summary>
        /// Called by <see cref="ICollection{T}"/>.
        /// </summary>
        public void CopyTo(TFaultView[] array, int arrayIndex) => InnerItems.CopyTo(array, arrayIndex);

        /// <summary>
        /// Called by <see cref="IList{T}"/>.
        /// </summary>
        public int IndexOf(TFaultView faultView) => InnerItems.IndexOf(faultView);

        /// <summary>
        /// Called by IList{T}.
        /// </summary>
        public TFaultView this[int index] => InnerItems[index];

        /// <summary>
        /// Called by <see cref="IEnumerator"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Called by <see cref="IList{T}"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void ICollection<TFaultView>.Add(TFaultView item) => throw new NotSupportedException();

        /// <summary>
        /// Called by <see cref="IList{T}"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void ICollection<TFaultView>.Clear() => throw new NotSupportedException();

        /// <summary>
        /// Called by <see cref="IList{T}"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool ICollection<TFaultView>.Remove(TFaultView item) => throw new NotSupportedException();

        /// <summary>
        /// Called by IList{T}.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool ICollection<TFaultView>.IsReadOnly => true;

        /// <summary>
        /// Called by IList{T}.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IList<TFaultView>.Insert(int index, TFaultView item) => throw new NotSupportedException();

        /// <summary>
        /// Called by IList{T}.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IList<TFaultView>.RemoveAt(int index) => throw new NotSupportedException();

        /// <summary>
        /// Called by IList{T}.
        /// </summary>
        TFaultView IList<TFaultView>.this [int index] {
            [ExcludeFromCodeCoverage]
            get { return this[index]; }
            [ExcludeFromCodeCoverage]
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the number of the elements contained in this collection.
        /// </summary>
        /// <returns>The number of the elements in this collection.</returns>
        public int Count => InnerItems.Count;
    }
}
