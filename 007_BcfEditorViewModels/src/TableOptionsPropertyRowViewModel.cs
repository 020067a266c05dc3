/*
 * Edits one table options property row: its id, dataset, name, type code, default value code,
 * position and summary columns read through Get and write through SetValue on the typed
 * TableOptionsPropertyTable. TableOptionInTableOptionsProperty returns the table view of options
 * tied to this property, and the parent property links it to a dataset row view, both via
 * relations on ViewManager.DataSet. It follows the same layout as RuleOptionsPropertyRowViewModel.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one TableOptionsPropertyRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class TableOptionsPropertyRowViewModel : EditorRowViewBase
    {
        internal TableOptionsPropertyRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new TableOptionsPropertyRow Row => (TableOptionsPropertyRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Read from Repository.Table, not base.Table; every column property below depends on this
        /// cast.
        /// </summary>
        [Browsable(false)]
        public new TableOptionsPropertyTable Table => (TableOptionsPropertyTable)Repository.Table;

        public Guid TableOptionsPropertyId
        {
            get { return Get(Table.ColumnTableOptionsPropertyId); }
            set { SetValue(Table.ColumnTableOptionsPropertyId, value); }
        }
        public Guid DataSetId
        {
            get { return Get(Table.ColumnDataSetId); }
            set { SetValue(Table.ColumnDataSetId, value); }
        }
        /// <summary>
        /// String here is the same type as string in the other files.
        /// </summary>
        public String Name
        {
            get { return Get(Table.ColumnName); }
            set { SetValue(Table.ColumnName, value); }
        }
        public String IncompleteTypeCode
        {
            get { return Get(Table.ColumnIncompleteTypeCode); }
            set { SetValue(Table.ColumnIncompleteTypeCode, value); }
        }
        public String DefaultValueCode
        {
            get { return Get(Table.ColumnDefaultValueCode); }
            set { SetValue(Table.ColumnDefaultValueCode, value); }
        }
        public int Position
        {
            get { return Get(Table.ColumnPosition); }
            set { SetValue(Table.ColumnPosition, value); }
        }
        public String Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }

        #region Child Views

        /// <summary>
        /// Uses the relation that TableOptionRowViewModel reads as its parent, so the two sides
        /// navigate the same link; the cast throws on another view type.
        /// </summary>
        [Browsable(false)]
        public TableOptionTableViewModel TableOptionInTableOptionsProperty => (TableOptionTableViewModel)GetChildView(ViewManager.DataSet.TableOptionInTableOptionsPropertyRelation);

        #endregion

        #region Parent Navigation Properties

        [Browsable(false)]
        public DataSetRowViewModel ParentTableOptionsPropertyInDataSetRowView
        {
            // The setter hands the dataset row view to SetParentRowView under
            // TableOptionsPropertyInDataSetRelation.
            get { return (DataSetRowViewModel)GetParentRowView(ViewManager.DataSet.TableOptionsPropertyInDataSetRelation); }
            set { SetParentRowView(ViewManager.DataSet.TableOptionsPropertyInDataSetRelation, value); }
        }

        #endregion
    }
}
