using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms {
	/// <summary>
	/// Represents casted row-view collection - typeof(BcfRowView) as most basing row-view type.
	/// </summary>
	/// <typeparam name="TRowView">Derived class of BcfRowView used for casting enumerated items.</typeparam>
	[ToolboxItem(false)]
	public abstract class BcfTableViewBase<TRowView> : BcfTableViewBase, IRaiseItemChangedEvents, IList<TRowView>, IReadOnlyList<TRowView> where TRowView : BcfRowView {
		/// <summary>
		/// Must be overriden by derived class. Creates row-view using RowViewBuilder
		/// </summary>
		/// <param name="builder">RowViewBuilder</param>
		/// <returns>BcfRowView-derived class.</returns>
		[NotNull]
		protected abstract TRowView CreateRowView([NotNull] BcfRowViewBuilder builder);

		#region IRaisesItemChangedEvents
		/// <summary>
		/// This tells Windows Forms binding that item changes are reported, so it does not need to
		/// hook items itself.
		/// </summary>
		bool IRaiseItemChangedEvents.RaisesItemChangedEvents => true;
		#endregion

		/// <summary>
		/// .ctor.
		/// </summary>
		/// <param name="builder">Table-view-builder.</param>
		protected BcfTableViewBase([NotNull] BcfTableViewBuilder builder) : base(builder) {
		}

		/// <summary>
		/// Gets basing row-view <c>Type</c> - base class for contained row-views.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public sealed override Type RowViewType => typeof(TRowView);

		/// <summary>
		/// Gets row-view by index.
		/// </summary>
		// ReSharper disable once PossibleNullReferenceException
		[NotNull]
		public new TRowView this[int index] => (TRowView)base[index];

		#region internal implementation

		/// <summary>
		/// This bridge lets the non-generic base create row views while derived classes supply the
		/// typed ones.
		/// </summary>
		internal sealed override BcfRowView CreateRowViewInternal(BcfRowViewBuilder builder) {
			return CreateRowView(builder);
		}
		#endregion

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="IEnumerator{RowView}"/> that can be used to iterate through the collection.</returns>
		// ReSharper disable once PossibleNullReferenceException
		public new IEnumerator<TRowView> GetEnumerator() {
			// Items are cast lazily while enumerating; this relies on CreateRowViewInternal
			// producing only TRowView instances.
			return Imp.InnerListItems().Cast<TRowView>().GetEnumerator();
		}

		#region IList implementation
		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="index">Index of new item.</param>
		/// <param name="item">Added view.</param>
		/// <remarks><see cref="NotSupportedException"/> is thrown.</remarks>
		void IList<TRowView>.Insert(int index, TRowView item) {
			// Rows cannot be inserted at a position; AddVirtualRowView is the way to add one.
			throw new NotSupportedException();
		}

		/// <summary>
		/// DeleteS row-view at specified index.
		/// </summary>
		/// <param name="index">Index of row-view to delete.</param>
		void IList<TRowView>.RemoveAt(int index) {
			// ReSharper disable once PossibleNullReferenceException
			TryDeleteRowView(this[index]);
		}

		/// <summary>
		/// Gets row-view at specified index.
		/// </summary>
		/// <param name="index">Index of row-view to be gotten.</param>
		[NotNull]
		TRowView IList<TRowView>.this[int index] {
			get {
				return this[index];
			}

			// ReSharper disable once ValueParameterNotUsed
			set {
				// Slots cannot be replaced; values are set on the row view itself.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Delete row view.
		/// </summary>
		/// <param name="item">Row-view to delete.</param>
		/// <returns>True if RowView was successfully deleted.</returns>
		bool ICollection<TRowView>.Remove(TRowView item) {
			// Removing deletes the underlying row rather than merely taking it out of the list.
			return TryDeleteRowView(item);
		}

		/// <summary>
		/// Always true.
		/// </summary>
		bool ICollection<TRowView>.IsReadOnly => true;

		/// <summary>
		/// NotSupported.
		/// </summary>
		/// <param name="item"></param>
		void ICollection<TRowView>.Add(TRowView item) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not Supported.
		/// </summary>
		void ICollection<TRowView>.Clear() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Determines whether the collection contains the specified RowView.
		/// </summary>
		/// <param name="item">RowView to find in collection.</param>
		/// <returns>true if collection contains RowView</returns>
		bool ICollection<TRowView>.Contains([CanBeNull] TRowView item) {
			return Contains(item);
		}


		/// <summary>
		/// Copies the elements of the collection to an System.Array, starting at a particular System.Array index.
		/// </summary>
		/// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from ICollection. The System.Array must have zero-based indexing.</param>
		/// <param name="arrayIndex">
		/// The zero-based index in array at which copying begins.
		/// </param>
		/// <exception cref="ArgumentNullException">Is thrown if array parameter is null.</exception>
		// ReSharper disable once PossibleNullReferenceException
		public void CopyTo(TRowView[] array, int arrayIndex) {
			if (array == null)
				throw new ArgumentNullException("array");
			// The items are copied into a snapshot first, then into the target. Array.CopyTo
			// throws if the target is too small for the snapshot from arrayIndex on.
			Imp.InnerListItems().ToArray().CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets index of RowView in collection.
		/// </summary>
		/// <param name="rowView">RowView to find.</param>
		/// <returns>Index of RowView or -1 if RowView is not in collection.</returns>
		int IList<TRowView>.IndexOf([CanBeNull] TRowView rowView) {
			return IndexOf(rowView);
		}

		#endregion IList implementation

		/// <summary>
		/// Gets row-view for specified row, if row has no corresponding row-view null will return.
		/// A row view will be created automatically only by adding it to "binding-source" if it belongs to dedicated table-view.
		/// </summary>
		/// <param name="row">Row creating row-view from.</param>
		[CanBeNull]
		// ReSharper disable once PossibleNullReferenceException
		public new TRowView TryGetRowView([CanBeNull] BcfRow row) {
			// A null result from the base stays null through the cast.
			return (TRowView) base.TryGetRowView(row);
		}

		/// <summary>
		/// Gets row-view for specified row. An exception will be thrown if row-view is not in collection. 
		/// </summary>
		/// <param name="row">Row.</param>
		[NotNull]
		// ReSharper disable once PossibleNullReferenceException
		public new TRowView GetRowView([NotNull] BcfRow row) {
			return (TRowView) base.GetRowView(row);
		}

		/// <summary>
		/// Gets row-view for specified row-view-id. An exception will be thrown if row-view is not in collection. 
		/// </summary>
		/// <param name="rowViewId">Row-view.RowViewId of row-view being requested</param>
		[NotNull]
		public new TRowView GetRowView(int rowViewId) {
			return (TRowView)base.GetRowView(rowViewId);
		}

		/// <summary>
		/// Gets row-view for specified row-view-id. Returns null when row-view is not in collection. 
		/// </summary>
		/// <param name="rowViewId">Row-view.RowViewId of row-view being requested</param>
		[CanBeNull]
		public new TRowView TryGetRowView([CanBeNull] int? rowViewId) => (TRowView)base.TryGetRowView(rowViewId);

		/// <summary>
		/// Adds new row-view of virtual row, and optionally initializes with specified values.
		/// </summary>
		/// <param name="properties">Dictionary that maps column name to its target value.</param>
		[NotNull]
		// ReSharper disable once PossibleNullReferenceException
		public new TRowView AddVirtualRowView([CanBeNull] Dictionary<string, object> properties = null) {
			return (TRowView) base.AddVirtualRowView(properties);
		}

		/// <summary>
		/// Gets existing row-view from repository and returns Null if row view not found. 
		/// </summary>
		/// <param name="rowViewId">Row-view id of row-view to get.</param>
		[ContractAnnotation("null=>null; notnull=>canbenull")]
		// ReSharper disable once PossibleNullReferenceException
		public TRowView TryGetRowViewFromRepository(int? rowViewId) {
			return (TRowView) Repository.TryGetRowView(rowViewId);
		}

		/// <summary>
		/// Gets existing row-view from repository and throws an exception if row view not found. 
		/// </summary>
		/// <param name="rowViewId">Row-view id of row-view to get.</param>
		[NotNull]
		public TRowView GetRowViewFromRepository(int rowViewId) {
			// A missing row view becomes an ArgumentException naming rowViewId.
			var result = TryGetRowViewFromRepository(rowViewId);
			if (result == null)
				throw new ArgumentException("The repository does not contain a rowview of specified row.", "rowViewId");
			return result;
		}

		/// <summary>
		/// Sets the specified filter predicate condition to extract a subset of the rowview collection.
		/// </summary>
		public void SetFilter([CanBeNull] Predicate<TRowView> predicate) {
			// The typed predicate is wrapped so the base class can filter untyped views. A null
			// predicate clears the filter.
			Predicate = predicate != null ? rowView => predicate((TRowView)rowView) : (Predicate<BcfRowView>)null;
		}

		/// <summary>
		/// Sets single criterion sort for specified table.
		/// </summary>
		/// <param name="comparison">Sort criterion.</param>
		public void SetSort([CanBeNull] Comparison<TRowView> comparison) {
			// A null comparison clears sorting through ClearSort instead of storing a null
			// Comparison.
			if (comparison == null)
				ClearSort();
			else
				Comparison = (x, y) => comparison((TRowView)x, (TRowView)y);
		}

		/// <summary>
		/// Sets sort rules for specified table.
		/// </summary>
		/// <param name="comparisons">Sort criterions.</param>
		public void SetSort([NotNull] params Comparison<TRowView>[] comparisons) {
			Comparison = CreateSort(comparisons);
		}

		/// <summary>
		/// Sets sort rules for specified table.
		/// </summary>
		/// <param name="comparisons">Sort criterions.</param>
		public void SetSort(IEnumerable<Comparison<TRowView>> comparisons) {
			// ToList snapshots the sequence once, so later changes to the source do not affect the
			// sort. A null sequence passes null on to CreateSort.
			Comparison = CreateSort(comparisons?.ToList());
		}
	}

	/// <summary>
	/// Represents common row-view description; user don't need to derive from this class in typical scenarios.
	/// </summary>
	public class BcfCommonRowView : BcfRowView, IDataErrorInfo, INotifyPropertyChanged {
		/// <summary>
		/// .ctor.
		/// </summary>
		/// <param name="builder">Row-view-builder to use.</param>
		public BcfCommonRowView([NotNull] BcfRowViewBuilder builder) : base(builder) {
		}


		/// <summary>
		/// Gets error message for specified column or property name.
		/// </summary>
		string IDataErrorInfo.this[string columnName] => base.GetColumnError(columnName);

		/// <summary>
		/// Gets error message for entire row (empty string).
		/// </summary>
		string IDataErrorInfo.Error => string.Empty;
	}

	/// <summary>
	/// Represents common table-view description; user don't need to derive from this class in typical scenarios.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class BcfCommonTableView : BcfTableViewBase<BcfCommonRowView> {
		/// <summary>
		/// Creates rowview using BcfRowViewBuilder.
		/// </summary>
		protected override BcfCommonRowView CreateRowView(BcfRowViewBuilder rowViewBuilder) {
			// This table view always creates BcfCommonRowView instances, whatever the row.
			return new BcfCommonRowView(rowViewBuilder);
		}

		/// <summary>
		/// .ctor
		/// </summary>
		/// <param name="builder">Table-view-builder.</param>
		public BcfCommonTableView([NotNull] BcfTableViewBuilder builder) : base(builder) {
		}
	}
}
