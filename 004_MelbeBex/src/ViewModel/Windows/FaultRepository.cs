/*
 * Keeps a local map of faults keyed by fault id and reconciles it with the view manager's data
 * set. Update removes faults that are gone, replaces changed ones, then adds new ones. It raises
 * CollectionChanged for each change and returns the touched cells of valid rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
	internal sealed class FaultRepository : Dictionary<BcfFaultId, BcfFault>
	{
		[NotNull]
		internal readonly BcfViewManager ViewManager;

		internal FaultRepository([NotNull] BcfViewManager viewManager) { ViewManager = viewManager; }

		internal HashSet<BcfCell> Update()
		{
			// Cells are deduplicated by reference rather than by Equals.
			var cellChanges = new HashSet<BcfCell>(ReferenceComparer<BcfCell>.Default);
			var faults = ViewManager.DataSet.Faults;
			// Iterates a snapshot so removals and replacements in the loop don't alter the
			// collection being enumerated.
			foreach (var fault in Values.ToArray())
			{
				var updatedFault = faults.TryGetFault(fault.FaultId);
				if (updatedFault == null)
				{
					RemoveFault(fault, cellChanges);
				}
				else if (!fault.Equals(updatedFault))
				{
					UpdateFault(updatedFault, cellChanges);
				}
			}
			// Faults added here are not checked again for removal or change.
			foreach (var updatedFault in faults)
			{
				if (!ContainsKey(updatedFault.FaultId))
				{
					AddFault(updatedFault, cellChanges);
				}
			}
			return cellChanges;
		}

		private static void AddCells([NotNull] BcfFault fault, HashSet<BcfCell> set)
		{
			foreach (var taggedCell in fault.TaggedCells)
			{
				// Cells whose owning row is not Valid are left out of the result.
				if (taggedCell.OwningRow.RowState == BcfRowState.Valid)
				{
					set.Add(taggedCell);
				}
			}
		}

		private void RemoveFault(BcfFault fault, HashSet<BcfCell> set)
		{
			AddCells(fault, set);
			Remove(fault.FaultId);
			OnCollectionChanged(FaultRepositoryChangeEventArgs.Remove(fault));
		}

		private void UpdateFault(BcfFault newFault, HashSet<BcfCell> set)
		{
			var fault = this[newFault.FaultId];
			// Both old and new tagged cells are collected, so cells that lost the fault get
			// refreshed too.
			AddCells(fault, set);
			AddCells(newFault, set);
			this[newFault.FaultId] = newFault;
			OnCollectionChanged(FaultRepositoryChangeEventArgs.Update(newFault, fault));
		}

		private void AddFault(BcfFault fault, HashSet<BcfCell> set)
		{
			AddCells(fault, set);
			this[fault.FaultId] = fault;
			OnCollectionChanged(FaultRepositoryChangeEventArgs.Add(fault));
		}

		public event EventHandler<FaultRepositoryChangeEventArgs> CollectionChanged;

		private void OnCollectionChanged([NotNull] FaultRepositoryChangeEventArgs e) { CollectionChanged?.Invoke(this, e); }

		public void ClearItems(bool dispose)
		{
			Clear();
			OnCollectionChanged(FaultRepositoryChangeEventArgs.Reset());
			if (dispose)
			{
				// Handlers are dropped only after the Reset event has reached them.
				CollectionChanged = null;
			}
		}
	}
}
