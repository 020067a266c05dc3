/*
 * Holds the rows for property values attached to dataset behaviors, with typed access to their
 * columns and a fixed display order. The table caches its columns by schema name once
 * InitializeSchemaProperties runs. It creates its own typed rows through CreateRow and reaches the
 * owning ProjectDataSet by casting its base DataSet.
 */
namespace BcfEditor.Core.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel;

    public class DataSetBehaviorPropertyTable : EditorTableBase<DataSetBehaviorPropertyRow>
    {
        /// <summary>
        /// Sorts by the parent behavior's Position first and by the property's own Position second,
        /// so properties stay grouped under their behavior. For example, a property at Position 0
        /// under a behavior at Position 2 comes after a property at Position 5 under a behavior at
        /// Position 1.
        /// </summary>
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            return
                this.AsQueryable().
                    OrderBy      (r => r.PropertiesInDataSetBehaviorRow.Position).
                    ThenBy       (r => r.Position);
        }

        protected internal DataSetBehaviorPropertyTable(BcfTableBuilder builder)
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
        public BcfColumn ColumnDataSetBehaviorPosition { get; private set; }
        public BcfColumn ColumnDataSetBehaviorName { get; private set; }

        /// <summary>
        /// Until this runs, every Column property is null, so anything that reads them gets null.
        /// Each lookup uses the exact schema column name.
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
            this.ColumnDataSetBehaviorPosition = base.Columns["DataSetBehaviorPosition"];
            this.ColumnDataSetBehaviorName = base.Columns["DataSetBehaviorName"];
        }

        /// <summary>
        /// Table-specific row factory, so the rows this table holds are typed
        /// DataSetBehaviorPropertyRow instances.
        /// </summary>
        protected override DataSetBehaviorPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new DataSetBehaviorPropertyRow(builder);
        }
    }
}
