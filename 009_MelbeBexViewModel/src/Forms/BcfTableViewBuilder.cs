/*
 * Describes how to build one table view. It is either a custom or child view over a table, with an
 * optional row filter and base views, or a child view of one parent row through a relation. The
 * factory's registered table-view constructor receives this builder.
 */
using System;
using System.Collections.Immutable;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
	public enum BcfTableViewType
	{
		ChildView,
		CustomView
	}

	public sealed class BcfTableViewBuilder
	{
		public BcfTableViewType ViewType { get; private set; }

		internal readonly BcfRowView ParentRowView;
		internal readonly BcfRelation Relation;
		[NotNull]
		internal readonly BcfTable Table;
		[CanBeNull]
		internal readonly Predicate<BcfRowView> Filter;
		[CanBeNull]
		internal readonly ImmutableHashSet<IRowViewSource> BaseTableViews;
		[NotNull]
		internal readonly BcfViewManager ViewManager;

		/// <summary>
		/// ParentRowView and Relation stay null on this path.
		/// </summary>
		internal BcfTableViewBuilder([NotNull] BcfViewManager viewManager, [NotNull] BcfTable table,
		                             BcfTableViewType viewType,
		                             Predicate<BcfRowView> filter = null, ImmutableHashSet<IRowViewSource> baseTableViews = null)
		{
			ViewType = viewType;
			ViewManager = viewManager;
			Table = table;
			Filter = filter;
			BaseTableViews = baseTableViews;
		}

		/// <summary>
		/// Child views built this way leave Filter and BaseTableViews null and take the relation's
		/// child table as their table.
		/// </summary>
		internal BcfTableViewBuilder([NotNull] BcfViewManager viewManager, [NotNull] BcfRowView parentRowView, [NotNull] BcfRelation relation)
		{
			ViewType = BcfTableViewType.ChildView;
			ParentRowView = parentRowView;
			ViewManager = viewManager;
			Relation = relation;
			Table = relation.ChildTable;
		}
	}
}
