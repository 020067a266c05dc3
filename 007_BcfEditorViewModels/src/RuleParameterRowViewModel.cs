/*
 * Edits one rule parameter row: each property reads its column of the typed RuleParameterTable
 * with Get and, where a setter exists, writes with SetValue. Many columns are exposed read-only,
 * among them the parameter id, parser result, table and validator position and name, and the
 * resolved types, so an editor can show them but change only the ones with setters. The child view
 * lists relation steps of this parameter, and two parent properties link it to a rule row view and
 * to a column row view, all through relations on ViewManager.DataSet.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one RuleParameterRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RuleParameterRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// Internal constructor, used by RuleParameterTableViewModel.CreateRowView.
        /// </summary>
        internal RuleParameterRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RuleParameterRow Row => (RuleParameterRow)base.Row;

        /// <summary>
        /// Cast to ProjectViewManager so its DataSet relations can be named; a view manager of
        /// another type makes every navigation property below throw InvalidCastException.
        /// </summary>
        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new RuleParameterTable Table => (RuleParameterTable)Repository.Table;

        /// <summary>
        /// Read-only here: the parameter id cannot be changed through this view.
        /// </summary>
        public Guid ValidatorParameterId
        {
            get { return Get(Table.ColumnValidatorParameterId); }
        }
        public Guid ValidatorId
        {
            get { return Get(Table.ColumnValidatorId); }
            set { SetValue(Table.ColumnValidatorId, value); }
        }
        public string Name
        {
            get { return Get(Table.ColumnName); }
            set { SetValue(Table.ColumnName, value); }
        }
        public int IntSequence
        {
            get { return Get(Table.ColumnIntSequence); }
            set { SetValue(Table.ColumnIntSequence, value); }
        }
        public int Position
        {
            get { return Get(Table.ColumnPosition); }
            set { SetValue(Table.ColumnPosition, value); }
        }
        public string AccessPathString
        {
            get { return Get(Table.ColumnAccessPathString); }
            set { SetValue(Table.ColumnAccessPathString, value); }
        }
        public string ValueString
        {
            get { return Get(Table.ColumnValueString); }
            set { SetValue(Table.ColumnValueString, value); }
        }
        /// <summary>
        /// Nullable column: null is a valid value for the source column id, and the setter hands
        /// null to SetValue like any other value.
        /// </summary>
        public Guid? SourceColumnId
        {
            get { return Get(Table.ColumnSourceColumnId); }
            set { SetValue(Table.ColumnSourceColumnId, value); }
        }
        public bool AccessToMany
        {
            get { return Get(Table.ColumnAccessToMany); }
        }
        public bool TagCells
        {
            get { return Get(Table.ColumnTagCells); }
            set { SetValue(Table.ColumnTagCells, value); }
        }
        public string AccessPathMan
        {
            get { return Get(Table.ColumnAccessPathMan); }
            set { SetValue(Table.ColumnAccessPathMan, value); }
        }
        public string Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }
        /// <summary>
        /// Exposed read-only; this view gives no way to set the parser result column.
        /// </summary>
        public AccessPathParserResult AccessPathParserResult
        {
            get { return Get(Table.ColumnAccessPathParserResult); }
        }
        public int TablePosition
        {
            get { return Get(Table.ColumnTablePosition); }
        }
        public string TableName
        {
            get { return Get(Table.ColumnTableName); }
        }
        public int ValidatorPosition
        {
            get { return Get(Table.ColumnValidatorPosition); }
        }
        public string ValidatorName
        {
            get { return Get(Table.ColumnValidatorName); }
        }
        /// <summary>
        /// Types come in pairs with code strings: ParameterType and ParameterTypeMan are read-only,
        /// while ParameterTypeCode and ParameterTypeManCode have setters.
        /// </summary>
        public BcfType SourceColumnTypeAlt
        {
            get { return Get(Table.ColumnSourceColumnTypeAlt); }
        }
        public string SourceColumnTypeAltCsCode
        {
            get { return Get(Table.ColumnSourceColumnTypeAltCsCode); }
        }
        public bool InitWithFallback
        {
            get { return Get(Table.ColumnInitWithFallback); }
        }
        public BcfType ParameterType
        {
            get { return Get(Table.ColumnParameterType); }
        }
        public string ParameterTypeCode
        {
            get { return Get(Table.ColumnParameterTypeCode); }
            set { SetValue(Table.ColumnParameterTypeCode, value); }
        }
        public BcfType ParameterTypeMan
        {
            get { return Get(Table.ColumnParameterTypeMan); }
        }
        public string ParameterTypeManCode
        {
            get { return Get(Table.ColumnParameterTypeManCode); }
            set { SetValue(Table.ColumnParameterTypeManCode, value); }
        }
        public string FunctionCsCode
        {
            get { return Get(Table.ColumnFunctionCsCode); }
            set { SetValue(Table.ColumnFunctionCsCode, value); }
        }

        #region Child Views

        /// <summary>
        /// Child view over ValidatorParameterRelationStepsInParameterRelation; the cast throws if
        /// the base returns another table view type.
        /// </summary>
        [Browsable(false)]
        public ValidatorParameterRelationStepTableViewModel ValidatorParameterRelationStepsInParameter => (ValidatorParameterRelationStepTableViewModel)GetChildView(ViewManager.DataSet.ValidatorParameterRelationStepsInParameterRelation);

        #endregion

        #region Parent Navigation Properties

        [Browsable(false)]
        public RuleRowViewModel ParentValidatorParametersInValidatorRowView
        {
            // Reads the parent over ValidatorParametersInValidatorRelation and casts it to
            // RuleRowViewModel, the row view whose ValidatorParametersInValidator child view uses
            // that same relation; a null parent passes through the cast.
            get { return (RuleRowViewModel)GetParentRowView(ViewManager.DataSet.ValidatorParametersInValidatorRelation); }
            set { SetParentRowView(ViewManager.DataSet.ValidatorParametersInValidatorRelation, value); }
        }

        [Browsable(false)]
        public ColumnRowViewModel ParentValidatorParameterSourceInColumnRowView
        {
            // Parent column row view over ValidatorParameterSourceInColumnRelation; the setter
            // hands the view to SetParentRowView under that relation.
            get { return (ColumnRowViewModel)GetParentRowView(ViewManager.DataSet.ValidatorParameterSourceInColumnRelation); }
            set { SetParentRowView(ViewManager.DataSet.ValidatorParameterSourceInColumnRelation, value); }
        }

        #endregion
    }
}
