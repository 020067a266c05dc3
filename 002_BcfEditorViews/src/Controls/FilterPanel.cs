using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// Filters the rows of a grid's binding source by a text contained in one column; the column
	/// is chosen from the grid's bound columns and starts at the default column.
	/// </summary>
	public class FilterPanel : Panel
	{
		private readonly ComboBox _cbColumn;
		private readonly TextBox _txtFilter;
		private BcfDataGridView _grid;
		private bool _active;

		public FilterPanel()
		{
			_cbColumn = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(4, 4), Width = 180 };
			_txtFilter = new TextBox { Location = new System.Drawing.Point(4, 29), Width = 300, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
			Controls.Add(_cbColumn);
			Controls.Add(_txtFilter);
			_cbColumn.SelectedIndexChanged += (s, e) => ApplyFilter();
			_txtFilter.TextChanged += (s, e) => ApplyFilter();
			_txtFilter.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Escape)
				{
					_txtFilter.Text = string.Empty;
					e.Handled = true;
				}
			};
		}

		/// <summary>
		/// The column filtered on at start; when null, the view takes the table's default column.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BcfColumn DefaultColumn { get; set; }

		public void Init(BcfDataGridView grid, BcfColumn defaultColumn)
		{
			_grid = grid;
			DefaultColumn = defaultColumn;
			_cbColumn.Items.Clear();
			foreach (var column in grid.Columns.Cast<DataGridViewColumn>().Where(c => !string.IsNullOrEmpty(c.DataPropertyName)))
			{
				_cbColumn.Items.Add(new ColumnItem(column));
			}
			var defaultItem = _cbColumn.Items.Cast<ColumnItem>().FirstOrDefault(i => i.Column.DataPropertyName == defaultColumn?.Name);
			if (defaultItem != null)
				_cbColumn.SelectedItem = defaultItem;
			else if (_cbColumn.Items.Count > 0)
				_cbColumn.SelectedIndex = 0;
		}

		/// <summary>
		/// A hidden panel filters nothing; showing it again applies the typed text.
		/// </summary>
		public void SetVisible(bool visible)
		{
			Visible = visible;
			_active = visible;
			ApplyFilter();
			if (visible)
				_txtFilter.Focus();
		}

		private void ApplyFilter()
		{
			var list = _grid?.BindingSource?.List;
			if (list == null)
				return;
			var text = _txtFilter.Text;
			var propertyName = (_cbColumn.SelectedItem as ColumnItem)?.Column.DataPropertyName;
			if (!_active || string.IsNullOrEmpty(text) || propertyName == null)
			{
				if (list.IsFiltered)
					list.ClearFilter();
				return;
			}
			list.SetFilter(rowView => (Convert.ToString(rowView.GetValue(propertyName)) ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
		}

		private sealed class ColumnItem
		{
			public ColumnItem(DataGridViewColumn column)
			{
				Column = column;
			}

			public DataGridViewColumn Column { get; }

			public override string ToString()
			{
				return string.IsNullOrEmpty(Column.HeaderText) ? Column.DataPropertyName : Column.HeaderText;
			}
		}
	}
}
