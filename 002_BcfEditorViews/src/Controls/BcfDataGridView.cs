using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// The grid every view binds: DataSource is the project view manager and DataMember the name
	/// of one of its binding sources. Once bound, the grid registers itself as that source's grid,
	/// so the view manager reads and restores its selection and deletes the selected rows through
	/// it.
	/// </summary>
	public class BcfDataGridView : DataGridView, IBcfGridView
	{
		private readonly HashSet<DataGridViewColumn> _hiddenColumns = new HashSet<DataGridViewColumn>();
		private bool _hiddenColumnsVisible;

		public BcfDataGridView()
		{
			AutoGenerateColumns = false;
			SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
		}

		/// <summary>
		/// The project binding source named by DataMember, or null when the grid is bound to
		/// anything else (for example the fault list).
		/// </summary>
		public ProjectBindingSourceBase BindingSource
		{
			get
			{
				if (DataSource is BcfHierarchicalViewManager viewManager && !string.IsNullOrEmpty(DataMember)
					&& viewManager.BindingSources.TryGetValue(DataMember, out var bindingSource))
				{
					return bindingSource as ProjectBindingSourceBase;
				}
				return null;
			}
		}

		protected override void OnDataMemberChanged(EventArgs e)
		{
			base.OnDataMemberChanged(e);
			RegisterGrid();
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged(e);
			RegisterGrid();
		}

		private void RegisterGrid()
		{
			var bindingSource = BindingSource;
			if (bindingSource != null && bindingSource.Grid == null)
			{
				bindingSource.Grid = this;
			}
		}

		/// <summary>
		/// Multi-selection does not move the current row, so the selected row views are handed to
		/// the binding source here.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			var bindingSource = BindingSource;
			if (bindingSource != null && !bindingSource.IsDisposed)
			{
				bindingSource.SelectedRowViews = GetRowViewsFromSelection();
			}
		}

		private ContextMenuStrip _extendedMenu;

		/// <summary>
		/// The view's context menu, ended with the grid's own item that shows or hides the hidden
		/// columns. The item is added when the menu is first read after the view's designer code
		/// filled it; the views insert further items (Filter) at index 3.
		/// </summary>
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				var menu = base.ContextMenuStrip;
				if (menu != null && menu != _extendedMenu)
				{
					_extendedMenu = menu;
					var item = new ToolStripMenuItem("Show Hidden Columns");
					item.Click += (sender, e) => HiddenColumnsVisible = !HiddenColumnsVisible;
					menu.Opening += (sender, e) => item.Checked = HiddenColumnsVisible;
					menu.Items.Add(new ToolStripSeparator());
					menu.Items.Add(item);
				}
				return menu;
			}
			set { base.ContextMenuStrip = value; }
		}

		public void SetFont(Font font)
		{
			Font = font;
			DefaultCellStyle.Font = font;
			ColumnHeadersDefaultCellStyle.Font = font;
			RowHeadersDefaultCellStyle.Font = font;
		}

		/// <summary>
		/// Draws the image centred in the row header; called from a RowPostPaint handler.
		/// </summary>
		public void DrawRowHeaderImage(DataGridViewRowPostPaintEventArgs e, Image image)
		{
			var size = Math.Min(16, Math.Min(RowHeadersWidth, e.RowBounds.Height) - 2);
			if (size <= 0)
				return;
			var x = e.RowBounds.Left + (RowHeadersWidth - size) / 2;
			var y = e.RowBounds.Top + (e.RowBounds.Height - size) / 2;
			e.Graphics.DrawImage(image, new Rectangle(x, y, size, size));
		}

		#region IBcfGridView

		public void DeleteSelectedRowViews()
		{
			var bindingSource = BindingSource;
			if (bindingSource == null)
				return;
			bindingSource.ViewManager.PerformRowsDelete(GetRowViewsFromSelection().Where(v => !v.IsVirtual()).Select(v => v.Row));
		}

		/// <summary>
		/// The rows of the selected cells and rows, in grid order; with no selection, the current
		/// row.
		/// </summary>
		public BcfRowView[] GetRowViewsFromSelection()
		{
			var rowIndexes = new SortedSet<int>();
			foreach (DataGridViewRow row in SelectedRows)
				rowIndexes.Add(row.Index);
			foreach (DataGridViewCell cell in SelectedCells)
				rowIndexes.Add(cell.RowIndex);
			if (rowIndexes.Count == 0 && CurrentCell != null)
				rowIndexes.Add(CurrentCell.RowIndex);
			return rowIndexes.Where(i => i >= 0 && i < Rows.Count)
				.Select(i => Rows[i].DataBoundItem as BcfRowView)
				.Where(v => v != null && !v.IsDiscarded)
				.ToArray();
		}

		/// <summary>
		/// Selects the cell's row and, when the grid has a column for it, the cell; shows the
		/// grid's form first. False when the row is not in the grid.
		/// </summary>
		public bool SelectCellAndScrollInto(BcfCell cell, Form projectForm)
		{
			var rowIndex = FindRowIndex(r => r.Row == cell.OwningRow);
			if (rowIndex < 0)
				return false;
			var column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible && c.DataPropertyName == cell.Column.Name);
			if (column == null)
				return false;
			var form = FindForm();
			if (form != null && form != projectForm && !form.Visible)
				form.Show(projectForm);
			ClearSelection();
			CurrentCell = Rows[rowIndex].Cells[column.Index];
			CurrentCell.Selected = true;
			Focus();
			return true;
		}

		public void GetSelected(out int[] rowViewIds, out GridCellId[] cellIds, out GridCellId currentCellId)
		{
			rowViewIds = SelectedRows.Cast<DataGridViewRow>()
				.Select(r => r.DataBoundItem as BcfRowView).Where(v => v != null && !v.IsDiscarded)
				.Select(v => v.RowViewId).ToArray();
			cellIds = SelectedCells.Cast<DataGridViewCell>().Select(ToCellId).Where(c => c != null).ToArray();
			currentCellId = CurrentCell == null ? null : ToCellId(CurrentCell);
		}

		public void SetSelected(int[] rowViewIds, GridCellId[] cellIds = null, GridCellId stateCurrentCellId = null)
		{
			var rowIds = new HashSet<int>(rowViewIds ?? new int[0]);
			var cells = new HashSet<GridCellId>(cellIds ?? new GridCellId[0]);
			if (stateCurrentCellId != null)
			{
				var current = FindCell(stateCurrentCellId);
				if (current != null)
					CurrentCell = current;
			}
			else if (rowIds.Count > 0)
			{
				var rowIndex = FindRowIndex(v => rowIds.Contains(v.RowViewId));
				if (rowIndex >= 0)
				{
					var column = CurrentCell?.OwningColumn ?? Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
					if (column != null)
						CurrentCell = Rows[rowIndex].Cells[column.Index];
				}
			}
			ClearSelection();
			foreach (DataGridViewRow row in Rows)
			{
				if (row.DataBoundItem is BcfRowView v && rowIds.Contains(v.RowViewId))
					row.Selected = true;
			}
			foreach (var cellId in cells)
			{
				var cell = FindCell(cellId);
				if (cell != null)
					cell.Selected = true;
			}
		}

		public void SetCurrentColumn(string columnName)
		{
			var column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible && c.DataPropertyName == columnName);
			if (column != null && CurrentCell != null && CurrentCell.ColumnIndex != column.Index)
				CurrentCell = Rows[CurrentCell.RowIndex].Cells[column.Index];
		}

		/// <summary>
		/// Shows or hides the columns that the view hid at design time.
		/// </summary>
		public bool HiddenColumnsVisible
		{
			get { return _hiddenColumnsVisible; }
			set
			{
				if (_hiddenColumns.Count == 0)
				{
					foreach (var column in Columns.Cast<DataGridViewColumn>().Where(c => !c.Visible))
						_hiddenColumns.Add(column);
				}
				_hiddenColumnsVisible = value;
				foreach (var column in _hiddenColumns)
					column.Visible = value;
			}
		}

		#endregion

		private GridCellId ToCellId(DataGridViewCell cell)
		{
			if (cell.RowIndex < 0 || cell.RowIndex >= Rows.Count)
				return null;
			var rowView = Rows[cell.RowIndex].DataBoundItem as BcfRowView;
			if (rowView == null || rowView.IsDiscarded)
				return null;
			return new GridCellId { RowId = rowView.RowViewId, PropertyName = cell.OwningColumn.DataPropertyName };
		}

		private DataGridViewCell FindCell(GridCellId cellId)
		{
			var rowIndex = FindRowIndex(v => v.RowViewId == cellId.RowId);
			var column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible && c.DataPropertyName == cellId.PropertyName);
			return rowIndex < 0 || column == null ? null : Rows[rowIndex].Cells[column.Index];
		}

		private int FindRowIndex(Func<BcfRowView, bool> predicate)
		{
			foreach (DataGridViewRow row in Rows)
			{
				if (row.DataBoundItem is BcfRowView v && !v.IsDiscarded && predicate(v))
					return row.Index;
			}
			return -1;
		}
	}
}
