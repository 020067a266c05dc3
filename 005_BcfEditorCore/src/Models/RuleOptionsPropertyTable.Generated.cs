using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using System;
using System.Linq;
using MelbeBex;
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantNameQualifier

namespace BcfEditor.Core.Models
{
    /// <summary>
    ///     Provides a strongly-typed data table for the RuleOptionsProperty table in the Project database.
    /// </summary>
    public partial class RuleOptionsPropertyTable : EditorTableBase<RuleOptionsPropertyRow,  ProjectTableOptions>
    {
        #region Properties, Indexers

        /// <summary>
        ///     Gets the parent <see cref="ProjectDataSet" /> for this
        ///     <see cref="RuleOptionsPropertyTable" />.
        /// </summary>
        public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnRuleOptionsPropertyId { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnDataSetId { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnName { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnIncompleteTypeCode { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<BcfType,ProjectColumnOptions> ColumnIncompleteType { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnDefaultValueCode { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions> ColumnDefaultValueExpression { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<int,ProjectColumnOptions> ColumnPosition { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<int,ProjectColumnOptions> ColumnIntSequence { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnNameFirstLowerCase { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnNameFirstUpperCase { get; private set; }

        /// <summary>
        ///     The <see cref="RuleOptionsPropertyRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnSummary { get; private set; }


        #endregion

        #region Constructor

        /// <summary>
        ///     Constructs a new <see cref="RuleOptionsPropertyTable" /> object.
        /// </summary>
        protected internal RuleOptionsPropertyTable(BcfTableBuilder builder) : base(builder) { }

        /// <summary>
        ///     Searches for a data row by primary key column values and returns a reference object that is bound to the row.
        /// </summary>
        public RuleOptionsPropertyRow FindByPrimaryKey(System.Guid ruleOptionsPropertyId)
        {
            // The key is the single Guid column RuleOptionsPropertyId. The cast returns null when
            // no row matches, which Load relies on.
            return (RuleOptionsPropertyRow)PrimaryKey.Find(ruleOptionsPropertyId);
        }

        /// <summary>
        ///     Loads a reference object with the same primary key column values as the given POCO, creating a new data row if one could
        ///     not be found.
        /// </summary>
        public RuleOptionsPropertyRow Load(IRuleOptionsPropertyPoco source)
        {
            // A null source is rejected before any lookup, so no row is searched for or created.
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // This is an upsert keyed only on the POCO's id. Other fields never decide whether a
            // row is reused.
            var row = FindByPrimaryKey(source.RuleOptionsPropertyId);
            if ( row == null )
            {
                // A missing key means a new row filled from the source. Callers get a row back in
                // both branches.
                return AddNewRow(source);
            }
            // An existing row is overwritten in place from the source, and its identity stays the
            // same.
            row.UpdateRow(source);
            return row;
        }

        /// <summary>
        ///     Instantiates a new row object, adds it to the table, updates the member properties to match the provided POCO values,
        ///     and returns the new row.
        /// </summary>
        public RuleOptionsPropertyRow AddNewRow(IRuleOptionsPropertyPoco source)
        {
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // The new row is created detached, so its defaults can be set before it joins the
            // table.
            var dataRow = ((BcfTable<RuleOptionsPropertyRow>)this).CreateNewRow(false);
            // Defaults are set only on these six cells, before UpdateRow. Any value the source
            // supplies then overwrites them.
            dataRow.Cells[ColumnIncompleteType].SetNextFromSequenceOrDefaultValue();
            dataRow.Cells[ColumnDefaultValueExpression].SetNextFromSequenceOrDefaultValue();
            // Position and IntSequence may draw from a column sequence here, so each added row can
            // get the next number.
            dataRow.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
            dataRow.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            dataRow.Cells[ColumnNameFirstLowerCase].SetNextFromSequenceOrDefaultValue();
            dataRow.Cells[ColumnNameFirstUpperCase].SetNextFromSequenceOrDefaultValue();
            // UpdateRow has to run before AddToTable so the row is complete, key included, when
            // the table indexes it.
            dataRow.UpdateRow(source);
            // Adding to the table comes last. If UpdateRow throws, the half-built row never enters
            // the table.
            dataRow.AddToTable();
            return dataRow;
        }


        /// <summary>
        ///     Creates a new <see cref="RuleOptionsPropertyRow" /> object from the given builder.
        /// </summary>
        protected override RuleOptionsPropertyRow CreateRow(BcfRowBuilder builder)
        {
            return new RuleOptionsPropertyRow(builder);
        }

        #endregion

        /// <summary>
        /// Column lookups are by schema name, and each cast must match the column's declared type.
        /// Call this after the schema is built and before any column property is used, since they
        /// stay null until then.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            // A missing name or a mismatched type fails here, at initialisation, rather than at
            // first use.
            ColumnRuleOptionsPropertyId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["RuleOptionsPropertyId"];
            ColumnDataSetId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["DataSetId"];
            ColumnName = (BcfColumn<string,ProjectColumnOptions>) Columns["Name"];
            ColumnIncompleteTypeCode = (BcfColumn<string,ProjectColumnOptions>) Columns["IncompleteTypeCode"];
            ColumnIncompleteType = (BcfColumn<BcfType,ProjectColumnOptions>) Columns["IncompleteType"];
            ColumnDefaultValueCode = (BcfColumn<string,ProjectColumnOptions>) Columns["DefaultValueCode"];
            ColumnDefaultValueExpression = (BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions>) Columns["DefaultValueExpression"];
            ColumnPosition = (BcfColumn<int,ProjectColumnOptions>) Columns["Position"];
            ColumnIntSequence = (BcfColumn<int,ProjectColumnOptions>) Columns["IntSequence"];
            ColumnNameFirstLowerCase = (BcfColumn<string,ProjectColumnOptions>) Columns["NameFirstLowerCase"];
            ColumnNameFirstUpperCase = (BcfColumn<string,ProjectColumnOptions>) Columns["NameFirstUpperCase"];
            ColumnSummary = (BcfColumn<string,ProjectColumnOptions>) Columns["Summary"];
        }
        
    }
}
