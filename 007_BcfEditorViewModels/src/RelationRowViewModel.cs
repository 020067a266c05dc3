/*
 * Wraps one RelationRow from the core model as an editor row view. Each column property reads
 * through the inherited Get, using RelationTable's column object, and writable ones store through
 * SetValue; the class declares no fields of its own. Most columns come in groups for a generated
 * member: a name, a ...Man value, an ...IsDefault flag and sometimes a Modifier. Several flags are
 * read-only. Child views and parent row views are resolved on demand from relation objects on
 * ViewManager.DataSet. They tie this row to its relation columns, parameter and validator steps,
 * options, its two tables and its data set.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one RelationRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class RelationRowViewModel : EditorRowViewBase
    {
        /// <summary>
        /// Internal; the builder is forwarded to EditorRowViewBase, which supplies the Repository,
        /// Get and SetValue used by every member here.
        /// </summary>
        internal RelationRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        /// <summary>
        /// Hides the base Row with a cast, so an underlying row of another type throws
        /// InvalidCastException here. Browsable(false) keeps this and the other navigation members
        /// out of property grids.
        /// </summary>
        [Browsable(false)]
        public new RelationRow Row => (RelationRow)base.Row;

        /// <summary>
        /// Every child view and parent navigation below goes through ViewManager.DataSet, so a
        /// Repository.ViewManager that is not a ProjectViewManager makes all of them throw
        /// InvalidCastException.
        /// </summary>
        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Read from Repository.Table on each access; all column properties depend on it being a
        /// RelationTable.
        /// </summary>
        [Browsable(false)]
        public new RelationTable Table => (RelationTable)Repository.Table;

        /// <summary>
        /// Read-only: the key can be read through this view but not assigned.
        /// </summary>
        public Guid RelationId
        {
            get { return Get(Table.ColumnRelationId); }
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
        /// Nullable, so either table end can be left unset. ParentTableName and ChildTableName
        /// below are separate settable columns and are not recomputed from these ids by this class.
        /// </summary>
        public Guid? ParentTableId
        {
            get { return Get(Table.ColumnParentTableId); }
            set { SetValue(Table.ColumnParentTableId, value); }
        }
        public Guid? ChildTableId
        {
            get { return Get(Table.ColumnChildTableId); }
            set { SetValue(Table.ColumnChildTableId, value); }
        }
        /// <summary>
        /// IntSequence and Position are both plain ints with setters; this view stores any value
        /// given and checks neither order nor uniqueness.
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
        /// <summary>
        /// DeleteRule and UpdateRule both use BcfRelationRule and are stored as given, with no
        /// check in this class.
        /// </summary>
        public BcfRelationRule DeleteRule
        {
            get { return Get(Table.ColumnDeleteRule); }
            set { SetValue(Table.ColumnDeleteRule, value); }
        }
        public BcfRelationRule UpdateRule
        {
            get { return Get(Table.ColumnUpdateRule); }
            set { SetValue(Table.ColumnUpdateRule, value); }
        }
        public string Summary
        {
            get { return Get(Table.ColumnSummary); }
            set { SetValue(Table.ColumnSummary, value); }
        }
        public string ParentTableName
        {
            get { return Get(Table.ColumnParentTableName); }
            set { SetValue(Table.ColumnParentTableName, value); }
        }
        public string ChildTableName
        {
            get { return Get(Table.ColumnChildTableName); }
            set { SetValue(Table.ColumnChildTableName, value); }
        }
        /// <summary>
        /// Six groups follow this name, ...Man and ...IsDefault pattern: get child rows, add child
        /// rows, parent row property, relation property, parent row view property and child view
        /// property. Each column is read and written on its own, and this view adds no logic
        /// linking a group's members.
        /// </summary>
        public string GetChildRowsMethodName
        {
            get { return Get(Table.ColumnGetChildRowsMethodName); }
            set { SetValue(Table.ColumnGetChildRowsMethodName, value); }
        }
        public string GetChildRowsMethodNameMan
        {
            get { return Get(Table.ColumnGetChildRowsMethodNameMan); }
            set { SetValue(Table.ColumnGetChildRowsMethodNameMan, value); }
        }
        public bool GetChildRowsMethodNameIsDefault
        {
            get { return Get(Table.ColumnGetChildRowsMethodNameIsDefault); }
            set { SetValue(Table.ColumnGetChildRowsMethodNameIsDefault, value); }
        }
        /// <summary>
        /// Only three groups carry a Modifier: get child rows, add child rows and parent row
        /// property. The relation, parent row view and child view groups have none.
        /// </summary>
        public Modifier ChildRowsPropertyModifier
        {
            get { return Get(Table.ColumnChildRowsPropertyModifier); }
            set { SetValue(Table.ColumnChildRowsPropertyModifier, value); }
        }
        public string AddChildRowsMethodName
        {
            get { return Get(Table.ColumnAddChildRowsMethodName); }
            set { SetValue(Table.ColumnAddChildRowsMethodName, value); }
        }
        public string AddChildRowsMethodNameMan
        {
            get { return Get(Table.ColumnAddChildRowsMethodNameMan); }
            set { SetValue(Table.ColumnAddChildRowsMethodNameMan, value); }
        }
        public bool AddChildRowsMethodNameIsDefault
        {
            get { return Get(Table.ColumnAddChildRowsMethodNameIsDefault); }
            set { SetValue(Table.ColumnAddChildRowsMethodNameIsDefault, value); }
        }
        public Modifier AddChildRowsMethodModifier
        {
            get { return Get(Table.ColumnAddChildRowsMethodModifier); }
            set { SetValue(Table.ColumnAddChildRowsMethodModifier, value); }
        }
        public string ParentRowPropertyName
        {
            get { return Get(Table.ColumnParentRowPropertyName); }
            set { SetValue(Table.ColumnParentRowPropertyName, value); }
        }
        public string ParentRowPropertyNameMan
        {
            get { return Get(Table.ColumnParentRowPropertyNameMan); }
            set { SetValue(Table.ColumnParentRowPropertyNameMan, value); }
        }
        public bool ParentRowPropertyNameIsDefault
        {
            get { return Get(Table.ColumnParentRowPropertyNameIsDefault); }
            set { SetValue(Table.ColumnParentRowPropertyNameIsDefault, value); }
        }
        public Modifier ParentRowPropertyModifier
        {
            get { return Get(Table.ColumnParentRowPropertyModifier); }
            set { SetValue(Table.ColumnParentRowPropertyModifier, value); }
        }
        public string RelationPropertyName
        {
            get { return Get(Table.ColumnRelationPropertyName); }
            set { SetValue(Table.ColumnRelationPropertyName, value); }
        }
        public string RelationPropertyNameMan
        {
            get { return Get(Table.ColumnRelationPropertyNameMan); }
            set { SetValue(Table.ColumnRelationPropertyNameMan, value); }
        }
        public bool RelationPropertyNameIsDefault
        {
            get { return Get(Table.ColumnRelationPropertyNameIsDefault); }
            set { SetValue(Table.ColumnRelationPropertyNameIsDefault, value); }
        }
        public string ParentRowViewPropertyName
        {
            get { return Get(Table.ColumnParentRowViewPropertyName); }
            set { SetValue(Table.ColumnParentRowViewPropertyName, value); }
        }
        public string ParentRowViewPropertyNameMan
        {
            get { return Get(Table.ColumnParentRowViewPropertyNameMan); }
            set { SetValue(Table.ColumnParentRowViewPropertyNameMan, value); }
        }
        public bool ParentRowViewPropertyNameIsDefault
        {
            get { return Get(Table.ColumnParentRowViewPropertyNameIsDefault); }
            set { SetValue(Table.ColumnParentRowViewPropertyNameIsDefault, value); }
        }
        /// <summary>
        /// The two view-property groups each add three settable flags (Add..., Add...Man and
        /// Manage...) plus a Manage...Enabled flag that has no setter.
        /// </summary>
        public bool AddParentRowViewProperty
        {
            get { return Get(Table.ColumnAddParentRowViewProperty); }
            set { SetValue(Table.ColumnAddParentRowViewProperty, value); }
        }
        public bool AddParentRowViewPropertyMan
        {
            get { return Get(Table.ColumnAddParentRowViewPropertyMan); }
            set { SetValue(Table.ColumnAddParentRowViewPropertyMan, value); }
        }
        public bool ManageParentRowViewProperty
        {
            get { return Get(Table.ColumnManageParentRowViewProperty); }
            set { SetValue(Table.ColumnManageParentRowViewProperty, value); }
        }
        /// <summary>
        /// Read-only; this view never writes it, so assigning ManageParentRowViewProperty does not
        /// update it from here. ManageChildViewPropertyEnabled follows the same rule.
        /// </summary>
        public bool ManageParentRowViewPropertyEnabled
        {
            get { return Get(Table.ColumnManageParentRowViewPropertyEnabled); }
        }
        public string ChildViewPropertyName
        {
            get { return Get(Table.ColumnChildViewPropertyName); }
            set { SetValue(Table.ColumnChildViewPropertyName, value); }
        }
        public string ChildViewPropertyNameMan
        {
            get { return Get(Table.ColumnChildViewPropertyNameMan); }
            set { SetValue(Table.ColumnChildViewPropertyNameMan, value); }
        }
        public bool ChildViewPropertyNameIsDefault
        {
            get { return Get(Table.ColumnChildViewPropertyNameIsDefault); }
            set { SetValue(Table.ColumnChildViewPropertyNameIsDefault, value); }
        }
        public bool AddChildViewProperty
        {
            get { return Get(Table.ColumnAddChildViewProperty); }
            set { SetValue(Table.ColumnAddChildViewProperty, value); }
        }
        public bool AddChildViewPropertyMan
        {
            get { return Get(Table.ColumnAddChildViewPropertyMan); }
            set { SetValue(Table.ColumnAddChildViewPropertyMan, value); }
        }
        public bool ManageChildViewProperty
        {
            get { return Get(Table.ColumnManageChildViewProperty); }
            set { SetValue(Table.ColumnManageChildViewProperty, value); }
        }
        public bool ManageChildViewPropertyEnabled
        {
            get { return Get(Table.ColumnManageChildViewPropertyEnabled); }
        }
        /// <summary>
        /// The five typing flags that follow (parent table, child table, parent view, child view
        /// and both views) have no setters and can only be read through this view.
        /// </summary>
        public bool ParentTableTyping
        {
            get { return Get(Table.ColumnParentTableTyping); }
        }
        public bool ChildTableTyping
        {
            get { return Get(Table.ColumnChildTableTyping); }
        }
        public bool ParentViewTyping
        {
            get { return Get(Table.ColumnParentViewTyping); }
        }
        public bool ChildViewTyping
        {
            get { return Get(Table.ColumnChildViewTyping); }
        }
        public bool BothViewTyping
        {
            get { return Get(Table.ColumnBothViewTyping); }
        }
        /// <summary>
        /// The parent end takes a bool constraint, while the child end's max and min are nullable
        /// ints, so either bound can be left empty.
        /// </summary>
        public bool HasParentEndNotNullConstraint
        {
            get { return Get(Table.ColumnHasParentEndNotNullConstraint); }
            set { SetValue(Table.ColumnHasParentEndNotNullConstraint, value); }
        }
        public int? ChildEndMaxConstraint
        {
            get { return Get(Table.ColumnChildEndMaxConstraint); }
            set { SetValue(Table.ColumnChildEndMaxConstraint, value); }
        }
        public int? ChildEndMinConstraint
        {
            get { return Get(Table.ColumnChildEndMinConstraint); }
            set { SetValue(Table.ColumnChildEndMinConstraint, value); }
        }

        #region Child Views

        /// <summary>
        /// Cast from GetChildView for this row's relation-columns relation. The row views in that
        /// table navigate back here through ParentRelationColumnsInRelationRowView on the same
        /// relation.
        /// </summary>
        [Browsable(false)]
        public RelationColumnTableViewModel RelationColumnsInRelation => (RelationColumnTableViewModel)GetChildView(ViewManager.DataSet.RelationColumnsInRelationRelation);

        /// <summary>
        /// Parameter steps and validator parameter steps are separate child collections, each with
        /// its own relation object and table view type.
        /// </summary>
        [Browsable(false)]
        public ParameterRelationStepTableViewModel ParameterRelationStepsInRelation => (ParameterRelationStepTableViewModel)GetChildView(ViewManager.DataSet.ParameterRelationStepsInRelationRelation);

        [Browsable(false)]
        public ValidatorParameterRelationStepTableViewModel ValidatorParameterRelationStepsInRelation => (ValidatorParameterRelationStepTableViewModel)GetChildView(ViewManager.DataSet.ValidatorParameterRelationStepsInRelationRelation);

        /// <summary>
        /// Returns the same view type that RelationOptionsPropertyRowViewModel exposes, but reached
        /// here through the relation-level relation instead of the options-property one.
        /// </summary>
        [Browsable(false)]
        public RelationOptionTableViewModel RelationOptionInRelation => (RelationOptionTableViewModel)GetChildView(ViewManager.DataSet.RelationOptionInRelationRelation);

        #endregion

        #region Parent Navigation Properties

        /// <summary>
        /// There are two parents of type TableRowViewModel, told apart only by relation: this one
        /// uses ChildRelationsInTableRelation and the next uses ParentRelationsInTableRelation.
        /// Swapping them would return the other table.
        /// </summary>
        [Browsable(false)]
        public TableRowViewModel ParentChildRelationsInTableRowView
        {
            get { return (TableRowViewModel)GetParentRowView(ViewManager.DataSet.ChildRelationsInTableRelation); }
            set { SetParentRowView(ViewManager.DataSet.ChildRelationsInTableRelation, value); }
        }

        [Browsable(false)]
        public TableRowViewModel ParentParentRelationsInTableRowView
        {
            get { return (TableRowViewModel)GetParentRowView(ViewManager.DataSet.ParentRelationsInTableRelation); }
            set { SetParentRowView(ViewManager.DataSet.ParentRelationsInTableRelation, value); }
        }

        /// <summary>
        /// The getter casts GetParentRowView's result to DataSetRowViewModel, so a parent view of
        /// another type throws InvalidCastException. The setter hands the view to SetParentRowView
        /// under the same relation.
        /// </summary>
        [Browsable(false)]
        public DataSetRowViewModel ParentRelationsInDataSetRowView
        {
            get { return (DataSetRowViewModel)GetParentRowView(ViewManager.DataSet.RelationsInDataSetRelation); }
            set { SetParentRowView(ViewManager.DataSet.RelationsInDataSetRelation, value); }
        }

        #endregion
    }
}
