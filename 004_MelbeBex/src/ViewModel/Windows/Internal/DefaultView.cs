/*
 * Owns the row views of one table: it creates a row view for each row through the host table view,
 * keeps them in the shared observable list, and indexes the non-virtual ones by row so that child
 * views can reuse them through GetRowView. The constructor fixes which columns and relations are
 * reflected, and the key string for each relation, either from the builder or from the table
 * itself. AddRows fills the list and then follows the table's row collection; Discard reverses
 * that and disposes every row view it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows.Internal
{
	internal class DefaultView : ViewBase
	{
        [NotNull]
        private readonly Dictionary<BcfRow, BcfRowView> rowDictionaryField;
		[NotNull]
		private readonly HashSet<string> reflectedColumnsField;
        [NotNull]
        private readonly BcfModelObjectCollection<BcfRelation> reflectedChildViewsField;
        [NotNull]
        private readonly BcfModelObjectCollection<BcfRelation> reflectedParentRowViewsField;
        [NotNull]
        private readonly Dictionary<BcfRelation, string> reflectedChildViewNamesField;
        [NotNull]
        private readonly Dictionary<BcfRelation, string> reflectedParentRowViewNamesField;

		public DefaultView(BcfTableViewBuilder builder, BcfTableViewBase host)
			: base(host, builder.Table, builder.ViewManager)
		{
            rowDictionaryField = new Dictionary<BcfRow, BcfRowView>();
            // A null ReflectedColumns means every column of the table is reflected.
            IEnumerable<string> columns = builder.ReflectedColumns ?? builder.Table.Columns.Select(c => c.Name);
		    reflectedColumnsField = new HashSet<string>(columns);

            // With no ReflectedChildViews map, all of the table's ParentRelations are reflected
            // and each gets a placeholder key; otherwise only relations whose name is a key in the
            // map are kept, with the map's value as their key. The parent-row block below applies
            // the same rule to ChildRelations.
            if (builder.ReflectedChildViews == null)
            {
                reflectedChildViewsField = new BcfModelObjectCollection<BcfRelation>(builder.Table.ParentRelations);
                reflectedChildViewNamesField = reflectedChildViewsField.ToDictionary(r => r, r => "key not specified for related child view");
            }
            else
            {
                reflectedChildViewsField = new BcfModelObjectCollection<BcfRelation>(builder.Table.ParentRelations.Where(r => builder.ReflectedChildViews.ContainsKey(r.Name)).ToArray());
                reflectedChildViewNamesField = reflectedChildViewsField.ToDictionary(r => r, r => builder.ReflectedChildViews[r.Name]);
            }
            if (builder.ReflectedParentRowViews == null)
            {
                reflectedParentRowViewsField = new BcfModelObjectCollection<BcfRelation>(builder.Table.ChildRelations);
                reflectedParentRowViewNamesField = reflectedParentRowViewsField.ToDictionary(r => r, r => "key not specified for related parent row view");
            }
            else
            {
                reflectedParentRowViewsField = new BcfModelObjectCollection<BcfRelation>(builder.Table.ChildRelations.Where(r => builder.ReflectedParentRowViews.ContainsKey(r.Name)).ToArray());
                reflectedParentRowViewNamesField = reflectedParentRowViewsField.ToDictionary(r => r, r => builder.ReflectedParentRowViews[r.Name]);
            }
		}

	    /// <summary>
	    /// Existing rows are added first, and then the row collection is watched so later additions
	    /// and removals keep the list in step.
	    /// </summary>
	    internal void AddRows()
		{
			foreach (BcfRow row in Table.Rows)
			{
				AddItem(CreateRowViewInternal(row, Host, null));
			}

			Table.Rows.RowCollectionChanged += OnRowCollectionChanged;
		}

        /// <summary>
        /// Virtual row views are unsubscribed first so that disposing them below does not call back
        /// into RemoveItem through this view; the loop disposes a copy of the list because
        /// InnerList may change while row views are disposed.
        /// </summary>
        protected internal override void Discard()
		{
		    foreach (var rowView in InnerList)
		    {
                if (rowView.IsVirtual())
		        {
		            rowView.Disposed -= RowViewOnDisposed;
		        }
		    }

		    Table.Rows.RowCollectionChanged -= OnRowCollectionChanged;
			foreach (BcfRowView rowView in InnerList.ToArray())
			{
				rowView.Dispose();
			}
            rowDictionaryField.Clear();

            base.Discard();
		}

        /// <summary>
        /// The builder is needed only for the host's CreateRowViewInternal call and is discarded as
        /// soon as the row view exists.
        /// </summary>
        internal BcfRowView CreateRowViewInternal(BcfRow row, BcfTableViewBase tableView, Dictionary<string, object> virtualProperties)
        {
            var builder = new BcfRowViewBuilder(ViewManager, row, tableView, virtualProperties, false);
            var rowView = Host.CreateRowViewInternal(builder);
            builder.Discard();
            return rowView;
        }

        internal HashSet<string> ReflectedColumns
		{
			get
			{
				return reflectedColumnsField;
			}
		}
        [NotNull]
        internal override BcfModelObjectCollection<BcfRelation> ReflectedChildViews
        {
          get
		  {
		    return reflectedChildViewsField;
		  }
        }
        [NotNull]
        internal override BcfModelObjectCollection<BcfRelation> ReflectedParentRowViews
		{
		  get
		  {
		    return reflectedParentRowViewsField;
		  }
		}

        /// <summary>
        /// Dictionary indexer: a relation that is not among the reflected child views throws
        /// KeyNotFoundException, and GetRelationParentKey behaves the same way for parent row
        /// views.
        /// </summary>
        [NotNull]
        internal override string GetRelationChildKey([NotNull] BcfRelation relation)
	    {
	        return reflectedChildViewNamesField[relation];
	    }

        [NotNull]
        internal override string GetRelationParentKey([NotNull] BcfRelation relation)
	    {
	        return reflectedParentRowViewNamesField[relation];
	    }

        [NotNull]
        internal override BcfTableViewBase DefaultTableView
		{
			get
			{
				return Host;
			}
		}

		protected internal override BcfTableViewType ViewType
		{
			get
			{
				return BcfTableViewType.DefaultView;
			}
		}

		protected internal override BcfRowView ParentRowView
		{
			get
			{
				return null;
			}
		}

		protected internal override BcfRelation Relation
		{
			get
			{
				return null;
			}
		}

		protected internal override string Name
		{
			get
			{
				return Table.Name;
			}
		}

		/// <summary>
		/// Returns null for rows without an entry; virtual row views are never stored, so they are
		/// never found here.
		/// </summary>
		protected internal override BcfRowView GetRowView(BcfRow row)
		{
			BcfRowView rowView;
			rowDictionaryField.TryGetValue(row, out rowView);
		    return rowView;
		}

		private void OnRowCollectionChanged(object sender, BcfRowCollectionChangedEventArgs e)
		{
			if (e.Action == BcfRowCollectionChangeType.Add)
			{
				// Only rows whose state is Normal get a row view; any other action disposes the
				// row view found for the row, if there is one.
				if (e.Row.GetRowState() == BcfRowState.Normal)
				{
					BcfRowView rowView = CreateRowViewInternal(e.Row, Host, null);
					AddItem(rowView);
				}
			}
			else
			{
				var rowView = GetRowView(e.Row);
		        if (rowView != null)
		        {
		            rowView.Dispose();
		        }
		    }
		}

        /// <summary>
        /// Non-virtual row views are keyed by their row, and Dictionary.Add throws if that row
        /// already has one; virtual row views are not indexed but watch Disposed so they leave the
        /// list when disposed.
        /// </summary>
        internal override void AddItem(BcfRowView rowView)
        {
            base.AddItem(rowView);
            if (!rowView.IsVirtual())
            {
                rowDictionaryField.Add(rowView.GetRow(), rowView);
            }
            else
            {
                rowView.Disposed += RowViewOnDisposed;
            }
        }

        internal override void RemoveItem(BcfRowView rowView)
        {
            base.RemoveItem(rowView);
            if (!rowView.IsVirtual())
            {
                rowDictionaryField.Remove(rowView.GetRow());
            }
            else
            {
                rowView.Disposed -= RowViewOnDisposed;
            }
        }
    }
}
