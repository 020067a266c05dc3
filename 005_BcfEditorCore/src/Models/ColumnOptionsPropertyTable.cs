using System;
using System.Collections.Generic;
using System.Linq;

using MelbeBex.BusinessModel;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Table of column option property definitions, keyed by ColumnOptionsPropertyId.
    /// </summary>
    public class ColumnOptionsPropertyTable : EditorTableBase<ColumnOptionsPropertyRow, ProjectTableOptions>
    {
        /// <summary>
        /// OrderBy is a stable sort: rows with equal Position keep the table's own enumeration
        /// order, for example positions 2, 1, 2 come out as 1, 2, 2 with the two 2s in their
        /// original order.
        /// </summary>
        public override IEnumerable<ColumnOptionsPropertyRow> GetRowsOrdered()
        {
          return this.OrderBy(r => r.Position);
        }

        public ProjectDataSet DataSet
        {
          // The cast assumes this table is hosted in a ProjectDataSet; any other data set throws
          // here.
          get { return (ProjectDataSet) base.DataSet; }
        }
        #region Columns

        /// <summary>Gets the ColumnOptionsPropertyId column.</summary>
        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnColumnOptionsPropertyId { get; private set; }
        /// <summary>Gets the DataSetId column.</summary>
        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnDataSetId { get; private set; }
        /// <summary>Gets the Name column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnName { get; private set; }
        /// <summary>Gets the IncompleteTypeCode column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnIncompleteTypeCode { get; private set; }
        /// <summary>Gets the IncompleteType column.</summary>
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnIncompleteType { get; private set; }
        /// <summary>Gets the DefaultValueCode column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnDefaultValueCode { get; private set; }
        /// <summary>Gets the DefaultValueExpression column.</summary>
        public BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions> ColumnDefaultValueExpression { get; private set; }
        /// <summary>Gets the Position column.</summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
        /// <summary>Gets the IntSequence column.</summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
        /// <summary>Gets the NameFirstLowerCase column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnNameFirstLowerCase { get; private set; }
        /// <summary>Gets the NameFirstUpperCase column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnNameFirstUpperCase { get; private set; }
        /// <summary>Gets the Summary column.</summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnSummary { get; private set; }

        #endregion

        #region Initialization

        /// <summary>Initialize table this schema properties.</summary>
        internal void InitializeSchemaProperties()
        {
            // Each cast throws InvalidCastException if the schema declares that column with
            // another value type, so the schema must match these generic types exactly.
            this.ColumnColumnOptionsPropertyId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["ColumnOptionsPropertyId"];
            this.ColumnDataSetId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["DataSetId"];
            this.ColumnName = (BcfColumn<String, ProjectColumnOptions>)this.Columns["Name"];
            this.ColumnIncompleteTypeCode = (BcfColumn<String, ProjectColumnOptions>)this.Columns["IncompleteTypeCode"];
            this.ColumnIncompleteType = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["IncompleteType"];
            this.ColumnDefaultValueCode = (BcfColumn<String, ProjectColumnOptions>)this.Columns["DefaultValueCode"];
            this.ColumnDefaultValueExpression = (BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions>)this.Columns["DefaultValueExpression"];
            this.ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
            this.ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
            this.ColumnNameFirstLowerCase = (BcfColumn<String, ProjectColumnOptions>)this.Columns["NameFirstLowerCase"];
            this.ColumnNameFirstUpperCase = (BcfColumn<String, ProjectColumnOptions>)this.Columns["NameFirstUpperCase"];
            this.ColumnSummary = (BcfColumn<String, ProjectColumnOptions>)this.Columns["Summary"];
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ColumnOptionsPropertyTable class.
        /// </summary>
        /// <param name="builder">The builder that is creating this.</param>
        protected internal ColumnOptionsPropertyTable(BcfTableBuilder builder)
            : base(builder)
        {
        }

        #endregion

        #region Create

        /// <summary>Create a new row from the given builder.</summary>
        /// <param name="builder">Row builder.</param>
        /// <returns>The new row.</returns>
        protected override ColumnOptionsPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new ColumnOptionsPropertyRow(builder);
        }

        #endregion

        #region Find
        /// <summary>Find the row with the given primary key, or null if not found.</summary>
        public ColumnOptionsPropertyRow FindByPrimaryKey(System.Guid columnOptionsPropertyId)
        {
            // Returns null when no row has this key; Load relies on that to choose between adding
            // and updating.
            return (ColumnOptionsPropertyRow)this.PrimaryKey.Find(columnOptionsPropertyId);
        }
        #endregion

        #region Load
        /// <summary>Add new or update existing row.</summary>
        public ColumnOptionsPropertyRow Load(IColumnOptionsPropertyPoco source)
        {
            // Upsert by primary key: an existing row is updated in place, otherwise a new row is
            // added.
            if (source == null) throw new ArgumentNullException("source");

            // Only ColumnOptionsPropertyId decides the match; a differing DataSetId or Name still
            // updates the found row.
            ColumnOptionsPropertyRow targetRow = this.FindByPrimaryKey(source.ColumnOptionsPropertyId);
            if (targetRow == null)
            {
                // The new row takes its Position from the column sequence or default, since
                // UpdateRow does not copy it.
                return this.AddNewRow(source);
            }
            else
            {
                // An existing row keeps its Position and derived columns; only the six POCO fields
                // change.
                targetRow.UpdateRow(source);
                return targetRow;
            }
        }
        #endregion

        #region AddNewRow
        /// <summary>Create new row and update with values from given source object.</summary>
        public ColumnOptionsPropertyRow AddNewRow(IColumnOptionsPropertyPoco source)
        {
            if (source == null) throw new ArgumentNullException("source");

            // The row is created detached (false) so the cells can be filled before the table sees
            // it.
            ColumnOptionsPropertyRow newRow = this.CreateNewRow(false);
            // Seeds every column UpdateRow does not write, such as Position and IntSequence, from
            // its sequence or default value. This must happen before UpdateRow and before
            // AddToTable so the row never joins the table with those cells unset.
            newRow.Cells[this.ColumnIncompleteType].SetNextFromSequenceOrDefaultValue(); newRow.Cells[this.ColumnDefaultValueExpression].SetNextFromSequenceOrDefaultValue(); newRow.Cells[this.ColumnPosition].SetNextFromSequenceOrDefaultValue(); newRow.Cells[this.ColumnIntSequence].SetNextFromSequenceOrDefaultValue(); newRow.Cells[this.ColumnNameFirstLowerCase].SetNextFromSequenceOrDefaultValue(); newRow.Cells[this.ColumnNameFirstUpperCase].SetNextFromSequenceOrDefaultValue();
            // Source values are applied after the defaults, so the POCO wins for the six columns
            // it covers.
            newRow.UpdateRow(source);
            // Added last, once all cells are set. A source key that already exists in the table is
            // not checked here; Load checks it first.
            newRow.AddToTable();
            return newRow;
        }
        #endregion

    }
}
