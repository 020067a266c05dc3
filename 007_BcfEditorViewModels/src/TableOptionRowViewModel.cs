/*
 * Edits one table option row: the id and value-code columns read through Get and write through
 * SetValue on the typed TableOptionTable, and two parent properties attach it to a table options
 * property and to a table row through dataset relations. It has the same layout as
 * RuleOptionRowViewModel, with TableId in place of RuleId.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one TableOptionRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class TableOptionRowViewModel : EditorRowViewBase
    {
        internal TableOptionRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new TableOptionRow Row => (TableOptionRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new TableOptionTable Table => (TableOptionTable)Repository.Table;

        public Guid TableId
        {
            get { return Get(Table.ColumnTableId); }
            set { SetValue(Table.ColumnTableId, value); }
        }
        public Guid TableOptionsPropertyId
        {
            get { return Get(Table.ColumnTableOptionsPropertyId); }
            set { SetValue(Table.ColumnTableOptionsPropertyId, value); }
        }
        public string ValueCode
        {
            get { return Get(Table.ColumnValueCode); }
            set { SetValue(Table.ColumnValueCode, value); }
        }
        /// <summary>
        /// Only a getter: the value type code column cannot be written through this view.
        /// </summary>
        public string ValueTypeCode
        {
            get { return Get(Table.ColumnValueTypeCode); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public TableOptionsPropertyRowViewModel ParentTableOptionInTableOptionsPropertyRowView
        {
            // Uses the relation whose child view TableOptionsPropertyRowViewModel exposes as
            // TableOptionInTableOptionsProperty; a null parent passes through the cast.
            get { return (TableOptionsPropertyRowViewModel)GetParentRowView(ViewManager.DataSet.TableOptionInTableOptionsPropertyRelation); }
            set { SetParentRowView(ViewManager.DataSet.TableOptionInTableOptionsPropertyRelation, value); }
        }

        [Browsable(false)]
        public TableRowViewModel ParentTableOptionInTableRowView
        {
            // Parent table row view over TableOptionInTableRelation; a row view of another type
            // makes the cast throw.
            get { return (TableRowViewModel)GetParentRowView(ViewManager.DataSet.TableOptionInTableRelation); }
            set { SetParentRowView(ViewManager.DataSet.TableOptionInTableRelation, value); }
        }

        #endregion
    }
}
