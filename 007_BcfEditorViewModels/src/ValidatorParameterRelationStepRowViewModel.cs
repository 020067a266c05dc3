/*
 * Exposes one ValidatorParameterRelationStepRow to the editor as a row view. Columns of the
 * repository's table are read through the base Get and written through SetValue. Two parent row
 * views are reached through the project view manager's data set, one by the parameter relation and
 * one by the relation relation. Row, Table and ViewManager are typed casts that hide the base
 * members.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one ValidatorParameterRelationStepRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class ValidatorParameterRelationStepRowViewModel : EditorRowViewBase
    {
        internal ValidatorParameterRelationStepRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new ValidatorParameterRelationStepRow Row => (ValidatorParameterRelationStepRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public new ValidatorParameterRelationStepTable Table => (ValidatorParameterRelationStepTable)Repository.Table;

        /// <summary>
        /// Getter only, so the step's own id cannot be set through this view, while ParameterId and
        /// RelationId can.
        /// </summary>
        public Guid ValidatorParameterRelationStepId
        {
            get { return Get(Table.ColumnValidatorParameterRelationStepId); }
        }
        public Guid ParameterId
        {
            get { return Get(Table.ColumnParameterId); }
            set { SetValue(Table.ColumnParameterId, value); }
        }
        /// <summary>
        /// Nullable, so a step can hold no relation id. Assigning null passes null on to SetValue.
        /// </summary>
        public Guid? RelationId
        {
            get { return Get(Table.ColumnRelationId); }
            set { SetValue(Table.ColumnRelationId, value); }
        }
        public bool ToMany
        {
            get { return Get(Table.ColumnToMany); }
            set { SetValue(Table.ColumnToMany, value); }
        }
        /// <summary>
        /// IntSequence is a plain column here, and the view does not reorder sibling steps when it
        /// changes.
        /// </summary>
        public int IntSequence
        {
            get { return Get(Table.ColumnIntSequence); }
            set { SetValue(Table.ColumnIntSequence, value); }
        }
        public bool DistinctRow
        {
            get { return Get(Table.ColumnDistinctRow); }
            set { SetValue(Table.ColumnDistinctRow, value); }
        }

        #region Parent Navigation Properties

        [Browsable(false)]
        public RuleParameterRowViewModel ParentValidatorParameterRelationStepsInParameterRowView
        {
            get { return (RuleParameterRowViewModel)GetParentRowView(ViewManager.DataSet.ValidatorParameterRelationStepsInParameterRelation); }
            set { SetParentRowView(ViewManager.DataSet.ValidatorParameterRelationStepsInParameterRelation, value); }
        }

        /// <summary>
        /// Same get and set pattern as the parameter parent above, but over
        /// ValidatorParameterRelationStepsInRelationRelation, giving the RelationRowViewModel side.
        /// </summary>
        [Browsable(false)]
        public RelationRowViewModel ParentValidatorParameterRelationStepsInRelationRowView
        {
            get { return (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.ValidatorParameterRelationStepsInRelationRelation); }
            set { SetParentRowView(ViewManager.DataSet.ValidatorParameterRelationStepsInRelationRelation, value); }
        }

        #endregion
    }
}
