/*
 * Edits one rule options property row. Scalar properties map to columns of the typed
 * RuleOptionsPropertyTable via Get and SetValue. RuleOptionInRuleOptionsProperty gives the table
 * view of options linked to this property, and the parent property ties it to a dataset row view.
 * Child and parent lookups both take their relation from ViewManager.DataSet, so ViewManager must
 * cast to ProjectViewManager.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one RuleOptionsPropertyRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RuleOptionsPropertyRowViewModel : EditorRowViewBase
    {
        internal RuleOptionsPropertyRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RuleOptionsPropertyRow Row => (RuleOptionsPropertyRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Table is read from Repository rather than from base.Table, and every column property
        /// below goes through it.
        /// </summary>
        [Browsable(false)]
        public new RuleOptionsPropertyTable Table => (RuleOptionsPropertyTable)Repository.Table;

        public Guid RuleOptionsPropertyId
        {
            get { return Get(Table.ColumnRuleOptionsPropertyId); }
            set { SetValue(Table.ColumnRuleOptionsPropertyId, value); }
        }
        public Guid DataSetId
        {
            get { return Get(Table.ColumnDataSetId); }
            set { SetValue(Table.ColumnDataSetId, value); }
        }
        public string Name
        {
            get { return Get(Table.ColumnName); }
            set { SetValue(Table.ColumnName, value); }
        }
        public string IncompleteTypeCode
        {
            get { return Get(Table.ColumnIncompleteTypeCode); }
            set { SetValue(Table.ColumnIncompleteTypeCode, value); }
        }
        public string DefaultValueCode
        {
            get { return Get(Table.ColumnDefaultValueCode); }
            set { SetValue(Table.ColumnDefaultValueCode, value); }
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

        #region Child Views

        /// <summary>
        /// Looked up through the same relation that RuleOptionRowViewModel reads for its parent, so
        /// both sides navigate one link; the cast throws if the child view is not a
        /// RuleOptionTableViewModel.
        /// </summary>
        [Browsable(false)]
        public RuleOptionTableViewModel RuleOptionInRuleOptionsProperty => (RuleOptionTableViewModel)GetChildView(ViewManager.DataSet.RuleOptionInRuleOptionsPropertyRelation);

        #endregion

        #region Parent Navigation Properties

        [Browsable(false)]
        public DataSetRowViewModel ParentRuleOptionsPropertyInDataSetRowView
        {
            // Setting passes the dataset row view to SetParentRowView under the
            // RuleOptionsPropertyInDataSet relation; reading casts whatever parent the base finds.
            get { return (DataSetRowViewModel)GetParentRowView(ViewManager.DataSet.RuleOptionsPropertyInDataSetRelation); }
            set { SetParentRowView(ViewManager.DataSet.RuleOptionsPropertyInDataSetRelation, value); }
        }

        #endregion
    }
}
