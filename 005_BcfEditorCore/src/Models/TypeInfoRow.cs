using System;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using Microsoft.CodeAnalysis.Host;
using Microsoft.CodeAnalysis.Text;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// Represents a row in the TypeInfo table
    /// </summary>
    public class TypeInfoRow : EditorRowBase
    {
        /// <summary>
        /// Creates the string to display in user interface controls
        /// </summary>
        public override string ToUiName()
        {
            // The display name is the raw type code, so a row whose TypeCsCode is unset shows
            // whatever that column holds, possibly null.
            return TypeCsCode;
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        protected internal TypeInfoRow(BcfRowBuilder builder) : base(builder) { }


        /// <summary>
        /// Table object this row belongs to
        /// </summary>
        public new TypeInfoTable Table => (TypeInfoTable)base.Table;
        

        /// <summary>
        /// Gets or sets the TypeInfoId column value
        /// </summary>
		public Guid TypeInfoId
        {
            get => GetValue(Table.ColumnTypeInfoId);
            set => SetValue(Table.ColumnTypeInfoId, value);
        }

        /// <summary>
        /// Gets or sets the DataSetId column value
        /// </summary>
		public Guid DataSetId
        {
            get => GetValue(Table.ColumnDataSetId);
            set => SetValue(Table.ColumnDataSetId, value);
        }

        /// <summary>
        /// Gets the Position column value
        /// </summary>
		public int Position => GetValue(Table.ColumnPosition);

        /// <summary>
        /// Gets or sets the IntSequence column value
        /// </summary>
		public int IntSequence
        {
            get => GetValue(Table.ColumnIntSequence);
            set => SetValue(Table.ColumnIntSequence, value);
        }

        /// <summary>
        /// Gets the Data column value
        /// </summary>
        public BcfTypeInfo Data => GetValue(Table.ColumnData);
            

        /// <summary>
        /// Gets or sets the TypeCsCode column value
        /// </summary>
        public string TypeCsCode
        {
            get => GetValue(Table.ColumnTypeCsCode);
            set => SetValue(Table.ColumnTypeCsCode, value);
        }

        /// <summary>
        /// Gets the BcfType column value
        /// </summary>
        public BcfType BcfType => GetValue(Table.ColumnBcfType);
        
            
        /// <summary>
        /// Gets or sets the CanSerialize column value
        /// </summary>
		public bool CanSerialize
        {
            get => GetValue(Table.ColumnCanSerialize);
            set => SetValue(Table.ColumnCanSerialize, value);
        }

        /// <summary>
        /// Gets or sets the CanSerializeMan column value
        /// </summary>
		public bool CanSerializeMan
        {
            get => GetValue(Table.ColumnCanSerializeMan);
            set => SetValue(Table.ColumnCanSerializeMan, value);
        }

        /// <summary>
        /// Gets or sets the CreateSurrogateConverterCsCode column value
        /// </summary>
        public string CreateSurrogateConverterCsCode
        {
            get => GetValue(Table.ColumnCreateSurrogateConverterCsCode);
            set => SetValue(Table.ColumnCreateSurrogateConverterCsCode, value);
        }
            
        /// <summary>
        /// Gets the CreateSurrogateConverterExpression column value
        /// </summary>
        public BcfExpression CreateSurrogateConverterExpression => GetValue(Table.ColumnCreateSurrogateConverterExpression);
            

        /// <summary>
        /// Gets the SurrogateType column value
        /// </summary>
        public BcfType SurrogateType => GetValue(Table.ColumnSurrogateType);
            

        /// <summary>
        /// Gets or sets the parent TypeInfoInDataSetRelation relation data
        /// </summary>
        public DataSetRow DataSetRow
        {
            // The parent is resolved through TypeInfoInDataSetRelation rather than by reading
            // DataSetId directly.
            get => (DataSetRow)GetParentRow(Table.DataSet.TypeInfoInDataSetRelation);
            set => SetParentRow(Table.DataSet.TypeInfoInDataSetRelation, value);
        }
        
        /// <summary>
        /// Copies information from a poco into this row
        /// </summary>
        /// <param name="source">poco to update from</param>
        public TypeInfoRow UpdateRow(ITypeInfoPoco source)
        {
            // The null check comes before the Table lookup so a missing poco fails with
            // ArgumentNullException instead of failing partway through the copy.
            if (source == null) throw new ArgumentNullException(nameof(source));
            
            var table = Table;
            // Only five columns come from the poco. Position, IntSequence, Data, BcfType,
            // CanSerialize, CreateSurrogateConverterExpression and SurrogateType are left as they
            // are, so updating an existing row never resets them. TypeInfoId is written too, which
            // rewrites the primary key value of this row.
            SetValue(table.ColumnTypeInfoId, source.TypeInfoId);
            SetValue(table.ColumnDataSetId, source.DataSetId);
            SetValue(table.ColumnTypeCsCode, source.TypeCsCode);
            SetValue(table.ColumnCanSerializeMan, source.CanSerializeMan);
            SetValue(table.ColumnCreateSurrogateConverterCsCode, source.CreateSurrogateConverterCsCode);
			return this;
        }


        /// <summary>
        /// Copies information from this row into a new poco
        /// </summary>
        public TPoco ToPoco<TPoco>() where TPoco : ITypeInfoPoco, new()
        {
            // The poco must have a parameterless constructor. Its members outside the five copied
            // columns keep their default values.
            var target = new TPoco();
            UpdatePoco(target);
            return target;
        }

        /// <summary>
        /// Copies information from this row into a supplied poco
        /// </summary>
        /// <param name="target">poco to update</param>
        public TypeInfoRow UpdatePoco(ITypeInfoPoco target)
        {
            if (target == null) throw new ArgumentNullException(nameof(target));
            
            var table = Table;
            // This set of columns mirrors UpdateRow exactly. Keep the two methods in step, or a
            // row-to-poco-to-row round trip loses data.
            target.TypeInfoId = GetValue(table.ColumnTypeInfoId);
            target.DataSetId = GetValue(table.ColumnDataSetId);
            target.TypeCsCode = GetValue(table.ColumnTypeCsCode);
            target.CanSerializeMan = GetValue(table.ColumnCanSerializeMan);
            target.CreateSurrogateConverterCsCode = GetValue(table.ColumnCreateSurrogateConverterCsCode);
			// The row is returned, not the poco, so calls can be chained on the row.
			return this;
        }
    }
}
