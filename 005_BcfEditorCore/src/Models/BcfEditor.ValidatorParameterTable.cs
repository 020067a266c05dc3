/*
 * Typed table proxy for validator parameters. It caches one BcfColumn per schema column, exposes
 * the hosting ProjectDataSet, creates ValidatorParameterRow instances for the builder, and lists
 * its rows in editor order. InitializeSchemaProperties must run before any row accessor is used,
 * because every typed row property finds its column through these cached properties. GetRowsSorted
 * orders parameters by their table's position, then their validator's, then their own, following
 * each row's parent links.
 */
using System.Collections.Generic;
using System.Linq;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Proxy class around generic typed <see cref="BcfTable"/>
    /// that represents a table: ValidatorParameters
    /// </summary>
    public class ValidatorParameterTable : EditorTableBase<ValidatorParameterRow>
    {

        #region FUNCTIONAL METHODS   
        /// <summary>
        /// The sort keys come from two parent hops, ValidatorParametersInValidatorRow and then
        /// ValidatorsInTableRow, so every row needs both parents linked. Example: rows (table 1,
        /// validator 0, parameter 2) and (table 0, validator 5, parameter 0) come out with the
        /// second first, because the table position decides before the others. The query is
        /// deferred and runs again on each enumeration, so it picks up positions changed in
        /// between.
        /// </summary>
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            return
                from r in (this).AsEnumerable()
                orderby r.ValidatorParametersInValidatorRow.ValidatorsInTableRow.Position
                           , r.ValidatorParametersInValidatorRow.Position
                           , r.Position
                select r;
        }
        #endregion


        #region CONSTRUCTION AND INITIALIZATION
        /// <summary>
        /// Get a typed hosting dataset.
        /// </summary>
        public ProjectDataSet ProjectDataSet 
        {
            get
            {
                // Casts the base DataSet to ProjectDataSet. Row relation accessors reach their
                // relation objects through this property, so the table must be hosted in a
                // ProjectDataSet.
                return (ProjectDataSet) base.DataSet;
            }
        }
    
        /// <summary>
        /// Typed column accessors
        /// </summary>
        public BcfColumn ColumnValidatorParameterId
        { get; private set; }

        /// <summary>
        /// These setters are private, and InitializeSchemaProperties is the only code that assigns
        /// them; until it runs they stay null.
        /// </summary>
        public BcfColumn ColumnValidatorId
        { get; private set; }

        public BcfColumn ColumnName
        { get; private set; }

        public BcfColumn ColumnIntSequence
        { get; private set; }

        public BcfColumn ColumnPosition
        { get; private set; }

        public BcfColumn ColumnAccessPathString
        { get; private set; }

        public BcfColumn ColumnValueString
        { get; private set; }

        public BcfColumn ColumnSourceColumnId
        { get; private set; }

        public BcfColumn ColumnAccessToMany
        { get; private set; }

        public BcfColumn ColumnSourceColumnType
        { get; private set; }

        public BcfColumn ColumnSourceColumnTypeCsCode
        { get; private set; }

        public BcfColumn ColumnTagCells
        { get; private set; }

        public BcfColumn ColumnParameterType
        { get; private set; }

        public BcfColumn ColumnParameterTypeCsCode
        { get; private set; }

        public BcfColumn ColumnAccessPathMan
        { get; private set; }

        public BcfColumn ColumnSummary
        { get; private set; }

        public BcfColumn ColumnSortedBehaviorSequences
        { get; private set; }

        public BcfColumn ColumnAccessPathParserResult
        { get; private set; }

        public BcfColumn ColumnIsMandatory
        { get; private set; }

        public BcfColumn ColumnDefaultValueDefinitionCount
        { get; private set; }

        public BcfColumn ColumnTablePosition
        { get; private set; }

        public BcfColumn ColumnTableName
        { get; private set; }

        public BcfColumn ColumnValidatorPosition
        { get; private set; }

        public BcfColumn ColumnValidatorName
        { get; private set; }

        /// <summary>
        /// Must initialize all additional fields in the constructor
        /// </summary>
        internal void InitializeSchemaProperties()
        {
        
            // Each lookup is by exact column name. The names must match the schema the builder
            // created, because the typed row properties have no other way to find their column.
            this.ColumnValidatorParameterId = this.Columns["ValidatorParameterId"];
            this.ColumnValidatorId = this.Columns["ValidatorId"];
            this.ColumnName = this.Columns["Name"];
            this.ColumnIntSequence = this.Columns["IntSequence"];
            this.ColumnPosition = this.Columns["Position"];
            this.ColumnAccessPathString = this.Columns["AccessPathString"];
            this.ColumnValueString = this.Columns["ValueString"];
            this.ColumnSourceColumnId = this.Columns["SourceColumnId"];
            this.ColumnAccessToMany = this.Columns["AccessToMany"];
            this.ColumnSourceColumnType = this.Columns["SourceColumnType"];
            this.ColumnSourceColumnTypeCsCode = this.Columns["SourceColumnTypeCsCode"];
            this.ColumnTagCells = this.Columns["TagCells"];
            this.ColumnParameterType = this.Columns["ParameterType"];
            this.ColumnParameterTypeCsCode = this.Columns["ParameterTypeCsCode"];
            this.ColumnAccessPathMan = this.Columns["AccessPathMan"];
            this.ColumnSummary = this.Columns["Summary"];
            this.ColumnSortedBehaviorSequences = this.Columns["SortedBehaviorSequences"];
            this.ColumnAccessPathParserResult = this.Columns["AccessPathParserResult"];
            this.ColumnIsMandatory = this.Columns["IsMandatory"];
            this.ColumnDefaultValueDefinitionCount = this.Columns["DefaultValueDefinitionCount"];
            this.ColumnTablePosition = this.Columns["TablePosition"];
            this.ColumnTableName = this.Columns["TableName"];
            this.ColumnValidatorPosition = this.Columns["ValidatorPosition"];
            this.ColumnValidatorName = this.Columns["ValidatorName"];
        
        }
        
        /// <summary>
        /// Internal contructor: use <see cref="MelbeBex.BusinessModel.BcfTableBuilder"/>; do not use manually.
        /// </summary>
        protected internal ValidatorParameterTable(BcfTableBuilder builder) : base(builder) 
        {
        }

        /// <summary>
        /// Method called by <see cref="MelbeBex.BusinessModel.BcfTableBuilder"/> upon table creation;
        /// do not use manually.
        /// </summary>
        protected override ValidatorParameterRow CreateRow(BcfRowBuilder builder)
        {
            // Factory used by the builder. Because of it, every row in this table is a
            // ValidatorParameterRow, which is what lets rows of this table be cast to that type.
            return new ValidatorParameterRow(builder);
        }
        #endregion

    }

}
