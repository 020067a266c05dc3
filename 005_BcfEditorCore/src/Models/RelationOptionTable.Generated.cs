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
    ///     Provides a strongly-typed data table for the RelationOption table in the Project database.
    /// </summary>
    public partial class RelationOptionTable : EditorTableBase<RelationOptionRow,  ProjectTableOptions>
    {
        #region Properties, Indexers

        /// <summary>
        ///     Gets the parent <see cref="ProjectDataSet" /> for this
        ///     <see cref="RelationOptionTable" />.
        /// </summary>
        public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        /// <summary>
        ///     The <see cref="RelationOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnRelationId { get; private set; }

        /// <summary>
        ///     The <see cref="RelationOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnRelationOptionsPropertyId { get; private set; }

        /// <summary>
        ///     The <see cref="RelationOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnValueCode { get; private set; }

        /// <summary>
        ///     The <see cref="RelationOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions> ColumnValueExpression { get; private set; }

        /// <summary>
        ///     The <see cref="RelationOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnValueTypeCode { get; private set; }


        #endregion

        #region Constructor

        /// <summary>
        ///     Constructs a new <see cref="RelationOptionTable" /> object.
        /// </summary>
        protected internal RelationOptionTable(BcfTableBuilder builder) : base(builder) { }

        /// <summary>
        ///     Searches for a data row by primary key column values and returns a reference object that is bound to the row.
        /// </summary>
        public RelationOptionRow FindByPrimaryKey(System.Guid relationId,System.Guid relationOptionsPropertyId)
        {
            // The key is composite, made of relation id and option property id, so each relation
            // holds at most one value per option property.
            return (RelationOptionRow)PrimaryKey.Find(relationId,relationOptionsPropertyId);
        }

        /// <summary>
        ///     Loads a reference object with the same primary key column values as the given POCO, creating a new data row if one could
        ///     not be found.
        /// </summary>
        public RelationOptionRow Load(IRelationOptionPoco source)
        {
            // A null source is rejected before any lookup, so no row is searched for or created.
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // Both key parts come from the POCO. A row matching only one of them counts as not
            // found.
            var row = FindByPrimaryKey(source.RelationId,source.RelationOptionsPropertyId);
            if ( row == null )
            {
                // A missing pair means a new row filled from the source.
                return AddNewRow(source);
            }
            // An existing row is overwritten in place from the source.
            row.UpdateRow(source);
            return row;
        }

        /// <summary>
        ///     Instantiates a new row object, adds it to the table, updates the member properties to match the provided POCO values,
        ///     and returns the new row.
        /// </summary>
        public RelationOptionRow AddNewRow(IRelationOptionPoco source)
        {
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // The new row is created detached, so defaults can be set before it joins the table.
            var dataRow = ((BcfTable<RelationOptionRow>)this).CreateNewRow(false);
            // Only ValueExpression and ValueTypeCode get defaults. The source's values then
            // overwrite them in UpdateRow.
            dataRow.Cells[ColumnValueExpression].SetNextFromSequenceOrDefaultValue();
            dataRow.Cells[ColumnValueTypeCode].SetNextFromSequenceOrDefaultValue();
            // UpdateRow has to run before AddToTable so both key columns are set when the table
            // indexes the row.
            dataRow.UpdateRow(source);
            dataRow.AddToTable();
            return dataRow;
        }


        /// <summary>
        ///     Creates a new <see cref="RelationOptionRow" /> object from the given builder.
        /// </summary>
        protected override RelationOptionRow CreateRow(BcfRowBuilder builder)
        {
            return new RelationOptionRow(builder);
        }

        #endregion

        /// <summary>
        /// Column lookups are by schema name, with casts that must match the declared types. Call
        /// this before any column property is used.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            ColumnRelationId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["RelationId"];
            ColumnRelationOptionsPropertyId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["RelationOptionsPropertyId"];
            ColumnValueCode = (BcfColumn<string,ProjectColumnOptions>) Columns["ValueCode"];
            ColumnValueExpression = (BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions>) Columns["ValueExpression"];
            ColumnValueTypeCode = (BcfColumn<string,ProjectColumnOptions>) Columns["ValueTypeCode"];
        }
        
    }
}
