/*
 * Holds one row view for each row of a table, as the data source for that table's default view,
 * and owns those row views: it creates them and disposes them. AddRows builds row views for the
 * existing rows and then follows the table's row collection, where additions in the Normal state
 * create row views and removals dispose them. Non-virtual row views are indexed by their backing
 * row, which GetRowView exposes to child and custom views that share these objects. Virtual row
 * views are not indexed and are tracked through their Disposed event. The reflected column,
 * child-view and parent-row-view sets, which default to everything the table has, define what this
 * view exposes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Forms.Internal
{
	/// <summary>
	/// This is view is the data source for BcfTableView.DefaultView
	/// </summary>
	internal sealed class DefaultView : ViewBase
	{
		/// <summary>
		/// Maps each backing row to its row view for non-virtual row views only; Dictionary.Add
		/// throws if the same row is added twice.
		/// </summary>
		private readonly Dictionary<BcfRow, BcfRowView> rowDictionaryField;
		private HashSet<string> reflectedColumnsField;
		private Dictionary<string, string> reflectedChildViewsField;
		private Dictionary<string, string> reflectedParentRowViewsField;

		public DefaultView(BcfTableViewBuilder builder, BcfTableViewBase host)
			: base(host)
		{
			ViewManager = builder.ViewManager;
			Table = builder.Table;
			rowDictionaryField = new Dictionary<BcfRow, BcfRowView>();


			// Without a builder list, every column name of the table is reflected.
			reflectedColumnsField =
				new HashSet<string>(builder.ReflectedColumns
					?? builder.Table.Columns.Select(c => c.Name));
			// The default BcfTableView exposes all its parents and children
			reflectedChildViewsField =
				new Dictionary<string, string>(builder.ReflectedChildViews
					?? builder.Table.ParentRelations.ToDictionary(r => r.Name, r => r.Name));
			reflectedParentRowViewsField =
				new Dictionary<string, string>(builder.ReflectedParentRowViews
					?? builder.Table.ChildRelations.ToDictionary(r => r.Name, r => r.Name));
		}

		/// <summary>
		/// Row views for the existing rows are created before subscribing, so later table changes
		/// are handled by OnRowCollectionChanged.
		/// </summary>
		internal void AddRows()
		{
			foreach (BcfRow row in Table.Rows)
			{
				AddItem(CreateRowViewInternal(row, Host, null));
			}
			Table.Rows.RowCollectionChanged += OnRowCollectionChanged;
		}

		/// <inheritdoc />
		protected internal override void Discard()
		{
			// Disposed was only hooked for virtual row views in AddItem, so only those are
			// unhooked here.
			foreach (BcfRowView rowView in InnerList)
			{
				rowView.ItemChanged -= RowViewOnItemChanged;
				if (rowView.IsVirtual())
					rowView.Disposed -= RowViewOnDisposed;
			}
			if (FilteredList != null)
			{
				foreach (BcfRowView rowView in FilteredList.Where(r => r.IsVirtual()))
				{
					rowView.Disposed -= RowViewOnDisposed;
				}
			}
			Host.OnDisposed();
			// The table's rows are only touched while the view manager and data set are still
			// alive.
			if (!ViewManager.IsDisposed && !ViewManager.DataSet.IsDisposed)
			{
				Table.Rows.RowCollectionChanged -= OnRowCollectionChanged;
			}
			// A snapshot is taken before each row view is disposed, because this view owns them.
			foreach (BcfRowView rowView in AllRowViews().ToArray())
			{
				rowView.Dispose();
			}
			rowDictionaryField.Clear();

			ViewManager = null;
			reflectedColumnsField = null;
			reflectedChildViewsField = null;
			reflectedParentRowViewsField = null;

			base.Discard();
		}


		/// <summary>
		/// The temporary builder is discarded once the host has built the row view.
		/// </summary>
		internal BcfRowView CreateRowViewInternal(BcfRow row, BcfTableViewBase tableView, Dictionary<string, object> virtualProperties)
		{
			var builder = new BcfRowViewBuilder(ViewManager, row, tableView, virtualProperties, false);
			BcfRowView result = Host.CreateRowViewInternal(builder);
			builder.Discard();
			return result;
		}
		internal HashSet<string> ReflectedColumns
		{
			get { return reflectedColumnsField; }
		}

		internal Dictionary<string, string> ReflectedChildViews
		{
			get { return reflectedChildViewsField; }
		}

		internal override Dictionary<string, string> ReflectedParentRowViews
		{
			get { return reflectedParentRowViewsField; }
		}

		internal override BcfTableViewBase DefaultTableView
		{
			get { return Host; }
		}

		protected internal override BcfTableViewType ViewType
		{
			get { return BcfTableViewType.DefaultView; }
		}

		protected internal override BcfRowView ParentRowView
		{
			get { return null; }
		}

		protected internal override BcfRelation Relation
		{
			get { return null; }
		}
		internal override int GetUpdatePlanIndex()
		{
			// Default views are first in the update plan, ahead of child views (1) and custom
			// views (2 or more).
			return 0;
		}

		protected internal override string Name
		{
			get { return Table.Name; }
		}
		/// <summary>
		/// Returns null for rows without a row view; virtual row views are never found here.
		/// </summary>
		protected internal override BcfRowView GetRowView(BcfRow row)
		{
			BcfRowView view;
			rowDictionaryField.TryGetValue(row, out view);
			return view;
		}

		private void OnRowCollectionChanged(object sender, BcfRowCollectionChangedEventArgs e)
		{
			if (e.Action == BcfRowCollectionChangeType.Add)
			{
				// Rows added in any state other than Normal get no row view here.
				if (e.Row.GetRowState() == BcfRowState.Normal)
				{
					BcfRowView rv = CreateRowViewInternal(e.Row, Host, null);
					AddItem(rv);
				}
			}
			else
			{
				// Removal disposes the owned row view instead of calling RemoveItem.
				BcfRowView rv = GetRowView(e.Row);
				if (rv != null)
				{
					rv.Dispose();
				}
			}
		}

		internal override void AddItem(BcfRowView rowView)
		{
			base.AddItem(rowView);
			// Non-virtual row views are indexed by row; virtual ones get a Disposed handler
			// instead.
			if (!rowView.IsVirtual())
				rowDictionaryField.Add(rowView.GetRow(), rowView);
			else
				rowView.Disposed += RowViewOnDisposed;
		}
		internal override void RemoveItem(BcfRowView rowView)
		{
			base.RemoveItem(rowView);
			if (!rowView.IsVirtual())
				rowDictionaryField.Remove(rowView.GetRow());
			else
				rowView.Disposed -= RowViewOnDisposed;
		}

	}
}
