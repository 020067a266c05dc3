/*
 * Holds the behavior rows of all parameters, with typed column access and an order that follows
 * the project hierarchy. Columns are cached by schema name in InitializeSchemaProperties, which
 * the ParameterBehaviorRow accessors depend on. CreateRow makes every row a ParameterBehaviorRow.
 */
namespace BcfEditor.Core.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel;

    public class ParameterBehaviorTable : EditorTableBase<ParameterBehaviorRow>
    {
        /// <summary>
        /// Sorts on four keys, from outermost to innermost: the Position of the table owning the
        /// column, of the column owning the parameter, of the parameter, and of the behavior
        /// itself. For example, a behavior at Position 0 under a parameter at Position 2 sorts
        /// after one at Position 3 under a parameter at Position 1 of the same column. Each key
        /// walks the parent chain, so every row needs its parameter, column and table parents set.
        /// </summary>
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            return
                this.AsQueryable().
                    OrderBy      (r => r.BehaviorsInParameterRow.ParametersInColumnRow.ColumnsInTableRow.Position).
                    ThenBy       (r => r.BehaviorsInParameterRow.ParametersInColumnRow.Position).
                    ThenBy       (r => r.BehaviorsInParameterRow.Position).
                    ThenBy       (r => r.Position);
        }

        protected internal ParameterBehaviorTable(BcfTableBuilder builder)
            : base(builder)
        {
        }

        public ProjectDataSet ProjectDataSet
        {
            get { return (ProjectDataSet)base.DataSet; }
        }

        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnDataObjectId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnBehaviorTypeName { get; private set; }
        public BcfColumn ColumnBehaviorType { get; private set; }
        public BcfColumn ColumnBehaviorTypeCsCode { get; private set; }
        public BcfColumn ColumnSummary { get; private set; }
        public BcfColumn ColumnSortedBehaviorPropertySequences { get; private set; }
        public BcfColumn ColumnNonUniqueBehaviorPropertyNames { get; private set; }
        public BcfColumn ColumnFinalBehaviorType { get; private set; }
        public BcfColumn ColumnTablePosition { get; private set; }
        public BcfColumn ColumnTableName { get; private set; }
        public BcfColumn ColumnColumnPosition { get; private set; }
        public BcfColumn ColumnColumnName { get; private set; }
        public BcfColumn ColumnParameterPosition { get; private set; }
        public BcfColumn ColumnParameterName { get; private set; }
        public BcfColumn ColumnIsDefaultValueSource { get; private set; }

        /// <summary>
        /// Every Column property stays null until this runs, and the names must match the schema
        /// exactly. The entries from FinalBehaviorType through IsDefaultValueSource back the
        /// read-only values on ParameterBehaviorRow.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            this.ColumnBehaviorId = base.Columns["BehaviorId"];
            this.ColumnDataObjectId = base.Columns["DataObjectId"];
            this.ColumnIntSequence = base.Columns["IntSequence"];
            this.ColumnPosition = base.Columns["Position"];
            this.ColumnBehaviorTypeName = base.Columns["BehaviorTypeName"];
            this.ColumnBehaviorType = base.Columns["BehaviorType"];
            this.ColumnBehaviorTypeCsCode = base.Columns["BehaviorTypeCsCode"];
            this.ColumnSummary = base.Columns["Summary"];
            this.ColumnSortedBehaviorPropertySequences = base.Columns["SortedBehaviorPropertySequences"];
            this.ColumnNonUniqueBehaviorPropertyNames = base.Columns["NonUniqueBehaviorPropertyNames"];
            this.ColumnFinalBehaviorType = base.Columns["FinalBehaviorType"];
            this.ColumnTablePosition = base.Columns["TablePosition"];
            this.ColumnTableName = base.Columns["TableName"];
            this.ColumnColumnPosition = base.Columns["ColumnPosition"];
            this.ColumnColumnName = base.Columns["ColumnName"];
            this.ColumnParameterPosition = base.Columns["ParameterPosition"];
            this.ColumnParameterName = base.Columns["ParameterName"];
            this.ColumnIsDefaultValueSource = base.Columns["IsDefaultValueSource"];
        }

        /// <summary>
        /// Factory override, so the base table builds ParameterBehaviorRow instances.
        /// </summary>
        protected override ParameterBehaviorRow CreateRow(BcfRowBuilder builder)
        {
            return new ParameterBehaviorRow(builder);
        }
    }
}
