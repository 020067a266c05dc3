/*
 * Wraps one rule option row for editing. Column properties read through Get and write through
 * SetValue against the column objects of the typed table. Two parent properties find or reassign
 * the owning rule options property and rule through dataset relations. The typed Row, ViewManager
 * and Table accessors hide the base members with new and cast them, and every column property
 * depends on Table, so the repository must hold a RuleOptionTable.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one RuleOptionRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RuleOptionRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// Internal, so row views are created inside this assembly, as
        /// RuleOptionTableViewModel.CreateRowView does.
        /// </summary>
        internal RuleOptionRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RuleOptionRow Row => (RuleOptionRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new RuleOptionTable Table => (RuleOptionTable)Repository.Table;

        public Guid RuleId
        {
            get { return Get(Table.ColumnRuleId); }
            set { SetValue(Table.ColumnRuleId, value); }
        }
        public Guid RuleOptionsPropertyId
        {
            get { return Get(Table.ColumnRuleOptionsPropertyId); }
            set { SetValue(Table.ColumnRuleOptionsPropertyId, value); }
        }
        public string ValueCode
        {
            get { return Get(Table.ColumnValueCode); }
            set { SetValue(Table.ColumnValueCode, value); }
        }
        /// <summary>
        /// No setter: the value type code can only be read through this view.
        /// </summary>
        public string ValueTypeCode
        {
            get { return Get(Table.ColumnValueTypeCode); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public RuleOptionsPropertyRowViewModel ParentRuleOptionInRuleOptionsPropertyRowView
        {
            // If the relation yields no parent, null passes through the cast; a row view of
            // another type makes the cast throw.
            get { return (RuleOptionsPropertyRowViewModel)GetParentRowView(ViewManager.DataSet.RuleOptionInRuleOptionsPropertyRelation); }
            set { SetParentRowView(ViewManager.DataSet.RuleOptionInRuleOptionsPropertyRelation, value); }
        }

        [Browsable(false)]
        public RuleRowViewModel ParentRuleOptionInRuleRowView
        {
            get { return (RuleRowViewModel)GetParentRowView(ViewManager.DataSet.RuleOptionInRuleRelation); }
            set { SetParentRowView(ViewManager.DataSet.RuleOptionInRuleRelation, value); }
        }

        #endregion
    }
}
