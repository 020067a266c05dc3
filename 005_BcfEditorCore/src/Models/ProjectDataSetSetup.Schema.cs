using System;
using System.Collections.Generic;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Core.Models
{
    /// <summary>
    /// The schema of the editor's own data set, in the form DataSetSetupGenerator writes: 19
    /// tables, their columns (with the functions and their parameters' access paths), their rules,
    /// and the 30 relations the access paths step along. Calculated columns stay out of the undo
    /// history (ProjectUndoItems knows only the stored columns' types); undo computes them anew.
    /// </summary>
    public partial class ProjectDataSetSetup
    {
        private static void InitSetup(ProjectDataSetSetup dss)
        {
            dss.Name = "Project";
            dss.CreateUndoSerializationService = dataSet => new MelbeBex.BusinessModel.UndoSerialization.BcfUndoSerializationService<ProjectUndoItems>(dataSet, true);
            dss.Tables = new List<BcfTableSetup>()
            {
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "DataSet",
                    Options = new ProjectTableOptions("Data Set", null, "Name"),
                    PrimaryKeyColumns = new string[] { "DataSetId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 1, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedTableSequences",
                            Options = new ProjectColumnOptions("Sorted Table Sequences", null, 2, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedTableSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedTableSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueTableNames",
                            Options = new ProjectColumnOptions("Non Unique Table Names", null, 3, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueTableNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTableNames") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedRelationSequences",
                            Options = new ProjectColumnOptions("Sorted Relation Sequences", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedRelationSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueRelationNames",
                            Options = new ProjectColumnOptions("Non Unique Relation Names", null, 5, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueRelationNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRelationNames") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetCodeFilePath",
                            Options = new ProjectColumnOptions("Data Set Code File Path", null, 6, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetNamespace",
                            Options = new ProjectColumnOptions("Data Set Namespace", null, 7, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetSetupCodeFilePath",
                            Options = new ProjectColumnOptions("Data Set Setup Code File Path", null, 8, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetSetupNamespace",
                            Options = new ProjectColumnOptions("Data Set Setup Namespace", null, 9, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsViewManagerCodeFilePath",
                            Options = new ProjectColumnOptions("Forms View Manager Code File Path", null, 10, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsViewManagerNamespace",
                            Options = new ProjectColumnOptions("Forms View Manager Namespace", null, 11, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "PocoCodeFilePath",
                            Options = new ProjectColumnOptions("Poco Code File Path", null, 12, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "PocoNamespace",
                            Options = new ProjectColumnOptions("Poco Namespace", null, 13, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetBaseClassName",
                            Options = new ProjectColumnOptions("Data Set Base Class Name", null, 14, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "DataSetBaseClassParserResult",
                            Options = new ProjectColumnOptions("Data Set Base Class Parser Result", null, 15, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableDataSetBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetBaseClassCsCode",
                            Options = new ProjectColumnOptions("Data Set Base Class Cs Code", null, 16, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableDataSetBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableBaseClassName",
                            Options = new ProjectColumnOptions("Table Base Class Name", null, 17, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "TableBaseClassParserResult",
                            Options = new ProjectColumnOptions("Table Base Class Parser Result", null, 18, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableTableBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableBaseClassCsCode",
                            Options = new ProjectColumnOptions("Table Base Class Cs Code", null, 19, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableTableBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RowBaseClassName",
                            Options = new ProjectColumnOptions("Row Base Class Name", null, 20, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "RowBaseClassParserResult",
                            Options = new ProjectColumnOptions("Row Base Class Parser Result", null, 21, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableRowBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RowBaseClassCsCode",
                            Options = new ProjectColumnOptions("Row Base Class Cs Code", null, 22, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableRowBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ValidateCsClassNames",
                            Options = new ProjectColumnOptions("Validate Cs Class Names", null, 23, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ValidateVbClassNames",
                            Options = new ProjectColumnOptions("Validate Vb Class Names", null, 24, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfViewManagerNamespace",
                            Options = new ProjectColumnOptions("Wpf View Manager Namespace", null, 25, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsRowViewBaseClassName",
                            Options = new ProjectColumnOptions("Forms Row View Base Class Name", null, 26, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsTableViewBaseClassName",
                            Options = new ProjectColumnOptions("Forms Table View Base Class Name", null, 27, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsViewManagerBaseClassName",
                            Options = new ProjectColumnOptions("Forms View Manager Base Class Name", null, 28, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfViewManagerCodeFilePath",
                            Options = new ProjectColumnOptions("Wpf View Manager Code File Path", null, 29, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfViewManagerBaseClassName",
                            Options = new ProjectColumnOptions("Wpf View Manager Base Class Name", null, 30, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfRowViewBaseClassName",
                            Options = new ProjectColumnOptions("Wpf Row View Base Class Name", null, 31, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfTableViewBaseClassName",
                            Options = new ProjectColumnOptions("Wpf Table View Base Class Name", null, 32, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GeneratePoco",
                            Options = new ProjectColumnOptions("Generate Poco", null, 33, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "CheckPocoIsSerializable",
                            Options = new ProjectColumnOptions("Check Poco Is Serializable", null, 34, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateDataSetSetupComments",
                            Options = new ProjectColumnOptions("Generate Data Set Setup Comments", null, 35, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateTypedDataSet",
                            Options = new ProjectColumnOptions("Generate Typed Data Set", null, 36, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateTypedDataSetCtor",
                            Options = new ProjectColumnOptions("Generate Typed Data Set Ctor", null, 37, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateTypedDataSetComments",
                            Options = new ProjectColumnOptions("Generate Typed Data Set Comments", null, 38, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateFormsViewManager",
                            Options = new ProjectColumnOptions("Generate Forms View Manager", null, 39, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateWpfViewManager",
                            Options = new ProjectColumnOptions("Generate Wpf View Manager", null, 40, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateAnyViewManager",
                            Options = new ProjectColumnOptions("Generate Any View Manager", null, 41, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = DataSetTableGenerateAnyViewManagerFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateFormsViewManagerComments",
                            Options = new ProjectColumnOptions("Generate Forms View Manager Comments", null, 42, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GenerateWpfViewManagerComments",
                            Options = new ProjectColumnOptions("Generate Wpf View Manager Comments", null, 43, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionClassNameFormat",
                            Options = new ProjectColumnOptions("Object Model Collection Class Name Format", null, 44, null),
                            AllowNull = true,
                            DefaultValue = "{0}Table",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelItemClassNameFormat",
                            Options = new ProjectColumnOptions("Object Model Item Class Name Format", null, 45, null),
                            AllowNull = true,
                            DefaultValue = "{0}Row",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionPropertyNameFormat",
                            Options = new ProjectColumnOptions("Object Model Collection Property Name Format", null, 46, null),
                            AllowNull = true,
                            DefaultValue = "{0}Table",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionClassNameFormat",
                            Options = new ProjectColumnOptions("View Model Collection Class Name Format", null, 47, null),
                            AllowNull = true,
                            DefaultValue = "{0}TableViewModel",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ColumnPropertyNameFormat",
                            Options = new ProjectColumnOptions("Column Property Name Format", null, 48, null),
                            AllowNull = true,
                            DefaultValue = "{0}Column",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelItemClassNameFormat",
                            Options = new ProjectColumnOptions("View Model Item Class Name Format", null, 49, null),
                            AllowNull = true,
                            DefaultValue = "{0}RowViewModel",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionPropertyNameFormat",
                            Options = new ProjectColumnOptions("View Model Collection Property Name Format", null, 50, null),
                            AllowNull = true,
                            DefaultValue = "{0}TableView",
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ViewModelNameFormatsEnabled",
                            Options = new ProjectColumnOptions("View Model Name Formats Enabled", null, 51, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = DataSetTableViewModelNameFormatsEnabledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "GetChildRowsMethodNameFormat",
                            Options = new ProjectColumnOptions("Get Child Rows Method Name Format", null, 52, null),
                            AllowNull = true,
                            DefaultValue = "Get{2}Rows",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AddChildRowsMethodNameFormat",
                            Options = new ProjectColumnOptions("Add Child Rows Method Name Format", null, 53, null),
                            AllowNull = true,
                            DefaultValue = "Add{2}Row",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowPropertyNameFormat",
                            Options = new ProjectColumnOptions("Parent Row Property Name Format", null, 54, null),
                            AllowNull = true,
                            DefaultValue = "{1}Row",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetClassName",
                            Options = new ProjectColumnOptions("Data Set Class Name", null, 55, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetSetupClassName",
                            Options = new ProjectColumnOptions("Data Set Setup Class Name", null, 56, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewManagerClassName",
                            Options = new ProjectColumnOptions("View Manager Class Name", null, 57, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueObjectModelClassNames",
                            Options = new ProjectColumnOptions("Non Unique Object Model Class Names", null, 58, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueObjectModelClassNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueObjectModelClassNames") },
                                    new BcfLinkedParameterSetup<string> { Name = "names1", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "names2", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "generate", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "additional1", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName") },
                                    new BcfLinkedParameterSetup<string> { Name = "additional2", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueViewModelClassNames",
                            Options = new ProjectColumnOptions("Non Unique View Model Class Names", null, 59, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueViewModelClassNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewModelClassNames") },
                                    new BcfLinkedParameterSetup<string> { Name = "names1", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "names2", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "generate", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "additional1", ParameterAccessPath = new BcfParameterAccessPath("ViewManagerClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueViewManagerMemberNames",
                            Options = new ProjectColumnOptions("Non Unique View Manager Member Names", null, 60, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueViewManagerMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewManagerMemberNames") },
                                    new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateAnyViewManager") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<ModelStructure, ProjectColumnOptions>()
                        {
                            Name = "ModelStructure",
                            Options = new ProjectColumnOptions("Model Structure", null, 61, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<ModelStructure>()
                            {
                                Func = DataSetTableModelStructureFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "x0", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult", new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "ColumnsInTable", false), new BcfRelationStep(false, "ParametersInColumn", false)) },
                                    new BcfLinkedParameterSetup<Guid> { Name = "x1", ParameterAccessPath = new BcfParameterAccessPath("ColumnId", new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfComputedFunctionParameterSetup<BcfRow> { Name = "row", GetValueFunc = (calculator, row) => row },
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "x2", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult", new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "RulesInTable", false), new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "TableCount",
                            Options = new ProjectColumnOptions("Table Count", null, 62, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = DataSetTableTableCountFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RelationPropertyNameFormat",
                            Options = new ProjectColumnOptions("Relation Property Name Format", null, 63, null),
                            AllowNull = true,
                            DefaultValue = "{0}Relation",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 64, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "CoreProject",
                            Options = new ProjectColumnOptions("Core Project", null, 65, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "CoreProjectFullName",
                            Options = new ProjectColumnOptions("Core Project Full Name", null, 66, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableCoreProjectFullNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "assemblyFilePath", ParameterAccessPath = new BcfParameterAccessPath("CoreProject") },
                                    new BcfValueParameterSetup<string> { Name = "projectFileFullName" },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "Namespaces",
                            Options = new ProjectColumnOptions("Namespaces", null, 67, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfProject, ProjectColumnOptions>()
                        {
                            Name = "CoreContext",
                            Options = new ProjectColumnOptions("Core Context", null, 68, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfProject>()
                            {
                                Func = DataSetTableCoreContextFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfWorkspace> { Name = "workspace", ParameterAccessPath = new BcfParameterAccessPath("Workspace") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "namespaces", ParameterAccessPath = new BcfParameterAccessPath("Namespaces") },
                                    new BcfValueParameterSetup<BcfProject> { Name = "result" },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "DataSetTypesSameAsCore",
                            Options = new ProjectColumnOptions("Data Set Types Same As Core", null, 69, null),
                            DefaultValue = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetProject",
                            Options = new ProjectColumnOptions("Data Set Project", null, 70, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataSetProjectFullName",
                            Options = new ProjectColumnOptions("Data Set Project Full Name", null, 71, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableDataSetProjectFullNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "assemblyFilePath", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject") },
                                    new BcfValueParameterSetup<string> { Name = "projectFileFullName" },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfProject, ProjectColumnOptions>()
                        {
                            Name = "DataSetContext",
                            Options = new ProjectColumnOptions("Data Set Context", null, 72, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfProject>()
                            {
                                Func = DataSetTableDataSetContextFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfWorkspace> { Name = "workspace", ParameterAccessPath = new BcfParameterAccessPath("Workspace") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "namespaces", ParameterAccessPath = new BcfParameterAccessPath("Namespaces") },
                                    new BcfValueParameterSetup<BcfProject> { Name = "result" },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "FormsTypesSameAsDataSet",
                            Options = new ProjectColumnOptions("Forms Types Same As Data Set", null, 73, null),
                            DefaultValue = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsProject",
                            Options = new ProjectColumnOptions("Forms Project", null, 74, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsProjectFullName",
                            Options = new ProjectColumnOptions("Forms Project Full Name", null, 75, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableFormsProjectFullNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "assemblyFilePath", ParameterAccessPath = new BcfParameterAccessPath("FormsProject") },
                                    new BcfValueParameterSetup<string> { Name = "projectFileFullName" },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfProject, ProjectColumnOptions>()
                        {
                            Name = "FormsContext",
                            Options = new ProjectColumnOptions("Forms Context", null, 76, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfProject>()
                            {
                                Func = DataSetTableFormsContextFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfWorkspace> { Name = "workspace", ParameterAccessPath = new BcfParameterAccessPath("Workspace") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "namespaces", ParameterAccessPath = new BcfParameterAccessPath("Namespaces") },
                                    new BcfValueParameterSetup<BcfProject> { Name = "result" },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "WpfTypesSameAsDataSet",
                            Options = new ProjectColumnOptions("Wpf Types Same As Data Set", null, 77, null),
                            DefaultValue = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfProject",
                            Options = new ProjectColumnOptions("Wpf Project", null, 78, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfProjectFullName",
                            Options = new ProjectColumnOptions("Wpf Project Full Name", null, 79, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableWpfProjectFullNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "assemblyFilePath", ParameterAccessPath = new BcfParameterAccessPath("WpfProject") },
                                    new BcfValueParameterSetup<string> { Name = "projectFileFullName" },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfProject, ProjectColumnOptions>()
                        {
                            Name = "WpfContext",
                            Options = new ProjectColumnOptions("Wpf Context", null, 80, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfProject>()
                            {
                                Func = DataSetTableWpfContextFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfWorkspace> { Name = "workspace", ParameterAccessPath = new BcfParameterAccessPath("Workspace") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "namespaces", ParameterAccessPath = new BcfParameterAccessPath("Namespaces") },
                                    new BcfValueParameterSetup<BcfProject> { Name = "result" },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowViewPropertyNameFormat",
                            Options = new ProjectColumnOptions("Parent Row View Property Name Format", null, 81, null),
                            AllowNull = true,
                            DefaultValue = "Parent{1}RowView",
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ChildViewPropertyNameFormat",
                            Options = new ProjectColumnOptions("Child View Property Name Format", null, 82, null),
                            AllowNull = true,
                            DefaultValue = "{2}",
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "FormsViewManagerBaseClassParserResult",
                            Options = new ProjectColumnOptions("Forms View Manager Base Class Parser Result", null, 83, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableFormsViewManagerBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("FormsContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "FormsTableViewBaseClassParserResult",
                            Options = new ProjectColumnOptions("Forms Table View Base Class Parser Result", null, 84, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableFormsTableViewBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("FormsContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsTableViewBaseClassCsCode",
                            Options = new ProjectColumnOptions("Forms Table View Base Class Cs Code", null, 85, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableFormsTableViewBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "FormsRowViewBaseClassParserResult",
                            Options = new ProjectColumnOptions("Forms Row View Base Class Parser Result", null, 86, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableFormsRowViewBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("FormsContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormsRowViewBaseClassCsCode",
                            Options = new ProjectColumnOptions("Forms Row View Base Class Cs Code", null, 87, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableFormsRowViewBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "WpfTableViewBaseClassParserResult",
                            Options = new ProjectColumnOptions("Wpf Table View Base Class Parser Result", null, 88, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableWpfTableViewBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("WpfContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfTableViewBaseClassCsCode",
                            Options = new ProjectColumnOptions("Wpf Table View Base Class Cs Code", null, 89, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableWpfTableViewBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "WpfRowViewBaseClassParserResult",
                            Options = new ProjectColumnOptions("Wpf Row View Base Class Parser Result", null, 90, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableWpfRowViewBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("WpfContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "WpfRowViewBaseClassCsCode",
                            Options = new ProjectColumnOptions("Wpf Row View Base Class Cs Code", null, 91, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = DataSetTableWpfRowViewBaseClassCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "WpfViewManagerBaseClassParserResult",
                            Options = new ProjectColumnOptions("Wpf View Manager Base Class Parser Result", null, 92, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableWpfViewManagerBaseClassParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("WpfContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassName") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "SupportUndoPersistence",
                            Options = new ProjectColumnOptions("Support Undo Persistence", null, 93, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AllowPartialUndo",
                            Options = new ProjectColumnOptions("Allow Partial Undo", null, 94, null),
                        },
                        new BcfReferenceTypeColumnSetup<BcfWorkspace, ProjectColumnOptions>()
                        {
                            Name = "Workspace",
                            Options = new ProjectColumnOptions("Workspace", null, 95, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfWorkspace>()
                            {
                                Func = DataSetTableWorkspaceFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfComputedFunctionParameterSetup<BcfCell> { Name = "cell", GetValueFunc = (calculator, row) => row.GetCell(calculator.Column) },
                                    new BcfLinkedParameterSetup<BcfWorkspaceSetup> { Name = "setup", ParameterAccessPath = new BcfParameterAccessPath("WorkspaceSetup") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfWorkspaceSetup, ProjectColumnOptions>()
                        {
                            Name = "WorkspaceSetup",
                            Options = new ProjectColumnOptions("Workspace Setup", null, 96, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfWorkspaceSetup>()
                            {
                                Func = DataSetTableWorkspaceSetupFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "coreProjectFileFullname", ParameterAccessPath = new BcfParameterAccessPath("CoreProjectFullName") },
                                    new BcfLinkedParameterSetup<bool> { Name = "createDataSet", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                                    new BcfLinkedParameterSetup<bool> { Name = "dataSetSameAsCore", ParameterAccessPath = new BcfParameterAccessPath("DataSetTypesSameAsCore") },
                                    new BcfLinkedParameterSetup<string> { Name = "dataSetProjectFileFullname", ParameterAccessPath = new BcfParameterAccessPath("DataSetProjectFullName") },
                                    new BcfLinkedParameterSetup<bool> { Name = "createForms", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                    new BcfLinkedParameterSetup<bool> { Name = "formsSameAsDataSet", ParameterAccessPath = new BcfParameterAccessPath("FormsTypesSameAsDataSet") },
                                    new BcfLinkedParameterSetup<string> { Name = "formsProjectFileFullname", ParameterAccessPath = new BcfParameterAccessPath("FormsProjectFullName") },
                                    new BcfLinkedParameterSetup<bool> { Name = "createWpf", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                    new BcfLinkedParameterSetup<bool> { Name = "wpfSameAsDataSet", ParameterAccessPath = new BcfParameterAccessPath("WpfTypesSameAsDataSet") },
                                    new BcfLinkedParameterSetup<string> { Name = "wpfProjectFileFullname", ParameterAccessPath = new BcfParameterAccessPath("WpfProjectFullName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "FaultMessageBaseType",
                            Options = new ProjectColumnOptions("Fault Message Base Type", null, 97, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = DataSetTableFaultMessageBaseTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FaultMessageBaseTypeCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FaultMessageBaseTypeCode",
                            Options = new ProjectColumnOptions("Fault Message Base Type Code", null, 98, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "DataSetBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Data Set Base Class Member Names", null, 99, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableDataSetBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "TableBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Table Base Class Member Names", null, 100, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableTableBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "RowBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Row Base Class Member Names", null, 101, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableRowBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "FormsViewManagerBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Forms View Manager Base Class Member Names", null, 102, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableFormsViewManagerBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "FormsTableViewBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Forms Table View Base Class Member Names", null, 103, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableFormsTableViewBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "FormsRowViewBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Forms Row View Base Class Member Names", null, 104, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableFormsRowViewBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "WpfTableViewBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Wpf Table View Base Class Member Names", null, 105, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableWpfTableViewBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "WpfRowViewBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Wpf Row View Base Class Member Names", null, 106, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableWpfRowViewBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "WpfViewManagerBaseClassMemberNames",
                            Options = new ProjectColumnOptions("Wpf View Manager Base Class Member Names", null, 107, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableWpfViewManagerBaseClassMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "baseType", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueMemberNames",
                            Options = new ProjectColumnOptions("Non Unique Member Names", null, 108, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items2", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyName", new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "items1", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyName", new BcfRelationStep(false, "TablesInDataSet", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueMemberNames") },
                                    new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedColumnOptionsPropertySequences",
                            Options = new ProjectColumnOptions("Sorted Column Options Property Sequences", null, 109, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedColumnOptionsPropertySequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnOptionsPropertySequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<CodeGenerators.CustomOptions, ProjectColumnOptions>()
                        {
                            Name = "ColumnOptionsExt",
                            Options = new ProjectColumnOptions("Column Options Ext", null, 110, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<CodeGenerators.CustomOptions>()
                            {
                                Func = DataSetTableColumnOptionsExtFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "optionTypes", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "defaultValueCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "lowerNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstLowerCase", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "upperNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstUpperCase", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "summary", ParameterAccessPath = new BcfParameterAccessPath("Summary", new BcfRelationStep(false, "ColumnOptionsPropertyInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedColumnOptionTypeInfoSequences",
                            Options = new ProjectColumnOptions("Sorted Column Option Type Info Sequences", null, 111, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedColumnOptionTypeInfoSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "TypeInfoInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnOptionTypeInfoSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<CodeGenerators.CustomOptions, ProjectColumnOptions>()
                        {
                            Name = "TableOptionsExt",
                            Options = new ProjectColumnOptions("Table Options Ext", null, 112, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<CodeGenerators.CustomOptions>()
                            {
                                Func = DataSetTableTableOptionsExtFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "optionTypes", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "lowerNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstLowerCase", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "upperNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstUpperCase", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "defaultValueCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "summary", ParameterAccessPath = new BcfParameterAccessPath("Summary", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedTableOptionTypeInfoSequences",
                            Options = new ProjectColumnOptions("Sorted Table Option Type Info Sequences", null, 113, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedTableOptionTypeInfoSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "TableOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedTableOptionTypeInfoSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<Dictionary<BcfType, BcfTypeInfo>, ProjectColumnOptions>()
                        {
                            Name = "TypeInfoDictionary",
                            Options = new ProjectColumnOptions("Type Info Dictionary", null, 114, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<Dictionary<BcfType, BcfTypeInfo>>()
                            {
                                Func = DataSetTableTypeInfoDictionaryFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "types", ParameterAccessPath = new BcfParameterAccessPath("BcfType", new BcfRelationStep(false, "TypeInfoInDataSet", false)) },
                                    new BcfLinkedParameterSetup<BcfTypeInfo> { Name = "data", ParameterAccessPath = new BcfParameterAccessPath("Data", new BcfRelationStep(false, "TypeInfoInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueTypeInfoCsCode",
                            Options = new ProjectColumnOptions("Non Unique Type Info Cs Code", null, 115, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = DataSetTableNonUniqueTypeInfoCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("TypeCsCode", new BcfRelationStep(false, "TypeInfoInDataSet", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTypeInfoCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DtoNameSuffix",
                            Options = new ProjectColumnOptions("Dto Name Suffix", null, 116, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedRuleOptionsPropertySequences",
                            Options = new ProjectColumnOptions("Sorted Rule Options Property Sequences", null, 117, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedRuleOptionsPropertySequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedRuleOptionsPropertySequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedRelationOptionsPropertySequences",
                            Options = new ProjectColumnOptions("Sorted Relation Options Property Sequences", null, 118, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = DataSetTableSortedRelationOptionsPropertySequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationOptionsPropertySequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<CodeGenerators.CustomOptions, ProjectColumnOptions>()
                        {
                            Name = "RuleOptionsExt",
                            Options = new ProjectColumnOptions("Rule Options Ext", null, 119, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<CodeGenerators.CustomOptions>()
                            {
                                Func = DataSetTableRuleOptionsExtFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "optionTypes", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "defaultValueCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "lowerNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstLowerCase", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "upperNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstUpperCase", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "summary", ParameterAccessPath = new BcfParameterAccessPath("Summary", new BcfRelationStep(false, "RuleOptionsPropertyInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<CodeGenerators.CustomOptions, ProjectColumnOptions>()
                        {
                            Name = "RelationOptionsExt",
                            Options = new ProjectColumnOptions("Relation Options Ext", null, 120, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<CodeGenerators.CustomOptions>()
                            {
                                Func = DataSetTableRelationOptionsExtFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "optionTypes", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "defaultValueCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "lowerNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstLowerCase", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "upperNames", ParameterAccessPath = new BcfParameterAccessPath("NameFirstUpperCase", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "summary", ParameterAccessPath = new BcfParameterAccessPath("Summary", new BcfRelationStep(false, "RelationOptionsPropertyInDataSet", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RulePropertyNameFormat",
                            Options = new ProjectColumnOptions("Rule Property Name Format", null, 121, null),
                            AllowNull = true,
                            DefaultValue = "{0}Column",
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetCodeFilePath"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupCodeFilePath"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerCodeFilePath"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("PocoCodeFilePath"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GeneratePoco") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("PocoNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GeneratePoco") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable10Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable11Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable12Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable13Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerCodeFilePath"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable14Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable15Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable16Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable17Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable18Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable19Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable20Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable21Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable22Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable23Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable24Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable25Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ViewManagerClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable26Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable27Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupClassName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable28Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ViewManagerClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateAnyViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable29Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueObjectModelClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable30Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ViewManagerClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewModelClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable31Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DtoNameSuffix"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GeneratePoco") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable32Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable33Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable34Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable35Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable36Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable37Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable38Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable39Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Disabled", ParameterAccessPath = new BcfParameterAccessPath("DataSetTypesSameAsCore") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable40Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Disabled", ParameterAccessPath = new BcfParameterAccessPath("FormsTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable41Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Disabled", ParameterAccessPath = new BcfParameterAccessPath("WpfTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable42Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("FormsTableViewBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable43Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("WpfTableViewBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable44Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable45Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable46Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable47Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassParserResult") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable48Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("CoreContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("CoreProject"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable49Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("DataSetTypesSameAsCore") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable50Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("FormsContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("FormsProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("FormsTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable51Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("WpfContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("WpfProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("WpfTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable52Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("CoreContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("CoreProject"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable53Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("DataSetTypesSameAsCore") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable54Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("FormsContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("FormsProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("FormsTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable55Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfProject> { Name = "TypeSystem2", ParameterAccessPath = new BcfParameterAccessPath("WpfContext") },
                                new BcfLinkedParameterSetup<string> { Name = "Filename", ParameterAccessPath = new BcfParameterAccessPath("WpfProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "UsePrevious", ParameterAccessPath = new BcfParameterAccessPath("WpfTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable56Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable57Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable58Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "fileFullname", ParameterAccessPath = new BcfParameterAccessPath("CoreProjectFullName") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("CoreProject"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable59Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "fileFullname", ParameterAccessPath = new BcfParameterAccessPath("DataSetProjectFullName") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                                new BcfLinkedParameterSetup<bool> { Name = "disabled", ParameterAccessPath = new BcfParameterAccessPath("DataSetTypesSameAsCore") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable60Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "fileFullname", ParameterAccessPath = new BcfParameterAccessPath("FormsProjectFullName") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("FormsProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "disabled", ParameterAccessPath = new BcfParameterAccessPath("FormsTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable61Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "fileFullname", ParameterAccessPath = new BcfParameterAccessPath("WpfProjectFullName") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("WpfProject"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                new BcfLinkedParameterSetup<bool> { Name = "disabled", ParameterAccessPath = new BcfParameterAccessPath("WpfTypesSameAsDataSet") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable62Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfWorkspace> { Name = "workspace", ParameterAccessPath = new BcfParameterAccessPath("Workspace") },
                                new BcfLinkedParameterSetup<string> { Name = "coreProject", ParameterAccessPath = new BcfParameterAccessPath("CoreProject"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "dataSetProject", ParameterAccessPath = new BcfParameterAccessPath("DataSetProject"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "formsProject", ParameterAccessPath = new BcfParameterAccessPath("FormsProject"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "wpfProject", ParameterAccessPath = new BcfParameterAccessPath("WpfProject"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable63Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("FaultMessageBaseType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("FaultMessageBaseTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable64Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable65Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable66Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable67Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable68Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyNameFormat"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable69Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsnames", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbNames", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable70Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("DataSetSetupNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsnames", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbNames", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable71Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsnames", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbNames", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable72Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GeneratePoco") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("PocoNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsnames", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbNames", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable73Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "Enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerNamespace"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "validateCsnames", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames") },
                                new BcfLinkedParameterSetup<bool> { Name = "validateVbNames", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = DataSetTable74Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyNameFormat") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "Table",
                    Options = new ProjectTableOptions("Table", null, "Name"),
                    PrimaryKeyColumns = new string[] { "TableId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableId",
                            Options = new ProjectColumnOptions("Table Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 3, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 4, null),
                            Trigger = Trigger2.CreatePositionTrigger("TablesInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = TableTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedTableSequences", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedColumnSequences",
                            Options = new ProjectColumnOptions("Sorted Column Sequences", null, 5, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = TableTableSortedColumnSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueColumnNames",
                            Options = new ProjectColumnOptions("Non Unique Column Names", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = TableTableNonUniqueColumnNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueColumnNames") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedValidatorSequences",
                            Options = new ProjectColumnOptions("Sorted Validator Sequences", null, 7, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = TableTableSortedValidatorSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "RulesInTable", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedValidatorSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 8, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddTableMan",
                            Options = new ProjectColumnOptions("Add Table Man", null, 9, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddViewMan",
                            Options = new ProjectColumnOptions("Add View Man", null, 10, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddPoco",
                            Options = new ProjectColumnOptions("Add Poco", null, 11, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("AddPocoMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableAddPocoFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("AddPocoMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddPocoMan",
                            Options = new ProjectColumnOptions("Add Poco Man", null, 12, null),
                            DefaultValue = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionClassName",
                            Options = new ProjectColumnOptions("Object Model Collection Class Name", null, 13, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ObjectModelCollectionClassNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableObjectModelCollectionClassNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionClassNameMan",
                            Options = new ProjectColumnOptions("Object Model Collection Class Name Man", null, 14, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionClassNameIsDefault",
                            Options = new ProjectColumnOptions("Object Model Collection Class Name Is Default", null, 15, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ObjectModelCollectionClassName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableObjectModelCollectionClassNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelItemClassName",
                            Options = new ProjectColumnOptions("Object Model Item Class Name", null, 16, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ObjectModelItemClassNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableObjectModelItemClassNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelItemClassNameMan",
                            Options = new ProjectColumnOptions("Object Model Item Class Name Man", null, 17, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelItemClassNameIsDefault",
                            Options = new ProjectColumnOptions("Object Model Item Class Name Is Default", null, 18, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ObjectModelItemClassName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableObjectModelItemClassNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionClassName",
                            Options = new ProjectColumnOptions("View Model Collection Class Name", null, 19, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ViewModelCollectionClassNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableViewModelCollectionClassNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionClassNameMan",
                            Options = new ProjectColumnOptions("View Model Collection Class Name Man", null, 20, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionClassNameIsDefault",
                            Options = new ProjectColumnOptions("View Model Collection Class Name Is Default", null, 21, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ViewModelCollectionClassName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableViewModelCollectionClassNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelItemClassName",
                            Options = new ProjectColumnOptions("View Model Item Class Name", null, 22, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ViewModelItemClassNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableViewModelItemClassNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelItemClassNameMan",
                            Options = new ProjectColumnOptions("View Model Item Class Name Man", null, 23, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ViewModelItemClassNameIsDefault",
                            Options = new ProjectColumnOptions("View Model Item Class Name Is Default", null, 24, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ViewModelItemClassName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableViewModelItemClassNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionPropertyName",
                            Options = new ProjectColumnOptions("Object Model Collection Property Name", null, 25, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ObjectModelCollectionPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableObjectModelCollectionPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionPropertyNameMan",
                            Options = new ProjectColumnOptions("Object Model Collection Property Name Man", null, 26, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ObjectModelCollectionPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("Object Model Collection Property Name Is Default", null, 27, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ObjectModelCollectionPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableObjectModelCollectionPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionPropertyName",
                            Options = new ProjectColumnOptions("View Model Collection Property Name", null, 28, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ViewModelCollectionPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableTableViewModelCollectionPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyNameFormat", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionPropertyNameMan",
                            Options = new ProjectColumnOptions("View Model Collection Property Name Man", null, 29, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ViewModelCollectionPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("View Model Collection Property Name Is Default", null, 30, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ViewModelCollectionPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableViewModelCollectionPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddTable",
                            Options = new ProjectColumnOptions("Add Table", null, 31, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("AddTableMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableAddTableFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "generateTypedDataSet", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("AddTableMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddView",
                            Options = new ProjectColumnOptions("Add View", null, 32, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("AddViewMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TableTableAddViewFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "generateViewManager", ParameterAccessPath = new BcfParameterAccessPath("GenerateAnyViewManager", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("AddViewMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "generateTypedTable", ParameterAccessPath = new BcfParameterAccessPath("AddTable") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueTableMemberNames",
                            Options = new ProjectColumnOptions("Non Unique Table Member Names", null, 33, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = TableTableNonUniqueTableMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyName", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTableMemberNames") },
                                    new BcfLinkedParameterSetup<bool> { Name = "genEnabled", ParameterAccessPath = new BcfParameterAccessPath("AddTable") },
                                    new BcfLinkedParameterSetup<string> { Name = "items2", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyName", new BcfRelationStep(false, "RulesInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "RowValueMemberNames",
                            Options = new ProjectColumnOptions("Row Value Member Names", null, 34, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableRowValueMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "add", ParameterAccessPath = new BcfParameterAccessPath("AddRowProperty", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "ParentRowMemberNames",
                            Options = new ProjectColumnOptions("Parent Row Member Names", null, 35, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableParentRowMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyName", new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<Modifier> { Name = "modif", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyModifier", new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "AddChildRowMemberName",
                            Options = new ProjectColumnOptions("Add Child Row Member Name", null, 36, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableAddChildRowMemberNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodName", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<Modifier> { Name = "modif", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodModifier", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "GetChildRowMemberName",
                            Options = new ProjectColumnOptions("Get Child Row Member Name", null, 37, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableGetChildRowMemberNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodName", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<Modifier> { Name = "modif", ParameterAccessPath = new BcfParameterAccessPath("ChildRowsPropertyModifier", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueRowMemberNames",
                            Options = new ProjectColumnOptions("Non Unique Row Member Names", null, 38, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = TableTableNonUniqueRowMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string[]> { Name = "items1", ParameterAccessPath = new BcfParameterAccessPath("RowValueMemberNames") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items2", ParameterAccessPath = new BcfParameterAccessPath("ParentRowMemberNames") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items3", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowMemberName") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items4", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowMemberName") },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowMemberNames") },
                                    new BcfLinkedParameterSetup<bool> { Name = "genEnabled", ParameterAccessPath = new BcfParameterAccessPath("AddTable") },
                                    new BcfLinkedParameterSetup<string> { Name = "rowClassName", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueRowViewMemberNames",
                            Options = new ProjectColumnOptions("Non Unique Row View Member Names", null, 39, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = TableTableNonUniqueRowViewMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "genEnabled", ParameterAccessPath = new BcfParameterAccessPath("AddView") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items3", ParameterAccessPath = new BcfParameterAccessPath("ChildRowViewMemberNames") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items2", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewMemberNames") },
                                    new BcfLinkedParameterSetup<string[]> { Name = "items1", ParameterAccessPath = new BcfParameterAccessPath("RowViewValueMemberNames") },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowViewMemberNames") },
                                    new BcfLinkedParameterSetup<string> { Name = "rowViewClassName", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "RowViewValueMemberNames",
                            Options = new ProjectColumnOptions("Row View Value Member Names", null, 40, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableRowViewValueMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "add", ParameterAccessPath = new BcfParameterAccessPath("AddRowViewProperty", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "ParentRowViewMemberNames",
                            Options = new ProjectColumnOptions("Parent Row View Member Names", null, 41, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableParentRowViewMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyName", new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "add", ParameterAccessPath = new BcfParameterAccessPath("AddParentRowViewProperty", new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string[], ProjectColumnOptions>()
                        {
                            Name = "ChildRowViewMemberNames",
                            Options = new ProjectColumnOptions("Child Row View Member Names", null, 42, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string[]>()
                            {
                                Func = TableTableChildRowViewMemberNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyName", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "add", ParameterAccessPath = new BcfParameterAccessPath("AddChildViewProperty", new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueRuleKeys",
                            Options = new ProjectColumnOptions("Non Unique Rule Keys", null, 43, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = TableTableNonUniqueRuleKeysFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Key", new BcfRelationStep(false, "RulesInTable", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRuleKeys") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "PrimarKeyColumnCount",
                            Options = new ProjectColumnOptions("Primar Key Column Count", null, 44, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = TableTablePrimarKeyColumnCountFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "isKeyColumn", ParameterAccessPath = new BcfParameterAccessPath("IsPrimaryKey", new BcfRelationStep(false, "ColumnsInTable", false)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTableNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueObjectModelClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueObjectModelClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueMemberNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionClassName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewModelClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable10Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewModelClassNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable11Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyName") },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueViewManagerMemberNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable12Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<int> { Name = "Position", ParameterAccessPath = new BcfParameterAccessPath("Position") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable13Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable14Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassMemberNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassCsCode", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddTable") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable15Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassName", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("FormsViewManagerBaseClassMemberNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyName") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddView") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableTable16Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassName", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("WpfViewManagerBaseClassMemberNames", new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ViewModelCollectionPropertyName") },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddView") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "Column",
                    Options = new ProjectTableOptions("Column", null, "Name"),
                    PrimaryKeyColumns = new string[] { "ColumnId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ColumnId",
                            Options = new ProjectColumnOptions("Column Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableId",
                            Options = new ProjectColumnOptions("Table Id", null, 1, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 2, null),
                            Trigger = Trigger2.CreatePositionTrigger("ColumnsInTable", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnSequences", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 3, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "PropertyTypeName",
                            Options = new ProjectColumnOptions("Property Type Name", null, 4, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AllowNull",
                            Options = new ProjectColumnOptions("Allow Null", null, 5, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 6, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCode",
                            Options = new ProjectColumnOptions("Default Value Code", null, 7, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("DefaultValueCodeMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableDefaultValueCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "defaultValueStringMan", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCodeMan") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<bool> { Name = "allowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "HasFunction",
                            Options = new ProjectColumnOptions("Has Function", null, 8, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableHasFunctionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfExpression> { Name = "ref2", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedParameterSequences",
                            Options = new ProjectColumnOptions("Sorted Parameter Sequences", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = ColumnTableSortedParameterSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedParameterSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueParameterNames",
                            Options = new ProjectColumnOptions("Non Unique Parameter Names", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = ColumnTableNonUniqueParameterNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParameterNames") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsPrimaryKey",
                            Options = new ProjectColumnOptions("Is Primary Key", null, 11, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsReadOnly",
                            Options = new ProjectColumnOptions("Is Read Only", null, 12, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("IsReadOnlyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIsReadOnlyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "readOnlyMan", ParameterAccessPath = new BcfParameterAccessPath("IsReadOnlyMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "hasFunction", ParameterAccessPath = new BcfParameterAccessPath("HasFunction") },
                                    new BcfLinkedParameterSetup<string> { Name = "triggerCode", ParameterAccessPath = new BcfParameterAccessPath("SetterCsCode") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsReadOnlyMan",
                            Options = new ProjectColumnOptions("Is Read Only Man", null, 13, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddRowProperty",
                            Options = new ProjectColumnOptions("Add Row Property", null, 14, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddRowViewProperty",
                            Options = new ProjectColumnOptions("Add Row View Property", null, 15, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageViewProperty",
                            Options = new ProjectColumnOptions("Manage View Property", null, 16, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("ManageViewPropertyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableManageViewPropertyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "CreateProperty", ParameterAccessPath = new BcfParameterAccessPath("AddRowViewProperty") },
                                    new BcfLinkedParameterSetup<bool> { Name = "ManagePropertyMan", ParameterAccessPath = new BcfParameterAccessPath("ManageViewPropertyMan") },
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "CreateObject", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageViewPropertyMan",
                            Options = new ProjectColumnOptions("Manage View Property Man", null, 17, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddPoco",
                            Options = new ProjectColumnOptions("Add Poco", null, 18, null),
                            DefaultValue = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "PropertyType",
                            Options = new ProjectColumnOptions("Property Type", null, 19, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ColumnTablePropertyTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "PropertyTypeCsCode",
                            Options = new ProjectColumnOptions("Property Type Cs Code", null, 20, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTablePropertyTypeCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "DataType",
                            Options = new ProjectColumnOptions("Data Type", null, 21, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ColumnTableDataTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DataTypeCsCode",
                            Options = new ProjectColumnOptions("Data Type Cs Code", null, 22, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableDataTypeCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("DataType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ParentRelationCount",
                            Options = new ProjectColumnOptions("Parent Relation Count", null, 23, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnTableParentRelationCountFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("RelationColumnId", new BcfRelationStep(false, "ParentRelationColumnsInColumn", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ChildRelationCount",
                            Options = new ProjectColumnOptions("Child Relation Count", null, 24, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnTableChildRelationCountFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("RelationColumnId", new BcfRelationStep(false, "ChildRelationColumnsInColumn", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ParameterReferenceCount",
                            Options = new ProjectColumnOptions("Parameter Reference Count", null, 25, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnTableParameterReferenceCountFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "columnIds", ParameterAccessPath = new BcfParameterAccessPath("ColumnId", new BcfRelationStep(false, "ParameterSourcesInColumn", false)) },
                                    new BcfLinkedParameterSetup<Guid> { Name = "validatorIds", ParameterAccessPath = new BcfParameterAccessPath("ValidatorId", new BcfRelationStep(false, "ValidatorParameterSourceInColumn", false)) },
                                    new BcfLinkedParameterSetup<Guid> { Name = "columnId", ParameterAccessPath = new BcfParameterAccessPath("ColumnId") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 26, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsParentKeyColumn",
                            Options = new ProjectColumnOptions("Is Parent Key Column", null, 27, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIsParentKeyColumnFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "Elements", ParameterAccessPath = new BcfParameterAccessPath("RelationColumnId", new BcfRelationStep(false, "ParentRelationColumnsInColumn", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsChildKeyColumn",
                            Options = new ProjectColumnOptions("Is Child Key Column", null, 28, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIsChildKeyColumnFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "Elements", ParameterAccessPath = new BcfParameterAccessPath("RelationColumnId", new BcfRelationStep(false, "ChildRelationColumnsInColumn", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IsKeyColumn",
                            Options = new ProjectColumnOptions("Is Key Column", null, 29, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIsKeyColumnFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("IsPrimaryKey") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("IsParentKeyColumn") },
                                    new BcfLinkedParameterSetup<bool> { Name = "C", ParameterAccessPath = new BcfParameterAccessPath("IsChildKeyColumn") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ColumnPropertyName",
                            Options = new ProjectColumnOptions("Column Property Name", null, 30, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ColumnPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableColumnPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyNameFormat", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ColumnPropertyNameMan",
                            Options = new ProjectColumnOptions("Column Property Name Man", null, 31, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ColumnPropertyNameAuto",
                            Options = new ProjectColumnOptions("Column Property Name Auto", null, 32, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ColumnPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableColumnPropertyNameAutoFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "TablePosition",
                            Options = new ProjectColumnOptions("Table Position", null, 33, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnTableTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Position", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableName",
                            Options = new ProjectColumnOptions("Table Name", null, 34, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ViewManagerPanelEnabled",
                            Options = new ProjectColumnOptions("View Manager Panel Enabled", null, 35, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableViewManagerPanelEnabledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IncludeInUndo",
                            Options = new ProjectColumnOptions("Include In Undo", null, 36, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("IncludeInUndoMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIncludeInUndoFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("IncludeInUndoMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IncludeInUndoMan",
                            Options = new ProjectColumnOptions("Include In Undo Man", null, 37, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "IncludeInUndoEnabled",
                            Options = new ProjectColumnOptions("Include In Undo Enabled", null, 38, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableIncludeInUndoEnabledFunction,
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AltFunction",
                            Options = new ProjectColumnOptions("Alt Function", null, 39, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "AltFunctionCompiled",
                            Options = new ProjectColumnOptions("Alt Function Compiled", null, 40, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableAltFunctionCompiledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "returnType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("AltFunction") },
                                    new BcfLinkedParameterSetup<string> { Name = "parameterNames", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "parameterTypes", ParameterAccessPath = new BcfParameterAccessPath("ParameterType", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SignatureCode",
                            Options = new ProjectColumnOptions("Signature Code", null, 41, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableSignatureCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "names", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "types", ParameterAccessPath = new BcfParameterAccessPath("ParameterType", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<BcfAsyncOption, ProjectColumnOptions>()
                        {
                            Name = "AsyncOption",
                            Options = new ProjectColumnOptions("Async Option", null, 42, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCodeMan",
                            Options = new ProjectColumnOptions("Default Value Code Man", null, 43, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "TableTyping",
                            Options = new ProjectColumnOptions("Table Typing", null, 44, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableTableTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ConverterCsCode",
                            Options = new ProjectColumnOptions("Converter Cs Code", null, 45, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "ConverterExpression",
                            Options = new ProjectColumnOptions("Converter Expression", null, 46, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableConverterExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ConverterCsCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FormatterCsCode",
                            Options = new ProjectColumnOptions("Formatter Cs Code", null, 47, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "FormatterExpression",
                            Options = new ProjectColumnOptions("Formatter Expression", null, 48, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableFormatterExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("FormatterCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SetterCsCode",
                            Options = new ProjectColumnOptions("Setter Cs Code", null, 49, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "SetterExpression",
                            Options = new ProjectColumnOptions("Setter Expression", null, 50, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableSetterExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("SetterCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DiscardCsCode",
                            Options = new ProjectColumnOptions("Discard Cs Code", null, 51, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "DiscardExpression",
                            Options = new ProjectColumnOptions("Discard Expression", null, 52, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableDiscardExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DiscardCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TypeConstraintCsCode",
                            Options = new ProjectColumnOptions("Type Constraint Cs Code", null, 53, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "TypeConstraintExpression",
                            Options = new ProjectColumnOptions("Type Constraint Expression", null, 54, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableTypeConstraintExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("TypeConstraintCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "EqualityComparerCsCode",
                            Options = new ProjectColumnOptions("Equality Comparer Cs Code", null, 55, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "EqualityComparerExpression",
                            Options = new ProjectColumnOptions("Equality Comparer Expression", null, 56, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableEqualityComparerExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("EqualityComparerCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SequenceCsCode",
                            Options = new ProjectColumnOptions("Sequence Cs Code", null, 57, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "SequenceExpression",
                            Options = new ProjectColumnOptions("Sequence Expression", null, 58, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableSequenceExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("SequenceCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "PersistenceType",
                            Options = new ProjectColumnOptions("Persistence Type", null, 59, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ColumnTablePersistenceTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Dictionary<BcfType, BcfTypeInfo>> { Name = "registeredTypes", ParameterAccessPath = new BcfParameterAccessPath("TypeInfoDictionary", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "HasSurrogate",
                            Options = new ProjectColumnOptions("Has Surrogate", null, 60, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableHasSurrogateFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Dictionary<BcfType, BcfTypeInfo>> { Name = "registeredTypes", ParameterAccessPath = new BcfParameterAccessPath("TypeInfoDictionary", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "DangerousUndo",
                            Options = new ProjectColumnOptions("Dangerous Undo", null, 61, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ColumnTableDangerousUndoFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "fn", ParameterAccessPath = new BcfParameterAccessPath("AltFunction") },
                                    new BcfLinkedParameterSetup<bool> { Name = "included", ParameterAccessPath = new BcfParameterAccessPath("IncludeInUndo") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ContentComparerCsCode",
                            Options = new ProjectColumnOptions("Content Comparer Cs Code", null, 62, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ContentComparerCsCodeMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnTableContentComparerCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("ContentComparerCsCodeMan") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "valueType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ContentComparerCsCodeMan",
                            Options = new ProjectColumnOptions("Content Comparer Cs Code Man", null, 63, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "ContentComparerExpression",
                            Options = new ProjectColumnOptions("Content Comparer Expression", null, 64, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ColumnTableContentComparerExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "valueType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ContentComparerCsCode") },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueColumnNames", new BcfRelationStep(true, "ColumnsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<bool> { Name = "allowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<Guid> { Name = "ParameterIds", ParameterAccessPath = new BcfParameterAccessPath("ParameterId", new BcfRelationStep(false, "ParametersInColumn", false)) },
                                new BcfLinkedParameterSetup<string> { Name = "AltFunction", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "HasFunction", ParameterAccessPath = new BcfParameterAccessPath("HasFunction") },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "IsKeyColumn", ParameterAccessPath = new BcfParameterAccessPath("IsKeyColumn") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "defaultValueCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                new BcfLinkedParameterSetup<bool> { Name = "allowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCodeMan"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<string> { Name = "sequenceCode", ParameterAccessPath = new BcfParameterAccessPath("SequenceCsCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable10Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "isKeyColumn", ParameterAccessPath = new BcfParameterAccessPath("IsKeyColumn") },
                                new BcfLinkedParameterSetup<bool> { Name = "includeInUndo", ParameterAccessPath = new BcfParameterAccessPath("IncludeInUndo") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable11Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCodeMan"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable12Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable13Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable14Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassCsCode", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassMemberNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(true, "ColumnsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable15Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassCsCode", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassMemberNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddRowProperty") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable16Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassCsCode", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("FormsRowViewBaseClassMemberNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddRowViewProperty") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled2", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled3", ParameterAccessPath = new BcfParameterAccessPath("GenerateFormsViewManager", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable17Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassCsCode", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("WpfRowViewBaseClassMemberNames", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddRowViewProperty") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled2", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled3", ParameterAccessPath = new BcfParameterAccessPath("GenerateWpfViewManager", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable18Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTableMemberNames", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ColumnPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassName", new BcfRelationStep(true, "ColumnsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable19Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowMemberNames", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName", new BcfRelationStep(true, "ColumnsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable20Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowViewMemberNames", new BcfRelationStep(true, "ColumnsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName", new BcfRelationStep(true, "ColumnsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable21Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ConverterCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("ConverterExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable22Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("FormatterCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("FormatterExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable23Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("SetterCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("SetterExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable24Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DiscardCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("DiscardExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable25Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("TypeConstraintCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("TypeConstraintExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable26Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("EqualityComparerCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("EqualityComparerExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable27Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("SequenceCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("SequenceExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable28Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<Dictionary<BcfType, BcfTypeInfo>> { Name = "typeInfos", ParameterAccessPath = new BcfParameterAccessPath("TypeInfoDictionary", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<bool> { Name = "includeInUndo", ParameterAccessPath = new BcfParameterAccessPath("IncludeInUndo") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "serializeUndo", ParameterAccessPath = new BcfParameterAccessPath("SupportUndoPersistence", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable29Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("PropertyType") },
                                new BcfLinkedParameterSetup<Dictionary<BcfType, BcfTypeInfo>> { Name = "typeInfos", ParameterAccessPath = new BcfParameterAccessPath("TypeInfoDictionary", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<bool> { Name = "addPoco", ParameterAccessPath = new BcfParameterAccessPath("AddPoco") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("PropertyTypeName"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "createPoco", ParameterAccessPath = new BcfParameterAccessPath("GeneratePoco", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "checkIsSerializable", ParameterAccessPath = new BcfParameterAccessPath("CheckPocoIsSerializable", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable30Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "undoIncluded", ParameterAccessPath = new BcfParameterAccessPath("IncludeInUndo") },
                                new BcfLinkedParameterSetup<string> { Name = "functionCode", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "supportsFileUndo", ParameterAccessPath = new BcfParameterAccessPath("SupportUndoPersistence", new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable31Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<bool> { Name = "paramsDanger", ParameterAccessPath = new BcfParameterAccessPath("DangerousUndo", new BcfRelationStep(false, "ParametersInColumn", false), new BcfRelationStep(true, "ParameterSourcesInColumn", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnTable32Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ContentComparerCsCodeMan") },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("ContentComparerExpression") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "Parameter",
                    Options = new ProjectTableOptions("Parameter", null, "Name"),
                    PrimaryKeyColumns = new string[] { "ParameterId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParameterId",
                            Options = new ProjectColumnOptions("Parameter Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ColumnId",
                            Options = new ProjectColumnOptions("Column Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 3, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 4, null),
                            Trigger = Trigger2.CreatePositionTrigger("ParametersInColumn", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ParameterTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedParameterSequences", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AccessPathString",
                            Options = new ProjectColumnOptions("Access Path String", null, 5, null),
                            Trigger = Trigger2.CreateAccessPathStringTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableAccessPathStringFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "accessPathMan", ParameterAccessPath = new BcfParameterAccessPath("AccessPathMan") },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "relationStepRelationIds", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(false, "ParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<int> { Name = "relationStepPosition", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "relationStepToMany", ParameterAccessPath = new BcfParameterAccessPath("ToMany", new BcfRelationStep(false, "ParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<Guid> { Name = "relationIds", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "relationNames", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "targetColumnName", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ParameterSourcesInColumn", true)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "relationStepDistinctRow", ParameterAccessPath = new BcfParameterAccessPath("DistinctRow", new BcfRelationStep(false, "ParameterRelationStepsInParameter", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueString",
                            Options = new ProjectColumnOptions("Value String", null, 6, null),
                            AllowNull = true,
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnId",
                            Options = new ProjectColumnOptions("Source Column Id", null, 7, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AccessToMany",
                            Options = new ProjectColumnOptions("Access To Many", null, 8, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ParameterTableAccessToManyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "ap", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AccessPathMan",
                            Options = new ProjectColumnOptions("Access Path Man", null, 9, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 10, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<AccessPathParserResult, ProjectColumnOptions>()
                        {
                            Name = "AccessPathParserResult",
                            Options = new ProjectColumnOptions("Access Path Parser Result", null, 11, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<AccessPathParserResult>()
                            {
                                Func = ParameterTableAccessPathParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "accessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                    new BcfComputedFunctionParameterSetup<BcfCell> { Name = "cell", GetValueFunc = (calculator, row) => row.GetCell(calculator.Column) },
                                    new BcfNullableLinkedParameterSetup<Guid> { Name = "tableId", ParameterAccessPath = new BcfParameterAccessPath("TableId", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "parentTableIds", ParameterAccessPath = new BcfParameterAccessPath("ChildTableId", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "childTableIds", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "SuppressAvoidableCircularReferenceValidation",
                            Options = new ProjectColumnOptions("Suppress Avoidable Circular Reference Validation", null, 12, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "TablePosition",
                            Options = new ProjectColumnOptions("Table Position", null, 13, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ParameterTableTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("TablePosition", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableName",
                            Options = new ProjectColumnOptions("Table Name", null, 14, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("TableName", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ColumnPosition",
                            Options = new ProjectColumnOptions("Column Position", null, 15, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ParameterTableColumnPositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Position", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ColumnName",
                            Options = new ProjectColumnOptions("Column Name", null, 16, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableColumnNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 17, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = ParameterTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueString") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "manType", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnTypeAlt",
                            Options = new ProjectColumnOptions("Source Column Type Alt", null, 18, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ParameterTableSourceColumnTypeAltFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "accessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "project", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "defaultValue", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "sourceType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType", new BcfRelationStep(true, "ParameterSourcesInColumn", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "valueFunc", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnTypeAltCsCode",
                            Options = new ProjectColumnOptions("Source Column Type Alt Cs Code", null, 19, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableSourceColumnTypeAltCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "InitWithFallback",
                            Options = new ProjectColumnOptions("Init With Fallback", null, 20, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ParameterTableInitWithFallbackFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "inferredType", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "ap", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "ParameterType",
                            Options = new ProjectColumnOptions("Parameter Type", null, 21, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ParameterTableParameterTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "inferred", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeCode",
                            Options = new ProjectColumnOptions("Parameter Type Code", null, 22, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableParameterTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterType") },
                                    new BcfLinkedParameterSetup<string> { Name = "typeManCode", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeMan",
                            Options = new ProjectColumnOptions("Parameter Type Man", null, 23, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ParameterTableParameterTypeManFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeManCode",
                            Options = new ProjectColumnOptions("Parameter Type Man Code", null, 24, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FunctionCsCode",
                            Options = new ProjectColumnOptions("Function Cs Code", null, 25, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "FunctionExpression",
                            Options = new ProjectColumnOptions("Function Expression", null, 26, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ParameterTableFunctionExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "manType", ParameterAccessPath = new BcfParameterAccessPath("ParameterType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterAccessPathCode",
                            Options = new ProjectColumnOptions("Parameter Access Path Code", null, 27, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ParameterTableParameterAccessPathCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "apParsed", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParameterNames", new BcfRelationStep(true, "ParametersInColumn", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "AccessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ValueString"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "fn", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "AccessPathMan", ParameterAccessPath = new BcfParameterAccessPath("AccessPathMan"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "AccessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "AccessPathParserResult", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                new BcfLinkedParameterSetup<Guid?> { Name = "SourceColumnId", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "ToMany", ParameterAccessPath = new BcfParameterAccessPath("AccessToMany") },
                                new BcfNullableLinkedParameterSetup<Guid> { Name = "SourceTableId", ParameterAccessPath = new BcfParameterAccessPath("TableId", new BcfRelationStep(true, "ParameterSourcesInColumn", true)) },
                                new BcfLinkedParameterSetup<Guid?> { Name = "dep1", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(false, "ParameterRelationStepsInParameter", false)) },
                                new BcfLinkedParameterSetup<Guid?> { Name = "dep2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<ModelStructure> { Name = "modelStructure", ParameterAccessPath = new BcfParameterAccessPath("ModelStructure", new BcfRelationStep(true, "ParametersInColumn", true), new BcfRelationStep(true, "ColumnsInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "accessPathString", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                new BcfLinkedParameterSetup<bool> { Name = "suppressAvoidableCircularReferenceValidation", ParameterAccessPath = new BcfParameterAccessPath("SuppressAvoidableCircularReferenceValidation") },
                                new BcfComputedRuleParameterSetup<BcfRow> { Name = "row", GetValueFunc = (calculator, row) => row },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueString"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "altFunctionCompiled", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled", new BcfRelationStep(true, "ParametersInColumn", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "parameterName", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "target", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                new BcfLinkedParameterSetup<BcfType> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                new BcfLinkedParameterSetup<bool> { Name = "toMany", ParameterAccessPath = new BcfParameterAccessPath("AccessToMany") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable10Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "parameterName", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid> { Name = "columnId", ParameterAccessPath = new BcfParameterAccessPath("ColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "accessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                new BcfLinkedParameterSetup<string> { Name = "accessPathString", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ParameterTable11Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("FunctionExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "Relation",
                    Options = new ProjectTableOptions("Relation", null, "Name"),
                    PrimaryKeyColumns = new string[] { "RelationId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationId",
                            Options = new ProjectColumnOptions("Relation Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParentTableId",
                            Options = new ProjectColumnOptions("Parent Table Id", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ChildTableId",
                            Options = new ProjectColumnOptions("Child Table Id", null, 4, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 5, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 6, null),
                            Trigger = Trigger2.CreatePositionTrigger("RelationsInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = RelationTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationSequences", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<BcfRelationRule, ProjectColumnOptions>()
                        {
                            Name = "DeleteRule",
                            Options = new ProjectColumnOptions("Delete Rule", null, 7, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<BcfRelationRule, ProjectColumnOptions>()
                        {
                            Name = "UpdateRule",
                            Options = new ProjectColumnOptions("Update Rule", null, 8, null),
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedRelationColumnSequences",
                            Options = new ProjectColumnOptions("Sorted Relation Column Sequences", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = RelationTableSortedRelationColumnSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "RelationColumnsInRelation", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationColumnSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 10, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentTableName",
                            Options = new ProjectColumnOptions("Parent Table Name", null, 11, null),
                            Trigger = Trigger2.CreateParentTableNameTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableParentTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ChildTableName",
                            Options = new ProjectColumnOptions("Child Table Name", null, 12, null),
                            Trigger = Trigger2.CreateChildTableNameTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableChildTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "GetChildRowsMethodName",
                            Options = new ProjectColumnOptions("Get Child Rows Method Name", null, 13, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("GetChildRowsMethodNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableGetChildRowsMethodNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name1", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "name2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "name3", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "GetChildRowsMethodNameMan",
                            Options = new ProjectColumnOptions("Get Child Rows Method Name Man", null, 14, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "GetChildRowsMethodNameIsDefault",
                            Options = new ProjectColumnOptions("Get Child Rows Method Name Is Default", null, 15, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("GetChildRowsMethodName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableGetChildRowsMethodNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<Modifier, ProjectColumnOptions>()
                        {
                            Name = "ChildRowsPropertyModifier",
                            Options = new ProjectColumnOptions("Child Rows Property Modifier", null, 16, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AddChildRowsMethodName",
                            Options = new ProjectColumnOptions("Add Child Rows Method Name", null, 17, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("AddChildRowsMethodNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableAddChildRowsMethodNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name1", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "name2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "name3", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AddChildRowsMethodNameMan",
                            Options = new ProjectColumnOptions("Add Child Rows Method Name Man", null, 18, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddChildRowsMethodNameIsDefault",
                            Options = new ProjectColumnOptions("Add Child Rows Method Name Is Default", null, 19, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("AddChildRowsMethodName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableAddChildRowsMethodNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<Modifier, ProjectColumnOptions>()
                        {
                            Name = "AddChildRowsMethodModifier",
                            Options = new ProjectColumnOptions("Add Child Rows Method Modifier", null, 20, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowPropertyName",
                            Options = new ProjectColumnOptions("Parent Row Property Name", null, 21, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ParentRowPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableParentRowPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name1", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "name2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "name3", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowPropertyNameMan",
                            Options = new ProjectColumnOptions("Parent Row Property Name Man", null, 22, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ParentRowPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("Parent Row Property Name Is Default", null, 23, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ParentRowPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableParentRowPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<Modifier, ProjectColumnOptions>()
                        {
                            Name = "ParentRowPropertyModifier",
                            Options = new ProjectColumnOptions("Parent Row Property Modifier", null, 24, null),
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<Guid?>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueParentColumnIds",
                            Options = new ProjectColumnOptions("Non Unique Parent Column Ids", null, 25, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<Guid?>>()
                            {
                                Func = RelationTableNonUniqueParentColumnIdsFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid?> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnId", new BcfRelationStep(false, "RelationColumnsInRelation", false)) },
                                    new BcfLinkedParameterSetup<HashSet<Guid?>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParentColumnIds") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<Guid?>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueChildColumnIds",
                            Options = new ProjectColumnOptions("Non Unique Child Column Ids", null, 26, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<Guid?>>()
                            {
                                Func = RelationTableNonUniqueChildColumnIdsFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid?> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnId", new BcfRelationStep(false, "RelationColumnsInRelation", false)) },
                                    new BcfLinkedParameterSetup<HashSet<Guid?>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueChildColumnIds") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RelationPropertyName",
                            Options = new ProjectColumnOptions("Relation Property Name", null, 27, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("RelationPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableRelationPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RelationPropertyNameMan",
                            Options = new ProjectColumnOptions("Relation Property Name Man", null, 28, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "RelationPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("Relation Property Name Is Default", null, 29, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("RelationPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableRelationPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowViewPropertyName",
                            Options = new ProjectColumnOptions("Parent Row View Property Name", null, 30, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ParentRowViewPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableParentRowViewPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name1", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "name2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "name3", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentRowViewPropertyNameMan",
                            Options = new ProjectColumnOptions("Parent Row View Property Name Man", null, 31, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ParentRowViewPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("Parent Row View Property Name Is Default", null, 32, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ParentRowViewPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableParentRowViewPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddParentRowViewProperty",
                            Options = new ProjectColumnOptions("Add Parent Row View Property", null, 33, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("AddParentRowViewPropertyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableAddParentRowViewPropertyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("AddParentRowViewPropertyMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("ChildViewTyping") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddParentRowViewPropertyMan",
                            Options = new ProjectColumnOptions("Add Parent Row View Property Man", null, 34, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageParentRowViewProperty",
                            Options = new ProjectColumnOptions("Manage Parent Row View Property", null, 35, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("ManageParentRowViewPropertyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableManageParentRowViewPropertyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "CreateProperty", ParameterAccessPath = new BcfParameterAccessPath("AddParentRowViewProperty") },
                                    new BcfLinkedParameterSetup<bool> { Name = "ManagePropertyMan", ParameterAccessPath = new BcfParameterAccessPath("ManageParentRowViewPropertyMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "CreateObject", ParameterAccessPath = new BcfParameterAccessPath("ChildViewTyping") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageParentRowViewPropertyMan",
                            Options = new ProjectColumnOptions("Manage Parent Row View Property Man", null, 36, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageParentRowViewPropertyEnabled",
                            Options = new ProjectColumnOptions("Manage Parent Row View Property Enabled", null, 37, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableManageParentRowViewPropertyEnabledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("ChildViewTyping") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("AddParentRowViewProperty") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ChildViewPropertyName",
                            Options = new ProjectColumnOptions("Child View Property Name", null, 38, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("ChildViewPropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationTableChildViewPropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name1", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                    new BcfLinkedParameterSetup<string> { Name = "name2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "name3", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyNameFormat", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ChildViewPropertyNameMan",
                            Options = new ProjectColumnOptions("Child View Property Name Man", null, 39, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ChildViewPropertyNameIsDefault",
                            Options = new ProjectColumnOptions("Child View Property Name Is Default", null, 40, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("ChildViewPropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableChildViewPropertyNameIsDefaultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyNameMan") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddChildViewProperty",
                            Options = new ProjectColumnOptions("Add Child View Property", null, 41, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("AddChildViewPropertyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableAddChildViewPropertyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("AddChildViewPropertyMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("BothViewTyping") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AddChildViewPropertyMan",
                            Options = new ProjectColumnOptions("Add Child View Property Man", null, 42, null),
                            DefaultValue = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageChildViewProperty",
                            Options = new ProjectColumnOptions("Manage Child View Property", null, 43, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("ManageChildViewPropertyMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableManageChildViewPropertyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "CreateProperty", ParameterAccessPath = new BcfParameterAccessPath("AddChildViewProperty") },
                                    new BcfLinkedParameterSetup<bool> { Name = "ManagePropertyMan", ParameterAccessPath = new BcfParameterAccessPath("ManageChildViewPropertyMan") },
                                    new BcfLinkedParameterSetup<bool> { Name = "CreateObject", ParameterAccessPath = new BcfParameterAccessPath("ParentViewTyping") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageChildViewPropertyMan",
                            Options = new ProjectColumnOptions("Manage Child View Property Man", null, 44, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ManageChildViewPropertyEnabled",
                            Options = new ProjectColumnOptions("Manage Child View Property Enabled", null, 45, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableManageChildViewPropertyEnabledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("ParentViewTyping") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("AddChildViewProperty") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ParentTableTyping",
                            Options = new ProjectColumnOptions("Parent Table Typing", null, 46, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableParentTableTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ChildTableTyping",
                            Options = new ProjectColumnOptions("Child Table Typing", null, 47, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableChildTableTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ParentViewTyping",
                            Options = new ProjectColumnOptions("Parent View Typing", null, 48, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableParentViewTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ChildViewTyping",
                            Options = new ProjectColumnOptions("Child View Typing", null, 49, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableChildViewTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<bool> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("AddView", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "BothViewTyping",
                            Options = new ProjectColumnOptions("Both View Typing", null, 50, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = RelationTableBothViewTypingFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "A", ParameterAccessPath = new BcfParameterAccessPath("ParentViewTyping") },
                                    new BcfLinkedParameterSetup<bool> { Name = "B", ParameterAccessPath = new BcfParameterAccessPath("ChildViewTyping") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "HasParentEndNotNullConstraint",
                            Options = new ProjectColumnOptions("Has Parent End Not Null Constraint", null, 51, null),
                        },
                        new BcfNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ChildEndMaxConstraint",
                            Options = new ProjectColumnOptions("Child End Max Constraint", null, 52, null),
                            AllowNull = true,
                        },
                        new BcfNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ChildEndMinConstraint",
                            Options = new ProjectColumnOptions("Child End Min Constraint", null, 53, null),
                            AllowNull = true,
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRelationNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationEndTableId", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationColumnIds", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnId", new BcfRelationStep(false, "RelationColumnsInRelation", false)) },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName"), TagCells = true },
                                new BcfComputedRuleParameterSetup<BcfRow> { Name = "row", GetValueFunc = (calculator, row) => row },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationEndTableId", ParameterAccessPath = new BcfParameterAccessPath("ChildTableId"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationColumnIds", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnId", new BcfRelationStep(false, "RelationColumnsInRelation", false)) },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName"), TagCells = true },
                                new BcfComputedRuleParameterSetup<BcfRow> { Name = "row", GetValueFunc = (calculator, row) => row },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ParentTableName"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ChildTableName"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ChildTableId"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable10Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable11Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassCsCode", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("DataSetBaseClassMemberNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSet", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyName") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable12Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassCsCode", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassMemberNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("ParentTableTyping") },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodName") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable13Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassCsCode", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("RowBaseClassMemberNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("ChildTableTyping") },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyName") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable14Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueMemberNames", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("RelationPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("DataSetClassName", new BcfRelationStep(true, "RelationsInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable15Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowMemberNames", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("GetChildRowsMethodName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable16Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowMemberNames", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("AddChildRowsMethodName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable17Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowMemberNames", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ParentRowPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelItemClassName", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable18Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowViewMemberNames", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ChildViewPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName", new BcfRelationStep(true, "ChildRelationsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable19Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRowViewMemberNames", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ParentRowViewPropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ViewModelItemClassName", new BcfRelationStep(true, "ParentRelationsInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable20Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<int?> { Name = "x", ParameterAccessPath = new BcfParameterAccessPath("ChildEndMaxConstraint"), TagCells = true },
                                new BcfLinkedParameterSetup<int?> { Name = "y", ParameterAccessPath = new BcfParameterAccessPath("ChildEndMinConstraint"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable21Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<int?> { Name = "x", ParameterAccessPath = new BcfParameterAccessPath("ChildEndMinConstraint"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationTable22Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<int?> { Name = "x", ParameterAccessPath = new BcfParameterAccessPath("ChildEndMaxConstraint"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "RelationColumn",
                    Options = new ProjectTableOptions("Relation Column", null, null),
                    PrimaryKeyColumns = new string[] { "RelationColumnId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationColumnId",
                            Options = new ProjectColumnOptions("Relation Column Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationId",
                            Options = new ProjectColumnOptions("Relation Id", null, 1, null),
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParentColumnId",
                            Options = new ProjectColumnOptions("Parent Column Id", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ChildColumnId",
                            Options = new ProjectColumnOptions("Child Column Id", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 4, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 5, null),
                            Trigger = Trigger2.CreatePositionTrigger("RelationColumnsInRelation", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = RelationColumnTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationColumnSequences", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParentColumnName",
                            Options = new ProjectColumnOptions("Parent Column Name", null, 6, null),
                            Trigger = Trigger2.CreateParentColumnNameTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationColumnTableParentColumnNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ParentRelationColumnsInColumn", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ChildColumnName",
                            Options = new ProjectColumnOptions("Child Column Name", null, 7, null),
                            Trigger = Trigger2.CreateChildColumnNameTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationColumnTableChildColumnNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "reference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ChildRelationColumnsInColumn", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "RelationPosition",
                            Options = new ProjectColumnOptions("Relation Position", null, 8, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = RelationColumnTableRelationPositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Position", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RelationName",
                            Options = new ProjectColumnOptions("Relation Name", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationColumnTableRelationNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<Guid?> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<Guid?> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "parentKeyColumnAllowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull", new BcfRelationStep(true, "ParentRelationColumnsInColumn", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "ParentKeyColumnDataType", ParameterAccessPath = new BcfParameterAccessPath("DataType", new BcfRelationStep(true, "ParentRelationColumnsInColumn", true)) },
                                new BcfLinkedParameterSetup<BcfType> { Name = "ChildKeyColumnDataType", ParameterAccessPath = new BcfParameterAccessPath("DataType", new BcfRelationStep(true, "ChildRelationColumnsInColumn", true)) },
                                new BcfLinkedParameterSetup<int> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("Position"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "childColumnAllowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull", new BcfRelationStep(true, "ChildRelationColumnsInColumn", true)) },
                                new BcfNullableLinkedParameterSetup<BcfRelationRule> { Name = "relationDeleteRule", ParameterAccessPath = new BcfParameterAccessPath("DeleteRule", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "childColumnAllowNull", ParameterAccessPath = new BcfParameterAccessPath("AllowNull", new BcfRelationStep(true, "ChildRelationColumnsInColumn", true)) },
                                new BcfNullableLinkedParameterSetup<BcfRelationRule> { Name = "relationDeleteRule", ParameterAccessPath = new BcfParameterAccessPath("UpdateRule", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Tag1", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnName"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnName"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationColumnId", ParameterAccessPath = new BcfParameterAccessPath("ParentColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<Guid?>> { Name = "nonUniqueColumnIds", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParentColumnIds", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationColumnTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnName"), TagCells = true },
                                new BcfLinkedParameterSetup<Guid?> { Name = "relationColumnId", ParameterAccessPath = new BcfParameterAccessPath("ChildColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<Guid?>> { Name = "nonUniqueColumnIds", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueChildColumnIds", new BcfRelationStep(true, "RelationColumnsInRelation", true)) },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "Validator",
                    Options = new ProjectTableOptions("Rule", null, null),
                    PrimaryKeyColumns = new string[] { "ValidatorId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ValidatorId",
                            Options = new ProjectColumnOptions("Validator Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableId",
                            Options = new ProjectColumnOptions("Table Id", null, 1, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 2, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 3, null),
                            Trigger = Trigger2.CreatePositionTrigger("RulesInTable", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ValidatorTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedValidatorSequences", new BcfRelationStep(true, "RulesInTable", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<List<int>, ProjectColumnOptions>()
                        {
                            Name = "SortedParameterSequences",
                            Options = new ProjectColumnOptions("Sorted Parameter Sequences", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<List<int>>()
                            {
                                Func = ValidatorTableSortedParameterSequencesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<int> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<List<int>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("SortedParameterSequences") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<HashSet<string>, ProjectColumnOptions>()
                        {
                            Name = "NonUniqueParameterNames",
                            Options = new ProjectColumnOptions("Non Unique Parameter Names", null, 5, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<HashSet<string>>()
                            {
                                Func = ValidatorTableNonUniqueParameterNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "items", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<HashSet<string>> { Name = "previousValue", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParameterNames") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 6, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TaggedColumnNames",
                            Options = new ProjectColumnOptions("Tagged Column Names", null, 7, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorTableTaggedColumnNamesFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<Guid> { Name = "allLinkedColumnIds", ParameterAccessPath = new BcfParameterAccessPath("ColumnId", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "allLinkedColumnNames", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "allLinkedTableNames", ParameterAccessPath = new BcfParameterAccessPath("TableName", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "TablesInDataSet", false), new BcfRelationStep(false, "ColumnsInTable", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "tagged", ParameterAccessPath = new BcfParameterAccessPath("TagCells", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "taggedColumnIds", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnId", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "tableName", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "RulesInTable", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "TablePosition",
                            Options = new ProjectColumnOptions("Table Position", null, 8, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ValidatorTableTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Position", new BcfRelationStep(true, "RulesInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableName",
                            Options = new ProjectColumnOptions("Table Name", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorTableTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "RulesInTable", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AltFunction",
                            Options = new ProjectColumnOptions("Alt Function", null, 10, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "AltFunctionCompiled",
                            Options = new ProjectColumnOptions("Alt Function Compiled", null, 11, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ValidatorTableAltFunctionCompiledFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("AltFunction") },
                                    new BcfLinkedParameterSetup<string> { Name = "parameterNames", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "parameterTypes", ParameterAccessPath = new BcfParameterAccessPath("ParameterType", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "returnType", ParameterAccessPath = new BcfParameterAccessPath("FaultMessageBaseType", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SignatureCode",
                            Options = new ProjectColumnOptions("Signature Code", null, 12, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorTableSignatureCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "names", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "types", ParameterAccessPath = new BcfParameterAccessPath("ParameterType", new BcfRelationStep(false, "ValidatorParametersInValidator", false)) },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<BcfAsyncOption, ProjectColumnOptions>()
                        {
                            Name = "AsyncOption",
                            Options = new ProjectColumnOptions("Async Option", null, 13, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Key",
                            Options = new ProjectColumnOptions("Key", null, 14, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RulePropertyName",
                            Options = new ProjectColumnOptions("Rule Property Name", null, 15, null),
                            Trigger = Trigger2.CreateRedirectTrigger<string>("RulePropertyNameMan"),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorTableRulePropertyNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("Key") },
                                    new BcfLinkedParameterSetup<string> { Name = "formatString", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyNameFormat", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "nameOverride", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyNameMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "RulePropertyNameMan",
                            Options = new ProjectColumnOptions("Rule Property Name Man", null, 16, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "RulePropertyNameAuto",
                            Options = new ProjectColumnOptions("Rule Property Name Auto", null, 17, null),
                            Trigger = Trigger2.CreateSetRedirectedTrigger<string>("RulePropertyName"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ValidatorTableRulePropertyNameAutoFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyNameMan") },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("AltFunction"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "notUniqueItemsList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueRuleKeys", new BcfRelationStep(true, "RulesInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Key"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Key"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTableMemberNames", new BcfRelationStep(true, "RulesInTable", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyName") },
                                new BcfLinkedParameterSetup<string> { Name = "className", ParameterAccessPath = new BcfParameterAccessPath("ObjectModelCollectionClassName", new BcfRelationStep(true, "RulesInTable", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "baseTypeClassName", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassCsCode", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "baseTypeMembers", ParameterAccessPath = new BcfParameterAccessPath("TableBaseClassMemberNames", new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "name", ParameterAccessPath = new BcfParameterAccessPath("RulePropertyName") },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("AddTable", new BcfRelationStep(true, "RulesInTable", true)) },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "ValidatorParameter",
                    Options = new ProjectTableOptions("Parameter", null, "Name"),
                    PrimaryKeyColumns = new string[] { "ValidatorParameterId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ValidatorParameterId",
                            Options = new ProjectColumnOptions("Validator Parameter Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ValidatorId",
                            Options = new ProjectColumnOptions("Validator Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 3, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 4, null),
                            Trigger = Trigger2.CreatePositionTrigger("ValidatorParametersInValidator", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ValidatorParameterTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedParameterSequences", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AccessPathString",
                            Options = new ProjectColumnOptions("Access Path String", null, 5, null),
                            Trigger = Trigger2.CreateRuleAccessPathStringTrigger(),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableAccessPathStringFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "accessPathMan", ParameterAccessPath = new BcfParameterAccessPath("AccessPathMan") },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "relationStepRelationIds", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(false, "ValidatorParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<int> { Name = "relationStepPosition", ParameterAccessPath = new BcfParameterAccessPath("IntSequence", new BcfRelationStep(false, "ValidatorParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "relationStepToMany", ParameterAccessPath = new BcfParameterAccessPath("ToMany", new BcfRelationStep(false, "ValidatorParameterRelationStepsInParameter", false)) },
                                    new BcfLinkedParameterSetup<Guid> { Name = "relationIds", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "relationNames", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true), new BcfRelationStep(false, "RelationsInDataSet", false)) },
                                    new BcfLinkedParameterSetup<string> { Name = "targetColumnName", ParameterAccessPath = new BcfParameterAccessPath("Name", new BcfRelationStep(true, "ValidatorParameterSourceInColumn", true)) },
                                    new BcfLinkedParameterSetup<bool> { Name = "relationStepDistinctRow", ParameterAccessPath = new BcfParameterAccessPath("DistinctRow", new BcfRelationStep(false, "ValidatorParameterRelationStepsInParameter", false)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueString",
                            Options = new ProjectColumnOptions("Value String", null, 6, null),
                            AllowNull = true,
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnId",
                            Options = new ProjectColumnOptions("Source Column Id", null, 7, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "AccessToMany",
                            Options = new ProjectColumnOptions("Access To Many", null, 8, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ValidatorParameterTableAccessToManyFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "ap", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "TagCells",
                            Options = new ProjectColumnOptions("Tag Cells", null, 9, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "AccessPathMan",
                            Options = new ProjectColumnOptions("Access Path Man", null, 10, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 11, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<AccessPathParserResult, ProjectColumnOptions>()
                        {
                            Name = "AccessPathParserResult",
                            Options = new ProjectColumnOptions("Access Path Parser Result", null, 12, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<AccessPathParserResult>()
                            {
                                Func = ValidatorParameterTableAccessPathParserResultFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "accessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                    new BcfComputedFunctionParameterSetup<BcfCell> { Name = "cell", GetValueFunc = (calculator, row) => row.GetCell(calculator.Column) },
                                    new BcfNullableLinkedParameterSetup<Guid> { Name = "tableId", ParameterAccessPath = new BcfParameterAccessPath("TableId", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "parentTableIds", ParameterAccessPath = new BcfParameterAccessPath("ChildTableId", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(false, "ChildRelationsInTable", false)) },
                                    new BcfLinkedParameterSetup<Guid?> { Name = "childTableIds", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "TablePosition",
                            Options = new ProjectColumnOptions("Table Position", null, 13, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ValidatorParameterTableTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("TablePosition", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TableName",
                            Options = new ProjectColumnOptions("Table Name", null, 14, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableTableNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("TableName", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "ValidatorPosition",
                            Options = new ProjectColumnOptions("Validator Position", null, 15, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ValidatorParameterTableValidatorPositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfNullableLinkedParameterSetup<int> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Position", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValidatorName",
                            Options = new ProjectColumnOptions("Validator Name", null, 16, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableValidatorNameFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "SchemaReference", ParameterAccessPath = new BcfParameterAccessPath("Key", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 17, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = ValidatorParameterTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueString") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "manType", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnTypeAlt",
                            Options = new ProjectColumnOptions("Source Column Type Alt", null, 18, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ValidatorParameterTableSourceColumnTypeAltFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "accessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "project", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "defaultValue", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "sourceType", ParameterAccessPath = new BcfParameterAccessPath("PropertyType", new BcfRelationStep(true, "ValidatorParameterSourceInColumn", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "valueFunc", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "SourceColumnTypeAltCsCode",
                            Options = new ProjectColumnOptions("Source Column Type Alt Cs Code", null, 19, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableSourceColumnTypeAltCsCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "obj", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "InitWithFallback",
                            Options = new ProjectColumnOptions("Init With Fallback", null, 20, null),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = ValidatorParameterTableInitWithFallbackFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "inferredType", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "ap", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "ParameterType",
                            Options = new ProjectColumnOptions("Parameter Type", null, 21, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ValidatorParameterTableParameterTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "man", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "inferred", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeCode",
                            Options = new ProjectColumnOptions("Parameter Type Code", null, 22, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableParameterTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterType") },
                                    new BcfLinkedParameterSetup<string> { Name = "typeManCode", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeMan",
                            Options = new ProjectColumnOptions("Parameter Type Man", null, 23, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ValidatorParameterTableParameterTypeManFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterTypeManCode",
                            Options = new ProjectColumnOptions("Parameter Type Man Code", null, 24, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "FunctionCsCode",
                            Options = new ProjectColumnOptions("Function Cs Code", null, 25, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "FunctionExpression",
                            Options = new ProjectColumnOptions("Function Expression", null, 26, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = ValidatorParameterTableFunctionExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "manType", ParameterAccessPath = new BcfParameterAccessPath("ParameterType") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ParameterAccessPathCode",
                            Options = new ProjectColumnOptions("Parameter Access Path Code", null, 27, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ValidatorParameterTableParameterAccessPathCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "apParsed", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "ctx", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueParameterNames", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "AccessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("ValueString"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "fn", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "AccessPathMan", ParameterAccessPath = new BcfParameterAccessPath("AccessPathMan"), TagCells = true },
                                new BcfLinkedParameterSetup<string> { Name = "AccessPath", ParameterAccessPath = new BcfParameterAccessPath("AccessPathString") },
                                new BcfLinkedParameterSetup<AccessPathParserResult> { Name = "AccessPathParserResult", ParameterAccessPath = new BcfParameterAccessPath("AccessPathParserResult") },
                                new BcfLinkedParameterSetup<Guid?> { Name = "SourceColumnId", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnId"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "ToMany", ParameterAccessPath = new BcfParameterAccessPath("AccessToMany") },
                                new BcfNullableLinkedParameterSetup<Guid> { Name = "SourceTableId", ParameterAccessPath = new BcfParameterAccessPath("TableId", new BcfRelationStep(true, "ValidatorParameterSourceInColumn", true)) },
                                new BcfLinkedParameterSetup<Guid?> { Name = "dep1", ParameterAccessPath = new BcfParameterAccessPath("RelationId", new BcfRelationStep(false, "ValidatorParameterRelationStepsInParameter", false)) },
                                new BcfLinkedParameterSetup<Guid?> { Name = "dep2", ParameterAccessPath = new BcfParameterAccessPath("ParentTableId", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(false, "ParentRelationsInTable", false)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "ValidatorParametersInValidator", true), new BcfRelationStep(true, "RulesInTable", true), new BcfRelationStep(true, "TablesInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "Expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueString"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable6Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "altFunctionCompiled", ParameterAccessPath = new BcfParameterAccessPath("AltFunctionCompiled", new BcfRelationStep(true, "ValidatorParametersInValidator", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "parameterName", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfLinkedParameterSetup<bool> { Name = "parameterTagging", ParameterAccessPath = new BcfParameterAccessPath("TagCells") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable7Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "target", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                new BcfLinkedParameterSetup<BcfType> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("SourceColumnTypeAlt") },
                                new BcfLinkedParameterSetup<bool> { Name = "toMany", ParameterAccessPath = new BcfParameterAccessPath("AccessToMany") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable8Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeMan") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("ParameterTypeManCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ValidatorParameterTable9Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("FunctionExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("FunctionCsCode"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "ParameterRelationStep",
                    Options = new ProjectTableOptions("Relation Step", null, null),
                    PrimaryKeyColumns = new string[] { "ParameterRelationStepId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParameterRelationStepId",
                            Options = new ProjectColumnOptions("Parameter Relation Step Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParameterId",
                            Options = new ProjectColumnOptions("Parameter Id", null, 1, null),
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationId",
                            Options = new ProjectColumnOptions("Relation Id", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ToMany",
                            Options = new ProjectColumnOptions("To Many", null, 3, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 4, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "DistinctRow",
                            Options = new ProjectColumnOptions("Distinct Row", null, 5, null),
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "ValidatorParameterRelationStep",
                    Options = new ProjectTableOptions("Relation Step", null, null),
                    PrimaryKeyColumns = new string[] { "ValidatorParameterRelationStepId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ValidatorParameterRelationStepId",
                            Options = new ProjectColumnOptions("Validator Parameter Relation Step Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ParameterId",
                            Options = new ProjectColumnOptions("Parameter Id", null, 1, null),
                        },
                        new BcfNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationId",
                            Options = new ProjectColumnOptions("Relation Id", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "ToMany",
                            Options = new ProjectColumnOptions("To Many", null, 3, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 4, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "DistinctRow",
                            Options = new ProjectColumnOptions("Distinct Row", null, 5, null),
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "TypeInfo",
                    Options = new ProjectTableOptions("Type Info", null, null),
                    PrimaryKeyColumns = new string[] { "TypeInfoId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TypeInfoId",
                            Options = new ProjectColumnOptions("Type Info Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 2, null),
                            Trigger = Trigger2.CreatePositionTrigger("TypeInfoInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = TypeInfoTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnOptionTypeInfoSequences", new BcfRelationStep(true, "TypeInfoInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 3, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<BcfTypeInfo, ProjectColumnOptions>()
                        {
                            Name = "Data",
                            Options = new ProjectColumnOptions("Data", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfTypeInfo>()
                            {
                                Func = TypeInfoTableDataFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfType> { Name = "surrogate", ParameterAccessPath = new BcfParameterAccessPath("SurrogateType") },
                                    new BcfLinkedParameterSetup<bool> { Name = "canSerialize", ParameterAccessPath = new BcfParameterAccessPath("CanSerialize") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "TypeCsCode",
                            Options = new ProjectColumnOptions("Type Cs Code", null, 5, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "BcfType",
                            Options = new ProjectColumnOptions("Bcf Type", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = TypeInfoTableBcfTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "TypeInfoInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("TypeCsCode") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "CanSerialize",
                            Options = new ProjectColumnOptions("Can Serialize", null, 7, null),
                            Trigger = Trigger2.CreateRedirectTrigger<bool>("CanSerializeMan"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<bool>()
                            {
                                Func = TypeInfoTableCanSerializeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<bool> { Name = "canSerializeMan", ParameterAccessPath = new BcfParameterAccessPath("CanSerializeMan") },
                                    new BcfLinkedParameterSetup<string> { Name = "surrogateConverterCode", ParameterAccessPath = new BcfParameterAccessPath("CreateSurrogateConverterCsCode") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool, ProjectColumnOptions>()
                        {
                            Name = "CanSerializeMan",
                            Options = new ProjectColumnOptions("Can Serialize Man", null, 8, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "CreateSurrogateConverterCsCode",
                            Options = new ProjectColumnOptions("Create Surrogate Converter Cs Code", null, 9, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfExpression, ProjectColumnOptions>()
                        {
                            Name = "CreateSurrogateConverterExpression",
                            Options = new ProjectColumnOptions("Create Surrogate Converter Expression", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfExpression>()
                            {
                                Func = TypeInfoTableCreateSurrogateConverterExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("CreateSurrogateConverterCsCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "propertyType", ParameterAccessPath = new BcfParameterAccessPath("BcfType") },
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "TypeInfoInDataSet", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "SurrogateType",
                            Options = new ProjectColumnOptions("Surrogate Type", null, 11, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = TypeInfoTableSurrogateTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("CoreContext", new BcfRelationStep(true, "TypeInfoInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "surrogateExpresionCsCode", ParameterAccessPath = new BcfParameterAccessPath("CreateSurrogateConverterCsCode") },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TypeInfoTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("TypeCsCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TypeInfoTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("BcfType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("TypeCsCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TypeInfoTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("CreateSurrogateConverterCsCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("CreateSurrogateConverterExpression") },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TypeInfoTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<HashSet<string>> { Name = "NotUniqueSortedList", ParameterAccessPath = new BcfParameterAccessPath("NonUniqueTypeInfoCsCode", new BcfRelationStep(true, "TypeInfoInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "Value", ParameterAccessPath = new BcfParameterAccessPath("TypeCsCode"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "ColumnOptionsProperty",
                    Options = new ProjectTableOptions("Option", null, "Name"),
                    PrimaryKeyColumns = new string[] { "ColumnOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ColumnOptionsPropertyId",
                            Options = new ProjectColumnOptions("Column Options Property Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "IncompleteTypeCode",
                            Options = new ProjectColumnOptions("Incomplete Type Code", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "IncompleteType",
                            Options = new ProjectColumnOptions("Incomplete Type", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = ColumnOptionsPropertyTableIncompleteTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext", new BcfRelationStep(true, "ColumnOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCode",
                            Options = new ProjectColumnOptions("Default Value Code", null, 5, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueExpression",
                            Options = new ProjectColumnOptions("Default Value Expression", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = ColumnOptionsPropertyTableDefaultValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 7, null),
                            Trigger = Trigger2.CreatePositionTrigger("ColumnOptionsPropertyInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = ColumnOptionsPropertyTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedColumnOptionsPropertySequences", new BcfRelationStep(true, "ColumnOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 8, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstLowerCase",
                            Options = new ProjectColumnOptions("Name First Lower Case", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnOptionsPropertyTableNameFirstLowerCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstUpperCase",
                            Options = new ProjectColumnOptions("Name First Upper Case", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnOptionsPropertyTableNameFirstUpperCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 11, null),
                            AllowNull = true,
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "ColumnOptionsPropertyInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "ColumnOptionsPropertyInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionsPropertyTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "ColumnOptionsPropertyInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "ColumnOption",
                    Options = new ProjectTableOptions("Column Option", null, null),
                    PrimaryKeyColumns = new string[] { "ColumnId", "ColumnOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ColumnId",
                            Options = new ProjectColumnOptions("Column Id", null, 0, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "ColumnOptionsPropertyId",
                            Options = new ProjectColumnOptions("Column Options Property Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueCode",
                            Options = new ProjectColumnOptions("Value Code", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 3, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = ColumnOptionTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(true, "ColumnOptionInColumnOptionsProperty", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueTypeCode",
                            Options = new ProjectColumnOptions("Value Type Code", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = ColumnOptionTableValueTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode", new BcfRelationStep(true, "ColumnOptionInColumnOptionsProperty", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = ColumnOptionTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "TableOptionsProperty",
                    Options = new ProjectTableOptions("Option", null, "Name"),
                    PrimaryKeyColumns = new string[] { "TableOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableOptionsPropertyId",
                            Options = new ProjectColumnOptions("Table Options Property Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "IncompleteTypeCode",
                            Options = new ProjectColumnOptions("Incomplete Type Code", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "IncompleteType",
                            Options = new ProjectColumnOptions("Incomplete Type", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = TableOptionsPropertyTableIncompleteTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext", new BcfRelationStep(true, "TableOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCode",
                            Options = new ProjectColumnOptions("Default Value Code", null, 5, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueExpression",
                            Options = new ProjectColumnOptions("Default Value Expression", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = TableOptionsPropertyTableDefaultValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 7, null),
                            Trigger = Trigger2.CreatePositionTrigger("TableOptionsPropertyInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = TableOptionsPropertyTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedTableOptionTypeInfoSequences", new BcfRelationStep(true, "TableOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 8, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstLowerCase",
                            Options = new ProjectColumnOptions("Name First Lower Case", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableOptionsPropertyTableNameFirstLowerCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstUpperCase",
                            Options = new ProjectColumnOptions("Name First Upper Case", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableOptionsPropertyTableNameFirstUpperCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 11, null),
                            AllowNull = true,
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "TableOptionsPropertyInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "TableOptionsPropertyInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionsPropertyTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "TableOptionsPropertyInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "TableOption",
                    Options = new ProjectTableOptions("Table Option", null, null),
                    PrimaryKeyColumns = new string[] { "TableId", "TableOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableId",
                            Options = new ProjectColumnOptions("Table Id", null, 0, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "TableOptionsPropertyId",
                            Options = new ProjectColumnOptions("Table Options Property Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueCode",
                            Options = new ProjectColumnOptions("Value Code", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 3, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = TableOptionTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(true, "TableOptionInTableOptionsProperty", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueTypeCode",
                            Options = new ProjectColumnOptions("Value Type Code", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = TableOptionTableValueTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode", new BcfRelationStep(true, "TableOptionInTableOptionsProperty", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = TableOptionTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "RuleOptionsProperty",
                    Options = new ProjectTableOptions("Option", null, "Name"),
                    PrimaryKeyColumns = new string[] { "RuleOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RuleOptionsPropertyId",
                            Options = new ProjectColumnOptions("Rule Options Property Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "IncompleteTypeCode",
                            Options = new ProjectColumnOptions("Incomplete Type Code", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "IncompleteType",
                            Options = new ProjectColumnOptions("Incomplete Type", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = RuleOptionsPropertyTableIncompleteTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext", new BcfRelationStep(true, "RuleOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCode",
                            Options = new ProjectColumnOptions("Default Value Code", null, 5, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueExpression",
                            Options = new ProjectColumnOptions("Default Value Expression", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = RuleOptionsPropertyTableDefaultValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 7, null),
                            Trigger = Trigger2.CreatePositionTrigger("RuleOptionsPropertyInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = RuleOptionsPropertyTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedRuleOptionsPropertySequences", new BcfRelationStep(true, "RuleOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 8, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstLowerCase",
                            Options = new ProjectColumnOptions("Name First Lower Case", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RuleOptionsPropertyTableNameFirstLowerCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstUpperCase",
                            Options = new ProjectColumnOptions("Name First Upper Case", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RuleOptionsPropertyTableNameFirstUpperCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 11, null),
                            AllowNull = true,
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RuleOptionsPropertyInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RuleOptionsPropertyInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionsPropertyTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "RuleOptionsPropertyInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "RuleOption",
                    Options = new ProjectTableOptions("Rule Option", null, null),
                    PrimaryKeyColumns = new string[] { "RuleId", "RuleOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RuleId",
                            Options = new ProjectColumnOptions("Rule Id", null, 0, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RuleOptionsPropertyId",
                            Options = new ProjectColumnOptions("Rule Options Property Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueCode",
                            Options = new ProjectColumnOptions("Value Code", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 3, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = RuleOptionTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(true, "RuleOptionInRuleOptionsProperty", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueTypeCode",
                            Options = new ProjectColumnOptions("Value Type Code", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RuleOptionTableValueTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode", new BcfRelationStep(true, "RuleOptionInRuleOptionsProperty", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RuleOptionTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "RelationOptionsProperty",
                    Options = new ProjectTableOptions("Option", null, "Name"),
                    PrimaryKeyColumns = new string[] { "RelationOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationOptionsPropertyId",
                            Options = new ProjectColumnOptions("Relation Options Property Id", null, 0, null),
                            Sequence = BcfSequence.FromFunc(Guid.NewGuid),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "DataSetId",
                            Options = new ProjectColumnOptions("Data Set Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Name",
                            Options = new ProjectColumnOptions("Name", null, 2, null),
                            AllowNull = true,
                            Sequence = new EditorNameSequence("IntSequence"),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "IncompleteTypeCode",
                            Options = new ProjectColumnOptions("Incomplete Type Code", null, 3, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfType, ProjectColumnOptions>()
                        {
                            Name = "IncompleteType",
                            Options = new ProjectColumnOptions("Incomplete Type", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfType>()
                            {
                                Func = RelationOptionsPropertyTableIncompleteTypeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<BcfProject> { Name = "context", ParameterAccessPath = new BcfParameterAccessPath("DataSetContext", new BcfRelationStep(true, "RelationOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueCode",
                            Options = new ProjectColumnOptions("Default Value Code", null, 5, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "DefaultValueExpression",
                            Options = new ProjectColumnOptions("Default Value Expression", null, 6, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = RelationOptionsPropertyTableDefaultValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "Position",
                            Options = new ProjectColumnOptions("Position", null, 7, null),
                            Trigger = Trigger2.CreatePositionTrigger("RelationOptionsPropertyInDataSet", "IntSequence"),
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<int>()
                            {
                                Func = RelationOptionsPropertyTablePositionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<List<int>> { Name = "sortedList", ParameterAccessPath = new BcfParameterAccessPath("SortedRelationOptionsPropertySequences", new BcfRelationStep(true, "RelationOptionsPropertyInDataSet", true)) },
                                    new BcfLinkedParameterSetup<int> { Name = "key", ParameterAccessPath = new BcfParameterAccessPath("IntSequence") },
                                },
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<int, ProjectColumnOptions>()
                        {
                            Name = "IntSequence",
                            Options = new ProjectColumnOptions("Int Sequence", null, 8, null),
                            Sequence = new EditorIntSequence(),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstLowerCase",
                            Options = new ProjectColumnOptions("Name First Lower Case", null, 9, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationOptionsPropertyTableNameFirstLowerCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "NameFirstUpperCase",
                            Options = new ProjectColumnOptions("Name First Upper Case", null, 10, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationOptionsPropertyTableNameFirstUpperCaseFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "txt", ParameterAccessPath = new BcfParameterAccessPath("Name") },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "Summary",
                            Options = new ProjectColumnOptions("Summary", null, 11, null),
                            AllowNull = true,
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateCsClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateCsClassNames", new BcfRelationStep(true, "RelationOptionsPropertyInDataSet", true)) },
                                new BcfNullableLinkedParameterSetup<bool> { Name = "validateVbClassName", ParameterAccessPath = new BcfParameterAccessPath("ValidateVbClassNames", new BcfRelationStep(true, "RelationOptionsPropertyInDataSet", true)) },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable1Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueExpression") },
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("DefaultValueCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable2Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("Name"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable3Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "value", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable4Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType") },
                                new BcfLinkedParameterSetup<string> { Name = "tag", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode"), TagCells = true },
                            },
                        },
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionsPropertyTable5Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfNullableLinkedParameterSetup<bool> { Name = "enabled", ParameterAccessPath = new BcfParameterAccessPath("GenerateTypedDataSetComments", new BcfRelationStep(true, "RelationOptionsPropertyInDataSet", true)) },
                                new BcfLinkedParameterSetup<string> { Name = "xmlComment", ParameterAccessPath = new BcfParameterAccessPath("Summary"), TagCells = true },
                            },
                        },
                    },
                },
                new BcfTableSetup<ProjectTableOptions>()
                {
                    Name = "RelationOption",
                    Options = new ProjectTableOptions("Relation Option", null, null),
                    PrimaryKeyColumns = new string[] { "RelationId", "RelationOptionsPropertyId" },
                    Columns = new List<BcfColumnSetup>()
                    {
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationId",
                            Options = new ProjectColumnOptions("Relation Id", null, 0, null),
                        },
                        new BcfNotNullableValueTypeColumnSetup<Guid, ProjectColumnOptions>()
                        {
                            Name = "RelationOptionsPropertyId",
                            Options = new ProjectColumnOptions("Relation Options Property Id", null, 1, null),
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueCode",
                            Options = new ProjectColumnOptions("Value Code", null, 2, null),
                            AllowNull = true,
                        },
                        new BcfReferenceTypeColumnSetup<BcfDefaultValueExpression, ProjectColumnOptions>()
                        {
                            Name = "ValueExpression",
                            Options = new ProjectColumnOptions("Value Expression", null, 3, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<BcfDefaultValueExpression>()
                            {
                                Func = RelationOptionTableValueExpressionFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "csCode", ParameterAccessPath = new BcfParameterAccessPath("ValueCode") },
                                    new BcfLinkedParameterSetup<BcfType> { Name = "type", ParameterAccessPath = new BcfParameterAccessPath("IncompleteType", new BcfRelationStep(true, "RelationOptionInRelationOptionsProperty", true)) },
                                },
                            },
                        },
                        new BcfReferenceTypeColumnSetup<string, ProjectColumnOptions>()
                        {
                            Name = "ValueTypeCode",
                            Options = new ProjectColumnOptions("Value Type Code", null, 4, null),
                            AllowNull = true,
                            IncludeInUndo = false,
                            Function = new BcfFunctionSetup<string>()
                            {
                                Func = RelationOptionTableValueTypeCodeFunction,
                                Parameters = new List<BcfParameterSetup>()
                                {
                                    new BcfLinkedParameterSetup<string> { Name = "source", ParameterAccessPath = new BcfParameterAccessPath("IncompleteTypeCode", new BcfRelationStep(true, "RelationOptionInRelationOptionsProperty", true)) },
                                },
                            },
                        },
                    },
                    Rules = new List<BcfRuleSetup>()
                    {
                        new BcfRuleSetup<ProjectRuleOptions>()
                        {
                            Func = RelationOptionTable0Rule,
                            Parameters = new List<BcfParameterSetup>()
                            {
                                new BcfLinkedParameterSetup<string> { Name = "code", ParameterAccessPath = new BcfParameterAccessPath("ValueCode"), TagCells = true },
                                new BcfLinkedParameterSetup<BcfDefaultValueExpression> { Name = "expression", ParameterAccessPath = new BcfParameterAccessPath("ValueExpression") },
                            },
                        },
                    },
                },
            };
            dss.Relations = new List<BcfRelationSetup>()
            {
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "TablesInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "Table",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ColumnsInTable",
                    ParentTable = "Table",
                    ChildTable = "Column",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "TableId" },
                    ChildKeyColumns = new List<string>() { "TableId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParametersInColumn",
                    ParentTable = "Column",
                    ChildTable = "Parameter",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "ColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ChildRelationsInTable",
                    ParentTable = "Table",
                    ChildTable = "Relation",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "TableId" },
                    ChildKeyColumns = new List<string>() { "ParentTableId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParentRelationsInTable",
                    ParentTable = "Table",
                    ChildTable = "Relation",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "TableId" },
                    ChildKeyColumns = new List<string>() { "ChildTableId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RelationColumnsInRelation",
                    ParentTable = "Relation",
                    ChildTable = "RelationColumn",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "RelationId" },
                    ChildKeyColumns = new List<string>() { "RelationId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RelationsInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "Relation",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParameterSourcesInColumn",
                    ParentTable = "Column",
                    ChildTable = "Parameter",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "SourceColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RulesInTable",
                    ParentTable = "Table",
                    ChildTable = "Validator",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "TableId" },
                    ChildKeyColumns = new List<string>() { "TableId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ValidatorParametersInValidator",
                    ParentTable = "Validator",
                    ChildTable = "ValidatorParameter",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ValidatorId" },
                    ChildKeyColumns = new List<string>() { "ValidatorId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ValidatorParameterSourceInColumn",
                    ParentTable = "Column",
                    ChildTable = "ValidatorParameter",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "SourceColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParentRelationColumnsInColumn",
                    ParentTable = "Column",
                    ChildTable = "RelationColumn",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "ParentColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ChildRelationColumnsInColumn",
                    ParentTable = "Column",
                    ChildTable = "RelationColumn",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "ChildColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParameterRelationStepsInParameter",
                    ParentTable = "Parameter",
                    ChildTable = "ParameterRelationStep",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ParameterId" },
                    ChildKeyColumns = new List<string>() { "ParameterId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ValidatorParameterRelationStepsInParameter",
                    ParentTable = "ValidatorParameter",
                    ChildTable = "ValidatorParameterRelationStep",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ValidatorParameterId" },
                    ChildKeyColumns = new List<string>() { "ParameterId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ParameterRelationStepsInRelation",
                    ParentTable = "Relation",
                    ChildTable = "ParameterRelationStep",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "RelationId" },
                    ChildKeyColumns = new List<string>() { "RelationId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ValidatorParameterRelationStepsInRelation",
                    ParentTable = "Relation",
                    ChildTable = "ValidatorParameterRelationStep",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.SetNull,
                    ParentKeyColumns = new List<string>() { "RelationId" },
                    ChildKeyColumns = new List<string>() { "RelationId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ColumnOptionsPropertyInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "ColumnOptionsProperty",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ColumnOptionInColumnOptionsProperty",
                    ParentTable = "ColumnOptionsProperty",
                    ChildTable = "ColumnOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ColumnOptionsPropertyId" },
                    ChildKeyColumns = new List<string>() { "ColumnOptionsPropertyId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "ColumnOptionInColumn",
                    ParentTable = "Column",
                    ChildTable = "ColumnOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ColumnId" },
                    ChildKeyColumns = new List<string>() { "ColumnId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "TypeInfoInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "TypeInfo",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "TableOptionsPropertyInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "TableOptionsProperty",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "TableOptionInTableOptionsProperty",
                    ParentTable = "TableOptionsProperty",
                    ChildTable = "TableOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "TableOptionsPropertyId" },
                    ChildKeyColumns = new List<string>() { "TableOptionsPropertyId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "TableOptionInTable",
                    ParentTable = "Table",
                    ChildTable = "TableOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "TableId" },
                    ChildKeyColumns = new List<string>() { "TableId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RuleOptionsPropertyInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "RuleOptionsProperty",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RuleOptionInRuleOptionsProperty",
                    ParentTable = "RuleOptionsProperty",
                    ChildTable = "RuleOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "RuleOptionsPropertyId" },
                    ChildKeyColumns = new List<string>() { "RuleOptionsPropertyId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RuleOptionInRule",
                    ParentTable = "Validator",
                    ChildTable = "RuleOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "ValidatorId" },
                    ChildKeyColumns = new List<string>() { "RuleId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RelationOptionsPropertyInDataSet",
                    ParentTable = "DataSet",
                    ChildTable = "RelationOptionsProperty",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "DataSetId" },
                    ChildKeyColumns = new List<string>() { "DataSetId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RelationOptionInRelationOptionsProperty",
                    ParentTable = "RelationOptionsProperty",
                    ChildTable = "RelationOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "RelationOptionsPropertyId" },
                    ChildKeyColumns = new List<string>() { "RelationOptionsPropertyId" },
                },
                new BcfRelationSetup<ProjectRelationOptions>()
                {
                    Name = "RelationOptionInRelation",
                    ParentTable = "Relation",
                    ChildTable = "RelationOption",
                    UpdateRule = BcfRelationRule.Cascade,
                    DeleteRule = BcfRelationRule.Cascade,
                    ParentKeyColumns = new List<string>() { "RelationId" },
                    ChildKeyColumns = new List<string>() { "RelationId" },
                },
            };
        }

        private static readonly BcfFunc<List<int>> DataSetTableSortedTableSequencesFunction = (parameters, row) => DataSetTableSortedTableSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueTableNamesFunction = (parameters, row) => DataSetTableNonUniqueTableNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedRelationSequencesFunction = (parameters, row) => DataSetTableSortedRelationSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueRelationNamesFunction = (parameters, row) => DataSetTableNonUniqueRelationNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableDataSetBaseClassParserResultFunction = (parameters, row) => DataSetTableDataSetBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableDataSetBaseClassCsCodeFunction = (parameters, row) => DataSetTableDataSetBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableTableBaseClassParserResultFunction = (parameters, row) => DataSetTableTableBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableTableBaseClassCsCodeFunction = (parameters, row) => DataSetTableTableBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableRowBaseClassParserResultFunction = (parameters, row) => DataSetTableRowBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableRowBaseClassCsCodeFunction = (parameters, row) => DataSetTableRowBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> DataSetTableGenerateAnyViewManagerFunction = (parameters, row) => DataSetTableGenerateAnyViewManagerFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> DataSetTableViewModelNameFormatsEnabledFunction = (parameters, row) => DataSetTableViewModelNameFormatsEnabledFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueObjectModelClassNamesFunction = (parameters, row) => DataSetTableNonUniqueObjectModelClassNamesFunctionBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[5]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueViewModelClassNamesFunction = (parameters, row) => DataSetTableNonUniqueViewModelClassNamesFunctionBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueViewManagerMemberNamesFunction = (parameters, row) => DataSetTableNonUniqueViewManagerMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<ModelStructure> DataSetTableModelStructureFunction = (parameters, row) => DataSetTableModelStructureFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid>)parameters[1]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<BcfRow>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[3]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<int> DataSetTableTableCountFunction = (parameters, row) => DataSetTableTableCountFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableCoreProjectFullNameFunction = (parameters, row) => DataSetTableCoreProjectFullNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).Value);
        private static readonly BcfFunc<BcfProject> DataSetTableCoreContextFunction = (parameters, row) => DataSetTableCoreContextFunctionBcf(
                ((IBcfParameter<BcfWorkspace>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableDataSetProjectFullNameFunction = (parameters, row) => DataSetTableDataSetProjectFullNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).Value);
        private static readonly BcfFunc<BcfProject> DataSetTableDataSetContextFunction = (parameters, row) => DataSetTableDataSetContextFunctionBcf(
                ((IBcfParameter<BcfWorkspace>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableFormsProjectFullNameFunction = (parameters, row) => DataSetTableFormsProjectFullNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).Value);
        private static readonly BcfFunc<BcfProject> DataSetTableFormsContextFunction = (parameters, row) => DataSetTableFormsContextFunctionBcf(
                ((IBcfParameter<BcfWorkspace>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableWpfProjectFullNameFunction = (parameters, row) => DataSetTableWpfProjectFullNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).Value);
        private static readonly BcfFunc<BcfProject> DataSetTableWpfContextFunction = (parameters, row) => DataSetTableWpfContextFunctionBcf(
                ((IBcfParameter<BcfWorkspace>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableFormsViewManagerBaseClassParserResultFunction = (parameters, row) => DataSetTableFormsViewManagerBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableFormsTableViewBaseClassParserResultFunction = (parameters, row) => DataSetTableFormsTableViewBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableFormsTableViewBaseClassCsCodeFunction = (parameters, row) => DataSetTableFormsTableViewBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableFormsRowViewBaseClassParserResultFunction = (parameters, row) => DataSetTableFormsRowViewBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableFormsRowViewBaseClassCsCodeFunction = (parameters, row) => DataSetTableFormsRowViewBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableWpfTableViewBaseClassParserResultFunction = (parameters, row) => DataSetTableWpfTableViewBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableWpfTableViewBaseClassCsCodeFunction = (parameters, row) => DataSetTableWpfTableViewBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableWpfRowViewBaseClassParserResultFunction = (parameters, row) => DataSetTableWpfRowViewBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> DataSetTableWpfRowViewBaseClassCsCodeFunction = (parameters, row) => DataSetTableWpfRowViewBaseClassCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableWpfViewManagerBaseClassParserResultFunction = (parameters, row) => DataSetTableWpfViewManagerBaseClassParserResultFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfWorkspace> DataSetTableWorkspaceFunction = (parameters, row) => DataSetTableWorkspaceFunctionBcf(
                ((IBcfParameter<BcfCell>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfWorkspaceSetup>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfWorkspaceSetup> DataSetTableWorkspaceSetupFunction = (parameters, row) => DataSetTableWorkspaceSetupFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[5]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[6]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[7]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[8]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[9]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> DataSetTableFaultMessageBaseTypeFunction = (parameters, row) => DataSetTableFaultMessageBaseTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableDataSetBaseClassMemberNamesFunction = (parameters, row) => DataSetTableDataSetBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableTableBaseClassMemberNamesFunction = (parameters, row) => DataSetTableTableBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableRowBaseClassMemberNamesFunction = (parameters, row) => DataSetTableRowBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableFormsViewManagerBaseClassMemberNamesFunction = (parameters, row) => DataSetTableFormsViewManagerBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableFormsTableViewBaseClassMemberNamesFunction = (parameters, row) => DataSetTableFormsTableViewBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableFormsRowViewBaseClassMemberNamesFunction = (parameters, row) => DataSetTableFormsRowViewBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableWpfTableViewBaseClassMemberNamesFunction = (parameters, row) => DataSetTableWpfTableViewBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableWpfRowViewBaseClassMemberNamesFunction = (parameters, row) => DataSetTableWpfRowViewBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableWpfViewManagerBaseClassMemberNamesFunction = (parameters, row) => DataSetTableWpfViewManagerBaseClassMemberNamesFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueMemberNamesFunction = (parameters, row) => DataSetTableNonUniqueMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedColumnOptionsPropertySequencesFunction = (parameters, row) => DataSetTableSortedColumnOptionsPropertySequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<CodeGenerators.CustomOptions> DataSetTableColumnOptionsExtFunction = (parameters, row) => DataSetTableColumnOptionsExtFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedColumnOptionTypeInfoSequencesFunction = (parameters, row) => DataSetTableSortedColumnOptionTypeInfoSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<CodeGenerators.CustomOptions> DataSetTableTableOptionsExtFunction = (parameters, row) => DataSetTableTableOptionsExtFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedTableOptionTypeInfoSequencesFunction = (parameters, row) => DataSetTableSortedTableOptionTypeInfoSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<Dictionary<BcfType, BcfTypeInfo>> DataSetTableTypeInfoDictionaryFunction = (parameters, row) => DataSetTableTypeInfoDictionaryFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfTypeInfo>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> DataSetTableNonUniqueTypeInfoCsCodeFunction = (parameters, row) => DataSetTableNonUniqueTypeInfoCsCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedRuleOptionsPropertySequencesFunction = (parameters, row) => DataSetTableSortedRuleOptionsPropertySequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> DataSetTableSortedRelationOptionsPropertySequencesFunction = (parameters, row) => DataSetTableSortedRelationOptionsPropertySequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<CodeGenerators.CustomOptions> DataSetTableRuleOptionsExtFunction = (parameters, row) => DataSetTableRuleOptionsExtFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<CodeGenerators.CustomOptions> DataSetTableRelationOptionsExtFunction = (parameters, row) => DataSetTableRelationOptionsExtFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable0Rule = (parameters, row) => DataSetTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable1Rule = (parameters, row) => DataSetTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable2Rule = (parameters, row) => DataSetTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable3Rule = (parameters, row) => DataSetTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable4Rule = (parameters, row) => DataSetTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable5Rule = (parameters, row) => DataSetTable5RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable6Rule = (parameters, row) => DataSetTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable7Rule = (parameters, row) => DataSetTable7RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable8Rule = (parameters, row) => DataSetTable8RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable9Rule = (parameters, row) => DataSetTable9RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable10Rule = (parameters, row) => DataSetTable10RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable11Rule = (parameters, row) => DataSetTable11RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable12Rule = (parameters, row) => DataSetTable12RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable13Rule = (parameters, row) => DataSetTable13RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable14Rule = (parameters, row) => DataSetTable14RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable15Rule = (parameters, row) => DataSetTable15RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable16Rule = (parameters, row) => DataSetTable16RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable17Rule = (parameters, row) => DataSetTable17RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable18Rule = (parameters, row) => DataSetTable18RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable19Rule = (parameters, row) => DataSetTable19RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable20Rule = (parameters, row) => DataSetTable20RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable21Rule = (parameters, row) => DataSetTable21RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable22Rule = (parameters, row) => DataSetTable22RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable23Rule = (parameters, row) => DataSetTable23RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable24Rule = (parameters, row) => DataSetTable24RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable25Rule = (parameters, row) => DataSetTable25RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable26Rule = (parameters, row) => DataSetTable26RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable27Rule = (parameters, row) => DataSetTable27RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable28Rule = (parameters, row) => DataSetTable28RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable29Rule = (parameters, row) => DataSetTable29RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable30Rule = (parameters, row) => DataSetTable30RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable31Rule = (parameters, row) => DataSetTable31RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable32Rule = (parameters, row) => DataSetTable32RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable33Rule = (parameters, row) => DataSetTable33RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable34Rule = (parameters, row) => DataSetTable34RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable35Rule = (parameters, row) => DataSetTable35RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable36Rule = (parameters, row) => DataSetTable36RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable37Rule = (parameters, row) => DataSetTable37RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable38Rule = (parameters, row) => DataSetTable38RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable39Rule = (parameters, row) => DataSetTable39RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable40Rule = (parameters, row) => DataSetTable40RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable41Rule = (parameters, row) => DataSetTable41RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable42Rule = (parameters, row) => DataSetTable42RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable43Rule = (parameters, row) => DataSetTable43RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable44Rule = (parameters, row) => DataSetTable44RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable45Rule = (parameters, row) => DataSetTable45RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable46Rule = (parameters, row) => DataSetTable46RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable47Rule = (parameters, row) => DataSetTable47RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable48Rule = (parameters, row) => DataSetTable48RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable49Rule = (parameters, row) => DataSetTable49RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable50Rule = (parameters, row) => DataSetTable50RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable51Rule = (parameters, row) => DataSetTable51RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable52Rule = (parameters, row) => DataSetTable52RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable53Rule = (parameters, row) => DataSetTable53RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable54Rule = (parameters, row) => DataSetTable54RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable55Rule = (parameters, row) => DataSetTable55RuleBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable56Rule = (parameters, row) => DataSetTable56RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable57Rule = (parameters, row) => DataSetTable57RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable58Rule = (parameters, row) => DataSetTable58RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable59Rule = (parameters, row) => DataSetTable59RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable60Rule = (parameters, row) => DataSetTable60RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable61Rule = (parameters, row) => DataSetTable61RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable62Rule = (parameters, row) => DataSetTable62RuleBcf(
                ((IBcfParameter<BcfWorkspace>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable63Rule = (parameters, row) => DataSetTable63RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable64Rule = (parameters, row) => DataSetTable64RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable65Rule = (parameters, row) => DataSetTable65RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable66Rule = (parameters, row) => DataSetTable66RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable67Rule = (parameters, row) => DataSetTable67RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable68Rule = (parameters, row) => DataSetTable68RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable69Rule = (parameters, row) => DataSetTable69RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable70Rule = (parameters, row) => DataSetTable70RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable71Rule = (parameters, row) => DataSetTable71RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable72Rule = (parameters, row) => DataSetTable72RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable73Rule = (parameters, row) => DataSetTable73RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> DataSetTable74Rule = (parameters, row) => DataSetTable74RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> TableTablePositionFunction = (parameters, row) => TableTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> TableTableSortedColumnSequencesFunction = (parameters, row) => TableTableSortedColumnSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> TableTableNonUniqueColumnNamesFunction = (parameters, row) => TableTableNonUniqueColumnNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> TableTableSortedValidatorSequencesFunction = (parameters, row) => TableTableSortedValidatorSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableAddPocoFunction = (parameters, row) => TableTableAddPocoFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableObjectModelCollectionClassNameFunction = (parameters, row) => TableTableObjectModelCollectionClassNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableObjectModelCollectionClassNameIsDefaultFunction = (parameters, row) => TableTableObjectModelCollectionClassNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableObjectModelItemClassNameFunction = (parameters, row) => TableTableObjectModelItemClassNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableObjectModelItemClassNameIsDefaultFunction = (parameters, row) => TableTableObjectModelItemClassNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableViewModelCollectionClassNameFunction = (parameters, row) => TableTableViewModelCollectionClassNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableViewModelCollectionClassNameIsDefaultFunction = (parameters, row) => TableTableViewModelCollectionClassNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableViewModelItemClassNameFunction = (parameters, row) => TableTableViewModelItemClassNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableViewModelItemClassNameIsDefaultFunction = (parameters, row) => TableTableViewModelItemClassNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableObjectModelCollectionPropertyNameFunction = (parameters, row) => TableTableObjectModelCollectionPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableObjectModelCollectionPropertyNameIsDefaultFunction = (parameters, row) => TableTableObjectModelCollectionPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableTableViewModelCollectionPropertyNameFunction = (parameters, row) => TableTableViewModelCollectionPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableViewModelCollectionPropertyNameIsDefaultFunction = (parameters, row) => TableTableViewModelCollectionPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableAddTableFunction = (parameters, row) => TableTableAddTableFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TableTableAddViewFunction = (parameters, row) => TableTableAddViewFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> TableTableNonUniqueTableMemberNamesFunction = (parameters, row) => TableTableNonUniqueTableMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableRowValueMemberNamesFunction = (parameters, row) => TableTableRowValueMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableParentRowMemberNamesFunction = (parameters, row) => TableTableParentRowMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Modifier>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableAddChildRowMemberNameFunction = (parameters, row) => TableTableAddChildRowMemberNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Modifier>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableGetChildRowMemberNameFunction = (parameters, row) => TableTableGetChildRowMemberNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Modifier>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> TableTableNonUniqueRowMemberNamesFunction = (parameters, row) => TableTableNonUniqueRowMemberNamesFunctionBcf(
                ((IBcfParameter<string[]>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[5]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[6]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> TableTableNonUniqueRowViewMemberNamesFunction = (parameters, row) => TableTableNonUniqueRowViewMemberNamesFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string[]>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[5]).GetValueUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableRowViewValueMemberNamesFunction = (parameters, row) => TableTableRowViewValueMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableParentRowViewMemberNamesFunction = (parameters, row) => TableTableParentRowViewMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string[]> TableTableChildRowViewMemberNamesFunction = (parameters, row) => TableTableChildRowViewMemberNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> TableTableNonUniqueRuleKeysFunction = (parameters, row) => TableTableNonUniqueRuleKeysFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> TableTablePrimarKeyColumnCountFunction = (parameters, row) => TableTablePrimarKeyColumnCountFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable0Rule = (parameters, row) => TableTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable1Rule = (parameters, row) => TableTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable2Rule = (parameters, row) => TableTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> TableTable3Rule = (parameters, row) => TableTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> TableTable4Rule = (parameters, row) => TableTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> TableTable5Rule = (parameters, row) => TableTable5RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> TableTable6Rule = (parameters, row) => TableTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable7Rule = (parameters, row) => TableTable7RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable8Rule = (parameters, row) => TableTable8RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable9Rule = (parameters, row) => TableTable9RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable10Rule = (parameters, row) => TableTable10RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable11Rule = (parameters, row) => TableTable11RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable12Rule = (parameters, row) => TableTable12RuleBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable13Rule = (parameters, row) => TableTable13RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable14Rule = (parameters, row) => TableTable14RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable15Rule = (parameters, row) => TableTable15RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableTable16Rule = (parameters, row) => TableTable16RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ColumnTablePositionFunction = (parameters, row) => ColumnTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnTableDefaultValueCodeFunction = (parameters, row) => ColumnTableDefaultValueCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableHasFunctionFunction = (parameters, row) => ColumnTableHasFunctionFunctionBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> ColumnTableSortedParameterSequencesFunction = (parameters, row) => ColumnTableSortedParameterSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> ColumnTableNonUniqueParameterNamesFunction = (parameters, row) => ColumnTableNonUniqueParameterNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableIsReadOnlyFunction = (parameters, row) => ColumnTableIsReadOnlyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableManageViewPropertyFunction = (parameters, row) => ColumnTableManageViewPropertyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfType> ColumnTablePropertyTypeFunction = (parameters, row) => ColumnTablePropertyTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnTablePropertyTypeCsCodeFunction = (parameters, row) => ColumnTablePropertyTypeCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ColumnTableDataTypeFunction = (parameters, row) => ColumnTableDataTypeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnTableDataTypeCsCodeFunction = (parameters, row) => ColumnTableDataTypeCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ColumnTableParentRelationCountFunction = (parameters, row) => ColumnTableParentRelationCountFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<int> ColumnTableChildRelationCountFunction = (parameters, row) => ColumnTableChildRelationCountFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<int> ColumnTableParameterReferenceCountFunction = (parameters, row) => ColumnTableParameterReferenceCountFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid>)parameters[1]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableIsParentKeyColumnFunction = (parameters, row) => ColumnTableIsParentKeyColumnFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableIsChildKeyColumnFunction = (parameters, row) => ColumnTableIsChildKeyColumnFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableIsKeyColumnFunction = (parameters, row) => ColumnTableIsKeyColumnFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnTableColumnPropertyNameFunction = (parameters, row) => ColumnTableColumnPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableColumnPropertyNameAutoFunction = (parameters, row) => ColumnTableColumnPropertyNameAutoFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ColumnTableTablePositionFunction = (parameters, row) => ColumnTableTablePositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ColumnTableTableNameFunction = (parameters, row) => ColumnTableTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableViewManagerPanelEnabledFunction = (parameters, row) => ColumnTableViewManagerPanelEnabledFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<bool> ColumnTableIncludeInUndoFunction = (parameters, row) => ColumnTableIncludeInUndoFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableIncludeInUndoEnabledFunction = (parameters, row) => ColumnTableIncludeInUndoEnabledFunctionBcf();
        private static readonly BcfFunc<BcfExpression> ColumnTableAltFunctionCompiledFunction = (parameters, row) => ColumnTableAltFunctionCompiledFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[4]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<string> ColumnTableSignatureCodeFunction = (parameters, row) => ColumnTableSignatureCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableTableTypingFunction = (parameters, row) => ColumnTableTableTypingFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfExpression> ColumnTableConverterExpressionFunction = (parameters, row) => ColumnTableConverterExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableFormatterExpressionFunction = (parameters, row) => ColumnTableFormatterExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableSetterExpressionFunction = (parameters, row) => ColumnTableSetterExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableDiscardExpressionFunction = (parameters, row) => ColumnTableDiscardExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableTypeConstraintExpressionFunction = (parameters, row) => ColumnTableTypeConstraintExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableEqualityComparerExpressionFunction = (parameters, row) => ColumnTableEqualityComparerExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableSequenceExpressionFunction = (parameters, row) => ColumnTableSequenceExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ColumnTablePersistenceTypeFunction = (parameters, row) => ColumnTablePersistenceTypeFunctionBcf(
                ((IBcfParameter<Dictionary<BcfType, BcfTypeInfo>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableHasSurrogateFunction = (parameters, row) => ColumnTableHasSurrogateFunctionBcf(
                ((IBcfParameter<Dictionary<BcfType, BcfTypeInfo>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ColumnTableDangerousUndoFunction = (parameters, row) => ColumnTableDangerousUndoFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnTableContentComparerCsCodeFunction = (parameters, row) => ColumnTableContentComparerCsCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ColumnTableContentComparerExpressionFunction = (parameters, row) => ColumnTableContentComparerExpressionFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable0Rule = (parameters, row) => ColumnTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable1Rule = (parameters, row) => ColumnTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable2Rule = (parameters, row) => ColumnTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable3Rule = (parameters, row) => ColumnTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable4Rule = (parameters, row) => ColumnTable4RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable5Rule = (parameters, row) => ColumnTable5RuleBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable6Rule = (parameters, row) => ColumnTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable7Rule = (parameters, row) => ColumnTable7RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable8Rule = (parameters, row) => ColumnTable8RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable9Rule = (parameters, row) => ColumnTable9RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable10Rule = (parameters, row) => ColumnTable10RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable11Rule = (parameters, row) => ColumnTable11RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable12Rule = (parameters, row) => ColumnTable12RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable13Rule = (parameters, row) => ColumnTable13RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable14Rule = (parameters, row) => ColumnTable14RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[3]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable15Rule = (parameters, row) => ColumnTable15RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable16Rule = (parameters, row) => ColumnTable16RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[4]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[5]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable17Rule = (parameters, row) => ColumnTable17RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[4]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[5]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable18Rule = (parameters, row) => ColumnTable18RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable19Rule = (parameters, row) => ColumnTable19RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable20Rule = (parameters, row) => ColumnTable20RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable21Rule = (parameters, row) => ColumnTable21RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable22Rule = (parameters, row) => ColumnTable22RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable23Rule = (parameters, row) => ColumnTable23RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable24Rule = (parameters, row) => ColumnTable24RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable25Rule = (parameters, row) => ColumnTable25RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable26Rule = (parameters, row) => ColumnTable26RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable27Rule = (parameters, row) => ColumnTable27RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable28Rule = (parameters, row) => ColumnTable28RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Dictionary<BcfType, BcfTypeInfo>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[4]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable29Rule = (parameters, row) => ColumnTable29RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Dictionary<BcfType, BcfTypeInfo>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[4]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[5]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable30Rule = (parameters, row) => ColumnTable30RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable31Rule = (parameters, row) => ColumnTable31RuleBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnTable32Rule = (parameters, row) => ColumnTable32RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ParameterTablePositionFunction = (parameters, row) => ParameterTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ParameterTableAccessPathStringFunction = (parameters, row) => ParameterTableAccessPathStringFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<int>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Guid>)parameters[4]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[5]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[6]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[7]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<bool> ParameterTableAccessToManyFunction = (parameters, row) => ParameterTableAccessToManyFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<AccessPathParserResult> ParameterTableAccessPathParserResultFunction = (parameters, row) => ParameterTableAccessPathParserResultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfCell>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[2]).GetValueUnchecked(row) ?? default(Guid),
                ((IBcfParameter<Guid?>)parameters[3]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[4]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<int> ParameterTableTablePositionFunction = (parameters, row) => ParameterTableTablePositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ParameterTableTableNameFunction = (parameters, row) => ParameterTableTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ParameterTableColumnPositionFunction = (parameters, row) => ParameterTableColumnPositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ParameterTableColumnNameFunction = (parameters, row) => ParameterTableColumnNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> ParameterTableValueExpressionFunction = (parameters, row) => ParameterTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ParameterTableSourceColumnTypeAltFunction = (parameters, row) => ParameterTableSourceColumnTypeAltFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ParameterTableSourceColumnTypeAltCsCodeFunction = (parameters, row) => ParameterTableSourceColumnTypeAltCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ParameterTableInitWithFallbackFunction = (parameters, row) => ParameterTableInitWithFallbackFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ParameterTableParameterTypeFunction = (parameters, row) => ParameterTableParameterTypeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ParameterTableParameterTypeCodeFunction = (parameters, row) => ParameterTableParameterTypeCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ParameterTableParameterTypeManFunction = (parameters, row) => ParameterTableParameterTypeManFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ParameterTableFunctionExpressionFunction = (parameters, row) => ParameterTableFunctionExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ParameterTableParameterAccessPathCodeFunction = (parameters, row) => ParameterTableParameterAccessPathCodeFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable0Rule = (parameters, row) => ParameterTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable1Rule = (parameters, row) => ParameterTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable2Rule = (parameters, row) => ParameterTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable3Rule = (parameters, row) => ParameterTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[5]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[6]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[7]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable4Rule = (parameters, row) => ParameterTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable5Rule = (parameters, row) => ParameterTable5RuleBcf(
                ((IBcfParameter<ModelStructure>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfRow>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable6Rule = (parameters, row) => ParameterTable6RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable7Rule = (parameters, row) => ParameterTable7RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable8Rule = (parameters, row) => ParameterTable8RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable9Rule = (parameters, row) => ParameterTable9RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable10Rule = (parameters, row) => ParameterTable10RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ParameterTable11Rule = (parameters, row) => ParameterTable11RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> RelationTablePositionFunction = (parameters, row) => RelationTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> RelationTableSortedRelationColumnSequencesFunction = (parameters, row) => RelationTableSortedRelationColumnSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableParentTableNameFunction = (parameters, row) => RelationTableParentTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableChildTableNameFunction = (parameters, row) => RelationTableChildTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableGetChildRowsMethodNameFunction = (parameters, row) => RelationTableGetChildRowsMethodNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableGetChildRowsMethodNameIsDefaultFunction = (parameters, row) => RelationTableGetChildRowsMethodNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableAddChildRowsMethodNameFunction = (parameters, row) => RelationTableAddChildRowsMethodNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableAddChildRowsMethodNameIsDefaultFunction = (parameters, row) => RelationTableAddChildRowsMethodNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableParentRowPropertyNameFunction = (parameters, row) => RelationTableParentRowPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableParentRowPropertyNameIsDefaultFunction = (parameters, row) => RelationTableParentRowPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<Guid?>> RelationTableNonUniqueParentColumnIdsFunction = (parameters, row) => RelationTableNonUniqueParentColumnIdsFunctionBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<Guid?>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<Guid?>> RelationTableNonUniqueChildColumnIdsFunction = (parameters, row) => RelationTableNonUniqueChildColumnIdsFunctionBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<Guid?>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableRelationPropertyNameFunction = (parameters, row) => RelationTableRelationPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableRelationPropertyNameIsDefaultFunction = (parameters, row) => RelationTableRelationPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableParentRowViewPropertyNameFunction = (parameters, row) => RelationTableParentRowViewPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableParentRowViewPropertyNameIsDefaultFunction = (parameters, row) => RelationTableParentRowViewPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableAddParentRowViewPropertyFunction = (parameters, row) => RelationTableAddParentRowViewPropertyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableManageParentRowViewPropertyFunction = (parameters, row) => RelationTableManageParentRowViewPropertyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableManageParentRowViewPropertyEnabledFunction = (parameters, row) => RelationTableManageParentRowViewPropertyEnabledFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationTableChildViewPropertyNameFunction = (parameters, row) => RelationTableChildViewPropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableChildViewPropertyNameIsDefaultFunction = (parameters, row) => RelationTableChildViewPropertyNameIsDefaultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableAddChildViewPropertyFunction = (parameters, row) => RelationTableAddChildViewPropertyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableManageChildViewPropertyFunction = (parameters, row) => RelationTableManageChildViewPropertyFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableManageChildViewPropertyEnabledFunction = (parameters, row) => RelationTableManageChildViewPropertyEnabledFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> RelationTableParentTableTypingFunction = (parameters, row) => RelationTableParentTableTypingFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<bool> RelationTableChildTableTypingFunction = (parameters, row) => RelationTableChildTableTypingFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<bool> RelationTableParentViewTypingFunction = (parameters, row) => RelationTableParentViewTypingFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<bool> RelationTableChildViewTypingFunction = (parameters, row) => RelationTableChildViewTypingFunctionBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<bool> RelationTableBothViewTypingFunction = (parameters, row) => RelationTableBothViewTypingFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable0Rule = (parameters, row) => RelationTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable1Rule = (parameters, row) => RelationTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable2Rule = (parameters, row) => RelationTable2RuleBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfRow>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable3Rule = (parameters, row) => RelationTable3RuleBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfRow>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable4Rule = (parameters, row) => RelationTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable5Rule = (parameters, row) => RelationTable5RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable6Rule = (parameters, row) => RelationTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable7Rule = (parameters, row) => RelationTable7RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable8Rule = (parameters, row) => RelationTable8RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable9Rule = (parameters, row) => RelationTable9RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable10Rule = (parameters, row) => RelationTable10RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable11Rule = (parameters, row) => RelationTable11RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable12Rule = (parameters, row) => RelationTable12RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable13Rule = (parameters, row) => RelationTable13RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable14Rule = (parameters, row) => RelationTable14RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable15Rule = (parameters, row) => RelationTable15RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable16Rule = (parameters, row) => RelationTable16RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable17Rule = (parameters, row) => RelationTable17RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable18Rule = (parameters, row) => RelationTable18RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable19Rule = (parameters, row) => RelationTable19RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable20Rule = (parameters, row) => RelationTable20RuleBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable21Rule = (parameters, row) => RelationTable21RuleBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationTable22Rule = (parameters, row) => RelationTable22RuleBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> RelationColumnTablePositionFunction = (parameters, row) => RelationColumnTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationColumnTableParentColumnNameFunction = (parameters, row) => RelationColumnTableParentColumnNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationColumnTableChildColumnNameFunction = (parameters, row) => RelationColumnTableChildColumnNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> RelationColumnTableRelationPositionFunction = (parameters, row) => RelationColumnTableRelationPositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> RelationColumnTableRelationNameFunction = (parameters, row) => RelationColumnTableRelationNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable0Rule = (parameters, row) => RelationColumnTable0RuleBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable1Rule = (parameters, row) => RelationColumnTable1RuleBcf(
                ((IBcfParameter<Guid?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable2Rule = (parameters, row) => RelationColumnTable2RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable3Rule = (parameters, row) => RelationColumnTable3RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable4Rule = (parameters, row) => RelationColumnTable4RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<BcfRelationRule?>)parameters[1]).GetValueUnchecked(row) ?? default(BcfRelationRule),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable5Rule = (parameters, row) => RelationColumnTable5RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<BcfRelationRule?>)parameters[1]).GetValueUnchecked(row) ?? default(BcfRelationRule),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable6Rule = (parameters, row) => RelationColumnTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<Guid?>>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationColumnTable7Rule = (parameters, row) => RelationColumnTable7RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<Guid?>>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ValidatorTablePositionFunction = (parameters, row) => ValidatorTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<List<int>> ValidatorTableSortedParameterSequencesFunction = (parameters, row) => ValidatorTableSortedParameterSequencesFunctionBcf(
                ((IBcfParameter<int>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<List<int>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<HashSet<string>> ValidatorTableNonUniqueParameterNamesFunction = (parameters, row) => ValidatorTableNonUniqueParameterNamesFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorTableTaggedColumnNamesFunction = (parameters, row) => ValidatorTableTaggedColumnNamesFunctionBcf(
                ((IBcfParameter<Guid>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[4]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[5]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ValidatorTableTablePositionFunction = (parameters, row) => ValidatorTableTablePositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ValidatorTableTableNameFunction = (parameters, row) => ValidatorTableTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ValidatorTableAltFunctionCompiledFunction = (parameters, row) => ValidatorTableAltFunctionCompiledFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorTableSignatureCodeFunction = (parameters, row) => ValidatorTableSignatureCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorTableRulePropertyNameFunction = (parameters, row) => ValidatorTableRulePropertyNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ValidatorTableRulePropertyNameAutoFunction = (parameters, row) => ValidatorTableRulePropertyNameAutoFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable0Rule = (parameters, row) => ValidatorTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable1Rule = (parameters, row) => ValidatorTable1RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable2Rule = (parameters, row) => ValidatorTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable3Rule = (parameters, row) => ValidatorTable3RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable4Rule = (parameters, row) => ValidatorTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable5Rule = (parameters, row) => ValidatorTable5RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorTable6Rule = (parameters, row) => ValidatorTable6RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[3]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<int> ValidatorParameterTablePositionFunction = (parameters, row) => ValidatorParameterTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorParameterTableAccessPathStringFunction = (parameters, row) => ValidatorParameterTableAccessPathStringFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[1]).GetValueArrayUnchecked(row),
                ((IBcfParameter<int>)parameters[2]).GetValueArrayUnchecked(row),
                ((IBcfParameter<bool>)parameters[3]).GetValueArrayUnchecked(row),
                ((IBcfParameter<Guid>)parameters[4]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[5]).GetValueArrayUnchecked(row),
                ((IBcfParameter<string>)parameters[6]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[7]).GetValueArrayUnchecked(row));
        private static readonly BcfFunc<bool> ValidatorParameterTableAccessToManyFunction = (parameters, row) => ValidatorParameterTableAccessToManyFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<AccessPathParserResult> ValidatorParameterTableAccessPathParserResultFunction = (parameters, row) => ValidatorParameterTableAccessPathParserResultFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfCell>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[2]).GetValueUnchecked(row) ?? default(Guid),
                ((IBcfParameter<Guid?>)parameters[3]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[4]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<int> ValidatorParameterTableTablePositionFunction = (parameters, row) => ValidatorParameterTableTablePositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ValidatorParameterTableTableNameFunction = (parameters, row) => ValidatorParameterTableTableNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ValidatorParameterTableValidatorPositionFunction = (parameters, row) => ValidatorParameterTableValidatorPositionFunctionBcf(
                ((IBcfParameter<int?>)parameters[0]).GetValueUnchecked(row) ?? default(int));
        private static readonly BcfFunc<string> ValidatorParameterTableValidatorNameFunction = (parameters, row) => ValidatorParameterTableValidatorNameFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> ValidatorParameterTableValueExpressionFunction = (parameters, row) => ValidatorParameterTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ValidatorParameterTableSourceColumnTypeAltFunction = (parameters, row) => ValidatorParameterTableSourceColumnTypeAltFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[4]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorParameterTableSourceColumnTypeAltCsCodeFunction = (parameters, row) => ValidatorParameterTableSourceColumnTypeAltCsCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> ValidatorParameterTableInitWithFallbackFunction = (parameters, row) => ValidatorParameterTableInitWithFallbackFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ValidatorParameterTableParameterTypeFunction = (parameters, row) => ValidatorParameterTableParameterTypeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorParameterTableParameterTypeCodeFunction = (parameters, row) => ValidatorParameterTableParameterTypeCodeFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ValidatorParameterTableParameterTypeManFunction = (parameters, row) => ValidatorParameterTableParameterTypeManFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> ValidatorParameterTableFunctionExpressionFunction = (parameters, row) => ValidatorParameterTableFunctionExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ValidatorParameterTableParameterAccessPathCodeFunction = (parameters, row) => ValidatorParameterTableParameterAccessPathCodeFunctionBcf(
                ((IBcfParameter<AccessPathParserResult>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable0Rule = (parameters, row) => ValidatorParameterTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable1Rule = (parameters, row) => ValidatorParameterTable1RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<HashSet<string>>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable2Rule = (parameters, row) => ValidatorParameterTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable3Rule = (parameters, row) => ValidatorParameterTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<AccessPathParserResult>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[4]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[5]).GetValueUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[6]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<Guid?>)parameters[7]).GetValueEnumerableUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable4Rule = (parameters, row) => ValidatorParameterTable4RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable5Rule = (parameters, row) => ValidatorParameterTable5RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable6Rule = (parameters, row) => ValidatorParameterTable6RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable7Rule = (parameters, row) => ValidatorParameterTable7RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[3]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable8Rule = (parameters, row) => ValidatorParameterTable8RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ValidatorParameterTable9Rule = (parameters, row) => ValidatorParameterTable9RuleBcf(
                ((IBcfParameter<BcfExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> TypeInfoTablePositionFunction = (parameters, row) => TypeInfoTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfTypeInfo> TypeInfoTableDataFunction = (parameters, row) => TypeInfoTableDataFunctionBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> TypeInfoTableBcfTypeFunction = (parameters, row) => TypeInfoTableBcfTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<bool> TypeInfoTableCanSerializeFunction = (parameters, row) => TypeInfoTableCanSerializeFunctionBcf(
                ((IBcfParameter<bool>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfExpression> TypeInfoTableCreateSurrogateConverterExpressionFunction = (parameters, row) => TypeInfoTableCreateSurrogateConverterExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<BcfProject>)parameters[2]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> TypeInfoTableSurrogateTypeFunction = (parameters, row) => TypeInfoTableSurrogateTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TypeInfoTable0Rule = (parameters, row) => TypeInfoTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TypeInfoTable1Rule = (parameters, row) => TypeInfoTable1RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TypeInfoTable2Rule = (parameters, row) => TypeInfoTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TypeInfoTable3Rule = (parameters, row) => TypeInfoTable3RuleBcf(
                ((IBcfParameter<HashSet<string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> ColumnOptionsPropertyTableIncompleteTypeFunction = (parameters, row) => ColumnOptionsPropertyTableIncompleteTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> ColumnOptionsPropertyTableDefaultValueExpressionFunction = (parameters, row) => ColumnOptionsPropertyTableDefaultValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> ColumnOptionsPropertyTablePositionFunction = (parameters, row) => ColumnOptionsPropertyTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnOptionsPropertyTableNameFirstLowerCaseFunction = (parameters, row) => ColumnOptionsPropertyTableNameFirstLowerCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnOptionsPropertyTableNameFirstUpperCaseFunction = (parameters, row) => ColumnOptionsPropertyTableNameFirstUpperCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable0Rule = (parameters, row) => ColumnOptionsPropertyTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable1Rule = (parameters, row) => ColumnOptionsPropertyTable1RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable2Rule = (parameters, row) => ColumnOptionsPropertyTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable3Rule = (parameters, row) => ColumnOptionsPropertyTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable4Rule = (parameters, row) => ColumnOptionsPropertyTable4RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionsPropertyTable5Rule = (parameters, row) => ColumnOptionsPropertyTable5RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> ColumnOptionTableValueExpressionFunction = (parameters, row) => ColumnOptionTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> ColumnOptionTableValueTypeCodeFunction = (parameters, row) => ColumnOptionTableValueTypeCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> ColumnOptionTable0Rule = (parameters, row) => ColumnOptionTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> TableOptionsPropertyTableIncompleteTypeFunction = (parameters, row) => TableOptionsPropertyTableIncompleteTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> TableOptionsPropertyTableDefaultValueExpressionFunction = (parameters, row) => TableOptionsPropertyTableDefaultValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> TableOptionsPropertyTablePositionFunction = (parameters, row) => TableOptionsPropertyTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableOptionsPropertyTableNameFirstLowerCaseFunction = (parameters, row) => TableOptionsPropertyTableNameFirstLowerCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableOptionsPropertyTableNameFirstUpperCaseFunction = (parameters, row) => TableOptionsPropertyTableNameFirstUpperCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable0Rule = (parameters, row) => TableOptionsPropertyTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable1Rule = (parameters, row) => TableOptionsPropertyTable1RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable2Rule = (parameters, row) => TableOptionsPropertyTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable3Rule = (parameters, row) => TableOptionsPropertyTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable4Rule = (parameters, row) => TableOptionsPropertyTable4RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionsPropertyTable5Rule = (parameters, row) => TableOptionsPropertyTable5RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> TableOptionTableValueExpressionFunction = (parameters, row) => TableOptionTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> TableOptionTableValueTypeCodeFunction = (parameters, row) => TableOptionTableValueTypeCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> TableOptionTable0Rule = (parameters, row) => TableOptionTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> RuleOptionsPropertyTableIncompleteTypeFunction = (parameters, row) => RuleOptionsPropertyTableIncompleteTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> RuleOptionsPropertyTableDefaultValueExpressionFunction = (parameters, row) => RuleOptionsPropertyTableDefaultValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> RuleOptionsPropertyTablePositionFunction = (parameters, row) => RuleOptionsPropertyTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RuleOptionsPropertyTableNameFirstLowerCaseFunction = (parameters, row) => RuleOptionsPropertyTableNameFirstLowerCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RuleOptionsPropertyTableNameFirstUpperCaseFunction = (parameters, row) => RuleOptionsPropertyTableNameFirstUpperCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable0Rule = (parameters, row) => RuleOptionsPropertyTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable1Rule = (parameters, row) => RuleOptionsPropertyTable1RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable2Rule = (parameters, row) => RuleOptionsPropertyTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable3Rule = (parameters, row) => RuleOptionsPropertyTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable4Rule = (parameters, row) => RuleOptionsPropertyTable4RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionsPropertyTable5Rule = (parameters, row) => RuleOptionsPropertyTable5RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> RuleOptionTableValueExpressionFunction = (parameters, row) => RuleOptionTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RuleOptionTableValueTypeCodeFunction = (parameters, row) => RuleOptionTableValueTypeCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RuleOptionTable0Rule = (parameters, row) => RuleOptionTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfType> RelationOptionsPropertyTableIncompleteTypeFunction = (parameters, row) => RelationOptionsPropertyTableIncompleteTypeFunctionBcf(
                ((IBcfParameter<BcfProject>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> RelationOptionsPropertyTableDefaultValueExpressionFunction = (parameters, row) => RelationOptionsPropertyTableDefaultValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<int> RelationOptionsPropertyTablePositionFunction = (parameters, row) => RelationOptionsPropertyTablePositionFunctionBcf(
                ((IBcfParameter<List<int>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<int>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationOptionsPropertyTableNameFirstLowerCaseFunction = (parameters, row) => RelationOptionsPropertyTableNameFirstLowerCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationOptionsPropertyTableNameFirstUpperCaseFunction = (parameters, row) => RelationOptionsPropertyTableNameFirstUpperCaseFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable0Rule = (parameters, row) => RelationOptionsPropertyTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row) ?? default(bool),
                ((IBcfParameter<bool?>)parameters[2]).GetValueUnchecked(row) ?? default(bool));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable1Rule = (parameters, row) => RelationOptionsPropertyTable1RuleBcf(
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable2Rule = (parameters, row) => RelationOptionsPropertyTable2RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable3Rule = (parameters, row) => RelationOptionsPropertyTable3RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable4Rule = (parameters, row) => RelationOptionsPropertyTable4RuleBcf(
                ((IBcfParameter<BcfType>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionsPropertyTable5Rule = (parameters, row) => RelationOptionsPropertyTable5RuleBcf(
                ((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<string>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfDefaultValueExpression> RelationOptionTableValueExpressionFunction = (parameters, row) => RelationOptionTableValueExpressionFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfType>)parameters[1]).GetValueUnchecked(row));
        private static readonly BcfFunc<string> RelationOptionTableValueTypeCodeFunction = (parameters, row) => RelationOptionTableValueTypeCodeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row));
        private static readonly BcfFunc<BcfFaultMessage> RelationOptionTable0Rule = (parameters, row) => RelationOptionTable0RuleBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<BcfDefaultValueExpression>)parameters[1]).GetValueUnchecked(row));
    }
}
