/*
 * Wraps one ParameterRelationStepRow. Its scalar properties read through Get and write through
 * SetValue using the matching ParameterRelationStepTable column, and its two parent properties
 * navigate to the parameter and relation row views through relations on ViewManager.DataSet. The
 * step id has no setter.
 */
using BcfEditor.Core.Models;
using System;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Row view over one ParameterRelationStepRow, with typed access to its columns, child views and parent row
    /// views.
    /// </summary>
    public class ParameterRelationStepRowViewModel : EditorRowViewBase
    {
        internal ParameterRelationStepRowViewModel(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public new ParameterRelationStepRow Row => (ParameterRelationStepRow)base.Row;

        [Browsable(false)]
        public new ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        /// <summary>
        /// Casts the repository's table on every access, so a table of another type makes every
        /// column property throw.
        /// </summary>
        [Browsable(false)]
        public new ParameterRelationStepTable Table => (ParameterRelationStepTable)Repository.Table;

        public Guid ParameterRelationStepId
        {
            get { return Get(Table.ColumnParameterRelationStepId); }
        }
        public Guid ParameterId
        {
            get { return Get(Table.ColumnParameterId); }
            set { SetValue(Table.ColumnParameterId, value); }
        }
        /// <summary>
        /// Nullable, so the column accepts null, which is passed to SetValue as is.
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
        /// A plain int with no range check here; any value, negatives included, goes straight to
        /// SetValue.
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

        /// <summary>
        /// The getter casts the parent row view found through the relation, and the setter passes
        /// the given view to SetParentRowView with the same relation.
        /// </summary>
        [Browsable(false)]
        public ParameterRowViewModel ParentParameterRelationStepsInParameterRowView
        {
            get { return (ParameterRowViewModel)GetParentRowView(ViewManager.DataSet.ParameterRelationStepsInParameterRelation); }
            set { SetParentRowView(ViewManager.DataSet.ParameterRelationStepsInParameterRelation, value); }
        }

        /// <summary>
        /// Same pattern as above, for the relation that links steps to RelationRowViewModel
        /// parents.
        /// </summary>
        [Browsable(false)]
        public RelationRowViewModel ParentParameterRelationStepsInRelationRowView
        {
            get { return (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.ParameterRelationStepsInRelationRelation); }
            set { SetParentRowView(ViewManager.DataSet.ParameterRelationStepsInRelationRelation, value); }
        }

        #endregion
    }
}
