/*
 * Keeps one row per data set in a typed table whose properties expose each schema column with its
 * exact value type. InitializeSchemaProperties fills those properties by looking up each column by
 * name. It has to run before any column property, RelativePathColumns or AddNewRow is used,
 * because until then every property is null. Rows enter through Load, which updates the row whose
 * key matches the poco's DataSetId or else falls through to AddNewRow. AddNewRow creates a row,
 * seeds a chosen set of cells, copies the poco in with UpdateRow, and only then calls AddToTable.
 */
using System;
using System.Collections.Generic;

using BcfEditor.Core.Pocos;
using BcfEditor.Core.Types;

using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models {
    /// <summary>
    /// Specialises the generic editor table for DataSetRow rows with ProjectTableOptions. Every
    /// column property below gets its value from InitializeSchemaProperties, and rows are produced
    /// by CreateRow.
    /// </summary>
    public class DataSetTable : EditorTableBase<DataSetRow, ProjectTableOptions> {
        /// <summary>
        /// Returns the table object itself rather than a sorted copy, so the order is whatever the
        /// table's own enumeration yields. Callers get the live table, not a snapshot.
        /// </summary>
        public override IEnumerable<DataSetRow> GetRowsOrdered() {
            return this;
        }
        /// <summary>
        /// Builds a new nine-element array on every read: the five code-file-path columns and the
        /// four plain project-name columns. The matching FullName and Context columns are not
        /// included. Before InitializeSchemaProperties has run, every element is null. Each entry
        /// is typed as a BcfColumn&lt;String, ProjectColumnOptions&gt; and is held here through the
        /// BcfColumn&lt;string&gt; element type.
        /// </summary>
        public BcfColumn<string>[] RelativePathColumns => new[] {
                ColumnDataSetCodeFilePath,
                ColumnDataSetSetupCodeFilePath,
                ColumnFormsViewManagerCodeFilePath,
                ColumnPocoCodeFilePath,
                ColumnWpfViewManagerCodeFilePath,

                ColumnCoreProject,
                ColumnDataSetProject,
                ColumnFormsProject,
                ColumnWpfProject
            };

        /// <summary>
        /// Narrows the base DataSet to ProjectDataSet on every access. If the table belongs to a
        /// data set of another type, this throws InvalidCastException instead of returning null.
        /// </summary>
        public ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        /// <summary>
        /// Each column property has a private setter and is assigned only in
        /// InitializeSchemaProperties. A column added to the schema therefore needs both a property
        /// here and a matching lookup there. Load reads this Guid's counterpart, the poco's
        /// DataSetId, as the value it passes to FindByPrimaryKey.
        /// </summary>
        public BcfColumn<Guid, ProjectColumnOptions> ColumnDataSetId { get; private set; }
        public BcfColumn<string, ProjectColumnOptions> ColumnName { get; private set; }
        /// <summary>
        /// The List&lt;Int32&gt; sequence columns and HashSet&lt;String&gt; name-set columns in
        /// this block all receive SetNextFromSequenceOrDefaultValue in AddNewRow, so a new row
        /// starts with them seeded rather than unset.
        /// </summary>
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedTableSequences { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueTableNames { get; private set; }
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedRelationSequences { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueRelationNames { get; private set; }
        /// <summary>
        /// Code-file-path columns are the first five entries of RelativePathColumns. Their
        /// namespace columns sit next to them here but are not part of that array.
        /// </summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetCodeFilePath { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetNamespace { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetSetupCodeFilePath { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetSetupNamespace { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsViewManagerCodeFilePath { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsViewManagerNamespace { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnPocoCodeFilePath { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnPocoNamespace { get; private set; }
        /// <summary>
        /// Base classes are described by triples: a name, a BcfType parser result and a C# code
        /// string. In AddNewRow only the parser-result and code cells of each triple are seeded;
        /// the name cell is not.
        /// </summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetBaseClassName { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnDataSetBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetBaseClassCsCode { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnTableBaseClassName { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnTableBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnTableBaseClassCsCode { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnRowBaseClassName { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnRowBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnRowBaseClassCsCode { get; private set; }
        /// <summary>
        /// Boolean switches such as these two are not seeded in AddNewRow.
        /// ColumnGenerateAnyViewManager and ColumnViewModelNameFormatsEnabled are the only Boolean
        /// columns that are.
        /// </summary>
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnValidateCsClassNames { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnValidateVbClassNames { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfViewManagerNamespace { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsRowViewBaseClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsTableViewBaseClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsViewManagerBaseClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfViewManagerCodeFilePath { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfViewManagerBaseClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfRowViewBaseClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfTableViewBaseClassName { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGeneratePoco { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnCheckPocoIsSerializable { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateDataSetSetupComments { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateTypedDataSet { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateTypedDataSetCtor { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateTypedDataSetComments { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateFormsViewManager { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateWpfViewManager { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateAnyViewManager { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateFormsViewManagerComments { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnGenerateWpfViewManagerComments { get; private set; }
        /// <summary>
        /// The name-format strings in this run are not seeded in AddNewRow, so a new row gets them
        /// only through UpdateRow or the cell's starting state.
        /// </summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnObjectModelCollectionClassNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnObjectModelItemClassNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnObjectModelCollectionPropertyNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnViewModelCollectionClassNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnColumnPropertyNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnViewModelItemClassNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnViewModelCollectionPropertyNameFormat { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnViewModelNameFormatsEnabled { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnGetChildRowsMethodNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnAddChildRowsMethodNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnParentRowPropertyNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetSetupClassName { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnViewManagerClassName { get; private set; }
        /// <summary>
        /// These three name sets are seeded in AddNewRow together with the other non-unique name
        /// columns.
        /// </summary>
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueObjectModelClassNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueViewModelClassNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueViewManagerMemberNames { get; private set; }
        /// <summary>
        /// ColumnModelStructure and ColumnTableCount are both seeded in AddNewRow, and neither
        /// appears in RelativePathColumns.
        /// </summary>
        public BcfColumn<ModelStructure, ProjectColumnOptions> ColumnModelStructure { get; private set; }
        public BcfColumn<Int32, ProjectColumnOptions> ColumnTableCount { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnRelationPropertyNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnSummary { get; private set; }
        /// <summary>
        /// Each target project (core, data set, Forms, WPF) has a name column, a FullName column
        /// and a BcfProject context column. AddNewRow seeds only the FullName and context cells,
        /// while RelativePathColumns holds only the plain name columns.
        /// </summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnCoreProject { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnCoreProjectFullName { get; private set; }
        public BcfColumn<String[], ProjectColumnOptions> ColumnNamespaces { get; private set; }
        public BcfColumn<BcfProject, ProjectColumnOptions> ColumnCoreContext { get; private set; }
        /// <summary>
        /// The three TypesSameAs flags pair with the project blocks that follow them. None of them
        /// is seeded in AddNewRow.
        /// </summary>
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnDataSetTypesSameAsCore { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetProject { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnDataSetProjectFullName { get; private set; }
        public BcfColumn<BcfProject, ProjectColumnOptions> ColumnDataSetContext { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnFormsTypesSameAsDataSet { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsProject { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsProjectFullName { get; private set; }
        public BcfColumn<BcfProject, ProjectColumnOptions> ColumnFormsContext { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnWpfTypesSameAsDataSet { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfProject { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfProjectFullName { get; private set; }
        public BcfColumn<BcfProject, ProjectColumnOptions> ColumnWpfContext { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnParentRowViewPropertyNameFormat { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnChildViewPropertyNameFormat { get; private set; }
        /// <summary>
        /// View base classes repeat the parser-result and code pattern for Forms and WPF.
        /// ColumnFormsViewManagerBaseClassParserResult and
        /// ColumnWpfViewManagerBaseClassParserResult have no matching CsCode column in this table.
        /// </summary>
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnFormsViewManagerBaseClassParserResult { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnFormsTableViewBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsTableViewBaseClassCsCode { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnFormsRowViewBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFormsRowViewBaseClassCsCode { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnWpfTableViewBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfTableViewBaseClassCsCode { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnWpfRowViewBaseClassParserResult { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnWpfRowViewBaseClassCsCode { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnWpfViewManagerBaseClassParserResult { get; private set; }
        public BcfColumn<Boolean, ProjectColumnOptions> ColumnSupportUndoPersistence { get; private set; }
        /// <summary>
        /// The workspace, workspace-setup and fault-message base-type columns are seeded in
        /// AddNewRow. ColumnFaultMessageBaseTypeCode is not.
        /// </summary>
        public BcfColumn<BcfWorkspace, ProjectColumnOptions> ColumnWorkspace { get; private set; }
        public BcfColumn<BcfWorkspaceSetup, ProjectColumnOptions> ColumnWorkspaceSetup { get; private set; }
        public BcfColumn<BcfType, ProjectColumnOptions> ColumnFaultMessageBaseType { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnFaultMessageBaseTypeCode { get; private set; }
        /// <summary>
        /// Each base class has a member-name set, and ColumnNonUniqueMemberNames closes the group.
        /// AddNewRow seeds each set listed here.
        /// </summary>
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnDataSetBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnTableBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnRowBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnFormsViewManagerBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnFormsTableViewBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnFormsRowViewBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnWpfTableViewBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnWpfRowViewBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnWpfViewManagerBaseClassMemberNames { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueMemberNames { get; private set; }
        /// <summary>
        /// Options-extension columns hold CodeGenerators.CustomOptions values, and each sits next
        /// to List&lt;Int32&gt; sequence columns. AddNewRow seeds every one of them, as well as the
        /// type-info dictionary and its non-unique code set.
        /// </summary>
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedColumnOptionsPropertySequences { get; private set; }
        public BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions> ColumnColumnOptionsExt { get; private set; }
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedColumnOptionTypeInfoSequences { get; private set; }
        public BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions> ColumnTableOptionsExt { get; private set; }
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedTableOptionTypeInfoSequences { get; private set; }
        /// <summary>
        /// Keyed by BcfType, so it only resolves entries for BcfType keys equal to those stored in
        /// it.
        /// </summary>
        public BcfColumn<Dictionary<BcfType, BcfTypeInfo>, ProjectColumnOptions> ColumnTypeInfoDictionary { get; private set; }
        public BcfColumn<HashSet<String>, ProjectColumnOptions> ColumnNonUniqueTypeInfoCsCode { get; private set; }
        /// <summary>
        /// ColumnDtoNameSuffix and ColumnRulePropertyNameFormat are strings that AddNewRow leaves
        /// unseeded.
        /// </summary>
        public BcfColumn<String, ProjectColumnOptions> ColumnDtoNameSuffix { get; private set; }
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedRuleOptionsPropertySequences { get; private set; }
        public BcfColumn<List<Int32>, ProjectColumnOptions> ColumnSortedRelationOptionsPropertySequences { get; private set; }
        public BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions> ColumnRuleOptionsExt { get; private set; }
        public BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions> ColumnRelationOptionsExt { get; private set; }
        public BcfColumn<String, ProjectColumnOptions> ColumnRulePropertyNameFormat { get; private set; }

        /// <summary>
        /// Binds each typed property to the schema column whose name is the property name without
        /// the leading Column. For example, ColumnTableCount reads Columns["TableCount"]. Each cast
        /// names the exact value type, so a schema column whose value type differs from its
        /// declaration throws InvalidCastException here. Such a change must therefore be made in
        /// the schema, the property type and this cast together. The method must run once before
        /// the table is used, because the constructor leaves every property null.
        /// </summary>
        internal void InitializeSchemaProperties() {
            // DataSetId is a Guid column, matching the Guid that FindByPrimaryKey wraps as the key
            // value.
            ColumnDataSetId = (BcfColumn<Guid, ProjectColumnOptions>)Columns["DataSetId"]
                ;
            ColumnName = (BcfColumn<string, ProjectColumnOptions>)Columns["Name"]
                ;
            ColumnSortedTableSequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedTableSequences"]
                ;
            ColumnNonUniqueTableNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueTableNames"]
                ;
            ColumnSortedRelationSequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedRelationSequences"]
                ;
            ColumnNonUniqueRelationNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueRelationNames"]
                ;
            // The path and namespace columns are bound in pairs in the same order as their
            // property declarations. This makes a missing or misspelled name easier to spot when
            // comparing the two lists.
            ColumnDataSetCodeFilePath = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetCodeFilePath"]
                ;
            ColumnDataSetNamespace = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetNamespace"]
                ;
            ColumnDataSetSetupCodeFilePath = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetSetupCodeFilePath"]
                ;
            ColumnDataSetSetupNamespace = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetSetupNamespace"]
                ;
            ColumnFormsViewManagerCodeFilePath = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsViewManagerCodeFilePath"]
                ;
            ColumnFormsViewManagerNamespace = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsViewManagerNamespace"]
                ;
            ColumnPocoCodeFilePath = (BcfColumn<string, ProjectColumnOptions>)Columns["PocoCodeFilePath"]
                ;
            ColumnPocoNamespace = (BcfColumn<string, ProjectColumnOptions>)Columns["PocoNamespace"]
                ;
            ColumnDataSetBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetBaseClassName"]
                ;
            ColumnDataSetBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["DataSetBaseClassParserResult"]
                ;
            ColumnDataSetBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetBaseClassCsCode"]
                ;
            ColumnTableBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["TableBaseClassName"]
                ;
            ColumnTableBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["TableBaseClassParserResult"]
                ;
            ColumnTableBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["TableBaseClassCsCode"]
                ;
            ColumnRowBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["RowBaseClassName"]
                ;
            ColumnRowBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["RowBaseClassParserResult"]
                ;
            ColumnRowBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["RowBaseClassCsCode"]
                ;
            // Boolean columns are cast as BcfColumn<bool, ...>, which is the same type the
            // properties declare as Boolean.
            ColumnValidateCsClassNames = (BcfColumn<bool, ProjectColumnOptions>)Columns["ValidateCsClassNames"]
                ;
            ColumnValidateVbClassNames = (BcfColumn<bool, ProjectColumnOptions>)Columns["ValidateVbClassNames"]
                ;
            ColumnWpfViewManagerNamespace = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfViewManagerNamespace"]
                ;
            ColumnFormsRowViewBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsRowViewBaseClassName"]
                ;
            ColumnFormsTableViewBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsTableViewBaseClassName"]
                ;
            ColumnFormsViewManagerBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsViewManagerBaseClassName"]
                ;
            ColumnWpfViewManagerCodeFilePath = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfViewManagerCodeFilePath"]
                ;
            ColumnWpfViewManagerBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfViewManagerBaseClassName"]
                ;
            ColumnWpfRowViewBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfRowViewBaseClassName"]
                ;
            ColumnWpfTableViewBaseClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfTableViewBaseClassName"]
                ;
            ColumnGeneratePoco = (BcfColumn<bool, ProjectColumnOptions>)Columns["GeneratePoco"]
                ;
            ColumnCheckPocoIsSerializable = (BcfColumn<bool, ProjectColumnOptions>)Columns["CheckPocoIsSerializable"]
                ;
            ColumnGenerateDataSetSetupComments = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateDataSetSetupComments"]
                ;
            ColumnGenerateTypedDataSet = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateTypedDataSet"]
                ;
            ColumnGenerateTypedDataSetCtor = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateTypedDataSetCtor"]
                ;
            ColumnGenerateTypedDataSetComments = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateTypedDataSetComments"]
                ;
            ColumnGenerateFormsViewManager = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateFormsViewManager"]
                ;
            ColumnGenerateWpfViewManager = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateWpfViewManager"]
                ;
            ColumnGenerateAnyViewManager = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateAnyViewManager"]
                ;
            ColumnGenerateFormsViewManagerComments = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateFormsViewManagerComments"]
                ;
            ColumnGenerateWpfViewManagerComments = (BcfColumn<bool, ProjectColumnOptions>)Columns["GenerateWpfViewManagerComments"]
                ;
            ColumnObjectModelCollectionClassNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ObjectModelCollectionClassNameFormat"]
                ;
            ColumnObjectModelItemClassNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ObjectModelItemClassNameFormat"]
                ;
            ColumnObjectModelCollectionPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ObjectModelCollectionPropertyNameFormat"]
                ;
            ColumnViewModelCollectionClassNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ViewModelCollectionClassNameFormat"]
                ;
            // The property name keeps the prefix rule literally. ColumnColumnPropertyNameFormat
            // strips one Column and looks up "ColumnPropertyNameFormat".
            ColumnColumnPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ColumnPropertyNameFormat"]
                ;
            ColumnViewModelItemClassNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ViewModelItemClassNameFormat"]
                ;
            ColumnViewModelCollectionPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ViewModelCollectionPropertyNameFormat"]
                ;
            ColumnViewModelNameFormatsEnabled = (BcfColumn<bool, ProjectColumnOptions>)Columns["ViewModelNameFormatsEnabled"]
                ;
            ColumnGetChildRowsMethodNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["GetChildRowsMethodNameFormat"]
                ;
            ColumnAddChildRowsMethodNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["AddChildRowsMethodNameFormat"]
                ;
            ColumnParentRowPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ParentRowPropertyNameFormat"]
                ;
            ColumnDataSetClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetClassName"]
                ;
            ColumnDataSetSetupClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetSetupClassName"]
                ;
            ColumnViewManagerClassName = (BcfColumn<string, ProjectColumnOptions>)Columns["ViewManagerClassName"]
                ;
            ColumnNonUniqueObjectModelClassNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueObjectModelClassNames"]
                ;
            ColumnNonUniqueViewModelClassNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueViewModelClassNames"]
                ;
            ColumnNonUniqueViewManagerMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueViewManagerMemberNames"]
                ;
            // ModelStructure and TableCount are bound here like every other column. AddNewRow
            // gives both a seeded starting value.
            ColumnModelStructure = (BcfColumn<ModelStructure, ProjectColumnOptions>)Columns["ModelStructure"]
                ;
            ColumnTableCount = (BcfColumn<int, ProjectColumnOptions>)Columns["TableCount"]
                ;
            ColumnRelationPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["RelationPropertyNameFormat"]
                ;
            ColumnSummary = (BcfColumn<string, ProjectColumnOptions>)Columns["Summary"]
                ;
            // The four project-name columns bound here are the same objects RelativePathColumns
            // returns. After this point that array stops holding nulls for them.
            ColumnCoreProject = (BcfColumn<string, ProjectColumnOptions>)Columns["CoreProject"]
                ;
            ColumnCoreProjectFullName = (BcfColumn<string, ProjectColumnOptions>)Columns["CoreProjectFullName"]
                ;
            // This is the only column cast with an array value type, string[], so the lookup must
            // match that exact array type.
            ColumnNamespaces = (BcfColumn<string[], ProjectColumnOptions>)Columns["Namespaces"]
                ;
            // BcfProject context columns are bound one per target project: CoreContext here, then
            // DataSetContext, FormsContext and WpfContext below.
            ColumnCoreContext = (BcfColumn<BcfProject, ProjectColumnOptions>)Columns["CoreContext"]
                ;
            ColumnDataSetTypesSameAsCore = (BcfColumn<bool, ProjectColumnOptions>)Columns["DataSetTypesSameAsCore"]
                ;
            ColumnDataSetProject = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetProject"]
                ;
            ColumnDataSetProjectFullName = (BcfColumn<string, ProjectColumnOptions>)Columns["DataSetProjectFullName"]
                ;
            ColumnDataSetContext = (BcfColumn<BcfProject, ProjectColumnOptions>)Columns["DataSetContext"]
                ;
            ColumnFormsTypesSameAsDataSet = (BcfColumn<bool, ProjectColumnOptions>)Columns["FormsTypesSameAsDataSet"]
                ;
            ColumnFormsProject = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsProject"]
                ;
            ColumnFormsProjectFullName = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsProjectFullName"]
                ;
            ColumnFormsContext = (BcfColumn<BcfProject, ProjectColumnOptions>)Columns["FormsContext"]
                ;
            ColumnWpfTypesSameAsDataSet = (BcfColumn<bool, ProjectColumnOptions>)Columns["WpfTypesSameAsDataSet"]
                ;
            ColumnWpfProject = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfProject"]
                ;
            ColumnWpfProjectFullName = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfProjectFullName"]
                ;
            ColumnWpfContext = (BcfColumn<BcfProject, ProjectColumnOptions>)Columns["WpfContext"]
                ;
            ColumnParentRowViewPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ParentRowViewPropertyNameFormat"]
                ;
            ColumnChildViewPropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["ChildViewPropertyNameFormat"]
                ;
            ColumnFormsViewManagerBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["FormsViewManagerBaseClassParserResult"]
                ;
            ColumnFormsTableViewBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["FormsTableViewBaseClassParserResult"]
                ;
            ColumnFormsTableViewBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsTableViewBaseClassCsCode"]
                ;
            ColumnFormsRowViewBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["FormsRowViewBaseClassParserResult"]
                ;
            ColumnFormsRowViewBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["FormsRowViewBaseClassCsCode"]
                ;
            ColumnWpfTableViewBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["WpfTableViewBaseClassParserResult"]
                ;
            ColumnWpfTableViewBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfTableViewBaseClassCsCode"]
                ;
            ColumnWpfRowViewBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["WpfRowViewBaseClassParserResult"]
                ;
            ColumnWpfRowViewBaseClassCsCode = (BcfColumn<string, ProjectColumnOptions>)Columns["WpfRowViewBaseClassCsCode"]
                ;
            ColumnWpfViewManagerBaseClassParserResult = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["WpfViewManagerBaseClassParserResult"]
                ;
            ColumnSupportUndoPersistence = (BcfColumn<bool, ProjectColumnOptions>)Columns["SupportUndoPersistence"]
                ;
            // The workspace and workspace-setup columns carry their own Bcf types, and each cast
            // has to match them exactly.
            ColumnWorkspace = (BcfColumn<BcfWorkspace, ProjectColumnOptions>)Columns["Workspace"]
                ;
            ColumnWorkspaceSetup = (BcfColumn<BcfWorkspaceSetup, ProjectColumnOptions>)Columns["WorkspaceSetup"]
                ;
            ColumnFaultMessageBaseType = (BcfColumn<BcfType, ProjectColumnOptions>)Columns["FaultMessageBaseType"]
                ;
            ColumnFaultMessageBaseTypeCode = (BcfColumn<string, ProjectColumnOptions>)Columns["FaultMessageBaseTypeCode"]
                ;
            // Member-name sets are bound in the same order as their declarations, ending with
            // NonUniqueMemberNames.
            ColumnDataSetBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["DataSetBaseClassMemberNames"]
                ;
            ColumnTableBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["TableBaseClassMemberNames"]
                ;
            ColumnRowBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["RowBaseClassMemberNames"]
                ;
            ColumnFormsViewManagerBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["FormsViewManagerBaseClassMemberNames"]
                ;
            ColumnFormsTableViewBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["FormsTableViewBaseClassMemberNames"]
                ;
            ColumnFormsRowViewBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["FormsRowViewBaseClassMemberNames"]
                ;
            ColumnWpfTableViewBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["WpfTableViewBaseClassMemberNames"]
                ;
            ColumnWpfRowViewBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["WpfRowViewBaseClassMemberNames"]
                ;
            ColumnWpfViewManagerBaseClassMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["WpfViewManagerBaseClassMemberNames"]
                ;
            ColumnNonUniqueMemberNames = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueMemberNames"]
                ;
            ColumnSortedColumnOptionsPropertySequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedColumnOptionsPropertySequences"]
                ;
            // The options-extension columns use the CodeGenerators.CustomOptions value type from a
            // nested namespace reference. The cast must match that type exactly.
            ColumnColumnOptionsExt = (BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions>)Columns["ColumnOptionsExt"]
                ;
            ColumnSortedColumnOptionTypeInfoSequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedColumnOptionTypeInfoSequences"]
                ;
            ColumnTableOptionsExt = (BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions>)Columns["TableOptionsExt"]
                ;
            ColumnSortedTableOptionTypeInfoSequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedTableOptionTypeInfoSequences"]
                ;
            // The value type is a Dictionary<BcfType, BcfTypeInfo>, so the cast checks both
            // generic arguments.
            ColumnTypeInfoDictionary = (BcfColumn<Dictionary<BcfType, BcfTypeInfo>, ProjectColumnOptions>)Columns["TypeInfoDictionary"]
                ;
            ColumnNonUniqueTypeInfoCsCode = (BcfColumn<HashSet<String>, ProjectColumnOptions>)Columns["NonUniqueTypeInfoCsCode"]
                ;
            ColumnDtoNameSuffix = (BcfColumn<string, ProjectColumnOptions>)Columns["DtoNameSuffix"]
                ;
            ColumnSortedRuleOptionsPropertySequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedRuleOptionsPropertySequences"]
                ;
            ColumnSortedRelationOptionsPropertySequences = (BcfColumn<List<Int32>, ProjectColumnOptions>)Columns["SortedRelationOptionsPropertySequences"]
                ;
            ColumnRuleOptionsExt = (BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions>)Columns["RuleOptionsExt"]
                ;
            ColumnRelationOptionsExt = (BcfColumn<CodeGenerators.CustomOptions, ProjectColumnOptions>)Columns["RelationOptionsExt"]
                ;
            // This is the last binding. A column added after this line in the schema stays unbound
            // until a line is added here.
            ColumnRulePropertyNameFormat = (BcfColumn<string, ProjectColumnOptions>)Columns["RulePropertyNameFormat"]
                ;
        }

        /// <summary>
        /// Only hands the builder to the base. The column properties stay null until
        /// InitializeSchemaProperties is called separately.
        /// </summary>
        protected internal DataSetTable(BcfTableBuilder builder) : base(builder) {
        }

        /// <summary>
        /// Supplies DataSetRow instances to the generic base from a row builder. It only constructs
        /// the row and neither seeds cells nor adds it to the table.
        /// </summary>
        protected override DataSetRow CreateRow(BcfRowBuilder builder) {
            return new DataSetRow(builder);
        }

        /// <summary>
        /// Wraps the single Guid as the key array for PrimaryKey.Find and casts the match to
        /// DataSetRow. When no row matches, the null passes through the cast, and Load relies on
        /// that null.
        /// </summary>
        public DataSetRow FindByPrimaryKey(Guid dataSetId) {
            return (DataSetRow)PrimaryKey.Find(new object[] { dataSetId });
        }

        /// <summary>
        /// Works as an insert-or-update keyed on the poco's DataSetId. If the table already has a
        /// row with DataSetId G, that same row object is updated and returned. Otherwise a new row
        /// is built and added. Calling Load twice with the same id therefore leaves one row, not
        /// two.
        /// </summary>
        public DataSetRow Load(IDataSetPoco source) {
            // Checked before source.DataSetId is read, so a null poco fails with
            // ArgumentNullException.
            if (source == null) { throw new ArgumentNullException(nameof(source)); }

            var result = FindByPrimaryKey(source.DataSetId);
            if (result == null) {
                // No row had this key, so the new row gets the seeded defaults plus the poco
                // values.
                return AddNewRow(source);
            }
            // An existing row is only updated from the poco. The cells AddNewRow seeds are not
            // reset here, so they keep whatever value the row already holds unless UpdateRow
            // writes them.
            result.UpdateRow(source);
            // Returns the instance already in the table, not a new object.
            return result;
        }

        /// <summary>
        /// Unlike Load, this does not search for an existing row with the poco's DataSetId before
        /// creating one. Prefer Load when the key may already be present. Steps run in a set order:
        /// create, seed, copy from the poco, then add to the table.
        /// </summary>
        public DataSetRow AddNewRow(IDataSetPoco source) {
            // Repeated here because AddNewRow is public and can be called without going through
            // Load.
            if (source == null) { throw new ArgumentNullException(nameof(source)); }

            // The row is built here but is not passed to AddToTable until every cell below has
            // been set. Anything AddToTable triggers therefore sees a fully populated row.
            var result = CreateNewRow(false);

            // Seeds each listed cell from its sequence or its default value. Columns missing from
            // this list, such as ColumnName or the code-file paths, keep their initial cell state
            // until UpdateRow runs.
            result.Cells[ColumnSortedTableSequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueTableNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnSortedRelationSequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueRelationNames].SetNextFromSequenceOrDefaultValue();
            // Only the parser-result and code cells of the base-class triples are seeded. The
            // base-class name cells are left for UpdateRow.
            result.Cells[ColumnDataSetBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnDataSetBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTableBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTableBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnRowBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnRowBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            // These two are the only Boolean columns seeded here. The other generate and validate
            // flags are left to UpdateRow.
            result.Cells[ColumnGenerateAnyViewManager].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnViewModelNameFormatsEnabled].SetNextFromSequenceOrDefaultValue();
            // The non-unique name sets for object models, view models and view-manager members get
            // a starting value before the poco is copied in.
            result.Cells[ColumnNonUniqueObjectModelClassNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueViewModelClassNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueViewManagerMemberNames].SetNextFromSequenceOrDefaultValue();
            // ModelStructure and TableCount start from their sequence or default value, since
            // nothing in this method computes them.
            result.Cells[ColumnModelStructure].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTableCount].SetNextFromSequenceOrDefaultValue();
            // For each project, only the FullName and BcfProject context cells are seeded. The
            // plain project-name cell is left to UpdateRow.
            result.Cells[ColumnCoreProjectFullName].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnCoreContext].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnDataSetProjectFullName].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnDataSetContext].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsProjectFullName].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsContext].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfProjectFullName].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfContext].SetNextFromSequenceOrDefaultValue();
            // The Forms and WPF view base-class parser results and code strings are seeded in the
            // same order as their bindings.
            result.Cells[ColumnFormsViewManagerBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsTableViewBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsTableViewBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsRowViewBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsRowViewBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfTableViewBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfTableViewBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfRowViewBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfRowViewBaseClassCsCode].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfViewManagerBaseClassParserResult].SetNextFromSequenceOrDefaultValue();
            // Workspace, workspace setup and the fault-message base type are seeded. The
            // fault-message code string is not.
            result.Cells[ColumnWorkspace].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWorkspaceSetup].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFaultMessageBaseType].SetNextFromSequenceOrDefaultValue();
            // Each base-class member-name set is seeded, ending with the combined non-unique
            // member names.
            result.Cells[ColumnDataSetBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTableBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnRowBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsViewManagerBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsTableViewBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnFormsRowViewBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfTableViewBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfRowViewBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnWpfViewManagerBaseClassMemberNames].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueMemberNames].SetNextFromSequenceOrDefaultValue();
            // The options sequences and their CustomOptions extensions are seeded before the
            // type-info dictionary and its non-unique code set.
            result.Cells[ColumnSortedColumnOptionsPropertySequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnColumnOptionsExt].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnSortedColumnOptionTypeInfoSequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTableOptionsExt].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnSortedTableOptionTypeInfoSequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnTypeInfoDictionary].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnNonUniqueTypeInfoCsCode].SetNextFromSequenceOrDefaultValue();
            // The rule and relation option sequences and extensions complete the seeded set.
            result.Cells[ColumnSortedRuleOptionsPropertySequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnSortedRelationOptionsPropertySequences].SetNextFromSequenceOrDefaultValue();
            result.Cells[ColumnRuleOptionsExt].SetNextFromSequenceOrDefaultValue();
            // This is the last seeded cell. A column that needs a seeded starting value on new
            // rows has to be added to this list.
            result.Cells[ColumnRelationOptionsExt].SetNextFromSequenceOrDefaultValue();

            // Runs after seeding, so any column the poco writes overrides the seeded value for
            // that column.
            result.UpdateRow(source);

            // Adding to the table is the final step, after both seeding and UpdateRow. The row is
            // therefore complete at the moment it joins the table.
            result.AddToTable();

            // The returned row is the one just added, so callers can keep using it without calling
            // FindByPrimaryKey.
            return result;
        }
    }

}
