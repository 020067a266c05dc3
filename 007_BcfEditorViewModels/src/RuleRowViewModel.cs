/*
 * Edits one rule row: column properties go through Get and SetValue on the typed RuleTable, the
 * child views give the rule's parameters and options, and RulesRowView links it to its table row.
 * GetUnusedParameterNames passes the compiled alternative function column to the base
 * GetUndeclaredNames on every call, so its result follows whatever compiled expression the row
 * holds at that moment. Navigation relies on ViewManager being a ProjectViewManager, whose DataSet
 * supplies each relation.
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
    /// Row view over one RuleRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RuleRowViewModel : EditorRowViewBase
    {
        internal RuleRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RuleRow Row => (RuleRow)base.Row;

        /// <summary>
        /// Cast to ProjectViewManager so its DataSet relations can be named; both child views and
        /// the parent view depend on it.
        /// </summary>
        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new RuleTable Table => (RuleTable)Repository.Table;

        /// <summary>
        /// Read-only: the validator id cannot be set through this view, while TableId can be
        /// reassigned.
        /// </summary>
        public Guid ValidatorId
        {
            get { return Get(Table.ColumnValidatorId); }
        }
        public Guid TableId
        {
            get { return Get(Table.ColumnTableId); }
            set { SetValue(Table.ColumnTableId, value); }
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
        public string Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }
        /// <summary>
        /// Several columns below, such as tagged column names, table position and name, signature
        /// code and the compiled function, have no setter and can only be read here.
        /// </summary>
        public string TaggedColumnNames
        {
            get { return Get(Table.ColumnTaggedColumnNames); }
        }
        public int TablePosition
        {
            get { return Get(Table.ColumnTablePosition); }
        }
        public string TableName
        {
            get { return Get(Table.ColumnTableName); }
        }
        /// <summary>
        /// AltFunction is the editable text; AltFunctionCompiled is read-only and is what
        /// GetUnusedParameterNames inspects.
        /// </summary>
        public string AltFunction
        {
            get { return Get(Table.ColumnAltFunction); }
            set { SetValue(Table.ColumnAltFunction, value); }
        }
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
        public string Key
        {
            get { return Get(Table.ColumnKey); }
            set { SetValue(Table.ColumnKey, value); }
        }
        public string RulePropertyName
        {
            get { return Get(Table.ColumnRulePropertyName); }
            set { SetValue(Table.ColumnRulePropertyName, value); }
        }
        public string RulePropertyNameMan
        {
            get { return Get(Table.ColumnRulePropertyNameMan); }
            set { SetValue(Table.ColumnRulePropertyNameMan, value); }
        }
        /// <summary>
        /// Boolean column set independently of RulePropertyName and RulePropertyNameMan; this view
        /// does not tie the three together.
        /// </summary>
        public bool RulePropertyNameAuto
        {
            get { return Get(Table.ColumnRulePropertyNameAuto); }
            set { SetValue(Table.ColumnRulePropertyNameAuto, value); }
        }

        #region Child Views

        /// <summary>
        /// Child view over ValidatorParametersInValidatorRelation; the same relation gives
        /// RuleParameterRowViewModel its parent rule view.
        /// </summary>
        [Browsable(false)]
        public RuleParameterTableViewModel ValidatorParametersInValidator => (RuleParameterTableViewModel)GetChildView(ViewManager.DataSet.ValidatorParametersInValidatorRelation);

        [Browsable(false)]
        public RuleOptionTableViewModel RuleOptionInRule => (RuleOptionTableViewModel)GetChildView(ViewManager.DataSet.RuleOptionInRuleRelation);

        #endregion

        #region Parent Navigation Properties

        [Browsable(false)]
        public TableRowViewModel RulesRowView
        {
            // Reads and sets the parent table row view over RulesInTableRelation; a null parent
            // passes through the cast, another view type makes it throw.
            get { return (TableRowViewModel)GetParentRowView(ViewManager.DataSet.RulesInTableRelation); }
            set { SetParentRowView(ViewManager.DataSet.RulesInTableRelation, value); }
        }

        #endregion

        /// <summary>
        /// Names offered for new parameters of this rule: those its function code uses without a
        /// parameter.
        /// </summary>
        public string[] GetUnusedParameterNames() => GetUndeclaredNames(AltFunctionCompiled);
    }
}
