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
    ///     Provides a strongly-typed data table for the TableOption table in the Project database.
    /// </summary>
    public partial class TableOptionTable : EditorTableBase<TableOptionRow,  ProjectTableOptions>
    {
        #region Properties, Indexers

        /// <summary>
        ///     Gets the parent <see cref="ProjectDataSet" /> for this
        ///     <see cref="TableOptionTable" />.
        /// </summary>
        public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        /// <summary>
        ///     The <see cref="TableOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnTableId { get; private set; }

        /// <summary>
        ///     The <see cref="TableOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<System.Guid,ProjectColumnOptions> ColumnTableOptionsPropertyId { get; private set; }

        /// <summary>
        ///     The <see cref="TableOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnValueCode { get; private set; }

        /// <summary>
        ///     The <see cref="TableOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions> ColumnValueExpression { get; private set; }

        /// <summary>
        ///     The <see cref="TableOptionRow" /> <see cref="BcfColumn&lt;T,&gt;" /> object.
        /// </summary>
        public BcfColumn<string,ProjectColumnOptions> ColumnValueTypeCode { get; private set; }


        #endregion

        #region Constructor

        /// <summary>
        ///     Constructs a new <see cref="TableOptionTable" /> object.
        /// </summary>
        protected internal TableOptionTable(BcfTableBuilder builder) : base(builder) { }

        /// <summary>
        ///     Searches for a data row by primary key column values and returns a reference object that is bound to the row.
        /// </summary>
        public TableOptionRow FindByPrimaryKey(System.Guid tableId,System.Guid tableOptionsPropertyId)
        {
            // The key is composite, made of table id and option property id, so each table holds
            // at most one value per option property.
            return (TableOptionRow)PrimaryKey.Find(tableId,tableOptionsPropertyId);
        }

        /// <summary>
        ///     Loads a reference object with the same primary key column values as the given POCO, creating a new data row if one could
        ///     not be found.
        /// </summary>
        public TableOptionRow Load(ITableOptionPoco source)
        {
            // A null source is rejected before any lookup, so no row is searched for or created.
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // Both key parts come from the POCO. A row matching only one of them counts as not
            // found.
            var row = FindByPrimaryKey(source.TableId,source.TableOptionsPropertyId);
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
        public TableOptionRow AddNewRow(ITableOptionPoco source)
        {
            if (source == null ) throw new System.ArgumentNullException(nameof(source));
            // The new row is created detached, so defaults can be set before it joins the table.
            var dataRow = ((BcfTable<TableOptionRow>)this).CreateNewRow(false);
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
        ///     Creates a new <see cref="TableOptionRow" /> object from the given builder.
        /// </summary>
        protected override TableOptionRow CreateRow(BcfRowBuilder builder)
        {
            return new TableOptionRow(builder);
        }

        #endregion

        /// <summary>
        /// Column lookups are by schema name, with casts that must match the declared types. Call
        /// this before any column property is used.
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            ColumnTableId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["TableId"];
            ColumnTableOptionsPropertyId = (BcfColumn<System.Guid,ProjectColumnOptions>) Columns["TableOptionsPropertyId"];
            ColumnValueCode = (BcfColumn<string,ProjectColumnOptions>) Columns["ValueCode"];
            ColumnValueExpression = (BcfColumn<BcfDefaultValueExpression,ProjectColumnOptions>) Columns["ValueExpression"];
            ColumnValueTypeCode = (BcfColumn<string,ProjectColumnOptions>) Columns["ValueTypeCode"];
        }
        
    }
}
