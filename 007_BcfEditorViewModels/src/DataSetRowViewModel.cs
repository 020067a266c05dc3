/*
 * Wraps one DataSetRow for editing and binding. Each scalar property reads its value through the
 * base Get, passing the matching column object of DataSetTable, and each property that has a
 * setter writes back through SetValue with that same column. Properties without a setter cannot be
 * changed through this view. The child view properties look up the table view models of related
 * tables through relations held on ViewManager.DataSet, so both ViewManager and Table must resolve
 * for those lookups to work.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one DataSetRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class DataSetRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// Passes the builder to the base unchanged; it is internal, so only code in this assembly
        /// can create these views.
        /// </summary>
        internal DataSetRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        /// <summary>
        /// Browsable(false) keeps this out of property browsers such as PropertyGrid. The typed
        /// cast throws InvalidCastException if the wrapped row is not a DataSetRow.
        /// </summary>
        [Browsable(false)]
        public new DataSetRow Row => (DataSetRow)base.Row;

        /// <summary>
        /// Repeats the cast of Repository.ViewManager so that the DataSet relations used by the
        /// child view properties below can be reached.
        /// </summary>
        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Every column property takes its column object from this typed table, so each property
        /// access casts Repository.Table again. If the repository's table is not a DataSetTable,
        /// every one of those accesses throws.
        /// </summary>
        [Browsable(false)]
        public new DataSetTable Table => (DataSetTable)Repository.Table;

        /// <summary>
        /// Key column; with no setter it cannot be changed through this view.
        /// </summary>
        public Guid DataSetId
        {
            get { return Get(Table.ColumnDataSetId); }
        }
        /// <summary>
        /// The setter hands the value and ColumnName to SetValue; every settable property below
        /// follows the same pattern with its own column.
        /// </summary>
        public string Name
        {
            get { return Get(Table.ColumnName); }
            set { SetValue(Table.ColumnName, value); }
        }
        /// <summary>
        /// Neither the path nor the namespace strings are checked here; null or empty values go to
        /// SetValue as given.
        /// </summary>
        public String DataSetCodeFilePath
        {
            get { return Get(Table.ColumnDataSetCodeFilePath); }
            set { SetValue(Table.ColumnDataSetCodeFilePath, value); }
        }
        public String DataSetNamespace
        {
            get { return Get(Table.ColumnDataSetNamespace); }
            set { SetValue(Table.ColumnDataSetNamespace, value); }
        }
        /// <summary>
        /// The setup code path and namespace are stored apart from the DataSet's own path and
        /// namespace above.
        /// </summary>
        public String DataSetSetupCodeFilePath
        {
            get { return Get(Table.ColumnDataSetSetupCodeFilePath); }
            set { SetValue(Table.ColumnDataSetSetupCodeFilePath, value); }
        }
        public String DataSetSetupNamespace
        {
            get { return Get(Table.ColumnDataSetSetupNamespace); }
            set { SetValue(Table.ColumnDataSetSetupNamespace, value); }
        }
        /// <summary>
        /// The Forms view manager has its own path and namespace, separate from the WPF ones
        /// further down.
        /// </summary>
        public String FormsViewManagerCodeFilePath
        {
            get { return Get(Table.ColumnFormsViewManagerCodeFilePath); }
            set { SetValue(Table.ColumnFormsViewManagerCodeFilePath, value); }
        }
        public String FormsViewManagerNamespace
        {
            get { return Get(Table.ColumnFormsViewManagerNamespace); }
            set { SetValue(Table.ColumnFormsViewManagerNamespace, value); }
        }
        /// <summary>
        /// The POCO path and namespace are plain strings, passed through without a check like the
        /// other path and namespace settings.
        /// </summary>
        public String PocoCodeFilePath
        {
            get { return Get(Table.ColumnPocoCodeFilePath); }
            set { SetValue(Table.ColumnPocoCodeFilePath, value); }
        }
        public String PocoNamespace
        {
            get { return Get(Table.ColumnPocoNamespace); }
            set { SetValue(Table.ColumnPocoNamespace, value); }
        }
        /// <summary>
        /// The base class name can be set, but its companion DataSetBaseClassCsCode below has only
        /// a getter.
        /// </summary>
        public String DataSetBaseClassName
        {
            get { return Get(Table.ColumnDataSetBaseClassName); }
            set { SetValue(Table.ColumnDataSetBaseClassName, value); }
        }
        /// <summary>
        /// Like every property here named with a CsCode suffix, this one offers no setter through
        /// this view.
        /// </summary>
        public String DataSetBaseClassCsCode
        {
            get { return Get(Table.ColumnDataSetBaseClassCsCode); }
        }
        /// <summary>
        /// The table base class name can be set; TableBaseClassCsCode below can only be read.
        /// </summary>
        public String TableBaseClassName
        {
            get { return Get(Table.ColumnTableBaseClassName); }
            set { SetValue(Table.ColumnTableBaseClassName, value); }
        }
        public String TableBaseClassCsCode
        {
            get { return Get(Table.ColumnTableBaseClassCsCode); }
        }
        /// <summary>
        /// The row base class name can be set; RowBaseClassCsCode below can only be read.
        /// </summary>
        public String RowBaseClassName
        {
            get { return Get(Table.ColumnRowBaseClassName); }
            set { SetValue(Table.ColumnRowBaseClassName, value); }
        }
        public String RowBaseClassCsCode
        {
            get { return Get(Table.ColumnRowBaseClassCsCode); }
        }
        /// <summary>
        /// The C# and VB class name validation flags are independent booleans, each with its own
        /// column.
        /// </summary>
        public Boolean ValidateCsClassNames
        {
            get { return Get(Table.ColumnValidateCsClassNames); }
            set { SetValue(Table.ColumnValidateCsClassNames, value); }
        }
        public Boolean ValidateVbClassNames
        {
            get { return Get(Table.ColumnValidateVbClassNames); }
            set { SetValue(Table.ColumnValidateVbClassNames, value); }
        }
        /// <summary>
        /// The WPF view manager namespace can be set, as can the Forms one above.
        /// </summary>
        public String WpfViewManagerNamespace
        {
            get { return Get(Table.ColumnWpfViewManagerNamespace); }
            set { SetValue(Table.ColumnWpfViewManagerNamespace, value); }
        }
        /// <summary>
        /// The Forms row, table and view manager base class names each map to their own column and
        /// can all be set.
        /// </summary>
        public String FormsRowViewBaseClassName
        {
            get { return Get(Table.ColumnFormsRowViewBaseClassName); }
            set { SetValue(Table.ColumnFormsRowViewBaseClassName, value); }
        }
        public String FormsTableViewBaseClassName
        {
            get { return Get(Table.ColumnFormsTableViewBaseClassName); }
            set { SetValue(Table.ColumnFormsTableViewBaseClassName, value); }
        }
        public String FormsViewManagerBaseClassName
        {
            get { return Get(Table.ColumnFormsViewManagerBaseClassName); }
            set { SetValue(Table.ColumnFormsViewManagerBaseClassName, value); }
        }
        /// <summary>
        /// The WPF view manager path and base class names mirror the Forms settings, each with its
        /// own column.
        /// </summary>
        public String WpfViewManagerCodeFilePath
        {
            get { return Get(Table.ColumnWpfViewManagerCodeFilePath); }
            set { SetValue(Table.ColumnWpfViewManagerCodeFilePath, value); }
        }
        public String WpfViewManagerBaseClassName
        {
            get { return Get(Table.ColumnWpfViewManagerBaseClassName); }
            set { SetValue(Table.ColumnWpfViewManagerBaseClassName, value); }
        }
        public String WpfRowViewBaseClassName
        {
            get { return Get(Table.ColumnWpfRowViewBaseClassName); }
            set { SetValue(Table.ColumnWpfRowViewBaseClassName, value); }
        }
        public String WpfTableViewBaseClassName
        {
            get { return Get(Table.ColumnWpfTableViewBaseClassName); }
            set { SetValue(Table.ColumnWpfTableViewBaseClassName, value); }
        }
        /// <summary>
        /// GeneratePoco and CheckPocoIsSerializable are separate flags; this view does not tie one
        /// to the other.
        /// </summary>
        public Boolean GeneratePoco
        {
            get { return Get(Table.ColumnGeneratePoco); }
            set { SetValue(Table.ColumnGeneratePoco, value); }
        }
        public Boolean CheckPocoIsSerializable
        {
            get { return Get(Table.ColumnCheckPocoIsSerializable); }
            set { SetValue(Table.ColumnCheckPocoIsSerializable, value); }
        }
        /// <summary>
        /// The setup comments flag can be set independently of the typed DataSet flags that follow.
        /// </summary>
        public Boolean GenerateDataSetSetupComments
        {
            get { return Get(Table.ColumnGenerateDataSetSetupComments); }
            set { SetValue(Table.ColumnGenerateDataSetSetupComments, value); }
        }
        /// <summary>
        /// The typed DataSet, its constructor and its comments each have their own settable flag.
        /// </summary>
        public Boolean GenerateTypedDataSet
        {
            get { return Get(Table.ColumnGenerateTypedDataSet); }
            set { SetValue(Table.ColumnGenerateTypedDataSet, value); }
        }
        public Boolean GenerateTypedDataSetCtor
        {
            get { return Get(Table.ColumnGenerateTypedDataSetCtor); }
            set { SetValue(Table.ColumnGenerateTypedDataSetCtor, value); }
        }
        public Boolean GenerateTypedDataSetComments
        {
            get { return Get(Table.ColumnGenerateTypedDataSetComments); }
            set { SetValue(Table.ColumnGenerateTypedDataSetComments, value); }
        }
        /// <summary>
        /// The Forms and WPF view manager flags are separate settable columns.
        /// </summary>
        public Boolean GenerateFormsViewManager
        {
            get { return Get(Table.ColumnGenerateFormsViewManager); }
            set { SetValue(Table.ColumnGenerateFormsViewManager, value); }
        }
        public Boolean GenerateWpfViewManager
        {
            get { return Get(Table.ColumnGenerateWpfViewManager); }
            set { SetValue(Table.ColumnGenerateWpfViewManager, value); }
        }
        /// <summary>
        /// This has no setter; changing it through this view means setting GenerateFormsViewManager
        /// or GenerateWpfViewManager instead.
        /// </summary>
        public Boolean GenerateAnyViewManager
        {
            get { return Get(Table.ColumnGenerateAnyViewManager); }
        }
        /// <summary>
        /// Comment generation can be set separately for the Forms and the WPF view managers.
        /// </summary>
        public Boolean GenerateFormsViewManagerComments
        {
            get { return Get(Table.ColumnGenerateFormsViewManagerComments); }
            set { SetValue(Table.ColumnGenerateFormsViewManagerComments, value); }
        }
        public Boolean GenerateWpfViewManagerComments
        {
            get { return Get(Table.ColumnGenerateWpfViewManagerComments); }
            set { SetValue(Table.ColumnGenerateWpfViewManagerComments, value); }
        }
        /// <summary>
        /// The name format strings are stored as given; this view neither parses nor validates
        /// them.
        /// </summary>
        public String ObjectModelCollectionClassNameFormat
        {
            get { return Get(Table.ColumnObjectModelCollectionClassNameFormat); }
            set { SetValue(Table.ColumnObjectModelCollectionClassNameFormat, value); }
        }
        public String ObjectModelItemClassNameFormat
        {
            get { return Get(Table.ColumnObjectModelItemClassNameFormat); }
            set { SetValue(Table.ColumnObjectModelItemClassNameFormat, value); }
        }
        public String ObjectModelCollectionPropertyNameFormat
        {
            get { return Get(Table.ColumnObjectModelCollectionPropertyNameFormat); }
            set { SetValue(Table.ColumnObjectModelCollectionPropertyNameFormat, value); }
        }
        /// <summary>
        /// The view model name formats can each be set, but their enable flag
        /// ViewModelNameFormatsEnabled below cannot be.
        /// </summary>
        public String ViewModelCollectionClassNameFormat
        {
            get { return Get(Table.ColumnViewModelCollectionClassNameFormat); }
            set { SetValue(Table.ColumnViewModelCollectionClassNameFormat, value); }
        }
        public String ColumnPropertyNameFormat
        {
            get { return Get(Table.ColumnColumnPropertyNameFormat); }
            set { SetValue(Table.ColumnColumnPropertyNameFormat, value); }
        }
        public String ViewModelItemClassNameFormat
        {
            get { return Get(Table.ColumnViewModelItemClassNameFormat); }
            set { SetValue(Table.ColumnViewModelItemClassNameFormat, value); }
        }
        public String ViewModelCollectionPropertyNameFormat
        {
            get { return Get(Table.ColumnViewModelCollectionPropertyNameFormat); }
            set { SetValue(Table.ColumnViewModelCollectionPropertyNameFormat, value); }
        }
        /// <summary>
        /// Read-only through this view; no setter writes ColumnViewModelNameFormatsEnabled.
        /// </summary>
        public Boolean ViewModelNameFormatsEnabled
        {
            get { return Get(Table.ColumnViewModelNameFormatsEnabled); }
        }
        /// <summary>
        /// The child row method formats and the parent row property format are plain strings, like
        /// the other formats.
        /// </summary>
        public String GetChildRowsMethodNameFormat
        {
            get { return Get(Table.ColumnGetChildRowsMethodNameFormat); }
            set { SetValue(Table.ColumnGetChildRowsMethodNameFormat, value); }
        }
        public String AddChildRowsMethodNameFormat
        {
            get { return Get(Table.ColumnAddChildRowsMethodNameFormat); }
            set { SetValue(Table.ColumnAddChildRowsMethodNameFormat, value); }
        }
        public String ParentRowPropertyNameFormat
        {
            get { return Get(Table.ColumnParentRowPropertyNameFormat); }
            set { SetValue(Table.ColumnParentRowPropertyNameFormat, value); }
        }
        /// <summary>
        /// The DataSet, setup and view manager class names can each be set, and no check is made
        /// here.
        /// </summary>
        public String DataSetClassName
        {
            get { return Get(Table.ColumnDataSetClassName); }
            set { SetValue(Table.ColumnDataSetClassName, value); }
        }
        public String DataSetSetupClassName
        {
            get { return Get(Table.ColumnDataSetSetupClassName); }
            set { SetValue(Table.ColumnDataSetSetupClassName, value); }
        }
        public String ViewManagerClassName
        {
            get { return Get(Table.ColumnViewManagerClassName); }
            set { SetValue(Table.ColumnViewManagerClassName, value); }
        }
        /// <summary>
        /// Read-only; the value has the ModelStructure type from the column, and no setter is
        /// offered.
        /// </summary>
        public ModelStructure ModelStructure
        {
            get { return Get(Table.ColumnModelStructure); }
        }
        /// <summary>
        /// Read-only Int32; this view cannot change the count.
        /// </summary>
        public Int32 TableCount
        {
            get { return Get(Table.ColumnTableCount); }
        }
        /// <summary>
        /// The relation property name format is settable and stored unchecked, like the other
        /// formats.
        /// </summary>
        public String RelationPropertyNameFormat
        {
            get { return Get(Table.ColumnRelationPropertyNameFormat); }
            set { SetValue(Table.ColumnRelationPropertyNameFormat, value); }
        }
        /// <summary>
        /// Free-text summary; any string, null included, goes to SetValue.
        /// </summary>
        public String Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }
        /// <summary>
        /// The core project name can be set, but CoreProjectFullName and CoreContext below can only
        /// be read.
        /// </summary>
        public String CoreProject
        {
            get { return Get(Table.ColumnCoreProject); }
            set { SetValue(Table.ColumnCoreProject, value); }
        }
        public String CoreProjectFullName
        {
            get { return Get(Table.ColumnCoreProjectFullName); }
        }
        /// <summary>
        /// The setter hands the array reference to SetValue as is; the getter returns whatever Get
        /// yields for ColumnNamespaces.
        /// </summary>
        public String[] Namespaces
        {
            get { return Get(Table.ColumnNamespaces); }
            set { SetValue(Table.ColumnNamespaces, value); }
        }
        /// <summary>
        /// Read-only BcfProject value; this view cannot replace it.
        /// </summary>
        public BcfProject CoreContext
        {
            get { return Get(Table.ColumnCoreContext); }
        }
        /// <summary>
        /// The DataSet project group repeats the core project pattern: a settable flag, a settable
        /// project name, and a read-only full name and context.
        /// </summary>
        public Boolean DataSetTypesSameAsCore
        {
            get { return Get(Table.ColumnDataSetTypesSameAsCore); }
            set { SetValue(Table.ColumnDataSetTypesSameAsCore, value); }
        }
        public String DataSetProject
        {
            get { return Get(Table.ColumnDataSetProject); }
            set { SetValue(Table.ColumnDataSetProject, value); }
        }
        public String DataSetProjectFullName
        {
            get { return Get(Table.ColumnDataSetProjectFullName); }
        }
        public BcfProject DataSetContext
        {
            get { return Get(Table.ColumnDataSetContext); }
        }
        /// <summary>
        /// The Forms project group follows the same pattern of a settable flag and name with a
        /// read-only full name and context.
        /// </summary>
        public Boolean FormsTypesSameAsDataSet
        {
            get { return Get(Table.ColumnFormsTypesSameAsDataSet); }
            set { SetValue(Table.ColumnFormsTypesSameAsDataSet, value); }
        }
        public String FormsProject
        {
            get { return Get(Table.ColumnFormsProject); }
            set { SetValue(Table.ColumnFormsProject, value); }
        }
        public String FormsProjectFullName
        {
            get { return Get(Table.ColumnFormsProjectFullName); }
        }
        public BcfProject FormsContext
        {
            get { return Get(Table.ColumnFormsContext); }
        }
        /// <summary>
        /// The WPF project group has the same shape: flag and name can be set, while the full name
        /// and context can only be read.
        /// </summary>
        public Boolean WpfTypesSameAsDataSet
        {
            get { return Get(Table.ColumnWpfTypesSameAsDataSet); }
            set { SetValue(Table.ColumnWpfTypesSameAsDataSet, value); }
        }
        public String WpfProject
        {
            get { return Get(Table.ColumnWpfProject); }
            set { SetValue(Table.ColumnWpfProject, value); }
        }
        public String WpfProjectFullName
        {
            get { return Get(Table.ColumnWpfProjectFullName); }
        }
        public BcfProject WpfContext
        {
            get { return Get(Table.ColumnWpfContext); }
        }
        /// <summary>
        /// The parent row view and child view property name formats are settable strings.
        /// </summary>
        public String ParentRowViewPropertyNameFormat
        {
            get { return Get(Table.ColumnParentRowViewPropertyNameFormat); }
            set { SetValue(Table.ColumnParentRowViewPropertyNameFormat, value); }
        }
        public String ChildViewPropertyNameFormat
        {
            get { return Get(Table.ColumnChildViewPropertyNameFormat); }
            set { SetValue(Table.ColumnChildViewPropertyNameFormat, value); }
        }
        /// <summary>
        /// The four Forms and WPF base class CsCode properties expose only getters.
        /// </summary>
        public String FormsTableViewBaseClassCsCode
        {
            get { return Get(Table.ColumnFormsTableViewBaseClassCsCode); }
        }
        public String FormsRowViewBaseClassCsCode
        {
            get { return Get(Table.ColumnFormsRowViewBaseClassCsCode); }
        }
        public String WpfTableViewBaseClassCsCode
        {
            get { return Get(Table.ColumnWpfTableViewBaseClassCsCode); }
        }
        public String WpfRowViewBaseClassCsCode
        {
            get { return Get(Table.ColumnWpfRowViewBaseClassCsCode); }
        }
        /// <summary>
        /// A plain settable flag, passed to SetValue like the other booleans.
        /// </summary>
        public Boolean SupportUndoPersistence
        {
            get { return Get(Table.ColumnSupportUndoPersistence); }
            set { SetValue(Table.ColumnSupportUndoPersistence, value); }
        }
        /// <summary>
        /// Read-only BcfWorkspace value; no setter is offered.
        /// </summary>
        public BcfWorkspace Workspace
        {
            get { return Get(Table.ColumnWorkspace); }
        }
        /// <summary>
        /// The base type itself is read-only, while FaultMessageBaseTypeCode below can be set.
        /// </summary>
        public BcfType FaultMessageBaseType
        {
            get { return Get(Table.ColumnFaultMessageBaseType); }
        }
        public String FaultMessageBaseTypeCode
        {
            get { return Get(Table.ColumnFaultMessageBaseTypeCode); }
            set { SetValue(Table.ColumnFaultMessageBaseTypeCode, value); }
        }
        /// <summary>
        /// The suffix is stored as given; an empty string is not rejected here.
        /// </summary>
        public String DtoNameSuffix
        {
            get { return Get(Table.ColumnDtoNameSuffix); }
            set { SetValue(Table.ColumnDtoNameSuffix, value); }
        }
        /// <summary>
        /// The last format setting; like the others it is a plain settable string.
        /// </summary>
        public String RulePropertyNameFormat
        {
            get { return Get(Table.ColumnRulePropertyNameFormat); }
            set { SetValue(Table.ColumnRulePropertyNameFormat, value); }
        }

        #region Child Views

        /// <summary>
        /// Each child view passes a relation from ViewManager.DataSet to GetChildView and casts the
        /// result. The cast throws if a view of another type comes back, and a null result passes
        /// through as null.
        /// </summary>
        [Browsable(false)]
        public TableTableViewModel TablesInDataSet => (TableTableViewModel)GetChildView(ViewManager.DataSet.TablesInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the relation view model of this DataSet's relations.
        /// </summary>
        [Browsable(false)]
        public RelationTableViewModel RelationsInDataSet => (RelationTableViewModel)GetChildView(ViewManager.DataSet.RelationsInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the column options property view model.
        /// </summary>
        [Browsable(false)]
        public ColumnOptionsPropertyTableViewModel ColumnOptionsPropertyInDataSet => (ColumnOptionsPropertyTableViewModel)GetChildView(ViewManager.DataSet.ColumnOptionsPropertyInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the type info view model.
        /// </summary>
        [Browsable(false)]
        public TypeInfoTableViewModel TypeInfoInDataSet => (TypeInfoTableViewModel)GetChildView(ViewManager.DataSet.TypeInfoInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the table options property view model.
        /// </summary>
        [Browsable(false)]
        public TableOptionsPropertyTableViewModel TableOptionsPropertyInDataSet => (TableOptionsPropertyTableViewModel)GetChildView(ViewManager.DataSet.TableOptionsPropertyInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the rule options property view model.
        /// </summary>
        [Browsable(false)]
        public RuleOptionsPropertyTableViewModel RuleOptionsPropertyInDataSet => (RuleOptionsPropertyTableViewModel)GetChildView(ViewManager.DataSet.RuleOptionsPropertyInDataSetRelation);

        /// <summary>
        /// Same lookup pattern, for the relation options property view model.
        /// </summary>
        [Browsable(false)]
        public RelationOptionsPropertyTableViewModel RelationOptionsPropertyInDataSet => (RelationOptionsPropertyTableViewModel)GetChildView(ViewManager.DataSet.RelationOptionsPropertyInDataSetRelation);

        #endregion
    }
}
