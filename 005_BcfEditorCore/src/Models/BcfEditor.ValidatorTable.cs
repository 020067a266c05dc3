/*
 * Typed table proxy for validators. It caches one BcfColumn per schema column, exposes the hosting
 * ProjectDataSet, creates ValidatorRow instances for the builder, and lists rows by their owning
 * table's position and then their own. InitializeSchemaProperties has to run before any
 * ValidatorRow property is read, since each of them finds its column through these cached
 * properties.
 */
using System.Collections.Generic;
using System.Linq;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Proxy class around generic typed <see cref="BcfTable"/>
    /// that represents a table: Validators
    /// </summary>
    public class ValidatorTable : EditorTableBase<ValidatorRow>
    {

        #region FUNCTIONAL METHODS   
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            // Orders by the parent table's Position first and the validator's own Position second,
            // so every row must be linked to a table. Example: validators (table 1, pos 0), (table
            // 0, pos 3) and (table 0, pos 1) list as (0, 1), (0, 3), (1, 0). AsQueryable wraps the
            // in-memory rows, so the ordering still runs over objects.
            return
                from r in this.AsQueryable()
                orderby r.ValidatorsInTableRow.Position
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
                // Relation accessors on ValidatorRow reach the validator relations through this
                // cast, so the table must be hosted by a ProjectDataSet.
                return (ProjectDataSet) base.DataSet;
            }
        }
    
        /// <summary>
        /// Typed column accessors
        /// </summary>
        public BcfColumn ColumnValidatorId
        { get; private set; }

        /// <summary>
        /// The private setters mean only InitializeSchemaProperties fills these properties; each
        /// one stays null until it runs.
        /// </summary>
        public BcfColumn ColumnTableId
        { get; private set; }

        public BcfColumn ColumnIntSequence
        { get; private set; }

        public BcfColumn ColumnPosition
        { get; private set; }

        public BcfColumn ColumnSortedParameterSequences
        { get; private set; }

        public BcfColumn ColumnNonUniqueParameterNames
        { get; private set; }

        public BcfColumn ColumnValidatorTypeName
        { get; private set; }

        public BcfColumn ColumnValidatorType
        { get; private set; }

        public BcfColumn ColumnValidatorTypeCsCode
        { get; private set; }

        public BcfColumn ColumnSummary
        { get; private set; }

        public BcfColumn ColumnSortedBehaviorSequences
        { get; private set; }

        public BcfColumn ColumnTaggedColumnNames
        { get; private set; }

        public BcfColumn ColumnAllowComputeParallel
        { get; private set; }

        public BcfColumn ColumnTablePosition
        { get; private set; }

        public BcfColumn ColumnTableName
        { get; private set; }

        /// <summary>
        /// Must initialize all additional fields in the constructor
        /// </summary>
        internal void InitializeSchemaProperties()
        {
        
            // Lookups use exact schema column names; a name that differs from the schema leaves
            // the matching row property without its intended column.
            this.ColumnValidatorId = this.Columns["ValidatorId"];
            this.ColumnTableId = this.Columns["TableId"];
            this.ColumnIntSequence = this.Columns["IntSequence"];
            this.ColumnPosition = this.Columns["Position"];
            this.ColumnSortedParameterSequences = this.Columns["SortedParameterSequences"];
            this.ColumnNonUniqueParameterNames = this.Columns["NonUniqueParameterNames"];
            this.ColumnValidatorTypeName = this.Columns["ValidatorTypeName"];
            this.ColumnValidatorType = this.Columns["ValidatorType"];
            this.ColumnValidatorTypeCsCode = this.Columns["ValidatorTypeCsCode"];
            this.ColumnSummary = this.Columns["Summary"];
            this.ColumnSortedBehaviorSequences = this.Columns["SortedBehaviorSequences"];
            this.ColumnTaggedColumnNames = this.Columns["TaggedColumnNames"];
            this.ColumnAllowComputeParallel = this.Columns["AllowComputeParallel"];
            this.ColumnTablePosition = this.Columns["TablePosition"];
            this.ColumnTableName = this.Columns["TableName"];
        
        }
        
        /// <summary>
        /// Internal contructor: use <see cref="MelbeBex.BusinessModel.BcfTableBuilder"/>; do not use manually.
        /// </summary>
        protected internal ValidatorTable(BcfTableBuilder builder) : base(builder) 
        {
        }

        /// <summary>
        /// Method called by <see cref="MelbeBex.BusinessModel.BcfTableBuilder"/> upon table creation;
        /// do not use manually.
        /// </summary>
        protected override ValidatorRow CreateRow(BcfRowBuilder builder)
        {
            // Factory called by the builder. Because of it, every row of this table is a
            // ValidatorRow, which the casts in the parameter rows and the sorted listing rely on.
            return new ValidatorRow(builder);
        }
        #endregion

    }

}
