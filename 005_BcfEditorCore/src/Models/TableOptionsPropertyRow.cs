using System;

using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Editor row for one table option property definition; each property reads or writes a cell in
    /// the column its owning table supplies.
    /// </summary>
    public class TableOptionsPropertyRow : EditorRowBase
    {
        /// <summary>
        /// Caption shown to the user; a null Name gives empty quotes, because string concatenation
        /// treats null as empty.
        /// </summary>
        public override String ToUiName()
        {
            return "Table Option Property Definition \"" + this.Name + "\"";
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TableOptionsPropertyRow class.
        /// </summary>
        /// <param name="builder">The builder that is creating this.</param>
        protected internal TableOptionsPropertyRow(BcfRowBuilder builder)
            : base(builder)
        {
        }

        #endregion

        #region Table

        /// <summary>Table that contains this row.</summary>
        public TableOptionsPropertyTable Table
        {
            // The cast assumes the row was built by a TableOptionsPropertyTable; any other owning
            // table makes every property access throw InvalidCastException.
            get { return (TableOptionsPropertyTable)base.Table; }
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets the TableOptionsPropertyId.</summary>
        public System.Guid TableOptionsPropertyId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnTableOptionsPropertyId); }
            set { this.SetValue<System.Guid>(this.Table.ColumnTableOptionsPropertyId, value); }
        }

        /// <summary>Gets or sets the DataSetId.</summary>
        public System.Guid DataSetId
        {
            get { return this.GetValue<System.Guid>(this.Table.ColumnDataSetId); }
            set { this.SetValue<System.Guid>(this.Table.ColumnDataSetId, value); }
        }

        /// <summary>Gets or sets the Name.</summary>
        public String Name
        {
            get { return this.GetValue<String>(this.Table.ColumnName); }
            set { this.SetValue<String>(this.Table.ColumnName, value); }
        }

        /// <summary>Gets or sets the IncompleteTypeCode.</summary>
        public String IncompleteTypeCode
        {
            get { return this.GetValue<String>(this.Table.ColumnIncompleteTypeCode); }
            set { this.SetValue<String>(this.Table.ColumnIncompleteTypeCode, value); }
        }

        /// <summary>Gets the IncompleteType.</summary>
        public BcfType IncompleteType
        {
            // Read-only here: no setter, and neither UpdateRow nor UpdatePoco touches this column,
            // so the row never sets it from outside.
            get { return this.GetValue<BcfType>(this.Table.ColumnIncompleteType); }
        }

        /// <summary>Gets or sets the DefaultValueCode.</summary>
        public String DefaultValueCode
        {
            get { return this.GetValue<String>(this.Table.ColumnDefaultValueCode); }
            set { this.SetValue<String>(this.Table.ColumnDefaultValueCode, value); }
        }

        /// <summary>Gets the DefaultValueExpression.</summary>
        public BcfDefaultValueExpression DefaultValueExpression
        {
            // Read-only here like IncompleteType; no method in this class writes it.
            get { return this.GetValue<BcfDefaultValueExpression>(this.Table.ColumnDefaultValueExpression); }
        }

        /// <summary>Gets or sets the Position.</summary>
        public int Position
        {
            // Position drives GetRowsOrdered on the table, but UpdateRow does not copy it from a
            // POCO and UpdatePoco does not write it back, so it only changes through this setter
            // or the column default.
            get { return this.GetValue<int>(this.Table.ColumnPosition); }
            set { this.SetValue<int>(this.Table.ColumnPosition, value); }
        }

        /// <summary>Gets the NameFirstLowerCase.</summary>
        public String NameFirstLowerCase
        {
            // Read-only column; no member of this class writes it.
            get { return this.GetValue<String>(this.Table.ColumnNameFirstLowerCase); }
        }

        /// <summary>Gets the NameFirstUpperCase.</summary>
        public String NameFirstUpperCase
        {
            get { return this.GetValue<String>(this.Table.ColumnNameFirstUpperCase); }
        }

        /// <summary>Gets or sets the Summary.</summary>
        public String Summary
        {
            get { return this.GetValue<String>(this.Table.ColumnSummary); }
            set { this.SetValue<String>(this.Table.ColumnSummary, value); }
        }

        #endregion

        #region Relations

        /// <summary>Gets the child TableOptionRows.</summary>
        public BcfChildRelationCell<TableOptionRow> TableOptionRows
        {
            // The cast assumes the relation's child cell is typed for TableOptionRow, and the
            // relation is reached through the owning table's data set.
            get { return (BcfChildRelationCell<TableOptionRow>)this.GetChildRows(this.Table.DataSet.TableOptionInTableOptionsPropertyRelation); }
        }

        /// <summary>Gets or sets the parent DataSetRow.</summary>
        public DataSetRow DataSetRow
        {
            // Setting the parent goes through the relation, while DataSetId is a separate column
            // that UpdateRow writes on its own.
            get { return (DataSetRow)this.GetParentRow(this.Table.DataSet.TableOptionsPropertyInDataSetRelation); }
            set { this.SetParentRow(this.Table.DataSet.TableOptionsPropertyInDataSetRelation, value); }
        }

        #endregion

        #region Methods

        /// <summary>Update with values from given source object.</summary>
        public TableOptionsPropertyRow UpdateRow(ITableOptionsPropertyPoco source)
        {
            // Rejects null before any cell is written, so a failed call leaves the row unchanged.
            if (source == null) throw new ArgumentNullException("source");

            // Copies only identity, parent id, name, type code, default code and summary. Position
            // and the read-only columns keep their current values.
            TableOptionsPropertyTable table = this.Table;
            // Writing the key column can change which primary key this row is found under.
            this.SetValue(table.ColumnTableOptionsPropertyId, source.TableOptionsPropertyId);
            this.SetValue(table.ColumnDataSetId, source.DataSetId);
            this.SetValue(table.ColumnName, source.Name);
            this.SetValue(table.ColumnIncompleteTypeCode, source.IncompleteTypeCode);
            this.SetValue(table.ColumnDefaultValueCode, source.DefaultValueCode);
            this.SetValue(table.ColumnSummary, source.Summary);
            // Returns this row so calls can be chained.
            return this;
        }

        /// <summary>Create POCO object from this.</summary>
        public TPoco ToPoco<TPoco>()
            where TPoco : ITableOptionsPropertyPoco, new()
        {
            // Only the fields UpdatePoco copies are filled; any other member of TPoco keeps what
            // its parameterless constructor set.
            TPoco target = new TPoco();
            this.UpdatePoco(target);
            return target;
        }

        /// <summary>Update given target object from matching fields.</summary>
        public TableOptionsPropertyRow UpdatePoco(ITableOptionsPropertyPoco target)
        {
            // Rejects null before any field is assigned.
            if (target == null) throw new ArgumentNullException("target");

            TableOptionsPropertyTable table = this.Table;
            // Writes the same six fields UpdateRow reads, so a POCO round-trip through UpdateRow
            // and UpdatePoco loses no value either method handles. Position is not among them.
            target.TableOptionsPropertyId = this.GetValue(table.ColumnTableOptionsPropertyId);
            target.DataSetId = this.GetValue(table.ColumnDataSetId);
            target.Name = this.GetValue(table.ColumnName);
            target.IncompleteTypeCode = this.GetValue(table.ColumnIncompleteTypeCode);
            target.DefaultValueCode = this.GetValue(table.ColumnDefaultValueCode);
            target.Summary = this.GetValue(table.ColumnSummary);

            return this;
        }
        #endregion

    }
}
