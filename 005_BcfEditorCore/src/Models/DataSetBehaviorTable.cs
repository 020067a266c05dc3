/*
 * Holds the behavior rows of all datasets, with typed column access and a display order. Columns
 * are cached by schema name in InitializeSchemaProperties, which must run before rows read their
 * values. CreateRow makes every row a DataSetBehaviorRow.
 */
namespace BcfEditor.Core.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using MelbeBex.BusinessModel;

    public class DataSetBehaviorTable : EditorTableBase<DataSetBehaviorRow>
    {
        /// <summary>
        /// Orders only by the behavior's own Position, not by its dataset, so behaviors from
        /// different datasets that share a Position end up next to each other. Ties keep table
        /// order because OrderBy is stable.
        /// </summary>
        public override IEnumerable<BcfRow> GetRowsSorted()
        {
            return this.OrderBy(r => r.Position);
        }

        protected internal DataSetBehaviorTable(BcfTableBuilder builder)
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

        /// <summary>
        /// Each lookup must use the exact schema name. DataSetBehaviorRow reads its values through
        /// these properties, so they stay null and unusable until this call.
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
        }

        protected override DataSetBehaviorRow CreateRow(BcfRowBuilder builder)
        {
            return new DataSetBehaviorRow(builder);
        }
    }
}
