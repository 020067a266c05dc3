/*
 * Typed row view over one column row of ColumnTable. A long run of properties maps each table
 * column through the base Get and SetValue. Child properties open table views of the parameters,
 * rule parameters, relation columns and options linked to this column, and a parent property
 * reaches the owning table row view. GetUnusedParameterNames works from the AltFunctionCompiled
 * value read through the same mechanism.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using System;
using System.ComponentModel;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one ColumnRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class ColumnRowViewModel : EditorRowViewBase
    {
        internal ColumnRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        /// <summary>
        /// Row, ViewManager and Table are hidden with new and cast. They throw InvalidCastException
        /// on another row, view manager or table type, and are bypassed by code typed as
        /// EditorRowViewBase.
        /// </summary>
        [Browsable(false)]
        public new ColumnRow Row => (ColumnRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new ColumnTable Table => (ColumnTable)Repository.Table;

        /// <summary>
        /// Read-write properties pass the new value to SetValue with their column. Those with only
        /// a getter cannot be set through this view, and Browsable(false) is absent here, so a
        /// property grid shows every column property.
        /// </summary>
        public Guid ColumnId
        {
            get { return Get(Table.ColumnColumnId); }
            set { SetValue(Table.ColumnColumnId, value); }
        }
        public Guid TableId
        {
            get { return Get(Table.ColumnTableId); }
            set { SetValue(Table.ColumnTableId, value); }
        }
        public int Position
        {
            get { return Get(Table.ColumnPosition); }
            set { SetValue(Table.ColumnPosition, value); }
        }
        public string Name
        {
            get { return Get(Table.ColumnName); }
            set { SetValue(Table.ColumnName, value); }
        }
        public string PropertyTypeName
        {
            get { return Get(Table.ColumnPropertyTypeName); }
            set { SetValue(Table.ColumnPropertyTypeName, value); }
        }
        public bool AllowNull
        {
            get { return Get(Table.ColumnAllowNull); }
            set { SetValue(Table.ColumnAllowNull, value); }
        }
        public int IntSequence
        {
            get { return Get(Table.ColumnIntSequence); }
            set { SetValue(Table.ColumnIntSequence, value); }
        }
        public string DefaultValueCode
        {
            get { return Get(Table.ColumnDefaultValueCode); }
            set { SetValue(Table.ColumnDefaultValueCode, value); }
        }
        /// <summary>
        /// No setter: HasFunction, like PropertyType, DataType and their CsCode strings, is
        /// read-only through this view.
        /// </summary>
        public bool HasFunction
        {
            get { return Get(Table.ColumnHasFunction); }
        }
        public bool IsPrimaryKey
        {
            get { return Get(Table.ColumnIsPrimaryKey); }
            set { SetValue(Table.ColumnIsPrimaryKey, value); }
        }
        public bool IsReadOnly
        {
            get { return Get(Table.ColumnIsReadOnly); }
            set { SetValue(Table.ColumnIsReadOnly, value); }
        }
        /// <summary>
        /// IsReadOnly and IsReadOnlyMan are separate columns with separate setters; setting one
        /// does not write the other here.
        /// </summary>
        public bool IsReadOnlyMan
        {
            get { return Get(Table.ColumnIsReadOnlyMan); }
            set { SetValue(Table.ColumnIsReadOnlyMan, value); }
        }
        public bool AddRowProperty
        {
            get { return Get(Table.ColumnAddRowProperty); }
            set { SetValue(Table.ColumnAddRowProperty, value); }
        }
        public bool AddRowViewProperty
        {
            get { return Get(Table.ColumnAddRowViewProperty); }
            set { SetValue(Table.ColumnAddRowViewProperty, value); }
        }
        public bool ManageViewProperty
        {
            get { return Get(Table.ColumnManageViewProperty); }
            set { SetValue(Table.ColumnManageViewProperty, value); }
        }
        public bool AddPoco
        {
            get { return Get(Table.ColumnAddPoco); }
            set { SetValue(Table.ColumnAddPoco, value); }
        }
        /// <summary>
        /// PropertyType and DataType are BcfType values, unlike the string PropertyTypeName above,
        /// which has a setter.
        /// </summary>
        public BcfType PropertyType
        {
            get { return Get(Table.ColumnPropertyType); }
        }
        public string PropertyTypeCsCode
        {
            get { return Get(Table.ColumnPropertyTypeCsCode); }
        }
        public BcfType DataType
        {
            get { return Get(Table.ColumnDataType); }
        }
        public string DataTypeCsCode
        {
            get { return Get(Table.ColumnDataTypeCsCode); }
        }
        /// <summary>
        /// The relation and parameter reference counts are read-only ints.
        /// </summary>
        public int ParentRelationCount
        {
            get { return Get(Table.ColumnParentRelationCount); }
        }
        public int ChildRelationCount
        {
            get { return Get(Table.ColumnChildRelationCount); }
        }
        public int ParameterReferenceCount
        {
            get { return Get(Table.ColumnParameterReferenceCount); }
        }
        public string Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }
        /// <summary>
        /// The three key-column flags are read-only here.
        /// </summary>
        public bool IsParentKeyColumn
        {
            get { return Get(Table.ColumnIsParentKeyColumn); }
        }
        public bool IsChildKeyColumn
        {
            get { return Get(Table.ColumnIsChildKeyColumn); }
        }
        public bool IsKeyColumn
        {
            get { return Get(Table.ColumnIsKeyColumn); }
        }
        /// <summary>
        /// ColumnPropertyName, ColumnPropertyNameMan and ColumnPropertyNameAuto are three columns,
        /// each written only by its own setter.
        /// </summary>
        public string ColumnPropertyName
        {
            get { return Get(Table.ColumnColumnPropertyName); }
            set { SetValue(Table.ColumnColumnPropertyName, value); }
        }
        public string ColumnPropertyNameMan
        {
            get { return Get(Table.ColumnColumnPropertyNameMan); }
            set { SetValue(Table.ColumnColumnPropertyNameMan, value); }
        }
        public bool ColumnPropertyNameAuto
        {
            get { return Get(Table.ColumnColumnPropertyNameAuto); }
            set { SetValue(Table.ColumnColumnPropertyNameAuto, value); }
        }
        public int TablePosition
        {
            get { return Get(Table.ColumnTablePosition); }
        }
        public string TableName
        {
            get { return Get(Table.ColumnTableName); }
        }
        public bool ViewManagerPanelEnabled
        {
            get { return Get(Table.ColumnViewManagerPanelEnabled); }
        }
        /// <summary>
        /// IncludeInUndo and IncludeInUndoMan are settable, while IncludeInUndoEnabled below is
        /// read-only.
        /// </summary>
        public bool IncludeInUndo
        {
            get { return Get(Table.ColumnIncludeInUndo); }
            set { SetValue(Table.ColumnIncludeInUndo, value); }
        }
        public bool IncludeInUndoMan
        {
            get { return Get(Table.ColumnIncludeInUndoMan); }
            set { SetValue(Table.ColumnIncludeInUndoMan, value); }
        }
        public bool IncludeInUndoEnabled
        {
            get { return Get(Table.ColumnIncludeInUndoEnabled); }
        }
        public string AltFunction
        {
            get { return Get(Table.ColumnAltFunction); }
            set { SetValue(Table.ColumnAltFunction, value); }
        }
        /// <summary>
        /// A BcfExpression with no setter; GetUnusedParameterNames reads it on each call.
        /// </summary>
        public BcfExpression AltFunctionCompiled
        {
            get { return Get(Table.ColumnAltFunctionCompiled); }
        }
        public string SignatureCode
        {
            get { return Get(Table.ColumnSignatureCode); }
        }
        public BcfAsyncOption AsyncOption
        {
            get { return Get(Table.ColumnAsyncOption); }
            set { SetValue(Table.ColumnAsyncOption, value); }
        }
        public string DefaultValueCodeMan
        {
            get { return Get(Table.ColumnDefaultValueCodeMan); }
            set { SetValue(Table.ColumnDefaultValueCodeMan, value); }
        }
        public bool TableTyping
        {
            get { return Get(Table.ColumnTableTyping); }
        }
        /// <summary>
        /// From here down, each string property has a setter, while the bool HasSurrogate is
        /// read-only.
        /// </summary>
        public string ConverterCsCode
        {
            get { return Get(Table.ColumnConverterCsCode); }
            set { SetValue(Table.ColumnConverterCsCode, value); }
        }
        public string FormatterCsCode
        {
            get { return Get(Table.ColumnFormatterCsCode); }
            set { SetValue(Table.ColumnFormatterCsCode, value); }
        }
        public string SetterCsCode
        {
            get { return Get(Table.ColumnSetterCsCode); }
            set { SetValue(Table.ColumnSetterCsCode, value); }
        }
        public string DiscardCsCode
        {
            get { return Get(Table.ColumnDiscardCsCode); }
            set { SetValue(Table.ColumnDiscardCsCode, value); }
        }
        public string TypeConstraintCsCode
        {
            get { return Get(Table.ColumnTypeConstraintCsCode); }
            set { SetValue(Table.ColumnTypeConstraintCsCode, value); }
        }
        public string EqualityComparerCsCode
        {
            get { return Get(Table.ColumnEqualityComparerCsCode); }
            set { SetValue(Table.ColumnEqualityComparerCsCode, value); }
        }
        public string SequenceCsCode
        {
            get { return Get(Table.ColumnSequenceCsCode); }
            set { SetValue(Table.ColumnSequenceCsCode, value); }
        }
        public bool HasSurrogate
        {
            get { return Get(Table.ColumnHasSurrogate); }
        }
        public string ContentComparerCsCode
        {
            get { return Get(Table.ColumnContentComparerCsCode); }
            set { SetValue(Table.ColumnContentComparerCsCode, value); }
        }

        #region Child Views

        /// <summary>
        /// ParametersInColumn and ParameterSourcesInColumn both give ParameterTableViewModel views,
        /// but over two different relations, so they can list different parameter rows.
        /// </summary>
        [Browsable(false)]
        public ParameterTableViewModel ParametersInColumn => (ParameterTableViewModel)GetChildView(ViewManager.DataSet.ParametersInColumnRelation);

        [Browsable(false)]
        public ParameterTableViewModel ParameterSourcesInColumn => (ParameterTableViewModel)GetChildView(ViewManager.DataSet.ParameterSourcesInColumnRelation);

        [Browsable(false)]
        public RuleParameterTableViewModel ValidatorParameterSourceInColumn => (RuleParameterTableViewModel)GetChildView(ViewManager.DataSet.ValidatorParameterSourceInColumnRelation);

        /// <summary>
        /// Parent and child relation columns likewise share RelationColumnTableViewModel and differ
        /// only by relation.
        /// </summary>
        [Browsable(false)]
        public RelationColumnTableViewModel ParentRelationColumnsInColumn => (RelationColumnTableViewModel)GetChildView(ViewManager.DataSet.ParentRelationColumnsInColumnRelation);

        [Browsable(false)]
        public RelationColumnTableViewModel ChildRelationColumnsInColumn => (RelationColumnTableViewModel)GetChildView(ViewManager.DataSet.ChildRelationColumnsInColumnRelation);

        /// <summary>
        /// Uses ColumnOptionInColumnRelation, the relation
        /// ColumnOptionRowViewModel.ParentColumnOptionInColumnRowView follows in the opposite
        /// direction.
        /// </summary>
        [Browsable(false)]
        public ColumnOptionTableViewModel ColumnOptionInColumn => (ColumnOptionTableViewModel)GetChildView(ViewManager.DataSet.ColumnOptionInColumnRelation);

        #endregion

        #region Parent Navigation Properties

        [Browsable(false)]
        public TableRowViewModel ParentColumnsInTableRowView
        {
            // The cast to TableRowViewModel throws if the parent view under ColumnsInTableRelation
            // is of another type.
            get { return (TableRowViewModel)GetParentRowView(ViewManager.DataSet.ColumnsInTableRelation); }
            set { SetParentRowView(ViewManager.DataSet.ColumnsInTableRelation, value); }
        }

        #endregion

        /// <summary>
        /// Names offered for new function parameters of this column: those its function code
        /// uses without a parameter.
        /// </summary>
        public string[] GetUnusedParameterNames() => GetUndeclaredNames(AltFunctionCompiled);
    }
}
