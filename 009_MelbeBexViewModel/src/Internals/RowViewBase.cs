/*
 * Shared state and the contract for row view implementations. The constructor snapshots reflected
 * column values into CellValues, creates one child view per reflected child relation, and sizes a
 * parent slot array. Each array is indexed by the repository index of its column or relation, so
 * lookups pass that index straight through.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
	internal abstract class RowViewBase
	{
		[NotNull]
		internal readonly BcfRowView Host;
		/// <summary>
		/// Position i holds the value of the column with repository index i.
		/// </summary>
		[NotNull]
		protected readonly object[] CellValues;
		/// <summary>
		/// Null when the repository reflects no child relations.
		/// </summary>
		[CanBeNull]
		internal readonly BcfTableViewBase[] ChildViews;
		/// <summary>
		/// Null when no parent relations are reflected. Entries start null and are set by Merge in
		/// RowView.
		/// </summary>
		[CanBeNull]
		internal readonly int?[] ParentRows;
		[NotNull]
		internal readonly BcfRowViewRepository Repository;

		public abstract object GetValue(BcfCodedPropertyDescriptor pd);
		public abstract void SetValue(BcfCodedPropertyDescriptor pd, object value);

		public abstract bool IsFakeRowView { get; }

		[CanBeNull]
		public abstract BcfRowView GetParentRowView([NotNull] BcfRelation relation);
		public abstract void SetParentRowView([NotNull] BcfRelation relation, [CanBeNull] BcfRowView newParentRowView);

		[CanBeNull]
		public abstract BcfRow Row { get; }

		public abstract bool IsVirtual { get; }

		[NotNull]
		public abstract IEnumerable<BcfFault> GetFaults([NotNull] BcfColumn column);

		public abstract bool HasErrors { get; }

		public abstract bool Delete();

		public abstract void SetValue(BcfColumn column, object value);

		[NotNull]
		public abstract IEnumerable<string> GetColumnsInError();

		public abstract int GetId();

		protected RowViewBase([NotNull] BcfRowViewBuilder builder, [NotNull] BcfRowView host, out RowViewBase imp)
		{
			#region check

			Debug.Assert(builder != null);
			Debug.Assert(host != null);

			#endregion
			Host = host;
			// Hands this instance back to the caller through the out parameter.
			imp = this;
			Repository = builder.Repository;
			// When the builder has no row, every entry is null. VirtualRowView overwrites them
			// afterwards.
			CellValues = Repository.ReflectedColumns.Count == 0 ? BcfArrayHelper.Empty<object>() : Repository.ReflectedColumns.Select(c => builder.Row?.GetValueObject(c)).ToArray();

			if(Repository.ReflectedChildRelations.Count != 0)
			{
				// Sorting by repository index makes ChildViews[i] line up with the index
				// GetChildView looks up.
				ChildViews = Repository.ReflectedChildRelations
					.OrderBy(r => Repository.ReflectedChildRelations.TryGetValueRepositoryIndex(r))
					.Select(r => Repository.ViewManager.CreateChildView(host, r)).ToArray();
			}

			if(Repository.ReflectedParentRelations.Count != 0)
			{
				ParentRows = new int?[Repository.ReflectedParentRelations.Count];
			}
		}

		internal virtual void Discard()
		{
			if(ChildViews != null)
			{
				foreach(var s in ChildViews)
				{
					s.Dispose();
				}
			}
		}

		[NotNull]
		public BcfTableViewBase GetChildView([NotNull] BcfRelation relation)
		{
			// The relation must be a reflected child relation, because the lookup index comes
			// straight from the repository.
			return ChildViews[Repository.ReflectedChildRelations.TryGetValueRepositoryIndex(relation)];
		}

		public object GetValue(BcfColumn column)
		{
			// Returns the cached snapshot, not a live read from the row.
			return CellValues[Repository.ReflectedColumns.TryGetValueRepositoryIndex(column)];
		}
	}
}
