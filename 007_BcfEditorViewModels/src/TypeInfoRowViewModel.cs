/*
 * Exposes one TypeInfoRow to the editor as a row view. Properties read columns of the repository's
 * TypeInfoTable through the base Get and write them through SetValue. The owning data set row view
 * is reached through the type-info-in-data-set relation of the project view manager. The typed
 * Row, Table and ViewManager hide the base members by casting.
 */
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one TypeInfoRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class TypeInfoRowViewModel : EditorRowViewBase
    {
        internal TypeInfoRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new TypeInfoRow Row => (TypeInfoRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new TypeInfoTable Table => (TypeInfoTable)Repository.Table;

        /// <summary>
        /// Unlike TableId on the table row view, this id has a setter, so the view can rewrite the
        /// row's own id.
        /// </summary>
        public Guid TypeInfoId
        {
            get { return Get(Table.ColumnTypeInfoId); }
            set { SetValue(Table.ColumnTypeInfoId, value); }
        }
        public Guid DataSetId
        {
            get { return Get(Table.ColumnDataSetId); }
            set { SetValue(Table.ColumnDataSetId, value); }
        }
        /// <summary>
        /// Position and BcfType are getter only, so they can be read but not set through this view.
        /// </summary>
        public int Position
        {
            get { return Get(Table.ColumnPosition); }
        }
        public string TypeCsCode
        {
            get { return Get(Table.ColumnTypeCsCode); }
            set { SetValue(Table.ColumnTypeCsCode, value); }
        }
        public BcfType BcfType
        {
            get { return Get(Table.ColumnBcfType); }
        }
        public bool CanSerialize
        {
            get { return Get(Table.ColumnCanSerialize); }
            set { SetValue(Table.ColumnCanSerialize, value); }
        }
        public string CreateSurrogateConverterCsCode
        {
            get { return Get(Table.ColumnCreateSurrogateConverterCsCode); }
            set { SetValue(Table.ColumnCreateSurrogateConverterCsCode, value); }
        }

        #region Parent Navigation Properties

        /// <summary>
        /// The setter hands the value to SetParentRowView on the same relation the getter reads.
        /// </summary>
        [Browsable(false)]
        public DataSetRowViewModel ParentTypeInfoInDataSetRowView
        {
            get { return (DataSetRowViewModel)GetParentRowView(ViewManager.DataSet.TypeInfoInDataSetRelation); }
            set { SetParentRowView(ViewManager.DataSet.TypeInfoInDataSetRelation, value); }
        }

        #endregion
    }
}
