/*
 * Typed row view for a column-option row. Each column property reads and writes through the base
 * Get and SetValue with the matching column object of ColumnOptionTable, and the parent properties
 * follow the data set's relations to the option's column and its options property.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one ColumnOptionRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class ColumnOptionRowViewModel : EditorRowViewBase
    {
        internal ColumnOptionRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        /// <summary>
        /// Hides the base Row with new, so the typed member is used only where the static type is
        /// this class. The cast throws if the builder supplied another row type.
        /// </summary>
        [Browsable(false)]
        public new ColumnOptionRow Row => (ColumnOptionRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new ColumnOptionTable Table => (ColumnOptionTable)Repository.Table;

        public Guid ColumnId
        {
            get { return Get(Table.ColumnColumnId); }
            set { SetValue(Table.ColumnColumnId, value); }
        }
        public Guid ColumnOptionsPropertyId
        {
            get { return Get(Table.ColumnColumnOptionsPropertyId); }
            set { SetValue(Table.ColumnColumnOptionsPropertyId, value); }
        }
        public string ValueCode
        {
            get { return Get(Table.ColumnValueCode); }
            set { SetValue(Table.ColumnValueCode, value); }
        }
        /// <summary>
        /// No setter: ValueTypeCode is read-only through this view.
        /// </summary>
        public string ValueTypeCode
        {
            get { return Get(Table.ColumnValueTypeCode); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public ColumnOptionsPropertyRowViewModel ParentColumnOptionInColumnOptionsPropertyRowView
        {
            // Both parent relations come from ViewManager.DataSet. The getter's cast throws if the
            // parent view found is of another type.
            get { return (ColumnOptionsPropertyRowViewModel)GetParentRowView(ViewManager.DataSet.ColumnOptionInColumnOptionsPropertyRelation); }
            set { SetParentRowView(ViewManager.DataSet.ColumnOptionInColumnOptionsPropertyRelation, value); }
        }

        [Browsable(false)]
        public ColumnRowViewModel ParentColumnOptionInColumnRowView
        {
            get { return (ColumnRowViewModel)GetParentRowView(ViewManager.DataSet.ColumnOptionInColumnRelation); }
            set { SetParentRowView(ViewManager.DataSet.ColumnOptionInColumnRelation, value); }
        }

        #endregion
    }
}
