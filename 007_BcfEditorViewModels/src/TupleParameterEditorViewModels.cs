/*
 * Defines typed view models for four linked tables: tuple parameters, rule tuple parameters, and
 * the relation steps that belong to each. Each table view overrides CreateRowView so its base
 * class builds rows of the matching row type, and it re-exposes Table with a narrower type. Each
 * row view reads and writes its fields through the base Get and SetValue, keyed by column objects
 * from its typed Table. It reaches child tables and parent rows through relations on
 * ViewManager.DataSet, so it depends on the repository holding the matching table and a
 * ProjectViewManager.
 */
using System;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels.BindingSources;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Table view over tuple parameter rows; it supplies its base class with
    /// TupleParameterRowViewModel instances through CreateRowView.
    /// </summary>
    public class TupleParameterTableViewModel : EditorTableViewBase<TupleParameterRowViewModel>
    {
        internal TupleParameterTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

        /// <summary>
        /// Only wraps the builder, so all row state comes from what the builder carries; the
        /// generic parameter fixes the return type.
        /// </summary>
        protected override TupleParameterRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new TupleParameterRowViewModel(rowViewBuilder);
        }

		/// <summary>
		/// Hides the base Table with a direct cast, which throws InvalidCastException if the view
		/// was built over another table type.
		/// </summary>
		new public TupleParameterTable Table => (TupleParameterTable)base.Table;
    }

    public class TupleParameterRowViewModel : EditorRowViewBase
    {
        internal TupleParameterRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		/// <summary>
		/// Row, ViewManager and Table hide base members with casts to concrete types, and each cast
		/// throws if the repository holds another type; Browsable(false) keeps them out of property
		/// grids bound to the row.
		/// </summary>
		[Browsable(false)]
		new public TupleParameterRow              Row => (TupleParameterRow)base.Row;
		[Browsable(false)]
		new public ProjectViewManager       ViewManager => (ProjectViewManager)base.Repository.ViewManager;
		[Browsable(false)]
		new public TupleParameterTable         Table => (TupleParameterTable)base.Repository.Table;

		/// <summary>
		/// Getter only, so the row's own id can't be changed through this view.
		/// </summary>
		public Guid TupleParameterId
		{
			get => Get<Guid>(Table.ColumnTupleParameterId);
		}

        /// <summary>
        /// Writes go through the base SetValue with the column taken from Table, the same path
        /// every settable property in this file uses.
        /// </summary>
        public Guid ColumnId
		{
			get => Get<Guid>(Table.ColumnColumnId);
			set => SetValue(Table.ColumnColumnId, value);
		}

        public string Name
		{
			get => Get<string>(Table.ColumnName);
			set => SetValue(Table.ColumnName, value);
		}

        public int IntSequence
		{
			get => Get<int>(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

        public int Position
		{
			get => Get<int>(Table.ColumnPosition);
			set => SetValue(Table.ColumnPosition, value);
		}

        /// <summary>
        /// AccessPathString and AccessPathStringMan are separate columns, and each one can be set
        /// on its own.
        /// </summary>
        public string AccessPathString
		{
			get => Get<string>(Table.ColumnAccessPathString);
			set => SetValue(Table.ColumnAccessPathString, value);
		}

        public string AccessPathStringMan
		{
			get => Get<string>(Table.ColumnAccessPathStringMan);
			set => SetValue(Table.ColumnAccessPathStringMan, value);
		}

        /// <summary>
        /// TablePosition, TableName, ColumnPosition and ColumnName have getters only, so the view
        /// can read these values but can't set them.
        /// </summary>
        public int TablePosition
		{
			get => Get<int>(Table.ColumnTablePosition);
		}

        public string TableName
		{
			get => Get<string>(Table.ColumnTableName);
		}

        public int ColumnPosition
		{
			get => Get<int>(Table.ColumnColumnPosition);
		}

        public string ColumnName
		{
			get => Get<string>(Table.ColumnColumnName);
		}

        /// <summary>
        /// Both child views are looked up from a data set relation on each read, and each cast
        /// needs the base to return that exact table view type.
        /// </summary>
        new public TupleParameterRelationStepTableViewModel RelationStepsInTupleParameter => (TupleParameterRelationStepTableViewModel)GetChildView(ViewManager.DataSet.RelationStepsInTupleParameterRelation);
        new public ParameterTableViewModel ParametersInTupleParameters => (ParameterTableViewModel)GetChildView(ViewManager.DataSet.ParametersInTupleParametersRelation);

		/// <summary>
		/// Reads the parent column row through TupleParametersInColumnRelation; setting it passes
		/// the new parent to SetParentRowView for the same relation.
		/// </summary>
		[Browsable(false)]
		new public ColumnRowViewModel ParentTupleParametersInColumnRowView
		{
			get => (ColumnRowViewModel)GetParentRowView(ViewManager.DataSet.TupleParametersInColumnRelation);
			set => SetParentRowView(ViewManager.DataSet.TupleParametersInColumnRelation, value);
		}
    }

    /// <summary>
    /// Table view for rule tuple parameters, built the same way as the tuple parameter table view
    /// with its own row type.
    /// </summary>
    public class RuleTupleParameterTableViewModel : EditorTableViewBase<RuleTupleParameterRowViewModel>
    {
        internal RuleTupleParameterTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

        protected override RuleTupleParameterRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RuleTupleParameterRowViewModel(rowViewBuilder);
        }

		new public RuleTupleParameterTable Table => (RuleTupleParameterTable)base.Table;
    }

    /// <summary>
    /// Mirrors TupleParameterRowViewModel, but holds RuleId where that one holds ColumnId, and
    /// ValidatorPosition and ValidatorName where that one holds ColumnPosition and ColumnName.
    /// </summary>
    public class RuleTupleParameterRowViewModel : EditorRowViewBase
    {
        internal RuleTupleParameterRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		[Browsable(false)]
		new public RuleTupleParameterRow              Row => (RuleTupleParameterRow)base.Row;
		[Browsable(false)]
		new public ProjectViewManager       ViewManager => (ProjectViewManager)base.Repository.ViewManager;
		[Browsable(false)]
		new public RuleTupleParameterTable         Table => (RuleTupleParameterTable)base.Repository.Table;

		/// <summary>
		/// Getter only, so the key of the rule tuple parameter can't be changed from here.
		/// </summary>
		public Guid RuleTupleParameterId
		{
			get => Get<Guid>(Table.ColumnRuleTupleParameterId);
		}

        public Guid RuleId
		{
			get => Get<Guid>(Table.ColumnRuleId);
			set => SetValue(Table.ColumnRuleId, value);
		}

        public string Name
		{
			get => Get<string>(Table.ColumnName);
			set => SetValue(Table.ColumnName, value);
		}

        public int IntSequence
		{
			get => Get<int>(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

        public int Position
		{
			get => Get<int>(Table.ColumnPosition);
			set => SetValue(Table.ColumnPosition, value);
		}

        public string AccessPathString
		{
			get => Get<string>(Table.ColumnAccessPathString);
			set => SetValue(Table.ColumnAccessPathString, value);
		}

        public string AccessPathStringMan
		{
			get => Get<string>(Table.ColumnAccessPathStringMan);
			set => SetValue(Table.ColumnAccessPathStringMan, value);
		}

        public int TablePosition
		{
			get => Get<int>(Table.ColumnTablePosition);
		}

        public string TableName
		{
			get => Get<string>(Table.ColumnTableName);
		}

        /// <summary>
        /// ValidatorPosition and ValidatorName, like TablePosition and TableName, can only be read
        /// through this view.
        /// </summary>
        public int ValidatorPosition
		{
			get => Get<int>(Table.ColumnValidatorPosition);
		}

        public string ValidatorName
		{
			get => Get<string>(Table.ColumnValidatorName);
		}

        /// <summary>
        /// The child relation steps and parameters come from the rule-specific relations, not the
        /// ones used by TupleParameterRowViewModel.
        /// </summary>
        new public RuleTupleParameterRelationStepTableViewModel RelationStepsInRuleTupleParameter => (RuleTupleParameterRelationStepTableViewModel)GetChildView(ViewManager.DataSet.RelationStepsInRuleTupleParameterRelation);
        new public RuleParameterTableViewModel ParametersInRuleTupleParameters => (RuleParameterTableViewModel)GetChildView(ViewManager.DataSet.ParametersInRuleTupleParametersRelation);

		/// <summary>
		/// The parent is the rule row found through RuleTupleParametersInRuleRelation; setting it
		/// goes through SetParentRowView on that relation.
		/// </summary>
		[Browsable(false)]
		new public RuleRowViewModel ParentRuleTupleParametersInRuleRowView
		{
			get => (RuleRowViewModel)GetParentRowView(ViewManager.DataSet.RuleTupleParametersInRuleRelation);
			set => SetParentRowView(ViewManager.DataSet.RuleTupleParametersInRuleRelation, value);
		}
    }

    /// <summary>
    /// Table view over the relation steps of a tuple parameter, so each row it creates is a
    /// TupleParameterRelationStepRowViewModel.
    /// </summary>
    public class TupleParameterRelationStepTableViewModel : EditorTableViewBase<TupleParameterRelationStepRowViewModel>
    {
        internal TupleParameterRelationStepTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

        protected override TupleParameterRelationStepRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new TupleParameterRelationStepRowViewModel(rowViewBuilder);
        }

		new public TupleParameterRelationStepTable Table => (TupleParameterRelationStepTable)base.Table;
    }

    /// <summary>
    /// A row has two parents: the tuple parameter it belongs to and the relation it steps through.
    /// </summary>
    public class TupleParameterRelationStepRowViewModel : EditorRowViewBase
    {
        internal TupleParameterRelationStepRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		[Browsable(false)]
		new public TupleParameterRelationStepRow              Row => (TupleParameterRelationStepRow)base.Row;
		[Browsable(false)]
		new public ProjectViewManager       ViewManager => (ProjectViewManager)base.Repository.ViewManager;
		[Browsable(false)]
		new public TupleParameterRelationStepTable         Table => (TupleParameterRelationStepTable)base.Repository.Table;

		/// <summary>
		/// Getter only; the step's own id can't be set through the view.
		/// </summary>
		public Guid TupleParameterRelationStepId
		{
			get => Get<Guid>(Table.ColumnTupleParameterRelationStepId);
		}

        public Guid TupleParameterId
		{
			get => Get<Guid>(Table.ColumnTupleParameterId);
			set => SetValue(Table.ColumnTupleParameterId, value);
		}

        public Guid RelationId
		{
			get => Get<Guid>(Table.ColumnRelationId);
			set => SetValue(Table.ColumnRelationId, value);
		}

        /// <summary>
        /// ToMany and DistinctRow are plain bool columns that can be set through SetValue.
        /// </summary>
        public bool ToMany
		{
			get => Get<bool>(Table.ColumnToMany);
			set => SetValue(Table.ColumnToMany, value);
		}

        public int IntSequence
		{
			get => Get<int>(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

        public bool DistinctRow
		{
			get => Get<bool>(Table.ColumnDistinctRow);
			set => SetValue(Table.ColumnDistinctRow, value);
		}

		/// <summary>
		/// Uses RelationStepsInTupleParameterRelation, the same relation through which
		/// TupleParameterRowViewModel lists its steps, so reading here and reading there give the
		/// two ends of one link.
		/// </summary>
		[Browsable(false)]
		new public TupleParameterRowViewModel ParentRelationStepsInTupleParameterRowView
		{
			get => (TupleParameterRowViewModel)GetParentRowView(ViewManager.DataSet.RelationStepsInTupleParameterRelation);
			set => SetParentRowView(ViewManager.DataSet.RelationStepsInTupleParameterRelation, value);
		}

		/// <summary>
		/// The second parent, the relation row, comes from TupleParameterStepsInRelationRelation
		/// and is set through SetParentRowView on that relation.
		/// </summary>
		[Browsable(false)]
		new public RelationRowViewModel ParentTupleParameterStepsInRelationRowView
		{
			get => (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.TupleParameterStepsInRelationRelation);
			set => SetParentRowView(ViewManager.DataSet.TupleParameterStepsInRelationRelation, value);
		}
    }

    /// <summary>
    /// Table view over the relation steps of a rule tuple parameter, creating
    /// RuleTupleParameterRelationStepRowViewModel rows.
    /// </summary>
    public class RuleTupleParameterRelationStepTableViewModel : EditorTableViewBase<RuleTupleParameterRelationStepRowViewModel>
    {
        internal RuleTupleParameterRelationStepTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

        protected override RuleTupleParameterRelationStepRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RuleTupleParameterRelationStepRowViewModel(rowViewBuilder);
        }

		new public RuleTupleParameterRelationStepTable Table => (RuleTupleParameterRelationStepTable)base.Table;
    }

    /// <summary>
    /// Mirrors TupleParameterRelationStepRowViewModel, with RuleTupleParameterId in place of
    /// TupleParameterId and rule-specific relations for both parents.
    /// </summary>
    public class RuleTupleParameterRelationStepRowViewModel : EditorRowViewBase
    {
        internal RuleTupleParameterRelationStepRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder) { }

		[Browsable(false)]
		new public RuleTupleParameterRelationStepRow              Row => (RuleTupleParameterRelationStepRow)base.Row;
		[Browsable(false)]
		new public ProjectViewManager       ViewManager => (ProjectViewManager)base.Repository.ViewManager;
		[Browsable(false)]
		new public RuleTupleParameterRelationStepTable         Table => (RuleTupleParameterRelationStepTable)base.Repository.Table;

		/// <summary>
		/// Getter only; the step's key can't be changed from the view.
		/// </summary>
		public Guid RuleTupleParameterRelationStepId
		{
			get => Get<Guid>(Table.ColumnRuleTupleParameterRelationStepId);
		}

        public Guid RuleTupleParameterId
		{
			get => Get<Guid>(Table.ColumnRuleTupleParameterId);
			set => SetValue(Table.ColumnRuleTupleParameterId, value);
		}

        public Guid RelationId
		{
			get => Get<Guid>(Table.ColumnRelationId);
			set => SetValue(Table.ColumnRelationId, value);
		}

        public bool ToMany
		{
			get => Get<bool>(Table.ColumnToMany);
			set => SetValue(Table.ColumnToMany, value);
		}

        public int IntSequence
		{
			get => Get<int>(Table.ColumnIntSequence);
			set => SetValue(Table.ColumnIntSequence, value);
		}

        public bool DistinctRow
		{
			get => Get<bool>(Table.ColumnDistinctRow);
			set => SetValue(Table.ColumnDistinctRow, value);
		}

		/// <summary>
		/// Uses RelationStepsInRuleTupleParameterRelation, the relation that
		/// RuleTupleParameterRowViewModel uses to list these steps as children.
		/// </summary>
		[Browsable(false)]
		new public RuleTupleParameterRowViewModel ParentRelationStepsInRuleTupleParameterRowView
		{
			get => (RuleTupleParameterRowViewModel)GetParentRowView(ViewManager.DataSet.RelationStepsInRuleTupleParameterRelation);
			set => SetParentRowView(ViewManager.DataSet.RelationStepsInRuleTupleParameterRelation, value);
		}

		/// <summary>
		/// Parent relation row through RuleTupleParameterStepsInRelationRelation; the getter casts
		/// the result to RelationRowViewModel.
		/// </summary>
		[Browsable(false)]
		new public RelationRowViewModel ParentRuleTupleParameterStepsInRelationRowView
		{
			get => (RelationRowViewModel)GetParentRowView(ViewManager.DataSet.RuleTupleParameterStepsInRelationRelation);
			set => SetParentRowView(ViewManager.DataSet.RuleTupleParameterStepsInRelationRelation, value);
		}
    }
}
