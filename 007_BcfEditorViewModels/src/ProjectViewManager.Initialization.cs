/*
 * Builds the project's tree of binding sources and wires up every editor command that acts on
 * them. The root DataSet source comes first. Then come the branch sources, each created after the
 * parent it is tied to through a DataSet relation. Lists that have a Position property are sorted
 * by it, and each one selects its first row. Commands are registered only after that, because many
 * of them bind to binding-source instances and their methods when they are created. Last, the
 * fault helper is created, the command hook is attached, this manager is bound to the DataSet, and
 * the four option tables gain a parent Name property before their properties are adjusted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoSerialization;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
    {
    /// <summary>
    /// A manager of project views.
    /// </summary>
    public sealed partial class ProjectViewManager: BcfHierarchicalViewManager, IViewManager
        {
        #region Public methods

        /// <summary>
        /// Initializes the binding source hierarchy.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method must be called before any binding sources are reached.
        /// </para>
        /// <para>
        /// Other initialization inherent in the constructor of this class., 
        /// but must proceed binding source initialization, is performed here too.
        /// </para>
        /// </remarks>
        public override void InitializeBindingSources()
            {
            // Table binding source created before column binding source because column binding source references table binding source.
            // Column binding source created before parameter and rule binding sources because they reference column binding source.
            // Relation binding source created before relation column binding source because it references relation binding source.
            DataSetBindingSource = AddRootBindingSource("DataSet", DataSet.DataSetTable,
                b => new DataSetBindingSource(b));
            // Each branch call takes a name, the parent source, the DataSet relation that links
            // child rows to the parent's rows, and a factory that wraps the created base source in
            // its typed subclass. Tables hang directly off the single DataSet root.
            TableBindingSource = AddBranchBindingSource("Tables",
                DataSetBindingSource, DataSet.TablesInDataSetRelation, b => new TableBindingSource(b));
            // Columns are tied to tables, so the column list follows whichever table row is
            // current in TableBindingSource.
            ColumnBindingSource = AddBranchBindingSource("Columns",
                TableBindingSource, DataSet.ColumnsInTableRelation, b => new ColumnBindingSource(b));
            // Parameters sit one level deeper, under columns. Their rows depend on the current
            // column, which in turn depends on the current table.
            ParameterBindingSource = AddBranchBindingSource("Parameters",
                ColumnBindingSource, DataSet.ParametersInColumnRelation, b => new ParameterBindingSource(b));
            // Rules are children of tables, not of columns, so they sit beside ColumnBindingSource
            // in the tree. The name passed here is "Validators", and the relation used is
            // RulesInTableRelation.
            RuleBindingSource = AddBranchBindingSource("Validators",
                TableBindingSource, DataSet.RulesInTableRelation, b => new RuleBindingSource(b));
            // Rule parameters hang off RuleBindingSource through the validator-parameter relation,
            // which mirrors how parameters hang off columns.
            RuleParameterBindingSource = AddBranchBindingSource("ValidatorParameters",
                RuleBindingSource, DataSet.ValidatorParametersInValidatorRelation, b => new RuleParameterBindingSource(b));
            // Relations are a second top-level branch under the DataSet root, independent of the
            // table branch.
            RelationBindingSource = AddBranchBindingSource("Relations",
                DataSetBindingSource, DataSet.RelationsInDataSetRelation, b => new RelationBindingSource(b));
            // Relation columns need RelationBindingSource to exist already, because it is passed
            // here as their parent.
            RelationColumnBindingSource = AddBranchBindingSource("RelationColumns",
                RelationBindingSource, DataSet.RelationColumnsInRelationRelation, b => new RelationColumnBindingSource(b));
            // From here on, several sources take their name from the DataSet table's Name property
            // instead of a literal string. The options-property sources are all children of the
            // root.
            ColumnOptionsPropertyBindingSource = AddBranchBindingSource(DataSet.ColumnOptionsPropertyTable.Name,
                DataSetBindingSource, DataSet.ColumnOptionsPropertyInDataSetRelation, b => new ColumnOptionsPropertyBindingSource(b));
            // Column options are tied to the current column. The ColumnOptionsProperty source
            // defined above is their counterpart at root level.
            ColumnOptionBindingSource = AddBranchBindingSource(DataSet.ColumnOptionTable.Name,
                ColumnBindingSource, DataSet.ColumnOptionInColumnRelation, b => new ColumnOptionBindingSource(b));
            // Table options properties live at the root, like the column ones.
            TableOptionsPropertyBindingSource = AddBranchBindingSource(DataSet.TableOptionsPropertyTable.Name,
                DataSetBindingSource, DataSet.TableOptionsPropertyInDataSetRelation, b => new TableOptionsPropertyBindingSource(b));
            // Table options follow the current table row.
            TableOptionBindingSource = AddBranchBindingSource(DataSet.TableOptionTable.Name,
                TableBindingSource, DataSet.TableOptionInTableRelation, b => new TableOptionBindingSource(b));
            // Type infos are a root-level branch that has no other parent.
            TypeInfoBindingSource = AddBranchBindingSource("TypeInfos",
                DataSetBindingSource, DataSet.TypeInfoInDataSetRelation, b => new TypeInfoBindingSource(b));
            // Rule options properties are the root-level counterpart of the rule options below.
            RuleOptionsPropertyBindingSource = AddBranchBindingSource(DataSet.RuleOptionsPropertyTable.Name,
                DataSetBindingSource, DataSet.RuleOptionsPropertyInDataSetRelation, b => new RuleOptionsPropertyBindingSource(b));
            // Rule options follow the current rule, which itself follows the current table.
            RuleOptionBindingSource = AddBranchBindingSource(DataSet.RuleOptionTable.Name,
                RuleBindingSource, DataSet.RuleOptionInRuleRelation, b => new RuleOptionBindingSource(b));
            // Relation options properties complete the set of four root-level options-property
            // sources.
            RelationOptionsPropertyBindingSource = AddBranchBindingSource(DataSet.RelationOptionsPropertyTable.Name,
                DataSetBindingSource, DataSet.RelationOptionsPropertyInDataSetRelation, b => new RelationOptionsPropertyBindingSource(b));
            // This is the last branch. After this call every source that the loop and the commands
            // below use has been assigned.
            RelationOptionBindingSource = AddBranchBindingSource(DataSet.RelationOptionTable.Name,
                RelationBindingSource, DataSet.RelationOptionInRelationRelation, b => new RelationOptionBindingSource(b));

            // BindingSources is iterated here, after all the Add calls above, so the sort pass
            // reaches every source created in this method.
            foreach (var bindingSource in BindingSources)
                {
                // Lists that are already sorted are left alone. Lists whose row view has no
                // "Position" property keep their existing order, so only lists that expose a
                // Position property are reordered.
                if (!bindingSource.List.IsSorted && bindingSource.List.Repository.GetRowViewProperties()["Position"] != null)
                    {
                    // The sort is ascending. For example, rows with positions 3, 1, 2 end up in
                    // the order 1, 2, 3.
                    bindingSource.List.ApplySort("Position", ListSortDirection.Ascending);
                    // This guard is needed because an empty list has no element at index 0 to make
                    // current.
                    if (bindingSource.List.Count > 0)
                        {
                        // After sorting, the row with the lowest Position becomes the current row
                        // of that source.
                        bindingSource.CurrentRowView = bindingSource.List[0];
                        }
                    }
                }

            // The flag is set only once every source exists and has been sorted. The command
            // registration that follows relies on those source fields being non-null.
            _bindingsourcesInitialized = true;

            //
            // Add commands.
            //

            #region DataSet

            CommandManager.AddCommand(ProjectCommands.Save,
                new Util.Command(executeAction: null, canExecuteFunc: this.CanSave));
            // Save As, like Save, is registered with a null execute action and only CanSave for
            // enabling, so both share one enable rule.
            CommandManager.AddCommand(ProjectCommands.SaveAs,
                new Util.Command(executeAction: null, canExecuteFunc: this.CanSave));
            // Close passes only an execute action, with no enabling function.
            CommandManager.AddCommand(ProjectCommands.Close,
                new Util.Command(this.CloseProject));
            // Undo uses the generic Command<string>, which hands a string to UndoCommandExecute.
            // GetUndoNames fills the same middle slot that the AddParameter command fills with
            // unused parameter names.
            CommandManager.AddCommand(ProjectCommands.Undo,
                new Util.Command<string>(this.UndoCommandExecute, this.GetUndoNames, this.UndoCommandEnabled));
            // Redo mirrors Undo exactly, using the redo-side name list and enable check.
            CommandManager.AddCommand(ProjectCommands.Redo,
                new Util.Command<string>(this.RedoCommandExecute, this.GetRedoNames, this.RedoCommandEnabled));

            #endregion

            #region Table

            // AddTable has no enabling function, unlike AddColumn below, which needs a current
            // table.
            CommandManager.AddCommand(ProjectCommands.AddTable,
                new Util.Command(() => this.AddChildRows(this.TableBindingSource)));
            // Method groups such as DeleteSelectedRowViews bind to the current TableBindingSource
            // instance at this point. If the field were still null, creating the delegate would
            // throw, which is why the sources are built first. Delete commands are gated on
            // GetHasRowView, while add commands are gated on the parent's GetHasRow.
            CommandManager.AddCommand(ProjectCommands.DeleteTable,
                new Util.Command(this.TableBindingSource.DeleteSelectedRowViews, this.TableBindingSource.GetHasRowView));

            #endregion

            #region Column

            // A column can only be added while the parent table source has a row, because the new
            // row is a child of that table.
            CommandManager.AddCommand(ProjectCommands.AddColumn,
                new Util.Command(() => this.AddChildRows(this.ColumnBindingSource), this.TableBindingSource.GetHasRow));
            // Deleting columns acts on the selected column row views and is enabled only when the
            // column source has a row view.
            CommandManager.AddCommand(ProjectCommands.DeleteColumn,
                new Util.Command(this.ColumnBindingSource.DeleteSelectedRowViews, this.ColumnBindingSource.GetHasRowView));
            // The dependency browser needs a current column row.
            CommandManager.AddCommand(ProjectCommands.ShowColumnDependencyBrowser,
                new Util.Command(this.OnBrowseColumnDependencies, this.ColumnBindingSource.GetHasRow));

            #endregion

            #region Parameter

            // The string argument is a parameter name. The predicate accepts it only if the column
            // row view still lists it among its unused parameter names. For example, with unused
            // names {"a", "b"}, the name "a" passes and "c" does not. The middle function supplies
            // those same names from ColumnBindingSource.
            CommandManager.AddCommand(ProjectCommands.AddParameter,
                new Util.Command<string>(
                    name => AddChildRowsNamed<ColumnRowViewModel>(ParameterBindingSource, name, (v, n) => v.GetUnusedParameterNames().Contains(n)),
                    () => ColumnBindingSource.GetUnusedParameterNames(), ColumnBindingSource.GetHasRow));
            // AddParameters adds, for each column row view, all of that view's unused parameter
            // names in one go. Its enabling comes from the CanAddParameters property, which is
            // read each time through the lambda.
            CommandManager.AddCommand(ProjectCommands.AddParameters,
                new Util.Command(() => AddParameters<ColumnRowViewModel>(ParameterBindingSource, columnRowView => columnRowView.GetUnusedParameterNames()),
                    () => ColumnBindingSource.CanAddParameters));
            // Parameter deletion follows the same pattern as the other delete commands.
            CommandManager.AddCommand(ProjectCommands.DeleteParameter,
                new Util.Command(ParameterBindingSource.DeleteSelectedRowViews, ParameterBindingSource.GetHasRowView));
            // The access-path browser requires a current parameter row.
            CommandManager.AddCommand(ProjectCommands.BrowseParameterAccessPath,
                new Util.Command(this.BrowseFunctionParameterAccessPath, ParameterBindingSource.GetHasRow));

            #endregion

            #region Rule

            // Rules are added under the current table, so the command is gated on the table
            // source, just like AddColumn.
            CommandManager.AddCommand(ProjectCommands.AddRule,
                new Util.Command(() => this.AddChildRows(this.RuleBindingSource), this.TableBindingSource.GetHasRow));
            // Rule deletion acts on the selected rule row views.
            CommandManager.AddCommand(ProjectCommands.DeleteRule,
                new Util.Command(this.RuleBindingSource.DeleteSelectedRowViews, this.RuleBindingSource.GetHasRowView));
            // The validator dependency browser requires a current rule row.
            CommandManager.AddCommand(ProjectCommands.ShowRuleDependencyBrowser,
                new Util.Command(this.OnBrowseValidatorDependencies, this.RuleBindingSource.GetHasRow));

            #endregion

            #region RuleParameter

            // This is the rule-side mirror of AddParameter. The name must be among the current
            // rule row view's unused parameter names, and the command is enabled only while
            // RuleBindingSource has a row.
            CommandManager.AddCommand(ProjectCommands.AddRuleParameter,
                new Util.Command<string>(
                    name => AddChildRowsNamed<RuleRowViewModel>(RuleParameterBindingSource, name, (v, n) => v.GetUnusedParameterNames().Contains(n)),
                    () => RuleBindingSource.GetUnusedParameterNames(), RuleBindingSource.GetHasRow));
            // This adds every unused parameter name for each rule row view. It is enabled through
            // RuleBindingSource.CanAddParameters.
            CommandManager.AddCommand(ProjectCommands.AddRuleParameters,
                new Util.Command(() => AddParameters<RuleRowViewModel>(RuleParameterBindingSource, ruleRowView => ruleRowView.GetUnusedParameterNames()),
                    () => RuleBindingSource.CanAddParameters));
            // Rule parameter deletion follows the common delete pattern.
            CommandManager.AddCommand(ProjectCommands.DeleteRuleParameter,
                new Util.Command(RuleParameterBindingSource.DeleteSelectedRowViews, RuleParameterBindingSource.GetHasRowView));
            // This browses the rule parameter's access path and requires a current rule parameter
            // row.
            CommandManager.AddCommand(ProjectCommands.BrowseRuleParameterAccessPath,
                new Util.Command(this.BrowseValidatorParameterAccessPath, RuleParameterBindingSource.GetHasRow));

            #endregion

            #region Relation

            // Add relation command.
            CommandManager.AddCommand(ProjectCommands.AddRelation,
                new Util.Command(() => this.AddChildRows(this.RelationBindingSource)));

            // Delete relation command.
            CommandManager.AddCommand(ProjectCommands.DeleteRelation,
                new Util.Command(this.RelationBindingSource.DeleteSelectedRowViews,
                    this.RelationBindingSource.GetHasRowView));

            // Add relation column command.
            CommandManager.AddCommand(ProjectCommands.AddRelationColumns,
                new Util.Command(() => this.AddChildRows(this.RelationColumnBindingSource),
                    this.RelationBindingSource.GetHasRowView));

            // Delete relation column command.
            CommandManager.AddCommand(ProjectCommands.DeleteRelationColumns,
                new Util.Command(this.RelationColumnBindingSource.DeleteSelectedRowViews,
                    this.RelationColumnBindingSource.GetHasRowView));

            #endregion

            #region Fatal diagnostics

            // Each toggle flips one diagnostic category filter. isCheckedFunc reports the current flag
            // so the menu item can show a checked state.
            CommandManager.AddCommand(ProjectCommands.ShowFatalIssues,
                new Util.Command(executeAction: () => this.FaultHelper.ShowFatalIssues = !this.FaultHelper.ShowFatalIssues,
                    isCheckedFunc: () => this.FaultHelper.ShowFatalIssues));
            // Each execution inverts the flag. For example, if ShowCodeGenerationIssues is true,
            // one run makes it false and a second run makes it true again.
            CommandManager.AddCommand(ProjectCommands.ShowCodeGenerationIssues,
                new Util.Command(executeAction: () => this.FaultHelper.ShowCodeGenerationIssues = !this.FaultHelper.ShowCodeGenerationIssues,
                    isCheckedFunc: () => this.FaultHelper.ShowCodeGenerationIssues));
            // The reliability filter is toggled and shown checked in the same way.
            CommandManager.AddCommand(ProjectCommands.ShowReliabilityIssues,
                new Util.Command(executeAction: () => this.FaultHelper.ShowReliabilityIssues = !this.FaultHelper.ShowReliabilityIssues,
                    isCheckedFunc: () => this.FaultHelper.ShowReliabilityIssues));
            // The performance filter is toggled and shown checked in the same way.
            CommandManager.AddCommand(ProjectCommands.ShowPerformanceIssues,
                new Util.Command(executeAction: () => this.FaultHelper.ShowPerformanceIssues = !this.FaultHelper.ShowPerformanceIssues,
                    isCheckedFunc: () => this.FaultHelper.ShowPerformanceIssues));

            #endregion

            #region Navigation

            // Forward navigation is enabled through CanNavigateForward.
            CommandManager.AddCommand(ProjectCommands.NavigateForward,
                new Util.Command(this.NavigateForward, this.CanNavigateForward));
            // Backward navigation is the mirror of forward navigation.
            CommandManager.AddCommand(ProjectCommands.NavigateBackward,
                new Util.Command(this.NavigateBackward, this.CanNavigateBackward));

            #endregion

            #region Code generation

            // The lambdas read DataSet when they run, not at registration. The generation work is
            // done by the DataSet, while enabling comes from this manager.
            CommandManager.AddCommand(ProjectCommands.GenerateAllCode,
                new Util.Command(executeAction: () => DataSet.GenerateAllCode(), canExecuteFunc: this.CanGenerateAllCode));
            // Typed DataSet generation is gated on GenerateDataSetCodeUpdate.
            CommandManager.AddCommand(ProjectCommands.GenerateTypedDataSetCode,
                new Util.Command(executeAction: () => DataSet.GenerateDataSetCodeExecute(), canExecuteFunc: this.GenerateDataSetCodeUpdate));
            // POCO generation follows the same split between execution on the DataSet and enabling
            // on this manager.
            CommandManager.AddCommand(ProjectCommands.GeneratePocoCode,
                new Util.Command(executeAction: () => DataSet.GeneratePocoCodeExecute(), canExecuteFunc: this.GeneratePocoCodeUpdate));
            // DataSet setup code generation uses its own enable check.
            CommandManager.AddCommand(ProjectCommands.GenerateDataSetSetupCode,
                new Util.Command(executeAction: () => DataSet.GenerateDataSetSetupCodeExecute(), canExecuteFunc: this.GenerateDataSetSetupCodeUpdate));
            // Forms view-manager generation uses its own enable check.
            CommandManager.AddCommand(ProjectCommands.GenerateFormsViewManagerCode,
                new Util.Command(executeAction: () => DataSet.GenerateFormsViewManagerCodeExecute(), canExecuteFunc: this.GenerateFormsViewManagerCodeUpdate));
            // WPF view-manager generation uses its own enable check.
            CommandManager.AddCommand(ProjectCommands.GenerateWpfViewManagerCode,
                new Util.Command(executeAction: () => DataSet.GenerateWpfViewManagerCodeExecute(), canExecuteFunc: this.GenerateWpfViewManagerCodeUpdate));

            #endregion

            #region Comments

            // Edit data set comments command.
            CommandManager.AddCommand(ProjectCommands.EditDataSetSummary,
                new Util.Command(() => OpenCommentEditor(DataSetBindingSource.CurrentRow.Cells[DataSetBindingSource.CurrentRow.Table.ColumnSummary]),
                    DataSetBindingSource.GetHasRowView));

            // Edit table comments command.
            CommandManager.AddCommand(ProjectCommands.EditTableSummary,
                new Util.Command(() => OpenCommentEditor(TableBindingSource.CurrentRow.Cells[TableBindingSource.CurrentRow.Table.ColumnSummary]),
                    TableBindingSource.GetHasRowView));

            // Edit column comments command.
            CommandManager.AddCommand(ProjectCommands.EditColumnSummary,
                new Util.Command(() => OpenCommentEditor(ColumnBindingSource.CurrentRow.Cells[ColumnBindingSource.CurrentRow.Table.ColumnSummary]),
                    ColumnBindingSource.GetHasRowView));

            // Edit rule comments command.
            CommandManager.AddCommand(ProjectCommands.EditRuleSummary,
                new Util.Command(() => OpenCommentEditor(RuleBindingSource.CurrentRow.Cells[RuleBindingSource.CurrentRow.Table.ColumnSummary]),
                    RuleBindingSource.GetHasRowView));

            // Edit relation comments command.
            CommandManager.AddCommand(ProjectCommands.EditRelationSummary,
                new Util.Command(() => OpenCommentEditor(RelationBindingSource.CurrentRow.Cells[RelationBindingSource.CurrentRow.Table.ColumnSummary]),
                    RelationBindingSource.GetHasRowView));

            #endregion

            #region Other

            // DataSet.ReanalyzeAll is bound as a method group, so it captures the DataSet instance
            // current at registration. The enable lambda reads the HasRow property, whereas most
            // other commands here call GetHasRow or GetHasRowView.
            CommandManager.AddCommand(ProjectCommands.ReanalyzeAll,
                new Util.Command(DataSet.ReanalyzeAll, () => DataSetBindingSource.HasRow));
            // Editing namespace imports passes no enabling function.
            CommandManager.AddCommand(ProjectCommands.EditNamespaceImports,
                new Util.Command(this.OnEditNamespaceImports));
            // Navigation goes to the source column row. It is enabled only when the
            // parameter view is tied to a source column.
            CommandManager.AddCommand(ProjectCommands.GotoParameterSourceColumn,
                new Util.Command(() => NavigateTo(ParameterBindingSource.CurrentRow.SourceColumnRow),
                    () => ParameterBindingSource.GetHasRow() &&
                          ParameterBindingSource.CurrentRowView.ParentParameterSourcesInColumnRowView != null));
            // This mirrors GotoParameterSourceColumn for rule parameters. Here the gate uses the
            // HasRow property rather than GetHasRow().
            CommandManager.AddCommand(ProjectCommands.GotoRuleParameterSourceColumn,
                new Util.Command(() => NavigateTo(RuleParameterBindingSource.CurrentRow.SourceColumnRow),
                    () => RuleParameterBindingSource.HasRow &&
                          RuleParameterBindingSource.CurrentRowView.ParentValidatorParameterSourceInColumnRowView != null));
            // The four parameter type commands each pair an action with a matching Can- check.
            CommandManager.AddCommand(ProjectCommands.MakeParameterTypeNullable,
                new Util.Command(MakeParameterTypeNullable, CanMakeParameterTypeNullable));
            // This makes the parameter type not nullable, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.MakeParameterTypeNotNullable,
                new Util.Command(MakeParameterTypeNotNullable, CanMakeParameterTypeNotNullable));
            // This makes the parameter type an array, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.MakeParameterTypeArray,
                new Util.Command(MakeParameterTypeArray, CanMakeParameterTypeArray));
            // This resets the parameter type, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.ResetParameterType,
                new Util.Command(ResetParameterType, CanResetParameterType));
            // The rule parameter type commands mirror the four parameter ones, one for one.
            CommandManager.AddCommand(ProjectCommands.MakeRuleParameterTypeNullable,
                new Util.Command(MakeRuleParameterTypeNullable, CanMakeRuleParameterTypeNullable));
            // This makes the rule parameter type not nullable, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.MakeRuleParameterTypeNotNullable,
                new Util.Command(MakeRuleParameterTypeNotNullable, CanMakeRuleParameterTypeNotNullable));
            // This makes the rule parameter type an array, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.MakeRuleParameterTypeArray,
                new Util.Command(MakeRuleParameterTypeArray, CanMakeRuleParameterTypeArray));
            // This resets the rule parameter type, gated by its own check.
            CommandManager.AddCommand(ProjectCommands.ResetRuleParameterType,
                new Util.Command(ResetRuleParameterType, CanResetRuleParameterType));

            #endregion

            #region Extended properties

            // Each run creates a new event argument that carries the area key. No enabling
            // function is passed.
            CommandManager.AddCommand(ProjectCommands.ShowColumnForm,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.ColumnForm))));
            // This shows the table form through the same path, keyed by AreaKey.TableForm.
            CommandManager.AddCommand(ProjectCommands.ShowTableForm,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.TableForm))));
            // This shows the relation form, keyed by AreaKey.RelationForm.
            CommandManager.AddCommand(ProjectCommands.ShowRelationForm,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.RelationForm))));
            // This shows the rule form, keyed by AreaKey.RuleForm.
            CommandManager.AddCommand(ProjectCommands.ShowRuleForm,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.RuleForm))));
            // This shows the project form, keyed by AreaKey.Project.
            CommandManager.AddCommand(ProjectCommands.ShowDataSet,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.Project))));

            #endregion

            #region Column options

            // Options properties are children of the DataSet root, so adding one requires a
            // DataSet row view.
            CommandManager.AddCommand(ProjectCommands.AddColumnOptionsProperty,
                new Util.Command(() => this.AddChildRows(this.ColumnOptionsPropertyBindingSource),
                    this.DataSetBindingSource.GetHasRowView));
            // This deletes the selected column options properties.
            CommandManager.AddCommand(ProjectCommands.DeleteColumnOptionsProperty,
                new Util.Command(this.ColumnOptionsPropertyBindingSource.DeleteSelectedRowViews,
                    this.ColumnOptionsPropertyBindingSource.GetHasRowView));
            // This opens the property form for column options properties.
            CommandManager.AddCommand(ProjectCommands.ShowColumnOptionsProperty,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.ColumnOptionsProperty))));

            #endregion

            #region Table options

            // Table options properties are added under the DataSet root, gated like the column
            // ones.
            CommandManager.AddCommand(ProjectCommands.AddTableOptionsProperty,
                new Util.Command(() => this.AddChildRows(this.TableOptionsPropertyBindingSource),
                    this.DataSetBindingSource.GetHasRowView));
            // This deletes the selected table options properties.
            CommandManager.AddCommand(ProjectCommands.DeleteTableOptionsProperty,
                new Util.Command(this.TableOptionsPropertyBindingSource.DeleteSelectedRowViews,
                    this.TableOptionsPropertyBindingSource.GetHasRowView));
            // This opens the form for table options properties.
            CommandManager.AddCommand(ProjectCommands.ShowTableOptionsProperty,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.TableOptionsProperty))));

            #endregion

            #region Rule options

            // Rule options properties are added under the DataSet root, gated on a DataSet row
            // view.
            CommandManager.AddCommand(ProjectCommands.AddRuleOptionsProperty,
                new Util.Command(() => this.AddChildRows(this.RuleOptionsPropertyBindingSource),
                    this.DataSetBindingSource.GetHasRowView));
            // This deletes the selected rule options properties.
            CommandManager.AddCommand(ProjectCommands.DeleteRuleOptionsProperty,
                new Util.Command(this.RuleOptionsPropertyBindingSource.DeleteSelectedRowViews,
                    this.RuleOptionsPropertyBindingSource.GetHasRowView));
            // This opens the form for rule options properties.
            CommandManager.AddCommand(ProjectCommands.ShowRuleOptionsProperty,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.RuleOptionsProperty))));

            #endregion

            #region Relation options

            // Relation options properties are added under the DataSet root, gated on a DataSet row
            // view.
            CommandManager.AddCommand(ProjectCommands.AddRelationOptionsProperty,
                new Util.Command(() => this.AddChildRows(this.RelationOptionsPropertyBindingSource),
                    this.DataSetBindingSource.GetHasRowView));
            // This deletes the selected relation options properties.
            CommandManager.AddCommand(ProjectCommands.DeleteRelationOptionsProperty,
                new Util.Command(this.RelationOptionsPropertyBindingSource.DeleteSelectedRowViews,
                    this.RelationOptionsPropertyBindingSource.GetHasRowView));
            // This opens the form for relation options properties.
            CommandManager.AddCommand(ProjectCommands.ShowRelationOptionsProperty,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.RelationOptionsProperty))));

            #endregion

            #region Type info

            // AddTypeInfo passes no enabling function, unlike the options-property add commands.
            CommandManager.AddCommand(ProjectCommands.AddTypeInfo,
                new Util.Command(() => this.AddChildRows(this.TypeInfoBindingSource)));
            // This deletes the selected type infos.
            CommandManager.AddCommand(ProjectCommands.DeleteTypeInfo,
                new Util.Command(this.TypeInfoBindingSource.DeleteSelectedRowViews,
                    this.TypeInfoBindingSource.GetHasRowView));
            // This opens the type info form.
            CommandManager.AddCommand(ProjectCommands.ShowTypeInfo,
                new Util.Command(() => this.OnShowPropertyForm(new Util.EventArgs<AreaKey>(AreaKey.TypeInfo))));

            #endregion

            #region Diagnostics

            // Workspace diagnostics are shown with no enabling function.
            CommandManager.AddCommand(ProjectCommands.ShowWorkspaceDiagnostics,
                new Util.Command(OnShowWorkspaceDiagnostics));

            #endregion

            #region Miscellaneous

            // Cloning is wrapped in a lambda, so ColumnBindingSource is read at execution time.
            // Enabling is gated on a current column row view.
            CommandManager.AddCommand(ProjectCommands.CloneColumns,
                new Util.Command(() => ColumnBindingSource.CloneSelectedRowViews(), ColumnBindingSource.GetHasRowView));
            // Tables are cloned with the same lambda pattern.
            CommandManager.AddCommand(ProjectCommands.CloneTables,
                new Util.Command(() => TableBindingSource.CloneSelectedRowViews(), TableBindingSource.GetHasRowView));
            // Rules are cloned with the same lambda pattern.
            CommandManager.AddCommand(ProjectCommands.CloneRules,
                new Util.Command(() => RuleBindingSource.CloneSelectedRowViews(), RuleBindingSource.GetHasRowView));
            // Relations are cloned with the same lambda pattern.
            CommandManager.AddCommand(ProjectCommands.CloneRelations,
                new Util.Command(() => RelationBindingSource.CloneSelectedRowViews(), RelationBindingSource.GetHasRowView));

            #endregion

            //
            // Create helper classes and events.
            //

            // Retain reference to the fault helper.
            FaultHelper = new FaultHelper(this);

            // Hook into the command execution event.
            CommandManager.Executing += CommandManager_Executing;

            // A DataSet can be bound to only one view manager. If it already has one, including
            // this one from an earlier call, this method throws here after the sources and
            // commands above have been added.
            if (DataSet.ViewManager != null)
                {
                // The exception is thrown without a message.
                throw new InvalidOperationException();
                }
            // The link is made only after the check passes, so the DataSet now refers back to this
            // manager.
            DataSet.ViewManager = this;

            // This adds properties from each option's parent options-property row to the option
            // row views. The predicate keeps only the parent's "Name" column.
            ColumnOptionTableView.Repository.AddParentRowViewProperties(DataSet.ColumnOptionInColumnOptionsPropertyRelation, s => s == "Name");
            // Column properties are adjusted right after the column option repository is extended.
            // The three option kinds below repeat this same pair of steps.
            this.AdjustColumnProperties();

            // Table option rows gain the parent table options property's Name.
            TableOptionTableView.Repository.AddParentRowViewProperties(DataSet.TableOptionInTableOptionsPropertyRelation, s => s == "Name");
            // This adjusts table properties once the table option repository has been extended.
            this.AdjustTableProperties();

            // Rule option rows gain the parent rule options property's Name.
            RuleOptionTableView.Repository.AddParentRowViewProperties(DataSet.RuleOptionInRuleOptionsPropertyRelation, s => s == "Name");
            // This adjusts rule properties after the rule option repository has been extended.
            this.AdjustRuleProperties();

            // Relation option rows gain the parent relation options property's Name.
            RelationOptionTableView.Repository.AddParentRowViewProperties(DataSet.RelationOptionInRelationOptionsPropertyRelation, s => s == "Name");
            // This is the final step and follows the same order as the other three option kinds.
            this.AdjustRelationProperties();
            }

        #endregion
        }
    }
