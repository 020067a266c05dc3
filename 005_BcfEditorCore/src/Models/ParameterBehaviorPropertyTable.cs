/*
 * Holds the property values of behaviors attached to parameters, with typed column access and an
 * order that follows the project hierarchy. Columns are cached by schema name in
 * InitializeSchemaProperties, and CreateRow makes every row a ParameterBehaviorPropertyRow. The
 * ordering walks from each property up through its behavior, parameter and column to the table
 * row.
 */
namespace BcfEditor.Core.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel;

    public class ParameterBehaviorPropertyTable : EditorTableBase<ParameterBehaviorPropertyRow>
    {
        /// <summary>
        /// Sorts on five keys, from outermost to innermost: table Position, column Position,
        /// parameter Position, behavior Position, then property Position, so properties group under
        /// their whole ancestor chain. For example, properties under a column at Position 1 of a
        /// table at Position 0 come before any property under a table at Position 1, even if that
        /// table's column is at Position 0. Every row needs its full parent chain set, because each
        /// key navigates it.
        /// </summary>
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            return
                this.AsQueryable().
                    OrderBy      (r => r.PropertiesInParameterBehaviorRow.BehaviorsInParameterRow.ParametersInColumnRow.ColumnsInTableRow.Position).
                    ThenBy       (r => r.PropertiesInParameterBehaviorRow.BehaviorsInParameterRow.ParametersInColumnRow.Position).
                    ThenBy       (r => r.PropertiesInParameterBehaviorRow.BehaviorsInParameterRow.Position).
                    ThenBy       (r => r.PropertiesInParameterBehaviorRow.Position).
                    ThenBy       (r => r.Position);
        }

        protected internal ParameterBehaviorPropertyTable(BcfTableBuilder builder)
            : base(builder)
        {
        }

        public ProjectDataSet ProjectDataSet
        {
            get { return (ProjectDataSet)base.DataSet; }
        }

        public BcfColumn ColumnPropertyId { get; private set; }
        public BcfColumn ColumnBehaviorId { get; private set; }
        public BcfColumn ColumnIntSequence { get; private set; }
        public BcfColumn ColumnPosition { get; private set; }
        public BcfColumn ColumnName { get; private set; }
        public BcfColumn ColumnPropertyType { get; private set; }
        public BcfColumn ColumnPropertyValueString { get; private set; }
        public BcfColumn ColumnPropertyTypeCsCode { get; private set; }
        public BcfColumn ColumnIsMandatory { get; private set; }
        public BcfColumn ColumnTablePosition { get; private set; }
        public BcfColumn ColumnTableName { get; private set; }
        public BcfColumn ColumnColumnPosition { get; private set; }
        public BcfColumn ColumnColumnName { get; private set; }
        public BcfColumn ColumnParameterPosition { get; private set; }
        public BcfColumn ColumnParameterName { get; private set; }
        public BcfColumn ColumnParameterBehaviorPosition { get; private set; }
        public BcfColumn ColumnParameterBehaviorName { get; private set; }

        /// <summary>
        /// Until this runs, all Column properties are null. Each lookup uses the exact schema
        /// column name.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            this.ColumnPropertyId = base.Columns["PropertyId"];
            this.ColumnBehaviorId = base.Columns["BehaviorId"];
            this.ColumnIntSequence = base.Columns["IntSequence"];
            this.ColumnPosition = base.Columns["Position"];
            this.ColumnName = base.Columns["Name"];
            this.ColumnPropertyType = base.Columns["PropertyType"];
            this.ColumnPropertyValueString = base.Columns["PropertyValueString"];
            this.ColumnPropertyTypeCsCode = base.Columns["PropertyTypeCsCode"];
            this.ColumnIsMandatory = base.Columns["IsMandatory"];
            this.ColumnTablePosition = base.Columns["TablePosition"];
            this.ColumnTableName = base.Columns["TableName"];
            this.ColumnColumnPosition = base.Columns["ColumnPosition"];
            this.ColumnColumnName = base.Columns["ColumnName"];
            this.ColumnParameterPosition = base.Columns["ParameterPosition"];
            this.ColumnParameterName = base.Columns["ParameterName"];
            this.ColumnParameterBehaviorPosition = base.Columns["ParameterBehaviorPosition"];
            this.ColumnParameterBehaviorName = base.Columns["ParameterBehaviorName"];
        }

        /// <summary>
        /// Table-specific row factory, so the rows this table holds are typed
        /// ParameterBehaviorPropertyRow instances.
        /// </summary>
        protected override ParameterBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new ParameterBehaviorPropertyRow(builder);
        }
    }
}
