/*
 * Connects a project data set to typed table view models and to the private handlers behind the
 * project's commands. The typed properties cast the base manager's DefaultViews entries, keyed by
 * data set table. The Create methods instead ask the base CreateView for a separate view of the
 * same table. The handlers act through the binding sources' current rows, the FaultHelper flags,
 * the data set's code generation methods, or a property-form request tagged with an AreaKey.
 * Option-property edits either delete the edited row when the new value is blank or store the
 * value in its ValueCode cell.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;

namespace BcfEditor.ViewModels
{
    public sealed partial class ProjectViewManager : BcfHierarchicalViewManager, IViewManager
    {
        /// <summary>
        /// The public constructor always supplies the factory from CreateViewFactory, so outside
        /// callers cannot choose which view types are built for each table.
        /// </summary>
        public ProjectViewManager(ProjectDataSet dataSet) : this(dataSet, CreateViewFactory())
        {
        }

        /// <summary>
        /// The command manager is keyed by ProjectCommands and is created by the field initializer,
        /// which runs before either constructor's body.
        /// </summary>
        private CommandManager<ProjectCommands> _commandManager = new CommandManager<ProjectCommands>();

        List<NavigationStateRecord> NavigationHistory = new List<NavigationStateRecord>();
        List<NavigationStateRecord> NavigationFuture = new List<NavigationStateRecord>();

        /// <summary>
        /// Every construction path ends here, handing the data set and the view factory to the base
        /// manager.
        /// </summary>
        private ProjectViewManager(ProjectDataSet dataSet, BcfTableViewFactory viewFactory) : base(dataSet, viewFactory)
        {
        }

        /// <summary>
        /// Hidden from designer serialization and the property browser. The new property re-exposes
        /// base.DataSet with the project type, and the cast holds as long as the base keeps the
        /// ProjectDataSet passed at construction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ProjectDataSet DataSet => (ProjectDataSet)base.DataSet;

        /// <summary>
        /// Each of these accessors looks up the default view stored for one table and casts it. If
        /// the factory produced a different view type for that table, the cast throws
        /// InvalidCastException on every call.
        /// </summary>
        public DataSetTableViewModel DataSetTableView => (DataSetTableViewModel)DefaultViews[DataSet.DataSetTable];

        public TableTableViewModel TableTableView => (TableTableViewModel)DefaultViews[DataSet.TableTable];

        public ColumnTableViewModel ColumnTableView => (ColumnTableViewModel)DefaultViews[DataSet.ColumnTable];

        public ParameterTableViewModel ParameterTableView => (ParameterTableViewModel)DefaultViews[DataSet.ParameterTable];

        public RelationTableViewModel RelationTableView => (RelationTableViewModel)DefaultViews[DataSet.RelationTable];

        public RelationColumnTableViewModel RelationColumnTableView => (RelationColumnTableViewModel)DefaultViews[DataSet.RelationColumnTable];

        public RuleTableViewModel RuleTableView => (RuleTableViewModel)DefaultViews[DataSet.RuleTable];

        public RuleParameterTableViewModel RuleParameterTableView => (RuleParameterTableViewModel)DefaultViews[DataSet.RuleParameterTable];

        public ParameterRelationStepTableViewModel ParameterRelationStepTableView => (ParameterRelationStepTableViewModel)DefaultViews[DataSet.ParameterRelationStepTable];

        public ValidatorParameterRelationStepTableViewModel ValidatorParameterRelationStepTableView => (ValidatorParameterRelationStepTableViewModel)DefaultViews[DataSet.ValidatorParameterRelationStepTable];

        public TypeInfoTableViewModel TypeInfoTableView => (TypeInfoTableViewModel)DefaultViews[DataSet.TypeInfoTable];

        public ColumnOptionsPropertyTableViewModel ColumnOptionsPropertyTableView => (ColumnOptionsPropertyTableViewModel)DefaultViews[DataSet.ColumnOptionsPropertyTable];

        public ColumnOptionTableViewModel ColumnOptionTableView => (ColumnOptionTableViewModel)DefaultViews[DataSet.ColumnOptionTable];

        public TableOptionsPropertyTableViewModel TableOptionsPropertyTableView => (TableOptionsPropertyTableViewModel)DefaultViews[DataSet.TableOptionsPropertyTable];

        public TableOptionTableViewModel TableOptionTableView => (TableOptionTableViewModel)DefaultViews[DataSet.TableOptionTable];

        public RuleOptionsPropertyTableViewModel RuleOptionsPropertyTableView => (RuleOptionsPropertyTableViewModel)DefaultViews[DataSet.RuleOptionsPropertyTable];

        public RuleOptionTableViewModel RuleOptionTableView => (RuleOptionTableViewModel)DefaultViews[DataSet.RuleOptionTable];

        public RelationOptionsPropertyTableViewModel RelationOptionsPropertyTableView => (RelationOptionsPropertyTableViewModel)DefaultViews[DataSet.RelationOptionsPropertyTable];

        public RelationOptionTableViewModel RelationOptionTableView => (RelationOptionTableViewModel)DefaultViews[DataSet.RelationOptionTable];

        /// <summary>
        /// Unlike the DefaultViews accessors, each Create method asks CreateView for a view of the
        /// table on each call. The cast only succeeds if the factory maps that table to the
        /// matching view model type.
        /// </summary>
        public DataSetTableViewModel CreateDataSetTableView()
        {
            return (DataSetTableViewModel)CreateView(DataSet.DataSetTable);
        }

        public TableTableViewModel CreateTableTableView()
        {
            return (TableTableViewModel)CreateView(DataSet.TableTable);
        }

        public ColumnTableViewModel CreateColumnTableView()
        {
            return (ColumnTableViewModel)CreateView(DataSet.ColumnTable);
        }

        public ParameterTableViewModel CreateParameterTableView()
        {
            return (ParameterTableViewModel)CreateView(DataSet.ParameterTable);
        }

        public RelationTableViewModel CreateRelationTableView()
        {
            return (RelationTableViewModel)CreateView(DataSet.RelationTable);
        }

        public RelationColumnTableViewModel CreateRelationColumnTableView()
        {
            return (RelationColumnTableViewModel)CreateView(DataSet.RelationColumnTable);
        }

        public RuleTableViewModel CreateRuleTableView()
        {
            return (RuleTableViewModel)CreateView(DataSet.RuleTable);
        }

        public RuleParameterTableViewModel CreateRuleParameterTableView()
        {
            return (RuleParameterTableViewModel)CreateView(DataSet.RuleParameterTable);
        }

        public ParameterRelationStepTableViewModel CreateParameterRelationStepTableView()
        {
            return (ParameterRelationStepTableViewModel)CreateView(DataSet.ParameterRelationStepTable);
        }

        public ValidatorParameterRelationStepTableViewModel CreateValidatorParameterRelationStepTableView()
        {
            return (ValidatorParameterRelationStepTableViewModel)CreateView(DataSet.ValidatorParameterRelationStepTable);
        }

        public TypeInfoTableViewModel CreateTypeInfoTableView()
        {
            return (TypeInfoTableViewModel)CreateView(DataSet.TypeInfoTable);
        }

        public ColumnOptionsPropertyTableViewModel CreateColumnOptionsPropertyTableView()
        {
            return (ColumnOptionsPropertyTableViewModel)CreateView(DataSet.ColumnOptionsPropertyTable);
        }

        public ColumnOptionTableViewModel CreateColumnOptionTableView()
        {
            return (ColumnOptionTableViewModel)CreateView(DataSet.ColumnOptionTable);
        }

        public TableOptionsPropertyTableViewModel CreateTableOptionsPropertyTableView()
        {
            return (TableOptionsPropertyTableViewModel)CreateView(DataSet.TableOptionsPropertyTable);
        }

        public TableOptionTableViewModel CreateTableOptionTableView()
        {
            return (TableOptionTableViewModel)CreateView(DataSet.TableOptionTable);
        }

        public RuleOptionsPropertyTableViewModel CreateRuleOptionsPropertyTableView()
        {
            return (RuleOptionsPropertyTableViewModel)CreateView(DataSet.RuleOptionsPropertyTable);
        }

        public RuleOptionTableViewModel CreateRuleOptionTableView()
        {
            return (RuleOptionTableViewModel)CreateView(DataSet.RuleOptionTable);
        }

        public RelationOptionsPropertyTableViewModel CreateRelationOptionsPropertyTableView()
        {
            return (RelationOptionsPropertyTableViewModel)CreateView(DataSet.RelationOptionsPropertyTable);
        }

        public RelationOptionTableViewModel CreateRelationOptionTableView()
        {
            return (RelationOptionTableViewModel)CreateView(DataSet.RelationOptionTable);
        }

        /// <summary>
        /// Each AddChildRows helper only picks which binding source the base AddChildRows works on,
        /// such as the table source here.
        /// </summary>
        private void AddChildRowsTable()
        {
            AddChildRows(TableBindingSource);
        }

        private void AddChildRowsColumn()
        {
            AddChildRows(ColumnBindingSource);
        }

        /// <summary>
        /// The predicate receives the column row view and the requested name, and is true only when
        /// that column still lists the name as unused. For example, if a column's unused names are
        /// {"a", "b"}, a request for "a" passes and one for "c" does not.
        /// </summary>
        private void AddChildRowsNamedParameter(string name)
        {
            AddChildRowsNamed<ColumnRowViewModel>(ParameterBindingSource, name, (v, n) => v.GetUnusedParameterNames().Contains(n));
        }

        /// <summary>
        /// The names offered come from the column binding source, so they follow whichever column
        /// is currently selected.
        /// </summary>
        private IEnumerable<string> GetAvailableColumnParameterNames()
        {
            return ColumnBindingSource.GetUnusedParameterNames();
        }

        /// <summary>
        /// The selector gives AddParameters the unused names of each column row view, which are the
        /// parameters it can create under the parameter binding source.
        /// </summary>
        private void AddColumnParameterFromUsed()
        {
            AddParameters<ColumnRowViewModel>(ParameterBindingSource, columnRowView => columnRowView.GetUnusedParameterNames());
        }

        /// <summary>
        /// Availability is read from the column binding source rather than the parameter source,
        /// because the unused names that AddColumnParameterFromUsed consumes come from the column
        /// rows.
        /// </summary>
        private bool CanAddColumnParameterFromUsed()
        {
            return ColumnBindingSource.CanAddParameters;
        }

        private void AddChildRowsRule()
        {
            AddChildRows(RuleBindingSource);
        }

        /// <summary>
        /// Same rule as for column parameters, applied to rules: a name passes only if the rule row
        /// view still reports it as an unused parameter name.
        /// </summary>
        private void AddChildRowsNamedRuleParameter(string name)
        {
            AddChildRowsNamed<RuleRowViewModel>(RuleParameterBindingSource, name, (v, n) => v.GetUnusedParameterNames().Contains(n));
        }

        /// <summary>
        /// The names offered come from the rule binding source, so they change with the current
        /// rule selection.
        /// </summary>
        private IEnumerable<string> GetAvailableRuleParameterNames()
        {
            return RuleBindingSource.GetUnusedParameterNames();
        }

        /// <summary>
        /// The selector gives AddParameters the unused names of each rule row view, which become
        /// rows under the rule parameter binding source.
        /// </summary>
        private void AddRuleParameterFromUsed()
        {
            AddParameters<RuleRowViewModel>(RuleParameterBindingSource, ruleRowView => ruleRowView.GetUnusedParameterNames());
        }

        /// <summary>
        /// Availability depends on the rule binding source's CanAddParameters, pairing with
        /// AddRuleParameterFromUsed, which draws its names from rule rows.
        /// </summary>
        private bool CanAddRuleParameterFromUsed()
        {
            return RuleBindingSource.CanAddParameters;
        }

        private void AddChildRowsRelation()
        {
            AddChildRows(RelationBindingSource);
        }

        private void AddChildRowsRelationColumn()
        {
            AddChildRows(RelationColumnBindingSource);
        }

        /// <summary>
        /// Each Toggle method inverts one FaultHelper flag, and its paired Is method reads that
        /// same flag back. Calling a toggle twice therefore restores the starting value.
        /// </summary>
        private void ToggleFatalIssues()
        {
            FaultHelper.ShowFatalIssues = !FaultHelper.ShowFatalIssues;
        }

        private bool IsFatalIssues()
        {
            return FaultHelper.ShowFatalIssues;
        }

        private void ToggleCodeGenerationIssues()
        {
            FaultHelper.ShowCodeGenerationIssues = !FaultHelper.ShowCodeGenerationIssues;
        }

        private bool IsCodeGenerationIssues()
        {
            return FaultHelper.ShowCodeGenerationIssues;
        }

        private void ToggleReliabilityIssues()
        {
            FaultHelper.ShowReliabilityIssues = !FaultHelper.ShowReliabilityIssues;
        }

        private bool IsReliabilityIssues()
        {
            return FaultHelper.ShowReliabilityIssues;
        }

        private void TogglePerformanceIssues()
        {
            FaultHelper.ShowPerformanceIssues = !FaultHelper.ShowPerformanceIssues;
        }

        private bool IsPerformanceIssues()
        {
            return FaultHelper.ShowPerformanceIssues;
        }

        /// <summary>
        /// The generation handlers forward straight to the data set. GenerateAllCode calls the data
        /// set's combined method, while each handler below calls only its own Execute method.
        /// </summary>
        private void GenerateAllCode()
        {
            DataSet.GenerateAllCode();
        }

        private void GenerateDataSetCode()
        {
            DataSet.GenerateDataSetCodeExecute();
        }

        private void GeneratePocoCode()
        {
            DataSet.GeneratePocoCodeExecute();
        }

        private void GenerateDataSetSetupCode()
        {
            DataSet.GenerateDataSetSetupCodeExecute();
        }

        private void GenerateFormsViewManagerCode()
        {
            DataSet.GenerateFormsViewManagerCodeExecute();
        }

        private void GenerateWpfViewManagerCode()
        {
            DataSet.GenerateWpfViewManagerCodeExecute();
        }

        /// <summary>
        /// Opens the editor on the ColumnSummary cell of the current data set row, finding the
        /// column through that row's own table. A current row must exist before this handler runs.
        /// </summary>
        private void OpenDataSetCommentEditor()
        {
            OpenCommentEditor(DataSetBindingSource.CurrentRow.Cells[DataSetBindingSource.CurrentRow.Table.ColumnSummary]);
        }

        private void OpenTableCommentEditor()
        {
            OpenCommentEditor(TableBindingSource.CurrentRow.Cells[TableBindingSource.CurrentRow.Table.ColumnSummary]);
        }

        private void OpenColumnCommentEditor()
        {
            OpenCommentEditor(ColumnBindingSource.CurrentRow.Cells[ColumnBindingSource.CurrentRow.Table.ColumnSummary]);
        }

        private void OpenRuleCommentEditor()
        {
            OpenCommentEditor(RuleBindingSource.CurrentRow.Cells[RuleBindingSource.CurrentRow.Table.ColumnSummary]);
        }

        private void OpenRelationCommentEditor()
        {
            OpenCommentEditor(RelationBindingSource.CurrentRow.Cells[RelationBindingSource.CurrentRow.Table.ColumnSummary]);
        }

        /// <summary>
        /// Reports whether the data set binding source has a row, which the data set comment editor
        /// needs before it opens.
        /// </summary>
        private bool HasDataSetSelection()
        {
            return DataSetBindingSource.HasRow;
        }

        /// <summary>
        /// Moves to the column row that the current parameter's SourceColumnRow points to.
        /// CanNavigateParameterSource guards this handler.
        /// </summary>
        private void NavigateParameterSource()
        {
            NavigateTo(ParameterBindingSource.CurrentRow.SourceColumnRow);
        }

        /// <summary>
        /// True only when a parameter row is current and its row view has a non-null
        /// ParentParameterSourcesInColumnRowView. Otherwise there is no source column to navigate
        /// to.
        /// </summary>
        private bool CanNavigateParameterSource()
        {
            return ParameterBindingSource.GetHasRow() && ParameterBindingSource.CurrentRowView.ParentParameterSourcesInColumnRowView != null;
        }

        /// <summary>
        /// Moves to the SourceColumnRow of the current rule parameter, guarded by
        /// CanNavigateRuleParameterSource.
        /// </summary>
        private void NavigateRuleParameterSource()
        {
            NavigateTo(RuleParameterBindingSource.CurrentRow.SourceColumnRow);
        }

        /// <summary>
        /// Requires a current rule parameter row whose row view has a non-null
        /// ParentValidatorParameterSourceInColumnRowView.
        /// </summary>
        private bool CanNavigateRuleParameterSource()
        {
            return RuleParameterBindingSource.HasRow && RuleParameterBindingSource.CurrentRowView.ParentValidatorParameterSourceInColumnRowView != null;
        }

        /// <summary>
        /// Each Show handler raises OnShowPropertyForm with a fixed AreaKey, and the receiver uses
        /// that key to decide which property area to show.
        /// </summary>
        private void ShowDiagnosticStates()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.Project));
        }

        private void ShowProjectSettings()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.Tables));
        }

        private void ShowColumnFilters()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.Columns));
        }

        private void ShowTypeFilters()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.Parameters));
        }

        private void ShowAbout()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.Project));
        }

        /// <summary>
        /// Adds child rows under the column options property binding source. The same helper
        /// pattern repeats below for the table, rule and relation option properties and for type
        /// info.
        /// </summary>
        private void AddChildRowsColumnOptionsProp()
        {
            AddChildRows(ColumnOptionsPropertyBindingSource);
        }

        private void ShowColumnSummaries()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.ColumnOptionsProperty));
        }

        private void AddChildRowsTableOptionsProp()
        {
            AddChildRows(TableOptionsPropertyBindingSource);
        }

        private void ShowTableSummaries()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.TableOptionsProperty));
        }

        private void AddChildRowsRuleOptionsProp()
        {
            AddChildRows(RuleOptionsPropertyBindingSource);
        }

        private void ShowRuleSummaries()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.RuleOptionsProperty));
        }

        private void AddChildRowsRelationOptionsProp()
        {
            AddChildRows(RelationOptionsPropertyBindingSource);
        }

        private void ShowRelationSummaries()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.RelationOptionsProperty));
        }

        private void AddChildRowsTypeInfo()
        {
            AddChildRows(TypeInfoBindingSource);
        }

        private void ShowTypeSummaries()
        {
            OnShowPropertyForm(new EventArgs<AreaKey>(AreaKey.TypeInfo));
        }

        /// <summary>
        /// Blank input removes the option instead of storing an empty value. A null value also
        /// counts as blank, because value?.ToString() yields null and IsNullOrWhiteSpace(null) is
        /// true.
        /// </summary>
        private void ColumnOptionsPropRowChanged(BcfRowView columnOptionsPropRowView, object value)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                // Deletion runs inside Perform with a label, so it goes through the same operation
                // wrapper as other labelled edits.
                Perform(() => columnOptionsPropRowView.Delete(), "Delete Column Option");
            }
            else
            {
                // The original object is stored, not its string form. For example, a value of 5 is
                // non-blank as "5", so SetValue receives the integer 5, while a value of "  "
                // takes the delete branch.
                columnOptionsPropRowView.SetValue("ValueCode", value);
            }
        }

        /// <summary>
        /// Same rule for table options: a null or whitespace value deletes the row under the label
        /// "Delete Table Option", and anything else is written to ValueCode.
        /// </summary>
        private void TableOptionsPropRowChanged(BcfRowView tableOptionsPropRowView, object value)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                Perform(() => tableOptionsPropRowView.Delete(), "Delete Table Option");
            }
            else
            {
                tableOptionsPropRowView.SetValue("ValueCode", value);
            }
        }

        /// <summary>
        /// Same rule for rule options: a blank value deletes the row through Perform, and any other
        /// value goes into ValueCode unchanged.
        /// </summary>
        private void RuleOptionsPropRowChanged(BcfRowView ruleOptionsPropRowView, object value)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                Perform(() => ruleOptionsPropRowView.Delete(), "Delete Rule Option");
            }
            else
            {
                ruleOptionsPropRowView.SetValue("ValueCode", value);
            }
        }

        /// <summary>
        /// Same rule for relation options: a blank value deletes the row through Perform, and any
        /// other value goes into ValueCode unchanged.
        /// </summary>
        private void RelationOptionsPropRowChanged(BcfRowView relationOptionsPropRowView, object value)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()))
            {
                Perform(() => relationOptionsPropRowView.Delete(), "Delete Relation Option");
            }
            else
            {
                relationOptionsPropRowView.SetValue("ValueCode", value);
            }
        }
    }
}
