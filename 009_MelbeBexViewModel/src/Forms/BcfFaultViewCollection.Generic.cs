/*
 * Keeps a bindable, optionally filtered and sorted list of fault views in step with a fault
 * repository. ApplyFilter rebuilds the list against the current predicate. repository_Update
 * applies single adds, updates and removals as they arrive and raises matching ListChanged events.
 * Sorting comes from SetSort comparisons or from property-descriptor sort descriptions; both end
 * in the Comparison property, which re-sorts the list and raises Reset, and later inserts are
 * placed by that same comparison. Disposing, directly or when the view manager is disposed,
 * unhooks both event sources and drops the predicate and comparison.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;
namespace MelbeBex.ViewModel.Forms
{
	[DebuggerDisplay("Count = {" + nameof(Count) + "}")]
	public abstract class BcfFaultViewCollection<TFaultView> : BindingList<TFaultView>,
	                                                                IBindingListView, IDisposable
		where TFaultView: BcfFaultView
	{
		private ListSortDescriptionCollection _sortDescriptions;
		[NotNull]
		private readonly FaultRepository _repository;
		[CanBeNull]
		private Predicate<BcfFault> _predicate;
		[CanBeNull]
		private Comparison<TFaultView> _comparison;
		[NotNull]
		public abstract TFaultView CreateFaultView([NotNull] BcfFault fault);
		protected BcfFaultViewCollection(
			[NotNull] BcfViewManager viewManager,
			[CanBeNull] Predicate<BcfFault> filter = null)
			: base(new List<TFaultView>())
		{
			if (viewManager == null) throw new ArgumentNullException(nameof(viewManager));
			_predicate = filter;
			_repository = viewManager.Repository.FaultRepository;
			viewManager.Disposed += ViewManagerDisposed;
			// Binding clients cannot edit, add or remove rows; the contents change only through
			// repository events and the filter.
			AllowEdit = false;
			AllowNew = false;
			AllowRemove = false;
			_repository.CollectionChanged += repository_Update;
			ApplyFilter();
		}
		protected override bool IsSortedCore => _comparison != null;
		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			// BindingList.ApplySort with a single property lands here and replaces any
			// multi-column descriptions with that one.
			SortDescriptions = new ListSortDescriptionCollection(new[]
			{
				new ListSortDescription(prop, direction),
			});
		}
		protected override void RemoveSortCore()
			=> SortDescriptions = null;
		private IList<TFaultView> InnerItems => Items;
		public void ApplySort(ListSortDescriptionCollection sorts)
			=> SortDescriptions = sorts;
		void IBindingListView.RemoveFilter() { }
		string IBindingListView.Filter
		{
			get => String.Empty;
			set { }
		}
		[CanBeNull]
		public ListSortDescriptionCollection SortDescriptions
		{
			get => _sortDescriptions;
			set
			{
				_sortDescriptions = value;
				// Assigning Comparison re-sorts the items and raises Reset; a null or empty
				// collection turns sorting off.
				Comparison = GetComparison(value);
			}
		}
		bool IBindingListView.SupportsAdvancedSorting => true;
		bool IBindingListView.SupportsFiltering => false;
		[CanBeNull]
		private Comparison<TFaultView> GetComparison([CanBeNull] ListSortDescriptionCollection sorts)
		{
			if (sorts == null || sorts.Count == 0)
				return null;
			var comparisons = new List<Comparison<TFaultView>>();
			// Each description becomes one comparison, in collection order, so the first
			// description is the primary key and later ones only break ties.
			foreach (ListSortDescription s in sorts)
			{
				var propComp = new PropertyDescriptorSort<TFaultView>(s.PropertyDescriptor,
				                                                      s.SortDirection == ListSortDirection.Descending);
				comparisons.Add((x, y) => propComp.Compare(x, y));
			}
			return CreateSort(comparisons);
		}
		private void ViewManagerDisposed(object sender, EventArgs e)
			=> Dispose();
		public void SetFilter([CanBeNull] Predicate<BcfFault> predicate)
			=> Predicate = predicate;
		public void ClearFilter()
			=> Predicate = null;
		public bool IsFiltered => _predicate != null;
		internal Predicate<BcfFault> Predicate
		{
			get => _predicate;
			set
			{
				// After disposal a new predicate is ignored, so no views are built for a
				// collection that no longer listens to the repository.
				if (IsDisposed)
					return;
				_predicate = value;
				ApplyFilter();
			}
		}
		public void SetSort(params Comparison<TFaultView>[] comparisons)
			=> Comparison = CreateSort(comparisons);
		public void SetSort([CanBeNull] IEnumerable<Comparison<TFaultView>> comparisons)
			=> Comparison = CreateSort(comparisons?.ToList());
		public void ClearSort()
			=> Comparison = null;
		[CanBeNull]
		internal Comparison<TFaultView> Comparison
		{
			get => _comparison;
			set
			{
				_comparison = value;
				// Every assignment re-sorts in place and raises one Reset, even when the value is
				// unchanged; with null, SortInternal leaves the current order as it is.
				SortInternal();
				RaiseReset();
			}
		}
		private IEnumerable<BcfFault> GetFaultsFiltered()
		{
			// The predicate is copied into a local, so the deferred Where keeps the filter that
			// was current when the query was built.
			Predicate<BcfFault> filter = _predicate;
			return filter == null ? _repository.Values : _repository.Values.Where(f => filter(f));
		}
		private void RaiseReset()
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		private int InsertFault(TFaultView fault)
		{
			int newIndex = FindRowIndexForInsert(fault);
			InnerItems.Insert(newIndex, fault);
			return newIndex;
		}
		private int FindRowIndexForInsert([NotNull] TFaultView resultView)
		{
			int newIndex = InnerItems.Count;
			if (IsSortedCore)
			{
				Comparison<TFaultView> comparison = _comparison;
				for (int i = 0; i < InnerItems.Count; i++)
				{
					// Finds the first item that sorts strictly after the new one, so equal items
					// keep their arrival order. With keys 1, 3, 5, inserting 3 skips 1 and 3 and
					// stops at 5, returning index 2. Without a sort, the view is appended.
					if (comparison(InnerItems[i], resultView) <= 0)
						continue;
					newIndex = i;
					break;
				}
			}
			return newIndex;
		}
		public void ApplyFilter()
		{
			// This set is compared against the existing views. Each fault that still has a view is
			// taken out of the set, so the faults left afterwards are the ones that need a new
			// view. Dropped views are discarded before the inserts, and a single Reset stands in
			// for per-item events.
			var results = MelbeBex.BusinessModel.Internals.Util.ToHashSet(GetFaultsFiltered());
			foreach (TFaultView fv in InnerItems.ToArray())
			{
				BcfFault fault = fv.Fault;
				if (results.Contains(fault))
					results.Remove(fault);
				else
				{
					InnerItems.Remove(fv);
					fv.Discard();
				}
			}
			foreach (BcfFault r in results)
				InsertFault(CreateFaultView(r));
			RaiseReset();
		}
		private void SortInternal()
		{
			if (IsDisposed || Comparison == null)
				return;
			((List<TFaultView>)InnerItems).Sort(Comparison);
		}
		private bool FilterMatches(BcfFault fault)
			=> _predicate?.Invoke(fault) ?? true;
		private void repository_Update(object sender, [NotNull] FaultRepositoryChangeEventArgs e)
		{
			switch (e.ChangeType)
			{
				case FaultRepositoryChangeType.Add:
					if (FilterMatches(e.NewFault))
						AddFault(e.NewFault);
					break;
				case FaultRepositoryChangeType.Update:
					// The view is found by the old fault's FaultId. If it still passes the filter,
					// a view of the new fault replaces it at the same index; if it no longer
					// passes, it is removed. A fault that was not shown but now passes is added at
					// its sorted position.
					int index = IndexOfFault(e.OldFault);
					bool isFaultValid = FilterMatches(e.NewFault);
					if (index > -1)
					{
						if (isFaultValid)
							UpdatedFault(index, InnerItems[index], CreateFaultView(e.NewFault));
						else
							RemoveFault(index);
					}
					else if (isFaultValid)
						AddFault(e.NewFault);
					break;
				case FaultRepositoryChangeType.Remove:
					RemoveFault(e);
					break;
				case FaultRepositoryChangeType.Reset:
					ApplyFilter();
					break;
				default:
					throw new BcfUnreachableCodeException();
			}
		}
		private void RemoveFault(int index)
		{
			TFaultView fault = InnerItems[index];
			InnerItems.RemoveAt(index);
			FaultRemoved(index, fault);
			// The view is discarded only after listeners have been told of the deletion.
			fault.Discard();
		}
		private void FaultRemoved(int index, TFaultView fault)
			=> OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index));
		private void FaultAdded(int index, TFaultView fault)
			=> OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
		private void UpdatedFault(int index, TFaultView oldFault, TFaultView newFault)
		{
			InnerItems[index] = newFault;
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
			oldFault.Discard();
		}
		private void AddFault(BcfFault fault)
		{
			TFaultView newFaultProxy = CreateFaultView(fault);
			int newItemIndex = InsertFault(newFaultProxy);
			FaultAdded(newItemIndex, newFaultProxy);
		}
		private void RemoveFault(FaultRepositoryChangeEventArgs e)
		{
			int index = IndexOfFault(e.OldFault);
			if (index > -1)
				RemoveFault(index);
		}
		private int IndexOfFault(BcfFault fault)
		{
			BcfFaultId faultId = fault.FaultId;
			// Matching by FaultId rather than by reference lets an updated fault object find the
			// view built for its earlier version.
			return InnerItems.IndexOfElement(i => i.FaultId == faultId);
		}
		#region IDisposable Support
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			// IsDisposed is set first, so repeated calls and the view manager's Disposed event do
			// nothing the second time. Disposed is raised before the handlers are removed.
			if (disposing && !IsDisposed)
			{
				IsDisposed = true;
				OnDisposed();
				_repository.CollectionChanged -= repository_Update;
				_repository.ViewManager.Disposed -= ViewManagerDisposed;
				_predicate = null;
				_comparison = null;
			}
		}
		public bool IsDisposed { get; private set; }
		public event EventHandler Disposed;
		private void OnDisposed()
			=> Disposed?.Invoke(this, EventArgs.Empty);
		#endregion
		internal static Comparison<TFaultView> CreateSort(
			[CanBeNull] IList<Comparison<TFaultView>> sorts)
		{
			if (sorts == null || sorts.Count == 0)
				return null;
			if (sorts.Count == 1)
				return sorts[0];
			// Chains the comparisons: the first non-zero result decides. Two views equal under
			// sorts[0] are ordered by sorts[1], and so on; zero means they are equal under all of
			// them.
			return (left, right) =>
			{
				for (int i = 0; i < sorts.Count; i++)
				{
					int result = sorts[i](left, right);
					if (result != 0)
						return result;
				}
				return 0;
			};
		}
	}
}
