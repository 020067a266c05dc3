/*
 * Defines the serialized form of a whole project: one data-contract array per kind of model row,
 * plus assembly and namespace lists and a minimum editor version. After a project is read,
 * UpdateV4 can be called to carry values from older flags and names onto their newer counterparts
 * on tables, columns, validators and parameters. GetTablesPoco then hands the row arrays out
 * through their interface types as the same array instances, not copies.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos
{
    [DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class AssemblyPoco
	{
		/// <summary>
		/// Name has no EmitDefaultValue setting, so a null name is still written as an element.
		/// </summary>
		[DataMember(Order = 4)]
		public string Name;
	}

	[DataContract(Namespace = "BcfEditor.Models.Pocos")]
	public class ProjectPoco : IProjectTablePocoSource
	{
		/// <summary>
		/// Order sets the element order on write; with EmitDefaultValue false a null array is left
		/// out, and on read a missing element leaves the member null.
		/// </summary>
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public AssemblyPoco[] Assembly;

		[DataMember(Order = 5, EmitDefaultValue = false)]
		public DataSetPoco[] DataSet { get; set; }

		[DataMember(Order = 19, EmitDefaultValue = false)]
		public TablePoco[] Table { get; set; }

		[DataMember(Order = 2, EmitDefaultValue = false)]
		public ColumnPoco[] Column { get; set; }

		[DataMember(Order = 11, EmitDefaultValue = false)]
		public ParameterPoco[] Parameter { get; set; }

		[DataMember(Order = 15, EmitDefaultValue = false)]
		public RelationPoco[] Relation { get; set; }

		[DataMember(Order = 18, EmitDefaultValue = false)]
		public RelationColumnPoco[] RelationColumn { get; set; }

		[DataMember(Order = 22, EmitDefaultValue = false)]
		public ValidatorPoco[] Validator { get; set; }

		[DataMember(Order = 25, EmitDefaultValue = false)]
		public ValidatorParameterPoco[] ValidatorParameter { get; set; }

		[DataMember(Order = 14, EmitDefaultValue = false)]
		public ParameterRelationStepPoco[] ParameterRelationStep { get; set; }

		[DataMember(Order = 28, EmitDefaultValue = false)]
		public ValidatorParameterRelationStepPoco[] ValidatorParameterRelationStep { get; set; }

		[DataMember(Order = 50, EmitDefaultValue = false)]
		public ColumnOptionPoco[] ColumnOption { get; set; }

        /// <summary>
        /// Shares Order 50 with ColumnOption; DataContractSerializer writes members with equal
        /// Order alphabetically by name.
        /// </summary>
        [DataMember(Order = 50, EmitDefaultValue = false)]
        public ColumnOptionsPropertyPoco[] ColumnOptionsProperty { get; set; }

        [DataMember(Order = 51, EmitDefaultValue = false)]
        public TypeInfoPoco[] TypeInfo { get; set; }

        [DataMember(Order = 52, EmitDefaultValue = false)]
        public TableOptionPoco[] TableOption { get; set; }

        [DataMember(Order = 52, EmitDefaultValue = false)]
        public TableOptionsPropertyPoco[] TableOptionsProperty { get; set; }

        [DataMember(Order = 53, EmitDefaultValue = false)]
        public RuleOptionPoco[] RuleOption { get; set; }

        [DataMember(Order = 53, EmitDefaultValue = false)]
        public RuleOptionsPropertyPoco[] RuleOptionsProperty { get; set; }

        [DataMember(Order = 53, EmitDefaultValue = false)]
        public RelationOptionPoco[] RelationOption { get; set; }

        [DataMember(Order = 53, EmitDefaultValue = false)]
        public RelationOptionsPropertyPoco[] RelationOptionsProperty { get; set; }
        /// <summary>
        /// Like Assembly, this field is not passed out by GetTablesPoco.
        /// </summary>
        [DataMember(Order = 10, EmitDefaultValue = false)]
        public NamespacePoco[] Namespace;

		/// <summary>
		/// The large Order puts this element after every other member, and without EmitDefaultValue
		/// false it is written even when null.
		/// </summary>
		[DataMember(Order = 100000)]
		public string MinEditorVersion;

		/// <summary>
		/// Migrates older settings in place: each non-null Omit flag on a table or column becomes
		/// the opposite Add flag, so OmitView true gives AddViewMan false, while a null Omit flag
		/// leaves the Add value as it was. Table, Column, Validator and Parameter must not be null,
		/// because foreach over a null array throws NullReferenceException.
		/// </summary>
		public void UpdateV4()
		{
			foreach (var table in Table)
			{
				if (table.OmitPoco != null)
					table.AddPocoMan = !table.OmitPoco.Value;
				if (table.OmitTableTyping != null)
					table.AddTableMan = !table.OmitTableTyping.Value;
				if (table.OmitView != null)
					table.AddViewMan = !table.OmitView.Value;
			}

			foreach (var column in Column)
			{
				// The old type name is copied only while AltFunction is still null, so a value
				// already set is kept.
				if (column.FunctionTypeName != null && column.AltFunction == null)
					column.AltFunction = column.FunctionTypeName;
				// Only true counts; false or null leave AsyncOption as it was rather than
				// resetting it.
				var b = column.AllowComputeParallel == true;
				if (b)
					column.AsyncOption = BcfAsyncOption.AsyncCpuBound;
				// IsNullOrEmpty treats empty and null alike, so an empty DefaultValueCodeMan is
				// filled too, and an empty DefaultValueString is never copied.
				if (!string.IsNullOrEmpty(column.DefaultValueString) && string.IsNullOrEmpty(column.DefaultValueCodeMan))
					column.DefaultValueCodeMan = column.DefaultValueString;
				if (column.OmitPocoField != null)
					column.AddPoco = !column.OmitPocoField;
				if (column.OmitRowProperty != null)
					column.AddRowProperty = !column.OmitRowProperty;
				if (column.OmitRowViewProperty != null)
					column.AddRowViewProperty = !column.OmitRowViewProperty;
			}

			foreach (var validator in Validator)
			{
				// Same rule as for columns: the old type name fills AltFunction only when
				// AltFunction is null.
				if (validator.ValidatorTypeName != null && validator.AltFunction == null)
					validator.AltFunction = validator.ValidatorTypeName;
				var b = validator.AllowComputeParallel == true;
				if (b)
					validator.AsyncOption = BcfAsyncOption.AsyncCpuBound;
			}

			foreach (var parameter in Parameter)
			{
				// An empty Guid is turned into null, so a missing source column and an empty one
				// end up stored the same way.
				if (parameter.SourceColumnId == null || parameter.SourceColumnId == System.Guid.Empty)
					parameter.SourceColumnId = null;
			}
		}

		/// <summary>
		/// Assigns each array to its out parameter without copying; a null array comes out as null,
		/// and Assembly, Namespace and MinEditorVersion are not handed out.
		/// </summary>
		public void GetTablesPoco(out IEnumerable<IDataSetPoco> dataSetPoco, out IEnumerable<ITablePoco> tablePoco, out IEnumerable<IColumnPoco> columnPoco, out IEnumerable<IParameterPoco> parameterPoco, out IEnumerable<IRelationPoco> relationPoco, out IEnumerable<IRelationColumnPoco> relationColumnPoco, out IEnumerable<IValidatorPoco> validatorPoco, out IEnumerable<IValidatorParameterPoco> validatorParameterPoco, out IEnumerable<IParameterRelationStepPoco> parameterRelationStepPoco, out IEnumerable<IValidatorParameterRelationStepPoco> validatorParameterRelationStepPoco, out IEnumerable<ITypeInfoPoco> typeInfoPoco, out IEnumerable<IColumnOptionsPropertyPoco> columnOptionsPropertyPoco, out IEnumerable<IColumnOptionPoco> columnOptionPoco, out IEnumerable<ITableOptionsPropertyPoco> tableOptionsPropertyPoco, out IEnumerable<ITableOptionPoco> tableOptionPoco, out IEnumerable<IRuleOptionsPropertyPoco> ruleOptionsPropertyPoco, out IEnumerable<IRuleOptionPoco> ruleOptionPoco, out IEnumerable<IRelationOptionsPropertyPoco> relationOptionsPropertyPoco, out IEnumerable<IRelationOptionPoco> relationOptionPoco)
        {
            dataSetPoco = DataSet;
            tablePoco = Table;
            columnPoco = Column;
            parameterPoco = Parameter;
            relationPoco = Relation;
            relationColumnPoco = RelationColumn;
            validatorPoco = Validator;
            validatorParameterPoco = ValidatorParameter;
            parameterRelationStepPoco = ParameterRelationStep;
            validatorParameterRelationStepPoco = ValidatorParameterRelationStep;
            typeInfoPoco = TypeInfo;
            columnOptionsPropertyPoco = ColumnOptionsProperty;
            columnOptionPoco = ColumnOption;
            tableOptionsPropertyPoco = TableOptionsProperty;
            tableOptionPoco = TableOption;
            ruleOptionsPropertyPoco = RuleOptionsProperty;
            ruleOptionPoco = RuleOption;
            relationOptionsPropertyPoco = RelationOptionsProperty;
            relationOptionPoco = RelationOption;
        }
    }
}
