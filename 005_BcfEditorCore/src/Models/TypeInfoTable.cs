using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;


namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Represents a table of TypeInfoRow objects
    /// </summary>
    public class TypeInfoTable : EditorTableBase<TypeInfoRow, ProjectTableOptions> 
    {
        /// <summary>
        /// Rows ordered by type code
        /// </summary>
        public override IEnumerable<TypeInfoRow> GetRowsOrdered()
        {
            // OrderBy is stable, so rows with equal TypeCsCode keep table order. With the default
            // string comparer, null codes sort before any text.
            return this.OrderBy(r => r.TypeCsCode);
        }
    
        /// <summary>
        /// Data set this table belongs to
        /// </summary>
        public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;


        /// <summary>
        /// Information about the TypeInfoId column
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnTypeInfoId { get; private set; }

        /// <summary>
        /// Information about the DataSetId column
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnDataSetId { get; private set; }

        /// <summary>
        /// Information about the Position column
        /// </summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnPosition { get; private set; }

        /// <summary>
        /// Information about the IntSequence column
        /// </summary>
        public BcfColumn<int, ProjectColumnOptions> ColumnIntSequence { get; private set; }

        /// <summary>
        /// Information about the Data column
        /// </summary>
        public BcfColumn<BcfTypeInfo, ProjectColumnOptions> ColumnData { get; private set; }

        /// <summary>
        /// Information about the TypeCsCode column
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnTypeCsCode { get; private set; }

        /// <summary>
        /// Information about the BcfType column
        /// </summary>
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnBcfType { get; private set; }

        /// <summary>
        /// Information about the CanSerialize column
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnCanSerialize { get; private set; }
        
        /// <summary>
        /// Information about the CanSerializeMan column
        /// </summary>
        public BcfColumn<bool, ProjectColumnOptions> ColumnCanSerializeMan { get; private set; }

        /// <summary>
        /// Information about the CreateSurrogateConverterCsCode column
        /// </summary>
        public BcfColumn<string, ProjectColumnOptions> ColumnCreateSurrogateConverterCsCode { get; private set; }

        /// <summary>
        /// Information about the CreateSurrogateConverterExpression column
        /// </summary>
        public BcfColumn<BcfExpression, ProjectColumnOptions> ColumnCreateSurrogateConverterExpression { get; private set; }

        /// <summary>
        /// Information about the SurrogateType column
        /// </summary>
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnSurrogateType { get; private set; }

        /// <summary>
        /// Initializes friendly columns
        /// </summary>
        internal void InitializeSchemaProperties()
        {
            // Columns are looked up by name and cast to their typed form. A column whose value
            // type differs from the cast throws InvalidCastException here. Every row property
            // reads these properties, so this must run before any row is accessed; until then they
            // are null.
            ColumnTypeInfoId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["TypeInfoId"];
            ColumnDataSetId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["DataSetId"];
            ColumnPosition = (BcfColumn<int, ProjectColumnOptions>)Columns["Position"];
            ColumnIntSequence = (BcfColumn<int, ProjectColumnOptions>)Columns["IntSequence"];
            ColumnData = (BcfColumn<BcfTypeInfo, ProjectColumnOptions>)Columns["Data"];
            ColumnTypeCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["TypeCsCode"];
            ColumnBcfType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["BcfType"];
            ColumnCanSerialize = (BcfColumn<bool, ProjectColumnOptions>)Columns["CanSerialize"];
            ColumnCanSerializeMan = (BcfColumn<bool, ProjectColumnOptions>)Columns["CanSerializeMan"];
            ColumnCreateSurrogateConverterCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["CreateSurrogateConverterCsCode"];
            ColumnCreateSurrogateConverterExpression = (BcfColumn<BcfExpression, ProjectColumnOptions>)Columns["CreateSurrogateConverterExpression"];
            ColumnSurrogateType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["SurrogateType"];
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        protected internal TypeInfoTable(BcfTableBuilder builder) : base(builder) { }


        /// <summary>
        /// Creates a new TypeInfoRow object
        /// </summary>
        protected override TypeInfoRow CreateRow(BcfRowBuilder builder)
        {
            return new TypeInfoRow(builder);
        }

        /// <summary>
        /// Searches for a row having the supplied PK values
        /// </summary>
        public TypeInfoRow FindByPrimaryKey(Guid typeInfoId)
        {
            // The result is null when no row has this key; Load depends on that to choose between
            // update and insert.
            return (TypeInfoRow)PrimaryKey.Find(typeInfoId);
        }

        /// <summary>
        /// Updates a row with equal PK or adds a new row from source data
        /// </summary>
        public TypeInfoRow Load(ITypeInfoPoco source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // The match is made on TypeInfoId alone. An existing row keeps the columns that the
            // poco does not carry.
            var row = FindByPrimaryKey(source.TypeInfoId);
            if (row == null)
                return AddNewRow(source);
            
            // On an update the sequence columns are not advanced again, so Position and
            // IntSequence stay as first assigned.
            row.UpdateRow(source);
            return row;
        }

        /// <summary>
        /// Copies information from the poco and adds the row (with autonumber computation)
        /// </summary>
        /// <param name="source">poco to update from</param>
        public TypeInfoRow AddNewRow(ITypeInfoPoco source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            
            // The new row is not yet part of the table, so the cells below can be filled before
            // key and constraint handling applies at AddToTable.
            var row = CreateNewRow(false);
            // These seven cells are exactly the columns UpdateRow does not write. Each takes its
            // next sequence value or its column default, so none is left unset when the row is
            // added.
            row.Cells[ColumnPosition].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnIntSequence].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnData].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnBcfType].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnCanSerialize].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnCreateSurrogateConverterExpression].SetNextFromSequenceOrDefaultValue();
            row.Cells[ColumnSurrogateType].SetNextFromSequenceOrDefaultValue();
			// The poco values are applied after the defaults, so the key and the other poco
			// columns are present before the row joins the table.
			row.UpdateRow(source);
            // Adding comes last. If it throws, the half-built row never appears in the table.
            row.AddToTable();
            return row;
        }
    }
}
