/*
 * Builds a table view from the union of the row views of several other table views, called
 * sources, with the builder's filter function applied. One row view can arrive through more than
 * one source, so a per-row reference count makes sure it appears once and leaves only when its
 * last source drops it. Each source is wired through events, so its row additions, removals,
 * disposal and update batches flow into this view. When the view manager is processing data set
 * changes or pending tasks, inner-list inserts and removals are parked in AddersList and
 * RemoversList and a list-update job is queued. UpdateList later applies them. Adding a custom
 * view that already depends on this one is rejected, which prevents dependency cycles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Forms.Internal
{
	internal class CustomView : ViewBase
	{
		/// <summary>
		/// Row views whose removal from the inner list has been deferred until UpdateList runs.
		/// </summary>
		internal List<BcfRowView> RemoversList;
		/// <summary>
		/// Row views whose insertion into the inner list has been deferred until UpdateList runs.
		/// </summary>
		internal List<BcfRowView> AddersList;
		/// <summary>
		/// Distinct source views whose row views feed this view; each entry is wired by
		/// WireupBaseTable.
		/// </summary>
		internal List<BcfTableViewBase> RowViewSources;
		private DefaultView defaultViewImpField;
		/// <summary>
		/// Number of sources currently contributing each row view. Example: two sources both
		/// contain R, so the count is 2; removing R through one source leaves 1 and R stays listed;
		/// the second removal deletes the entry and removes R.
		/// </summary>
		private readonly Dictionary<BcfRowView, int> allItemsField;


		public CustomView(BcfTableViewBuilder builder, BcfTableViewBase host)
			: base(host)
		{
			ViewManager = builder.ViewManager;
			defaultViewImpField = (DefaultView) builder.ViewManager.DefaultViews[builder.Table.Name].Imp;
			allItemsField = new Dictionary<BcfRowView, int>();
			Table = builder.Table;
			FilterFunction = builder.FilterFunction;
			RowViewSources = new List<BcfTableViewBase>();
			// RowViewSources is empty at this point, so every given source is added inside a
			// single update batch.
			SetRowViewSources(builder.BaseTableViews);
		}

		/// <inheritdoc />
		protected internal override void Discard()
		{
			// Source event handlers are removed first, so no source can push rows into the view
			// while it is being torn down.
			foreach (BcfTableViewBase source in RowViewSources)
			{
				UnwireBaseTable(source);
			}
			foreach (BcfRowView rowView in InnerList)
			{
				rowView.ItemChanged -= RowViewOnItemChanged;
				rowView.Disposed -= RowViewOnDisposed;
			}
			if (FilteredList != null)
			{
				foreach (BcfRowView rowView in FilteredList)
				{
					rowView.Disposed -= RowViewOnDisposed;
				}
			}
			Host.OnDisposed();
			RowViewSources = null;
			RemoversList = null;
			AddersList = null;
			defaultViewImpField = null;
			allItemsField.Clear();
			base.Discard();
		}

		internal override Dictionary<string, string> ReflectedParentRowViews
		{
			get { return defaultViewImpField.ReflectedParentRowViews; }
		}

		internal override BcfTableViewBase DefaultTableView
		{
			get { return defaultViewImpField.Host; }
		}

		protected internal override BcfTableViewType ViewType
		{
			get { return BcfTableViewType.CustomView; }
		}

		protected internal override BcfRowView ParentRowView
		{
			get { return null; }
		}

		protected internal override BcfRelation Relation
		{
			get { return null; }
		}

		protected internal override string Name
		{
			get { return Table.Name; }
		}
		protected internal override BcfRowView GetRowView(BcfRow row)
		{
			return defaultViewImpField.GetRowView(row);
		}

		/// <summary>
		/// Yields this host and then, recursively, the hosts reached through custom-view sources;
		/// default and child views are leaves. AddViewSource uses the result to detect cycles.
		/// </summary>
		private IEnumerable<BcfTableViewBase> FlattenDependencies()
		{
			yield return Host;
			foreach (BcfTableViewBase baseTableView in RowViewSources.Where(v => v.ViewType == BcfTableViewType.CustomView))
			{
				foreach (BcfTableViewBase dependency in ((CustomView) baseTableView.Imp).FlattenDependencies())
					yield return dependency;
			}
		}

		internal override int GetUpdatePlanIndex()
		{
			// A custom view always ranks after all its sources. Example: a view over a default
			// view (0) gets 2; a custom view over that one gets 4; a view with no sources gets 2.
			return RowViewSources.Count == 0
					   ? 2
					   : RowViewSources.Max(b => b.GetUpdatePlanIndex()) + 2;
		}

		private int GetCopiesCount(BcfRowView rowView)
		{
			int copies = 0;
			// An absent row view leaves copies at 0.
			allItemsField.TryGetValue(rowView, out copies);
			return copies;
		}

		private void AddCopy(BcfRowView rowView)
		{
			int copies = GetCopiesCount(rowView) + 1;

			allItemsField[rowView] = copies;

		}
		private void RemoveCopy(BcfRowView rowView)
		{
			int copies = GetCopiesCount(rowView);

			// Only counts above 1 are decremented; the final reference is dropped by RemoveItem
			// removing the dictionary entry.
			if (copies > 1)
				allItemsField[rowView] = copies - 1;
		}
		internal override void AddItem(BcfRowView rowView)
		{
			// A row view already present only gets its count raised and is not added to the list a
			// second time.
			if (GetCopiesCount(rowView) > 0)
			{
				AddCopy(rowView);
				return;
			}
			AddCopy(rowView);
			allItemsField[rowView] = 1;
			base.AddItem(rowView);
			rowView.Disposed += RowViewOnDisposed;
		}

		internal override void RemoveItem(BcfRowView rowView)
		{
			// A disposed row view is removed at once, whatever its count.
			if (GetCopiesCount(rowView) > 1 && !rowView.IsDisposed)
			{
				RemoveCopy(rowView);
				return;
			}
			base.RemoveItem(rowView);
			rowView.Disposed -= RowViewOnDisposed;
			allItemsField.Remove(rowView);
		}

		internal override void AddItemToInnerList(BcfRowView rowView, int rowIndex = -1)
		{
			// Three cases. During data set change processing or pending tasks, the insert is
			// deferred and a sync job is queued. Inside an update batch (UpdatingLevel not zero),
			// it is only recorded. Otherwise, including while UpdateList itself runs, the row view
			// is inserted immediately.
			if (!UpdatingList 
				&& (ViewManager.ProcessingDataSetChanges ||  ViewManager.ProcessingPendingTasks))
			{
				AddAdder(rowView, true);
			}
			else if (!UpdatingList && UpdatingLevel != 0)
			{
				AddAdder(rowView, false);
			}
			else
			{
				base.AddItemToInnerList(rowView, rowIndex);
			}
		}

		internal override void RemoveItemFromInnerList(BcfRowView rowView)
		{
			// Same three cases as AddItemToInnerList, applied to removal.
			if (!UpdatingList
				&& (ViewManager.ProcessingDataSetChanges || ViewManager.ProcessingPendingTasks))
			{
				AddRemover(rowView, true);
			}
			else if (!UpdatingList && UpdatingLevel != 0)
			{
				AddRemover(rowView, false);
			}
			else
			{
				base.RemoveItemFromInnerList(rowView);
			}
		}

		private void AddRemover(BcfRowView remover, bool queueTask)
		{
			if (RemoversList == null)
				RemoversList = new List<BcfRowView>();
			RemoversList.Add(remover);
			// Queues at most from outside UpdateList, and flags UpdateTaskAdded so the base class
			// knows a job is pending.
			if (!UpdatingList && queueTask)
			{
				ViewManager.SyncJobs.AddListUpdate(this);
				UpdateTaskAdded = true;
			}
		}
		private void AddAdder(BcfRowView adder, bool queueTask)
		{
			if (AddersList == null)
				AddersList = new List<BcfRowView>();
			AddersList.Add(adder);
			if (!UpdatingList && queueTask)
			{
				ViewManager.SyncJobs.AddListUpdate(this);
				UpdateTaskAdded = true;
			}
		}

		protected override void RowViewOnItemChanged(object sender, EventArgs e)
		{
			// Changes fired while deferred items are being applied are ignored.
			if (UpdatingList)
				return;
			base.RowViewOnItemChanged(sender, e);
		}

		internal void SetRowViewSources(IEnumerable<BcfTableViewBase> newRowViewSources)
		{
			// A null or empty argument removes every current source in one batch; with nothing to
			// remove, no Updating or Updated events are raised.
			if (newRowViewSources == null || !newRowViewSources.Any())
			{
				if (RowViewSources.Count == 0)
					return;
				OnUpdating();
				try
				{
					// A copy is iterated because RemoveViewSource removes entries from
					// RowViewSources.
					foreach (BcfTableViewBase tableViewBase in RowViewSources.ToArray())
						RemoveViewSource(tableViewBase);
				}
				finally
				{
					OnUpdated();
				}
				return;
			}

			BcfTableViewBase[] newViewSources = newRowViewSources.ToArray();
			var toAddHashSet = new HashSet<BcfTableViewBase>(newViewSources);
			// Duplicates are rejected before any source is touched, so a failed call leaves the
			// view unchanged.
			if (toAddHashSet.Count != newViewSources.Length)
				throw new ArgumentException("parameter contains non-distinct elements", "newRowViewSources");
			
			if (RowViewSources.Count == 0)
			{
				OnUpdating();
				try
				{
					foreach (BcfTableViewBase tableViewBase in newViewSources)
						AddViewSource(tableViewBase);
				}
				finally
				{
					OnUpdated();
				}
				return;
			}

			// Sources present in both sets are left alone, so their row view counts are not
			// disturbed. Example: current {A, B}, new {B, C}: toKeep is {B}, A is removed, and C
			// is added.
			var toKeep = new HashSet<BcfTableViewBase>(RowViewSources);
			toKeep.IntersectWith(toAddHashSet);

			OnUpdating();
			try
			{
				foreach (BcfTableViewBase tableViewBase in RowViewSources.Where(v => !toKeep.Contains(v)).ToArray())
					RemoveViewSource(tableViewBase);
				foreach (BcfTableViewBase tableViewBase in toAddHashSet.Where(v => !toKeep.Contains(v)))
					AddViewSource(tableViewBase);
			}
			finally
			{
				OnUpdated();
			}
		}

		private void AddViewSource(BcfTableViewBase add)
		{
			// If this host is among the new source's flattened dependencies, adding it would
			// create a loop; the method throws before any change.
			if (add.ViewType == BcfTableViewType.CustomView)
			{
				var dependencies = new HashSet<BcfTableViewBase>(((CustomView) add.Imp).FlattenDependencies());
				if (dependencies.Contains(Host))
					throw new ArgumentException(
						"circular dependency; given newBaseTableView depends on this instance", "add");
			}
			// The source's existing row views are counted in before its events are wired, so later
			// changes arrive on top of the initial contents.
			RowViewSources.Add(add);
			foreach (BcfRowView rv in add.BcfRowViews)
			{
				AddItem(rv);
			}
			WireupBaseTable(add);
		}
		private void RemoveViewSource(BcfTableViewBase remove)
		{
			// Unwired first; while the host is disposing, the source list and items are left for
			// Discard to clear.
			UnwireBaseTable(remove);
			if (Host.IsDisposing)
				return;
			RowViewSources.Remove(remove);
			// Each of the source's row views gives up one reference; only those with no other
			// source actually leave the list.
			foreach (BcfRowView rowView in remove.Imp.InnerList)
			{
				RemoveItem(rowView);
			}
		}
		private
			void BaseTableViewOnDisposed(object sender, EventArgs e)
		{
			// A disposing host ignores source disposal, because Discard already unwires every
			// source.
			if (Host.IsDisposing)
				return;
			RemoveViewSource((BcfTableViewBase) sender);
		}
		private void RowViewSourceOnRowViewCollectionChanged(object sender, RowViewCollectionChangedEventArgs e)
		{
			// Any change type other than Add is handled as a removal.
			if (e.ChangeType == BcfRowCollectionChangeType.Add)
			{
				AddItem(e.RowView);
			}
			else
			{
				RemoveItem(e.RowView);
			}
		}

		private void WireupBaseTable(BcfTableViewBase add)
		{
			add.Imp.RowViewCollectionChanged += RowViewSourceOnRowViewCollectionChanged;
			add.Disposed += BaseTableViewOnDisposed;
			add.Imp.Updating += RowViewSourceOnUpdating;
			add.Imp.Updated += RowViewSourceOnUpdated;
		}
		private void UnwireBaseTable(BcfTableViewBase remove)
		{
			remove.Imp.RowViewCollectionChanged -= RowViewSourceOnRowViewCollectionChanged;
			remove.Disposed -= BaseTableViewOnDisposed;
			remove.Imp.Updating -= RowViewSourceOnUpdating;
			remove.Imp.Updated -= RowViewSourceOnUpdated;
		}

		internal protected override void UpdateList()
		{
			// While UpdatingList is true, the overridden inner-list methods take their immediate
			// path, so applying deferred items cannot defer them again.
			UpdatingList = true;
			try
			{
				// A reset is announced only when there was something deferred to apply.
				if ((AddersList != null && AddersList.Count != 0) || (RemoversList != null && RemoversList.Count != 0))
				{
					WillRaiseReset = true;
				}
				// Deferred additions are applied before deferred removals.
				if (AddersList != null)
				{
					foreach (BcfRowView rowView in AddersList)
					{
						base.AddItem(rowView);
					}
					AddersList.Clear();
				}
				if (RemoversList != null)
				{
					foreach (BcfRowView rowView in RemoversList)
					{
						base.RemoveItem(rowView);
					}
					RemoversList.Clear();
				}
			}
			finally
			{
				UpdatingList = false;
			}
			// Runs after the flag is cleared, so the base class sees a normal state.
			base.UpdateList();
		}

	}
}
