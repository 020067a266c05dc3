/*
 * Defines the table of column option values, each keyed by a column id plus an options-property
 * id, along with two plain holders of display text for columns and tables. The table first
 * resolves its typed column handles by name. It then upserts rows from POCO sources: Load looks up
 * the composite key and either updates the row it finds or builds a fresh one through AddNewRow.
 * InitializeSchemaProperties has to run before any member that reads the column handles.
 */
using System;
using System.Linq;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Core.Models
{
	public class ColumnOptionTable : EditorTableBase<ColumnOptionRow, ProjectTableOptions>
	{
		/// <summary>
		/// Sorts by the owning table's position, then the column's position, then the options
		/// property's position, so options group under their table and column in display order.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<ColumnOptionRow> GetRowsOrdered() => this.OrderBy(r => r.ColumnRow.TableRow.Position).ThenBy(r => r.ColumnRow.Position).ThenBy(r => r.ColumnOptionsPropertyRow.Position);

		public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

		public BcfColumn<Guid, ProjectColumnOptions> ColumnColumnId { get; private set; }

		public BcfColumn<Guid, ProjectColumnOptions> ColumnColumnOptionsPropertyId { get; private set; }

		public BcfColumn<string, ProjectColumnOptions> ColumnValueCode { get; private set; }

		public BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions> ColumnValueExpression { get; private set; }

		public BcfColumn<string, ProjectColumnOptions> ColumnValueTypeCode { get; private set; }

		/// <summary>
		/// Each cast fails with InvalidCastException if the named column was built with a different
		/// value type.
		/// </summary>
		internal void InitializeSchemaProperties()
		{
			this.ColumnColumnId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["ColumnId"];
			this.ColumnColumnOptionsPropertyId = (BcfColumn<Guid, ProjectColumnOptions>)this.Columns["ColumnOptionsPropertyId"];
			this.ColumnValueCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ValueCode"];
			this.ColumnValueExpression = (BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions>)this.Columns["ValueExpression"];
			this.ColumnValueTypeCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ValueTypeCode"];
		}
		protected internal ColumnOptionTable(BcfTableBuilder builder) : base(builder) { }

		protected override ColumnOptionRow CreateRow(BcfRowBuilder builder) => new ColumnOptionRow(builder);

		/// <summary>
		/// Key values must follow the primary key's column order: column id first, then
		/// options-property id.
		/// </summary>
		public ColumnOptionRow FindByPrimaryKey(System.Guid columnId, System.Guid columnOptionsPropertyId) => (ColumnOptionRow)this.PrimaryKey.Find(new object[] { columnId, columnOptionsPropertyId });

		public ColumnOptionRow Load(IColumnOptionPoco source)
		{
			if (source == null) throw new ArgumentNullException("source");
			var result = this.FindByPrimaryKey(source.ColumnId, source.ColumnOptionsPropertyId);
			if (result == null)
			{
				return this.AddNewRow(source);
			}
			result.UpdateRow(source);
			return result;
		}

		public ColumnOptionRow AddNewRow(IColumnOptionPoco source)
		{
			if (source == null) throw new ArgumentNullException("source");
			// ValueExpression and ValueTypeCode are seeded from their sequence or default before
			// UpdateRow copies the source, and the row joins the table only once it is filled.
			var row = this.CreateNewRow(false);
			row.Cells[this.ColumnValueExpression].SetNextFromSequenceOrDefaultValue();
			row.Cells[this.ColumnValueTypeCode].SetNextFromSequenceOrDefaultValue();
			row.UpdateRow(source);


			row.AddToTable();
			return row;
		}
	}

	public class ProjectColumnOptions : IProjectColumnOptions
	{
		public string ColumnGroup { get; set; }

		public void SetIndex(int index)
		{
			this.ColumnIndex = index;
		}

		/// <summary>
		/// Prefers the column header and falls back to the field header when the column header is
		/// null.
		/// </summary>
		public string ColumnOrFieldHeader => this.ColumnHeader ?? this.FieldHeader;
		/// <summary>
		/// -1 is the index used when none is given; SetIndex is the only way to change it after
		/// construction.
		/// </summary>
		public ProjectColumnOptions(string fieldHeader = null, string columnHeader = null, int columnIndex = -1, string toolTip = null)
		{
			this.FieldHeader = fieldHeader;
			this.ColumnHeader = columnHeader;
			this.ColumnIndex = columnIndex;
			this.ToolTip = toolTip;
		}
		public string FieldHeader { get; private set;}

		public string ColumnHeader { get; private set;}

		public int ColumnIndex { get; private set;}

		public string ToolTip { get; private set;}
	}

	public class ProjectTableOptions
	{

		/// <summary>
		/// The ?? covers the whole concatenation: with DisplayName "Column" and no DisplayName2
		/// this gives "Columns", while a set DisplayName2 is returned as is.
		/// </summary>
		public string GetDisplayName2() => this.DisplayName2 ?? this.DisplayName + "s";

		public ProjectTableOptions(string displayName = null, string displayName2 = null, string defaultColumnName = null)
		{
			this.DisplayName = displayName;
			this.DisplayName2 = displayName2;
			this.DefaultColumnName = defaultColumnName;
		}

		public string DisplayName { get; private set;}

		public string DisplayName2 { get; private set;}

		public string DefaultColumnName { get; private set;}
	}
}
