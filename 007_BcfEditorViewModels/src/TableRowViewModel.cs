/*
 * Exposes one TableRow to the editor as a row view. Each scalar property reads its column through
 * the base Get and writes it through SetValue, passing the column descriptor of the TableTable
 * held by the repository. Child table views are fetched by relation from the project view
 * manager's data set. The owning data set row view is read and replaced through the
 * tables-in-data-set relation. Row, Table and ViewManager hide the base members with typed casts,
 * so they are only reached through a TableRowViewModel reference.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one TableRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class TableRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as a table view's
        /// CreateRowView override, builds these row views.
        /// </summary>
        internal TableRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        /// <summary>
        /// Browsable(false) keeps this and the other navigation members out of property grids, so
        /// only the column properties show up for editing. The cast throws if the base row is not a
        /// TableRow.
        /// </summary>
        [Browsable(false)]
        public new TableRow Row => (TableRow)base.Row;

        /// <summary>
        /// Cast of the repository's view manager. Each child view and parent navigation below goes
        /// through its DataSet to find the relation.
        /// </summary>
        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Read from Repository.Table rather than base.Table. Every column property below looks up
        /// its column descriptor through this cast on each access.
        /// </summary>
        [Browsable(false)]
        public new TableTable Table => (TableTable)Repository.Table;

        /// <summary>
        /// Getter only, so the table id cannot be changed through this view, unlike DataSetId
        /// below.
        /// </summary>
        public Guid TableId
        {
            get { return Get(Table.ColumnTableId); }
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
        /// <summary>
        /// IntSequence and Position are separate columns. This view sets each one on its own and
        /// does not renumber other rows.
        /// </summary>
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
        public bool AddTableMan
        {
            get { return Get(Table.ColumnAddTableMan); }
            set { SetValue(Table.ColumnAddTableMan, value); }
        }
        public bool AddViewMan
        {
            get { return Get(Table.ColumnAddViewMan); }
            set { SetValue(Table.ColumnAddViewMan, value); }
        }
        public bool AddPoco
        {
            get { return Get(Table.ColumnAddPoco); }
            set { SetValue(Table.ColumnAddPoco, value); }
        }
        public bool AddPocoMan
        {
            get { return Get(Table.ColumnAddPocoMan); }
            set { SetValue(Table.ColumnAddPocoMan, value); }
        }
        /// <summary>
        /// Each name comes as a triple of value, Man and IsDefault columns. The view writes the
        /// three independently, so setting one leaves the other two as they were.
        /// </summary>
        public string ObjectModelCollectionClassName
        {
            get { return Get(Table.ColumnObjectModelCollectionClassName); }
            set { SetValue(Table.ColumnObjectModelCollectionClassName, value); }
        }
        public string ObjectModelCollectionClassNameMan
        {
            get { return Get(Table.ColumnObjectModelCollectionClassNameMan); }
            set { SetValue(Table.ColumnObjectModelCollectionClassNameMan, value); }
        }
        public bool ObjectModelCollectionClassNameIsDefault
        {
            get { return Get(Table.ColumnObjectModelCollectionClassNameIsDefault); }
            set { SetValue(Table.ColumnObjectModelCollectionClassNameIsDefault, value); }
        }
        public string ObjectModelItemClassName
        {
            get { return Get(Table.ColumnObjectModelItemClassName); }
            set { SetValue(Table.ColumnObjectModelItemClassName, value); }
        }
        public string ObjectModelItemClassNameMan
        {
            get { return Get(Table.ColumnObjectModelItemClassNameMan); }
            set { SetValue(Table.ColumnObjectModelItemClassNameMan, value); }
        }
        public bool ObjectModelItemClassNameIsDefault
        {
            get { return Get(Table.ColumnObjectModelItemClassNameIsDefault); }
            set { SetValue(Table.ColumnObjectModelItemClassNameIsDefault, value); }
        }
        public string ViewModelCollectionClassName
        {
            get { return Get(Table.ColumnViewModelCollectionClassName); }
            set { SetValue(Table.ColumnViewModelCollectionClassName, value); }
        }
        public string ViewModelCollectionClassNameMan
        {
            get { return Get(Table.ColumnViewModelCollectionClassNameMan); }
            set { SetValue(Table.ColumnViewModelCollectionClassNameMan, value); }
        }
        public bool ViewModelCollectionClassNameIsDefault
        {
            get { return Get(Table.ColumnViewModelCollectionClassNameIsDefault); }
            set { SetValue(Table.ColumnViewModelCollectionClassNameIsDefault, value); }
        }
        public string ViewModelItemClassName
        {
            get { return Get(Table.ColumnViewModelItemClassName); }
            set { SetValue(Table.ColumnViewModelItemClassName, value); }
        }
        public string ViewModelItemClassNameMan
        {
            get { return Get(Table.ColumnViewModelItemClassNameMan); }
            set { SetValue(Table.ColumnViewModelItemClassNameMan, value); }
        }
        public bool ViewModelItemClassNameIsDefault
        {
            get { return Get(Table.ColumnViewModelItemClassNameIsDefault); }
            set { SetValue(Table.ColumnViewModelItemClassNameIsDefault, value); }
        }
        public string ObjectModelCollectionPropertyName
        {
            get { return Get(Table.ColumnObjectModelCollectionPropertyName); }
            set { SetValue(Table.ColumnObjectModelCollectionPropertyName, value); }
        }
        public string ObjectModelCollectionPropertyNameMan
        {
            get { return Get(Table.ColumnObjectModelCollectionPropertyNameMan); }
            set { SetValue(Table.ColumnObjectModelCollectionPropertyNameMan, value); }
        }
        public bool ObjectModelCollectionPropertyNameIsDefault
        {
            get { return Get(Table.ColumnObjectModelCollectionPropertyNameIsDefault); }
            set { SetValue(Table.ColumnObjectModelCollectionPropertyNameIsDefault, value); }
        }
        public string ViewModelCollectionPropertyName
        {
            get { return Get(Table.ColumnViewModelCollectionPropertyName); }
            set { SetValue(Table.ColumnViewModelCollectionPropertyName, value); }
        }
        public string ViewModelCollectionPropertyNameMan
        {
            get { return Get(Table.ColumnViewModelCollectionPropertyNameMan); }
            set { SetValue(Table.ColumnViewModelCollectionPropertyNameMan, value); }
        }
        public bool ViewModelCollectionPropertyNameIsDefault
        {
            get { return Get(Table.ColumnViewModelCollectionPropertyNameIsDefault); }
            set { SetValue(Table.ColumnViewModelCollectionPropertyNameIsDefault, value); }
        }
        /// <summary>
        /// AddTable and AddView sit apart from AddTableMan and AddViewMan. Each flag is its own
        /// column, and none is derived from another here.
        /// </summary>
        public bool AddTable
        {
            get { return Get(Table.ColumnAddTable); }
            set { SetValue(Table.ColumnAddTable, value); }
        }
        public bool AddView
        {
            get { return Get(Table.ColumnAddView); }
            set { SetValue(Table.ColumnAddView, value); }
        }

        #region Child Views

        /// <summary>
        /// Each access calls GetChildView anew with the relation from the data set, so a caller
        /// using it repeatedly can hold the result. The cast fails if the relation yields another
        /// view type.
        /// </summary>
        [Browsable(false)]
        public ColumnTableViewModel ColumnsInTable => (ColumnTableViewModel)GetChildView(ViewManager.DataSet.ColumnsInTableRelation);

        /// <summary>
        /// This and ParentRelationsInTable have the same view type but are reached through
        /// different relations of the data set, so they are not interchangeable.
        /// </summary>
        [Browsable(false)]
        public RelationTableViewModel ChildRelationsInTable => (RelationTableViewModel)GetChildView(ViewManager.DataSet.ChildRelationsInTableRelation);

        [Browsable(false)]
        public RelationTableViewModel ParentRelationsInTable => (RelationTableViewModel)GetChildView(ViewManager.DataSet.ParentRelationsInTableRelation);

        /// <summary>
        /// Named Rules, unlike the InTable pattern of its siblings, but fetched the same way
        /// through RulesInTableRelation.
        /// </summary>
        [Browsable(false)]
        public RuleTableViewModel Rules => (RuleTableViewModel)GetChildView(ViewManager.DataSet.RulesInTableRelation);

        /// <summary>
        /// Singular in name, yet it returns a table view like the others, fetched through
        /// TableOptionInTableRelation.
        /// </summary>
        [Browsable(false)]
        public TableOptionTableViewModel TableOptionInTable => (TableOptionTableViewModel)GetChildView(ViewManager.DataSet.TableOptionInTableRelation);

        #endregion

        #region Parent Navigation Properties

        /// <summary>
        /// The setter passes the new data set row view to SetParentRowView on the same relation the
        /// getter reads. DataSetId above is a separate column property.
        /// </summary>
        [Browsable(false)]
        public DataSetRowViewModel ParentTablesInDataSetRowView
        {
            get { return (DataSetRowViewModel)GetParentRowView(ViewManager.DataSet.TablesInDataSetRelation); }
            set { SetParentRowView(ViewManager.DataSet.TablesInDataSetRelation, value); }
        }

        #endregion
    }
}
