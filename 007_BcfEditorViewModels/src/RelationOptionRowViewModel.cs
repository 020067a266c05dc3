/*
 * Row view for a relation option. Its columns appear as properties that read and write through the
 * table's column objects. It also links to its parent options-property and relation row views.
 * Row, ViewManager and Table are retyped casts of base members, hidden from property grids.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class RelationOptionRowViewModel : EditorRowViewBase
    {
        internal RelationOptionRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RelationOptionRow Row => (RelationOptionRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new RelationOptionTable Table => (RelationOptionTable)Repository.Table;

        /// <summary>
        /// Each property reads with Get and writes with SetValue on the matching column of Table.
        /// </summary>
        public Guid RelationId
        {
            get { return Get(Table.ColumnRelationId); }
            set { SetValue(Table.ColumnRelationId, value); }
        }
        public Guid RelationOptionsPropertyId
        {
            get { return Get(Table.ColumnRelationOptionsPropertyId); }
            set { SetValue(Table.ColumnRelationOptionsPropertyId, value); }
        }
        public String ValueCode
        {
            get { return Get(Table.ColumnValueCode); }
            set { SetValue(Table.ColumnValueCode, value); }
        }
        /// <summary>
        /// Has only a getter, so ValueTypeCode is read-only through this view.
        /// </summary>
        public String ValueTypeCode
        {
            get { return Get(Table.ColumnValueTypeCode); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public RelationOptionsPropertyRowViewModel ParentRelationOptionInRelationOptionsPropertyRowView
        {
            // Looks up the parent through the data set's relation between relation options and
            // options properties. The setter assigns the parent through the same relation.
            get { return (RelationOptionsPropertyRowViewModel)GetParentRowView(ViewManager.DataSet.RelationOptionInRelationOptionsPropertyRelation); }
            set { SetParentRowView(ViewManager.DataSet.RelationOptionInRelationOptionsPropertyRelation, value); }
        }

        [Browsable(false)]
        public RelationRowViewModel ParentRelationOptionInRelationRowView
        {
            // Same pattern, using the relation between relation options and relations.
            get { return (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.RelationOptionInRelationRelation); }
            set { SetParentRowView(ViewManager.DataSet.RelationOptionInRelationRelation, value); }
        }

        #endregion

    }
}
