/*
 * Defines the enumerations the editor uses to name code-generation outcomes and targets, UI areas
 * and project commands.
 */
namespace BcfEditor.Core {
	/// <summary>
	/// The three GeneratedFile values distinguish output left unchanged, newly created or updated,
	/// while GeneratorError and IoError keep generator failures apart from I/O failures.
	/// </summary>
	public enum CodeGeneratorStatus {
		Excluded,
		InProcess,
		GeneratedFileUnchanged,
		GeneratedFileCreated,
		GeneratedFileUpdated,
		GeneratorError,
		IoError
	}

	/// <summary>
	/// Each member matches one Generate...Code command in ProjectCommands, with DataSet matching
	/// GenerateTypedDataSetCode.
	/// </summary>
	public enum GeneratorCodeItem {
		DataSetSetup,
		DataSet,
		Poco,
		FormsViewManager,
		WpfViewManager
	}

	/// <summary>Identifies the main areas of the BCF Editor UI.</summary>
	public enum AreaKey {
		Project,
		Tables,
		TableForm,
		Columns,
		ColumnForm,
		Parameters,
		Rules,
		RuleForm,
		RuleParameters,
		Relations,
		RelationForm,
		RelationColumns,
		Fault,
		ColumnOptionsProperty,
		TableOptionsProperty,
		TypeInfo,
		RuleOptionsProperty,
		RelationOptionsProperty
	}

	/// <summary>ProjectCommands contains symbolic references for the main project command codes.</summary>
	public enum ProjectCommands {
		/// <summary>
		/// Members take implicit values counting from zero in declaration order, so Save is 0 and
		/// inserting a member shifts every later value.
		/// </summary>
		Save, SaveAs, Close,

		Undo, Redo,
		AddTable, DeleteTable,
		AddColumn, DeleteColumn,
		AddParameter,
		AddParameters,
		DeleteParameter,
		AddRule, DeleteRule,
		AddRuleParameter,
		AddRuleParameters,
		DeleteRuleParameter,
		AddRelation, DeleteRelation,
		AddRelationColumns, DeleteRelationColumns,

		ShowFatalIssues, ShowCodeGenerationIssues, ShowReliabilityIssues, ShowPerformanceIssues,
		ShowColumnDependencyBrowser, ShowRuleDependencyBrowser,

		NavigateForward, NavigateBackward,

		GenerateAllCode,
		GenerateTypedDataSetCode,
		GeneratePocoCode,
		GenerateDataSetSetupCode,
		GenerateFormsViewManagerCode,
		GenerateWpfViewManagerCode,

		BrowseParameterAccessPath,
		BrowseRuleParameterAccessPath,
		EditDataSetSummary,
		EditTableSummary,
		EditColumnSummary,
		EditRuleSummary,
		EditRelationSummary,
		ReanalyzeAll,
		EditNamespaceImports,
		GotoParameterSourceColumn, 
		GotoRuleParameterSourceColumn,
		/// <summary>
		/// Both parameter kinds get the same four type commands: nullable, not nullable, array and
		/// reset.
		/// </summary>
		MakeParameterTypeNullable, MakeParameterTypeNotNullable, MakeParameterTypeArray, ResetParameterType,
		MakeRuleParameterTypeNullable, MakeRuleParameterTypeNotNullable, MakeRuleParameterTypeArray, ResetRuleParameterType,
		ShowTableForm, ShowRelationForm, ShowColumnForm, ShowRuleForm, ShowDataSet,
        AddColumnOptionsProperty, DeleteColumnOptionsProperty, ShowColumnOptionsProperty,
        AddTableOptionsProperty, DeleteTableOptionsProperty, ShowTableOptionsProperty,
        AddRuleOptionsProperty, DeleteRuleOptionsProperty, ShowRuleOptionsProperty,
        AddRelationOptionsProperty, DeleteRelationOptionsProperty, ShowRelationOptionsProperty,
        /// <summary>
        /// The options-property and type-info commands pair with the same-named AreaKey members,
        /// each with Add, Delete and Show.
        /// </summary>
        AddTypeInfo, DeleteTypeInfo, ShowTypeInfo,
        ShowWorkspaceDiagnostics,
        CloneColumns, CloneTables, CloneRules, CloneRelations 
	}
}
