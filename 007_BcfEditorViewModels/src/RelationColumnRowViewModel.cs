/*
 * Wraps one relation-column row from the core model as an editor row view. Each typed property
 * reads its column through the inherited Get, using the matching column object of
 * RelationColumnTable, and each writable property passes the new value to SetValue. Row, Table and
 * ViewManager are re-declared with new so they return concrete types, and every other member
 * depends on those casts succeeding. Parent navigation uses relation objects on
 * ViewManager.DataSet to reach this row's relation and both of its column ends.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one RelationColumnRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RelationColumnRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// Internal, so only code in this assembly can create one, such as
        /// RelationColumnTableViewModel.CreateRowView; the builder is passed straight to the base.
        /// </summary>
        internal RelationColumnRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new RelationColumnRow Row => (RelationColumnRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Taken from Repository.Table rather than base.Table. Every column property below
        /// dereferences it, so a repository whose table is not a RelationColumnTable throws
        /// InvalidCastException on the first property access.
        /// </summary>
        [Browsable(false)]
        public new RelationColumnTable Table => (RelationColumnTable)Repository.Table;

        /// <summary>
        /// No setter, so the key, RelationPosition and RelationName can be read through this view
        /// but never assigned.
        /// </summary>
        public Guid RelationColumnId
        {
            get { return Get(Table.ColumnRelationColumnId); }
        }
        public Guid RelationId
        {
            get { return Get(Table.ColumnRelationId); }
            set { SetValue(Table.ColumnRelationId, value); }
        }
        /// <summary>
        /// Nullable, so either column end can be left unset. ParentColumnName and ChildColumnName
        /// are separate settable columns and are not derived from these ids here.
        /// </summary>
        public Guid? ParentColumnId
        {
            get { return Get(Table.ColumnParentColumnId); }
            set { SetValue(Table.ColumnParentColumnId, value); }
        }
        public Guid? ChildColumnId
        {
            get { return Get(Table.ColumnChildColumnId); }
            set { SetValue(Table.ColumnChildColumnId, value); }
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
        public string ParentColumnName
        {
            get { return Get(Table.ColumnParentColumnName); }
            set { SetValue(Table.ColumnParentColumnName, value); }
        }
        public string ChildColumnName
        {
            get { return Get(Table.ColumnChildColumnName); }
            set { SetValue(Table.ColumnChildColumnName, value); }
        }
        public int RelationPosition
        {
            get { return Get(Table.ColumnRelationPosition); }
        }
        public string RelationName
        {
            get { return Get(Table.ColumnRelationName); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public RelationRowViewModel ParentRelationColumnsInRelationRowView
        {
            get { return (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.RelationColumnsInRelationRelation); }
            set { SetParentRowView(ViewManager.DataSet.RelationColumnsInRelationRelation, value); }
        }

        /// <summary>
        /// There are two parents of the same type, told apart only by the relation passed: this one
        /// uses the parent-column relation and the next uses the child-column relation.
        /// </summary>
        [Browsable(false)]
        public ColumnRowViewModel ParentParentRelationColumnsInColumnRowView
        {
            get { return (ColumnRowViewModel)GetParentRowView(ViewManager.DataSet.ParentRelationColumnsInColumnRelation); }
            set { SetParentRowView(ViewManager.DataSet.ParentRelationColumnsInColumnRelation, value); }
        }

        [Browsable(false)]
        public ColumnRowViewModel ParentChildRelationColumnsInColumnRowView
        {
            get { return (ColumnRowViewModel)GetParentRowView(ViewManager.DataSet.ChildRelationColumnsInColumnRelation); }
            set { SetParentRowView(ViewManager.DataSet.ChildRelationColumnsInColumnRelation, value); }
        }

        #endregion
    }
}
