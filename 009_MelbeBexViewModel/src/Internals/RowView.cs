/*
 * Row view for a real data row. It caches per-column fault arrays for reflected columns and pushes
 * cell value, fault and parent changes coming from the row into the cached state, raising change
 * notifications on the host. Writes go back through the view manager rather than touching the row
 * directly, so the cache changes only when the matching update method is called.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
	internal sealed class RowView : RowViewBase
	{
		[NotNull]
		private readonly BcfRow _row;
		/// <summary>
		/// Keyed by column name and limited to reflected columns. A missing key means no faults. It
		/// becomes null after Discard.
		/// </summary>
		[CanBeNull]
		private Dictionary<string, BcfFault[]> _faults;

		#region define Get/Set Value Methods

		public override object GetValue(BcfCodedPropertyDescriptor pd)
		{
			return pd.InnerPropertyDescriptor.GetValue(Host);
		}

		public override void SetValue(BcfCodedPropertyDescriptor pd, object value)
		{
			// Writes are ignored once the host has been discarded.
			if(Host.IsDiscarded)
				return;

			pd.InnerPropertyDescriptor.SetValue(Host, value);
		}

		#endregion

		public static RowView Create(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
		{
			return new RowView(builder, host, out imp);
		}

		private RowView(BcfRowViewBuilder builder, BcfRowView host, out RowViewBase imp)
			: base(builder, host, out imp)
		{
			_row = builder.Row;

			// The row's fault map is filtered to reflected columns, so faults on other columns
			// never show up in HasErrors or GetColumnsInError.
			_faults = builder.Row
				.GetFaultColumnDictionary()
				.Where(g => Repository.ReflectedColumns.Contains(g.Key.Name))
				.ToDictionary(e => e.Key.Name, e => e.Value.ToArray());
		}

		internal override void Discard()
		{
			// Dropping the fault map makes GetFaults and GetColumnsInError return empty and turns
			// UpdateCellFaults into a no-op.
			_faults = null;
			base.Discard();
		}

		internal void Merge(BcfParentRelationCell cell, BcfRowView newParentRowView)
		{
			#region check

			Debug.Assert(cell != null);
			Debug.Assert(cell.OwningRow == _row);

			#endregion

			int? newParentRowViewId = newParentRowView == null ? (int?)null : newParentRowView.RowViewId; 
			var relation = cell.ParentRelation;
			// -1 means the relation is not reflected, and the change is then ignored.
			var relationIndex = Repository.ReflectedParentRelations.TryGetValueRepositoryIndex(relation);
			if(relationIndex != -1)
			{
				var currentParentRowViewId = ParentRows[relationIndex];
				if(currentParentRowViewId != newParentRowViewId)
				{
					// Only when the parent actually changes, the slot update is bracketed by two
					// ForwardParentChanged calls. The third argument is true in the first call
					// when the new parent is null and in the second call when it is not. The
					// relation's property and the item change are notified afterwards.
					Repository.ForwardParentChanged(this, relation, newParentRowView == null);
					ParentRows[relationIndex] = newParentRowViewId;
					Repository.ForwardParentChanged(this, relation, newParentRowView != null);
					Host.NotifyPropertyChanged(Repository.ReflectedParentRelations.GetPropertyName(relation));
					Host.NotifyItemChanged();
				}
			}
		}

		[CanBeNull]
		public override BcfRowView GetParentRowView([NotNull] BcfRelation relation)
		{
			int? rowViewId = ParentRows[Repository.ReflectedParentRelations.TryGetValueRepositoryIndex(relation)];
			if(rowViewId == null)
				return null;
			// Returns null when the slot is empty or when the parent table has no row view
			// repository.
			return Repository.ViewManager.Repository.TryGetRowViewRepository(relation.ParentTable)
				?.TryGetRowView(rowViewId);
		}

		[NotNull]
		public override IEnumerable<BcfFault> GetFaults(BcfColumn column)
		{
			if(_faults == null)
				return Enumerable.Empty<BcfFault>();
			BcfFault[] faults;
			if(!_faults.TryGetValue(column.Name, out faults))
				return Enumerable.Empty<BcfFault>();
			return faults;
		}

		public override bool HasErrors
		{
			get { return _faults != null && _faults.Any(); }
		}

		[NotNull]
		public override BcfRow Row
		{
			get { return _row; }
		}

		public override bool IsVirtual
		{
			get { return false; }
		}

		public override bool IsFakeRowView
		{
			get { return false; }
		}

		/// <summary>
		/// Row がアクセス可能な状態を前提とする。
		/// </summary>
		internal void UpdateCellValue(BcfCell cell)
		{
			#region check

			Debug.Assert(cell != null);
			Debug.Assert(cell.OwningRow.Table == Repository.Table);

			#endregion
			var columnName = cell.Column.Name;
			var columnIndex = Repository.ReflectedColumns.TryGetValueRepositoryIndex(cell.Column);
			if(columnIndex == -1)
				return;
			// Compares against the cached value and notifies only on change. Columns that are not
			// reflected are ignored.
			if(!cell.ValueObjectEquals(CellValues[columnIndex]))
			{
				CellValues[columnIndex] = cell.GetValueObject();
				Host.NotifyPropertyChanged(columnName);
				Host.NotifyItemChanged();
			}
		}

		internal void UpdateCellFaults(BcfCell cell)
		{
			#region check

			Debug.Assert(cell != null);
			Debug.Assert(cell.OwningRow.Table == Repository.Table);

			#endregion
			var columnName = cell.Column.Name;
			if(!Repository.ReflectedColumns.Contains(columnName))
				return;
			if(_faults == null)
				return;
			// Replaces the column's entry, or removes it when the cell has no faults. Error and
			// item notifications are raised even if the faults are unchanged.
			var faults = cell.Faults.ToArray();
			if(faults.Length == 0)
				_faults.Remove(columnName);
			else
				_faults[columnName] = faults;
			Host.NotifyErrorsChanged(columnName);
			Host.NotifyItemChanged();
		}

		public override bool Delete()
		{
			var viewManager = Repository.ViewManager;
			var row = Row;
			viewManager.DeleteRowInternal(row);
			// Reports success only if the row ended up in the Deleted state after the view manager
			// call.
			return row.RowState == BcfRowState.Deleted;
		}

		public override void SetValue(BcfColumn column, object value)
		{
			if(Host.IsDiscarded)
				return;
			var viewManager = Repository.ViewManager;
			// The value is normalized before comparing, and an equal value skips the update call.
			value = value.ToNull();
			var cell = Row.GetCell(column);
			if(cell.ValueObjectEquals(value))
				return;
			viewManager.UpdateCellInternal(cell, value);
		}

		public override void SetParentRowView(BcfRelation parentRelation, BcfRowView parentRowView)
		{
			#region check

			Debug.Assert(parentRelation != null);

			#endregion
			if(Host.IsDiscarded)
				return;
			// Writes through the view manager and passes a null row when no parent is given.
			// ParentRows is left untouched here, because Merge updates it.
			var currentCell = Row.ParentRowCells[parentRelation];
			Repository.ViewManager.SetParentRowInternal(currentCell, parentRowView?.Row);
		}

		[NotNull]
		public override IEnumerable<string> GetColumnsInError()
		{
			if(_faults == null)
				return Enumerable.Empty<string>();
			return _faults.Keys;
		}

		public override int GetId()
		{
			return _row.RowId;
		}
	}
}
