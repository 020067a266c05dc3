/*
 * Holds the editor's parameter rows in a typed table. InitializeSchemaProperties binds one typed
 * column handle per schema column by name, and every other member reads cells through those
 * handles. Data arrives as IParameterPoco objects. Load looks the row up by ParameterId and either
 * refreshes it through the row's UpdateRow or passes the poco to AddNewRow, which seeds sequence
 * and default cells, applies the poco and only then attaches the row. The handles are null until
 * InitializeSchemaProperties runs, so it must come before AddNewRow or any other use of them.
 */
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using System;
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Typed table over ParameterRow with ProjectTableOptions; rows are built by the CreateRow
    /// override and reached by their Guid primary key.
    /// </summary>
    public class ParameterTable : EditorTableBase<ParameterRow, ProjectTableOptions>
    {
        /// <summary>
        /// Sorts by three keys, outermost first: the position of the table that owns the
        /// parameter's column, then that column's position, then the parameter's own position. For
        /// example, a parameter at (table 1, column 3, position 0) comes before one at (table 2,
        /// column 0, position 0). Each row needs a ColumnRow with a TableRow, or the key selectors
        /// hit null when the lazily ordered sequence is enumerated.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ParameterRow> GetRowsOrdered()
        {
            return this
            .OrderBy(r => r.ColumnRow.TableRow.Position)
            .ThenBy(r => r.ColumnRow.Position)
            .ThenBy(r => r.Position);
        }


        /// <summary>
        /// Re-types the base DataSet as ProjectDataSet; the direct cast throws InvalidCastException
        /// if the table belongs to any other data set type.
        /// </summary>
        public ProjectDataSet DataSet { get { return (ProjectDataSet)base.DataSet; } }


        /// <summary>
        /// Typed handles for the schema columns, assigned only in InitializeSchemaProperties; the
        /// private setters keep callers from rebinding them.
        /// </summary>
        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnParameterId { get; private set; }
        public BcfColumn<System.Guid, ProjectColumnOptions> ColumnColumnId { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathString { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnValueString { get; private set; }
        public BcfColumn<System.Guid?, ProjectColumnOptions> ColumnSourceColumnId { get; private set; }
        public BcfColumn<bool, ProjectColumnOptions> ColumnAccessToMany { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnAccessPathMan { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnSummary { get; private set; }
        public BcfColumn<AccessPathParserResult, ProjectColumnOptions> ColumnAccessPathParserResult { get; private set; }
        public BcfColumn<bool, ProjectColumnOptions> ColumnSuppressAvoidableCircularReferenceValidation { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnTablePosition { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnTableName { get; private set; }
        public BcfColumn<int, ProjectColumnOptions> ColumnColumnPosition { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnColumnName { get; private set; }
        public BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions> ColumnValueExpression { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnSourceColumnTypeAlt { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnSourceColumnTypeAltCsCode { get; private set; }
        public BcfColumn<bool, ProjectColumnOptions> ColumnInitWithFallback { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterType { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnParameterTypeCode { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnParameterTypeMan { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnParameterTypeManCode { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnFunctionCsCode { get; private set; }
        public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnFunctionExpression { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnParameterAccessPathCode { get; private set; }




        /// <summary>
        /// Binds each handle by looking the column up by its schema name and casting it to the
        /// declared value type. A column whose stored type differs from the generic argument makes
        /// the cast throw InvalidCastException, so these names and types must match the schema
        /// exactly.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            this.ColumnParameterId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["ParameterId"];
            this.ColumnColumnId = (BcfColumn<System.Guid, ProjectColumnOptions>)this.Columns["ColumnId"];
            this.ColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Name"];
            this.ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)this.Columns["IntSequence"];
            this.ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["Position"];
            this.ColumnAccessPathString = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AccessPathString"];
            this.ColumnValueString = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ValueString"];
            this.ColumnSourceColumnId = (BcfColumn<System.Guid?, ProjectColumnOptions>)this.Columns["SourceColumnId"];
            this.ColumnAccessToMany = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["AccessToMany"];
            this.ColumnAccessPathMan = (BcfColumn<string, ProjectColumnOptions>)this.Columns["AccessPathMan"];
            this.ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)this.Columns["Summary"];
            this.ColumnAccessPathParserResult = (BcfColumn<AccessPathParserResult, ProjectColumnOptions>)this.Columns["AccessPathParserResult"];
            this.ColumnSuppressAvoidableCircularReferenceValidation = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["SuppressAvoidableCircularReferenceValidation"];
            this.ColumnTablePosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["TablePosition"];
            this.ColumnTableName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["TableName"];
            this.ColumnColumnPosition = (BcfColumn<int, ProjectColumnOptions>)this.Columns["ColumnPosition"];
            this.ColumnColumnName = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ColumnName"];
            this.ColumnValueExpression = (BcfColumn<BcfDefaultValueExpression, ProjectColumnOptions>)this.Columns["ValueExpression"];
            this.ColumnSourceColumnTypeAlt = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["SourceColumnTypeAlt"];
            this.ColumnSourceColumnTypeAltCsCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["SourceColumnTypeAltCsCode"];
            this.ColumnInitWithFallback = (BcfColumn<bool, ProjectColumnOptions>)this.Columns["InitWithFallback"];
            this.ColumnParameterType = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["ParameterType"];
            this.ColumnParameterTypeCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterTypeCode"];
            this.ColumnParameterTypeMan = (BcfColumn<BcfType, ProjectColumnOptions>)this.Columns["ParameterTypeMan"];
            this.ColumnParameterTypeManCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterTypeManCode"];
            this.ColumnFunctionCsCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["FunctionCsCode"];
            this.ColumnFunctionExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)this.Columns["FunctionExpression"];
            this.ColumnParameterAccessPathCode = (BcfColumn<string, ProjectColumnOptions>)this.Columns["ParameterAccessPathCode"];
        }

        /// <summary>
        /// Construction is left to the builder; the column handles stay unset until
        /// InitializeSchemaProperties is called.
        /// </summary>
        protected internal ParameterTable(BcfTableBuilder builder) : base(builder)
        {
        }


        /// <summary>
        /// Override of the base table's row factory, so rows come back as the concrete ParameterRow
        /// type.
        /// </summary>
        protected override ParameterRow CreateRow(BcfRowBuilder builder)
        {
            return new ParameterRow(builder);
        }

        /// <summary>
        /// Looks the key up in the primary-key index; Load treats a null result as a missing row.
        /// </summary>
        public ParameterRow FindByPrimaryKey(System.Guid parameterId)
        {
            return (ParameterRow)this.PrimaryKey.Find(parameterId);
        }


        /// <summary>
        /// Upserts a poco: an existing row with the same ParameterId is updated in place and
        /// returned, otherwise a new row is added, so loading the same poco twice leaves one row.
        /// </summary>
        public ParameterRow Load(IParameterPoco source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            var row = this.FindByPrimaryKey(source.ParameterId);

            if (row == null)
            {
                return this.AddNewRow(source); 
            }

            row.UpdateRow(source);

            return row;
        }



        /// <summary>
        /// Builds, fills and attaches a new row; unlike Load it does not check for an existing
        /// ParameterId first.
        /// </summary>
        public ParameterRow AddNewRow(IParameterPoco source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            var newRow = this.CreateNewRow(false);

            // Seeds these cells from their column's sequence or default value before the poco is
            // applied, so UpdateRow overwrites any of them that it writes.
            newRow.Cells[this.ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnPosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnAccessPathString].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnAccessToMany].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnAccessPathParserResult].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnTablePosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnTableName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnColumnPosition].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnColumnName].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnValueExpression].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnSourceColumnTypeAlt].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnSourceColumnTypeAltCsCode].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnInitWithFallback].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnParameterType].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnParameterTypeCode].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnParameterTypeMan].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnFunctionExpression].SetNextFromSequenceOrDefaultValue();
            newRow.Cells[this.ColumnParameterAccessPathCode].SetNextFromSequenceOrDefaultValue();

            // Fills the row from the poco while it is still detached from the table.
            newRow.UpdateRow(source);

            // Attaches the row only after it is filled, so the table first sees it with the poco's
            // values in place.
            newRow.AddToTable();

            return newRow;
		}

    }

}
