using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;
using Microsoft.CodeAnalysis;

namespace BcfEditor.Core.Models
{
    public partial class ParameterRow : EditorRowBase, IParameterRow
    {
        /// <summary>
        /// Picks the setup class for a parameter. With no source column it is a value setup when
        /// FunctionCsCode is blank, a computed function setup for a ParameterRow with code, and a
        /// computed rule setup for other IParameterRow implementations with code. With a source
        /// column it is a linked setup.
        /// </summary>
        public static BcfType GetParameterSetupType(BcfProject ctx, IParameterRow p)
        {
            var parameterType = GetCodeGenType(p);

            if (p.SourceColumnRow == null)
            {
                if (string.IsNullOrWhiteSpace(p.FunctionCsCode))
                    return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(BcfValueParameterSetup<>).FullName).Construct(parameterType));

                if (p is ParameterRow)
                    return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(BcfComputedFunctionParameterSetup<>).FullName).Construct(parameterType));

                return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(BcfComputedRuleParameterSetup<>).FullName).Construct(parameterType));
            }

            // When the code-gen type equals the source column type (to-many or no relation steps),
            // the plain linked setup is used; otherwise the nullable linked setup is built over
            // the non-nullable source column type.
            if (parameterType.Equals(p.SourceColumnRow.PropertyType.TypeSymbol))
                return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(BcfLinkedParameterSetup<>).FullName).Construct(parameterType));
            
            return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(BcfNullableLinkedParameterSetup<>).FullName).Construct(p.SourceColumnRow.PropertyType.TypeSymbol));
        }
        
        /// <summary>
        /// Returns IBcfParameter&lt;T&gt; in every branch; only T differs. For a linked parameter
        /// reached through to-one steps, T is the nullable form of the source column type.
        /// </summary>
        public static BcfType GetParameterType(BcfProject ctx, IParameterRow p)
        {
            var parameterType = GetCodeGenType(p);
            
            if (p.SourceColumnRow == null)
            {
                // Both the value and the computed branch give the same type here, unlike
                // GetParameterSetupType.
                if (string.IsNullOrWhiteSpace(p.FunctionCsCode))
                    return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(IBcfParameter<>).FullName).Construct(parameterType));

                return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(IBcfParameter<>).FullName).Construct(parameterType));
            }

            if (parameterType.Equals(p.SourceColumnRow.PropertyType.TypeSymbol))
                return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(IBcfParameter<>).FullName).Construct(parameterType));
            
            
            return ctx.CompileOpenGenericType(ctx.Compilation.GetTypeByMetadataName(typeof(IBcfParameter<>).FullName)
                .Construct(p.SourceColumnRow.PropertyType.MakeNullable().TypeSymbol));

        }


        /// <summary>
        /// Without a source column, the declared ParameterType is used. A linked parameter keeps
        /// the source column type when it goes to-many or has no steps, and becomes nullable when
        /// it follows at least one to-one step, because that step can find no row. For example, an
        /// int column reached through one to-one step gives int?, and with no steps gives int.
        /// </summary>
        private static ITypeSymbol GetCodeGenType(IParameterRow p)
        {
            if (p.SourceColumnRow == null)
                return p.ParameterType.TypeSymbol;

            //many parameters are non-nullable value types
            if (p.AccessToMany || p.RelationStepRowArray.Length == 0)
                return p.SourceColumnRow.PropertyType.TypeSymbol;

            return p.SourceColumnRow.PropertyType.MakeNullable().TypeSymbol;
        }

        /// <summary>
        /// Self reference is legal only when the parameter links to its own owner column with no
        /// relation steps; a null parser step list counts as zero steps.
        /// </summary>
        public bool IsLegalSelfReference()
        {
            if (SourceColumnRow == null)
                return false;

            // Compares row references, not id values.
            if (SourceColumnRow != ColumnRow)
                return false;

            return (AccessPathParserResult.RelationSteps?.Count ?? 0) == 0;
        }


        public override string ToUiName()
        {
            return $"Parameter \"{Name}\" of {ColumnRow.ToUiName()}";
        }


        /// <summary>
        /// Always false for parameters.
        /// </summary>
        public bool TagCells => false;

        public bool ConcatValue { get; set; }


        /// <summary>
        /// Reading this throws when ColumnRow is null, since the getter dereferences it.
        /// </summary>
        [CanBeNull]
        public TableRow TableRow => ColumnRow.TableRow;
        /// <summary>
        /// Takes a new array copy each call, so hold it in a local rather than calling repeatedly.
        /// </summary>
        public BcfRow[] RelationStepRowArray => RelationStepRows.ToArray();
        /// <summary>
        /// Yields this row first, then its relation steps, so the parent row comes before its
        /// children when cloned.
        /// </summary>
        public IEnumerable<BcfRow> WithClonableChildRows() => new BcfRow[] { this }.AsEnumerable().Concat(RelationStepRows);
    }


    public partial class ParameterRow
    {
        protected internal ParameterRow(global::MelbeBex.BusinessModel.BcfRowBuilder builder) : base(builder) { }
                
        /// <summary>
        /// The cast assumes the row always lives in a ParameterTable.
        /// </summary>
        [JetBrains.Annotations.NotNull]
		public global::BcfEditor.Core.Models.ParameterTable Table => ((global::BcfEditor.Core.Models.ParameterTable)base.Table);
		
		/// <summary>
		/// Gets the <see cref="global::System.Guid">Guid</see> value of the ParameterId column for this row.
		/// </summary>
        [Description("Primary Key, not-Null")]
		public System.Guid ParameterId
		{
			get { return base.GetValue(Table.ColumnParameterId); }
		}
        
        /// <summary>
		/// Gets or sets the <see cref="global::System.Guid">Guid</see> value of the ColumnId column for this row.
		/// </summary>
        [Description(@"Originating column - foreign key to Column.ColumnId -- Column must be from the table this parameter
is in, or the table of a parent parameter (following access paths), or a subtable
of any of that.")]
		public System.Guid ColumnId
		{
			get { return base.GetValue(Table.ColumnColumnId); }
			set { base.SetValue(Table.ColumnColumnId, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the Name column for this row.
        /// </summary>
        [Description("The name of the parameter - unique within its owner column.")]
        public string Name
		{
			get { return base.GetValue(Table.ColumnName); }
			set { base.SetValue(Table.ColumnName, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the IntSequence column for this row.
        /// </summary>
        [Description("Computed property, loaded from DB for faster loading time")]
        public int IntSequence
		{
			get { return base.GetValue(Table.ColumnIntSequence); }
			set { base.SetValue(Table.ColumnIntSequence, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the Position column for this row.
        /// </summary>
        public int Position
		{
			get { return base.GetValue(Table.ColumnPosition); }
			set { base.SetValue(Table.ColumnPosition, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the AccessPathString column for this row.
        /// </summary>
        [Description(@"Full access path from the original column. For example:
ChildColumns/UnitType.Name
Once per row, the last element may be of numeric type (in the example, String), the others must be relations.")]
        public string AccessPathString
		{
			get { return base.GetValue(Table.ColumnAccessPathString); }
			set { base.SetValue(Table.ColumnAccessPathString, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the ValueString column for this row.
        /// </summary>
        [Description(@"The value of this parameter. Currently only this value is supported. Must fit the PropertyType of
OriginColumn. To validate, parse as the opposite of FormatAsCsLiteral")]
        public string ValueString
		{
			get { return base.GetValue(Table.ColumnValueString); }
			set { base.SetValue(Table.ColumnValueString, value); }
		}
        
        /// <summary>
        /// Gets or sets the <see cref="global::System.Guid">Guid</see> value of the SourceColumnId column for this row.
        /// </summary>
        [Description(@"If not null, the value is the right hand side of a link. Link parameters must be the last parameter in
their path. The matching left hand side may be found by navigating the declared path. There may be zero, one, or more
elements along this path. After following the full path, the target column is established through the SourceColumnId.
There are two types of link parameters: IsEqualityTest true and false")]
		public System.Guid? SourceColumnId
		{
			get { return base.GetValue(Table.ColumnSourceColumnId); }
			set { base.SetValue(Table.ColumnSourceColumnId, value); }
		}
        
        /// <summary>
        /// Returns true if an accessor that fits this path may be found.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public bool AccessToMany
		{
			get { return base.GetValue(Table.ColumnAccessToMany); }
		}
        
        /// <summary>
        /// Gets or sets the value of the AccessPathMan column for this row.
        /// </summary>
        [Description(@"Manual override for ParameterAccessPathString. empty, not null.")]
        public string AccessPathMan
		{
			get { return base.GetValue(Table.ColumnAccessPathMan); }
			set { base.SetValue(Table.ColumnAccessPathMan, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the Summary column for this row.
        /// </summary>
        [Description(@"Please write a useful description, especially when Name is not sufficient for identifiying the
purpose and applicability of this parameter.")]
        public string Summary
		{
			get { return base.GetValue(Table.ColumnSummary); }
			set { base.SetValue(Table.ColumnSummary, value); }
		}
        
        /// <summary>
        /// Gets the value of the AccessPathParserResult column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public BcfEditor.Core.Types.AccessPathParserResult AccessPathParserResult
		{
			get { return base.GetValue(Table.ColumnAccessPathParserResult); }
		}
        
        /// <summary>
        /// Gets or sets the value of the SuppressAvoidableCircularReferenceValidation column for this row.
        /// </summary>
        [Description(@"If this parameter is suppressed from the graph view, when it is involved in a circular reference
validation result the presence of this parameter in path will be suppressed. It may be advisible to suppress validation
results when a circular reference may easily be avoided by alternative use of the data, for example the use of SparkLib
instead of ToAmount, or input of ""LevelUp"" separately.")]
        public bool SuppressAvoidableCircularReferenceValidation
		{
			get { return base.GetValue(Table.ColumnSuppressAvoidableCircularReferenceValidation); }
			set { base.SetValue(Table.ColumnSuppressAvoidableCircularReferenceValidation, value); }
		}
        
        /// <summary>
        /// Gets the value of the TablePosition column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public int TablePosition
		{
			get { return base.GetValue(Table.ColumnTablePosition); }
		}
        
        /// <summary>
        /// Gets the value of the TableName column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public string TableName
		{
			get { return base.GetValue(Table.ColumnTableName); }
		}
        
        /// <summary>
        /// Gets the value of the ColumnPosition column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public int ColumnPosition
		{
			get { return base.GetValue(Table.ColumnColumnPosition); }
		}
        
        /// <summary>
        /// Gets the value of the ColumnName column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public string ColumnName
		{
			get { return base.GetValue(Table.ColumnColumnName); }
		}
        
        /// <summary>
        /// Gets the value of the ValueExpression column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public BcfEditor.Core.Types.BcfDefaultValueExpression ValueExpression
		{
			get { return base.GetValue(Table.ColumnValueExpression); }
		}
        
		/// <summary>
		/// Gets the value of the SourceColumnTypeAlt column for this row.
		/// </summary>
        [Description("Computed by DataEditor model")]
		public BcfEditor.Core.Types.BcfType SourceColumnTypeAlt
		{
			get { return base.GetValue(Table.ColumnSourceColumnTypeAlt); }
		}
        
        /// <summary>
        /// Gets the value of the SourceColumnTypeAltCsCode column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public string SourceColumnTypeAltCsCode
		{
			get { return base.GetValue(Table.ColumnSourceColumnTypeAltCsCode); }
		}
        
        /// <summary>
        /// Gets the value of the InitWithFallback column for this row.
        /// </summary>
        [Description(@"Alternative property type to be used for the variable that fetches the property value. The final
value is null coalesce with the default of ParameterType (null value or throw).")]
        public bool InitWithFallback
		{
			get { return base.GetValue(Table.ColumnInitWithFallback); }
		}
        
        /// <summary>
        /// Gets the value of the ParameterType column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public BcfEditor.Core.Types.BcfType ParameterType
		{
			get { return base.GetValue(Table.ColumnParameterType); }
		}

		/// <summary>
		/// Gets or sets the value of the ParameterTypeCode column for this row.
		/// </summary>
		[Description(@"Required only for Computed and Linked parameters, which are two of our three parameter categories
(constant parameter, computed parameter, linked parameter). For a linked parameter, it is the return
type of the linked property. Constant parameter types may be checked (and manually updated) in the
setup class.")]
		public string ParameterTypeCode
		{
			get { return base.GetValue(Table.ColumnParameterTypeCode); }
			set { base.SetValue(Table.ColumnParameterTypeCode, value); }
		}
        
        /// <summary>
        /// Gets the value of the ParameterTypeMan column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public BcfEditor.Core.Types.BcfType ParameterTypeMan
		{
			get { return base.GetValue(Table.ColumnParameterTypeMan); }
		}
        
        /// <summary>
        /// Gets or sets the value of the ParameterTypeManCode column for this row.
        /// </summary>
		[Description(@"Manual override for ParameterTypeCode. Empty minus null.")]
		public string ParameterTypeManCode
		{
			get { return base.GetValue(Table.ColumnParameterTypeManCode); }
			set { base.SetValue(Table.ColumnParameterTypeManCode, value); }
		}
        
        /// <summary>
        /// Gets or sets the value of the FunctionCsCode column for this row.
        /// </summary>
        [Description(@"C# code that computes the value of the parameter. This function only has access to a qualified 
context object with the properties defined by the parameter access path.")]
		public string FunctionCsCode
		{
			get { return base.GetValue(Table.ColumnFunctionCsCode); }
			set { base.SetValue(Table.ColumnFunctionCsCode, value); }
		}

		/// <summary>
		/// Gets the value of the FunctionExpression column for this row.
		/// </summary>
        [Description("Computed by DataEditor model")]
		public BcfEditor.Core.Types.BcfExpression FunctionExpression
		{
			get { return base.GetValue(Table.ColumnFunctionExpression); }
		}
        
        /// <summary>
        /// Gets the value of the ParameterAccessPathCode column for this row.
        /// </summary>
        [Description("Computed by DataEditor model")]
        public string ParameterAccessPathCode
		{
			get { return base.GetValue(Table.ColumnParameterAccessPathCode); }
		}
        
		/// <summary>
		/// Gets the value of the RelationStepRows relation.
		/// </summary>
        [Description("Computed by DataEditor model")]
		public MelbeBex.BusinessModel.BcfChildRelationCell<global::BcfEditor.Core.Models.ParameterRelationStepRow> RelationStepRows
		{
			// Child steps through the ParameterRelationStepsInParameter relation; this needs
			// Table.DataSet to be non-null.
			get { return ((MelbeBex.BusinessModel.BcfChildRelationCell<global::BcfEditor.Core.Models.ParameterRelationStepRow>)(base.GetChildRows(Table.DataSet.ParameterRelationStepsInParameterRelation))); }
		}
		

		/// <summary>
		/// Gets or sets the Column row that this Parameter refers to in the ColumnId column
		/// through the ParametersInColumn relation.
		/// </summary>
		public global::BcfEditor.Core.Models.ColumnRow ColumnRow
		{
			// Parent row through ParametersInColumn, matched on ColumnId; setting it updates the
			// relation link.
			get { return ((global::BcfEditor.Core.Models.ColumnRow)base.GetParentRow(Table.DataSet.ParametersInColumnRelation)); }
			set { base.SetParentRow(Table.DataSet.ParametersInColumnRelation, value); }
		}
        
        /// <summary>
        /// Gets or sets the Column row that this Parameter refers to in the SourceColumnId column
        /// through the ParameterSourcesInColumn relation.
        /// </summary>
        [CanBeNull]
        public global::BcfEditor.Core.Models.ColumnRow SourceColumnRow
        {
            // Null when SourceColumnId is null; a non-null value marks this parameter as linked
            // for the type rules above.
            get { return ((global::BcfEditor.Core.Models.ColumnRow)base.GetParentRow(Table.DataSet.ParameterSourcesInColumnRelation)); }
            set { base.SetParentRow(Table.DataSet.ParameterSourcesInColumnRelation, value); }
        }
        
        #region POCO helpers
            
        /// <summary>
        /// Update this row with the values from the given source
        /// </summary>
        [NotNull] public ParameterRow UpdateRow([NotNull] IParameterPoco source)
        {
			if (source == null)
				throw new ArgumentNullException(nameof(source));
            var t = Table;
            
            
            // Primary key is written first, before the other columns.
            base.SetValue(t.ColumnParameterId, source.ParameterId);
            base.SetValue(t.ColumnColumnId, source.ColumnId);
            base.SetValue(t.ColumnName, source.Name);
            base.SetValue(t.ColumnValueString, source.ValueString);
            base.SetValue(t.ColumnSourceColumnId, source.SourceColumnId);
            base.SetValue(t.ColumnAccessPathMan, source.AccessPathMan);
            base.SetValue(t.ColumnSummary, source.Summary);
            base.SetValue(t.ColumnSuppressAvoidableCircularReferenceValidation, source.SuppressAvoidableCircularReferenceValidation);
            base.SetValue(t.ColumnParameterTypeManCode, source.ParameterTypeManCode);
            base.SetValue(t.ColumnFunctionCsCode, source.FunctionCsCode);
            return this;
		}

		/// <summary>
		/// Create a new POCO from this row
		/// </summary>
		[Pure, NotNull] public TPoco ToPoco<TPoco>() where TPoco : IParameterPoco, new()
		{
			// Goes through UpdatePoco, so the POCO gets the same ten columns that UpdateRow reads,
			// and a round trip keeps just those.
			var t = new TPoco();
			UpdatePoco(t);
		    return t;
		}

		/// <summary>
		/// Update the given POCO with the values from this row
		/// </summary>
		[NotNull] public ParameterRow UpdatePoco([NotNull] IParameterPoco target)
		{
			if (target == null)
				throw new ArgumentNullException(nameof(target));

            var t = Table;            
            // Mirrors UpdateRow column for column; add a new persisted column to both methods, or
            // it is lost on save or load.
            target.ParameterId = base.GetValue(t.ColumnParameterId);
            target.ColumnId = base.GetValue(t.ColumnColumnId);
            target.Name = base.GetValue(t.ColumnName);
            target.ValueString = base.GetValue(t.ColumnValueString);
            target.SourceColumnId = base.GetValue(t.ColumnSourceColumnId);
            target.AccessPathMan = base.GetValue(t.ColumnAccessPathMan);
            target.Summary = base.GetValue(t.ColumnSummary);
            target.SuppressAvoidableCircularReferenceValidation = base.GetValue(t.ColumnSuppressAvoidableCircularReferenceValidation);
            target.ParameterTypeManCode = base.GetValue(t.ColumnParameterTypeManCode);
            target.FunctionCsCode = base.GetValue(t.ColumnFunctionCsCode);
			// Returns this row, not the target, so calls can be chained on the row.
			return this;
		}
				
		#endregion POCO helpers
    }
}
