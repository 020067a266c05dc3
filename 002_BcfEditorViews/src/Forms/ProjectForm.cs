/*
 * Hosts one open project in linked panes and owns that pane set for the form's lifetime. The
 * constructor places each list, property and behavior view into its split panel or tab page and
 * records it as an Area keyed by AreaKey. It then wires three things: binding-source selections
 * activate areas, areas select their chain of tab pages, and tab changes swap the visible behavior
 * pair and push view state into the view manager's history. Dialogs for browsing, editing and
 * loading are raised by view manager events, and the save, save-as and close commands run form
 * methods. On close the form prompts to save, then unhooks every subscription and binding before
 * disposing the project data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.Views.Controls;
using BcfEditor.ViewModels;
using BcfEditor.ViewModels.BindingSources;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views.Forms
{
    public sealed partial class ProjectForm : Form, IChildForm
    {
        /// <summary>
        /// The view manager passed to the constructor; the ViewManager property returns this same
        /// instance.
        /// </summary>
        private readonly ProjectViewManager viewManagerField;
        /// <summary>
        /// Holds one Area per view added by AddControl or AddBehaviorControl, looked up by AreaKey;
        /// the Tag of each view holds the same key so focus events can find it.
        /// </summary>
        internal readonly AreaCollection Areas = new AreaCollection();
        /// <summary>
        /// True while Goto moves the view programmatically. While set, ActivateArea leaves the
        /// selected area alone and tab changes neither move focus nor collect view state, so one
        /// jump records a single history entry.
        /// </summary>
        internal bool AreaNavigating;
        /// <summary>
        /// Created on the first Goto and reused afterwards; ActivateArea also moves its active
        /// control to the matching navigation button.
        /// </summary>
        private NavigatorForm gotoFormField;
        /// <summary>
        /// Counts declined reload prompts across all ProjectForm instances because it is static.
        /// Accepting a reload resets it to zero, and after the third decline CheckDependencies
        /// stops asking.
        /// </summary>
        private static int CheckDependenciesCanceld;

        /// <summary>
        /// Order matters: the views must be added before InitAreaNavigation and the SelectAction
        /// lambdas index Areas, and every binding source must have a SelectAction before the check
        /// that throws.
        /// </summary>
        public ProjectForm(ProjectViewManager viewManager)
        {
            InitializeComponent();
            var konv = new KeysConverter();
            // KeysConverter renders Ctrl+OemMinus as text containing "OemMinus"; replacing it
            // makes the menu show Ctrl+- (and Ctrl+Shift+- for forward).
            miNavigateBackward.ShortcutKeyDisplayString = konv.ConvertToString(null, System.Globalization.CultureInfo.CurrentCulture, miNavigateBackward.ShortcutKeys).Replace("OemMinus", "-");
            miNavigateForward.ShortcutKeyDisplayString = konv.ConvertToString(null, System.Globalization.CultureInfo.CurrentCulture, miNavigateForward.ShortcutKeys).Replace("OemMinus", "-");
            viewManagerField = viewManager;
            viewManager.CommandExecuting = CanExecuteCommand;
            viewManager.ViewStateCollect += viewManager_ViewStateCollect;
            viewManager.ViewStateRestore += viewManager_ViewStateRestore;
            viewManager.AssembliesLoad += viewManager_AssembliesLoad;
            ViewManager.ShowLoadedAssembliesCore += viewManager_ShowLoadedAssembliesCore;
            ViewManager.ShowLoadedAssembliesDataSet += viewManager_ShowLoadedAssembliesDataSet;
            ViewManager.ShowLoadedAssembliesForms += viewManager_ShowLoadedAssembliesForms;
            ViewManager.ShowLoadedAssembliesWpf += viewManager_ShowLoadedAssembliesWpf;
            // Binds the window caption to the Value of the Name cell in the first row of the
            // "DataSet" table, so renaming the project retitles the form.
            DataBindings.Add("Text", ViewManager.DataSet.Tables["DataSet"].Rows[0]["Name"], "Value");
            // Each AddControl call docks a view into its panel and registers its Area; the key
            // given here is what focus events and Goto later resolve.
            AddControl(tpDataSet, new DataSetFormView(ViewManager), AreaKey.Project);

            AddControl(scTables.Panel1, new TableTableView(ViewManager), AreaKey.Tables);
            AddControl(tpTable, new TableFormView(ViewManager), AreaKey.TableProperties);
            AddControl(scColumns.Panel1, new ColumnTableView(ViewManager), AreaKey.Columns);
            AddControl(tpColumn, new ColumnFormView(ViewManager), AreaKey.ColumnProperties);
            AddControl(scParameters.Panel1, new ParameterTableView(ViewManager), AreaKey.Parameters);
            AddControl(scParameters.Panel2, new ParameterFormView(ViewManager), AreaKey.ParameterProperties);

            AddControl(scRelations.Panel1, new RelationTableView(ViewManager), AreaKey.Relations);
            AddControl(tpRelation, new RelationFormView(ViewManager), AreaKey.RelationProperties);
            AddControl(tpRelationColumns, new RelationColumnTableView(ViewManager), AreaKey.RelationColumns);

            AddControl(scValidators.Panel1, new ValidatorTableView(viewManager), AreaKey.Validators);
            AddControl(tpValidator, new ValidatorFormView(viewManager), AreaKey.ValidatorProperties);
            AddControl(scValidatorParameters.Panel1, new ValidatorParameterTableView(viewManager), AreaKey.ValidatorParameters);
            AddControl(scValidatorParameters.Panel2, new ValidatorParameterFormView(viewManager), AreaKey.ValidatorParametersProperties);

            AddControl(scMain.Panel2, new ValidationResultTableView(viewManager), AreaKey.ValidationResult);

            // Behavior views come in item/property pairs that all share scBehaviors' two panels
            // and start hidden; ShowBehavior makes exactly one pair visible at a time.
            AddBehaviorControl(scBehaviors.Panel1, new DataSetBehaviorTableView(viewManager), AreaKey.DataSetBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new DataSetBehaviorPropertyView(viewManager), AreaKey.DataSetBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new TableBehaviorTableView(viewManager), AreaKey.TableBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new TableBehaviorPropertyView(viewManager), AreaKey.TableBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new ColumnBehaviorTableView(viewManager), AreaKey.ColumnBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new ColumnBehaviorPropertyView(viewManager), AreaKey.ColumnBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new ValidatorBehaviorTableView(viewManager), AreaKey.ValidatorBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new ValidatorBehaviorPropertyView(viewManager), AreaKey.ValidatorBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new ParameterBehaviorTableView(viewManager), AreaKey.ParameterBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new ParameterBehaviorPropertyView(viewManager), AreaKey.ParameterBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new ValidatorParameterBehaviorTableView(viewManager), AreaKey.ValidatorParameterBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new ValidatorParameterBehaviorPropertyView(viewManager), AreaKey.ValidatorParameterBehaviorProperties);

            AddBehaviorControl(scBehaviors.Panel1, new RelationBehaviorTableView(viewManager), AreaKey.RelationBehavior);
            AddBehaviorControl(scBehaviors.Panel2, new RelationBehaviorPropertyView(viewManager), AreaKey.RelationBehaviorProperties);


            InitAreaNavigation();

            InitCommandManager();
            // A selection made through a binding source activates the area whose list shows that
            // source, which brings its tab pages to the front.
            ViewManager.DataSetBindingSource.SelectAction = () => Areas[AreaKey.Project].Activate();
            ViewManager.TableBindingSource.SelectAction = () => Areas[AreaKey.Tables].Activate();
            ViewManager.ColumnBindingSource.SelectAction = () => Areas[AreaKey.Columns].Activate();
            ViewManager.ParameterBindingSource.SelectAction = () => Areas[AreaKey.Parameters].Activate();
            ViewManager.ValidatorBindingSource.SelectAction = () => Areas[AreaKey.Validators].Activate();
            ViewManager.ValidatorParameterBindingSource.SelectAction = () => Areas[AreaKey.ValidatorParameters].Activate();
            ViewManager.RelationBindingSource.SelectAction = () => Areas[AreaKey.Relations].Activate();
            ViewManager.RelationColumnBindingSource.SelectAction = () => Areas[AreaKey.RelationColumns].Activate();

            ViewManager.ColumnBehaviorBindingSource.SelectAction = () => Areas[AreaKey.ColumnBehavior].Activate();
            ViewManager.ColumnBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.ColumnBehaviorProperties].Activate();

            ViewManager.DataSetBehaviorBindingSource.SelectAction = () => Areas[AreaKey.DataSetBehavior].Activate();
            ViewManager.DataSetBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.DataSetBehaviorProperties].Activate();
            ViewManager.TableBehaviorBindingSource.SelectAction = () => Areas[AreaKey.TableBehavior].Activate();
            ViewManager.TableBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.TableBehaviorProperties].Activate();
            ViewManager.RelationBehaviorBindingSource.SelectAction = () => Areas[AreaKey.RelationBehavior].Activate();
            ViewManager.RelationBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.RelationBehaviorProperties].Activate();
            ViewManager.ValidatorBehaviorBindingSource.SelectAction = () => Areas[AreaKey.ValidatorBehavior].Activate();
            ViewManager.ValidatorBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.ValidatorBehaviorProperties].Activate();
            ViewManager.ParameterBehaviorBindingSource.SelectAction = () => Areas[AreaKey.ParameterBehavior].Activate();
            ViewManager.ParameterBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.ParameterBehaviorProperties].Activate();
            ViewManager.ValidatorParameterBehaviorBindingSource.SelectAction = () => Areas[AreaKey.ValidatorParameterBehavior].Activate();
            ViewManager.ValidatorParameterBehaviorPropertyBindingSource.SelectAction = () => Areas[AreaKey.ValidatorParameterBehaviorProperties].Activate();

            // Fails construction when any binding source has no SelectAction, so a binding source
            // added to the view manager needs a matching assignment above; a source that is not a
            // ProjectBindingSourceBase fails the cast.
            if (ViewManager.BindingSources.Any(h => ((ProjectBindingSourceBase)h).SelectAction == null))
                throw new Exception();

            // One handler serves all five tab controls; it resolves which behavior pair to show
            // from the sender's selected page.
            tcMain.SelectedIndexChanged += TabControlSelectedIndexChanged;
            tcTable.SelectedIndexChanged += TabControlSelectedIndexChanged;
            tcRelation.SelectedIndexChanged += TabControlSelectedIndexChanged;
            tcValidator.SelectedIndexChanged += TabControlSelectedIndexChanged;
            tcColumn.SelectedIndexChanged += TabControlSelectedIndexChanged;
            // The Project tab is selected first, so its behavior pair is shown before any tab
            // event fires; until then no behavior view is visible.
            ShowBehavior(ViewManager.DataSetBehaviorBindingSource);
            TabChanged();
            // The view state collected by TabChanged is cleared here, so navigation history starts
            // empty once the form is built.
            viewManager.ClearNavigationHistory();
            viewManager.BrowseType += viewManager_BrowseType;
            viewManager.BrowseColumnDependencies += viewManager_BrowseColumnDependencies;
            viewManager.BrowseValidatorDependencies += viewManager_BrowseValidatorDependencies;
            viewManager.ProjectDataSet.AllCodeGenerated += ProjectDataSet_AllCodeGenerated;
            // Accepting changes after tracking is enabled marks the loaded rows unchanged, so
            // HasChanges in OnClosing reflects only later edits.
            ViewManager.DataSet.EnableChangeTracking();
            ViewManager.ProjectDataSet.AcceptChanges();
            viewManager.BrowseAccessPath += viewManager_BrowseAccessPath;
            // The Tables and Relations tabs are enabled or disabled by bound properties of the
            // data set table view rather than set in code.
            tpTables.DataBindings.Add("Enabled", viewManager.DataSetTableView, "EnableTableTab");
            tpRelations.DataBindings.Add("Enabled", viewManager.DataSetTableView, "EnableRelationTab");
            viewManager.EditSummary += viewManager_EditSummary;
            viewManager.EditNamespaceImports += ViewManagerOnEditNamespaceImports;
            viewManager.SchemaImport += viewManager_SchemaImport;
        }

        private void viewManager_SchemaImport(object sender, EventArgs e)
        {
            using (var dlg = new SchemaImportDialog(viewManagerField))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the cell's text in the summary editor and writes the edited text back only on OK;
        /// cancelling leaves the cell untouched.
        /// </summary>
        private void viewManager_EditSummary(object sender, EventArgs<BcfCell> e)
        {
            using (var dlg = new SummaryEditor())
            {
                dlg.Comment = (string)e.Item.Value;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    e.Item.Value = dlg.Comment;
                }
            }
        }


        /// <summary>
        /// Each of the four loaded-assembly handlers reads one loader result from the first data
        /// set row; First throws when the table has no rows.
        /// </summary>
        private void viewManager_ShowLoadedAssembliesCore(object sender, EventArgs e)
        {
            var dataSetRow = viewManagerField.ProjectDataSet.DataSetTable.First();
            var lr = dataSetRow.CoreLoaderResult;
            var text = "Loaded Assemblies (DataSetSetup Project)";
            ShowLoadedAssemblies(lr, text);
        }

        private void viewManager_ShowLoadedAssembliesDataSet(object sender, EventArgs e)
        {
            var dataSetRow = viewManagerField.ProjectDataSet.DataSetTable.First();
            var lr = dataSetRow.DataSetLoaderResult;
            var text = "Loaded Assemblies (DataSet Project)";
            ShowLoadedAssemblies(lr, text);
        }

        private void viewManager_ShowLoadedAssembliesForms(object sender, EventArgs e)
        {
            var dataSetRow = viewManagerField.ProjectDataSet.DataSetTable.First();
            var lr = dataSetRow.FormsLoaderResult;
            var text = "Loaded Assemblies (Forms ViewManager Project)";
            ShowLoadedAssemblies(lr, text);
        }

        private void viewManager_ShowLoadedAssembliesWpf(object sender, EventArgs e)
        {
            var dataSetRow = viewManagerField.ProjectDataSet.DataSetTable.First();
            var lr = dataSetRow.WpfLoaderResult;
            var text = "Loaded Assemblies (Wpf ViewManager Project)";
            ShowLoadedAssemblies(lr, text);
        }

        /// <summary>
        /// A null loader result means that project's references were never loaded, so only a "Not
        /// Loaded" box is shown. Otherwise a modeless dialog owned by this form shows the
        /// diagnostics text.
        /// </summary>
        private void ShowLoadedAssemblies(Core.Types.ModuleLoaderResult loaderResult, string text)
        {
            if (loaderResult == null)
            {
                MessageBox.Show("Not Loaded", text);
                return;
            }

            var frm = new RichtextDialog()
            {
                Text = text,
                Content = loaderResult.GetDiagnostics()
            };
            frm.Show(this);
        }

        private void ProjectDataSet_AllCodeGenerated(object sender, GenerateAllCodeEventArgs e)
        {
            using (var dlg = new PostCodeGenerationForm(e))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Cancel is set when the browser is dismissed with Cancel, but Result is copied either
        /// way, so the raiser must check Cancel before using it.
        /// </summary>
        private void viewManager_BrowseType(object sender, Core.TypeBrowserEventArgs e)
        {
            using (TypeBrowserForm f = new TypeBrowserForm(ViewManager, e))
            {
                e.Cancel = f.ShowDialog() == DialogResult.Cancel;
                e.Result = f.Result;
            }
        }

        /// <summary>
        /// Follows the same contract as type browsing: NewPath is copied even on Cancel, and
        /// e.Cancel tells the raiser to ignore it.
        /// </summary>
        private void viewManager_BrowseAccessPath(object sender, Core.AccessPathBrowserEventArgs e)
        {
            using (AccessPathBrowserForm f = new AccessPathBrowserForm(ViewManager, e.ParameterRow))
            {
                e.Cancel = f.ShowDialog() == DialogResult.Cancel;
                e.NewPath = f.AccessPathString;
            }
        }

        private void viewManager_BrowseValidatorDependencies(object sender, EventArgs<ValidatorRow> e)
        {
            using (var dlg = new DependencyTreeForm(e.Item, ViewManager))
            {
                dlg.ShowDialog();
            }
        }

        private void viewManager_BrowseColumnDependencies(object sender, EventArgs<ColumnRow> e)
        {
            using (var dlg = new DependencyTreeForm(e.Item, ViewManager))
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// The behavior pair is swapped even during programmatic navigation. Moving focus into the
        /// page and collecting view state happen only for user changes, so restoring history or
        /// jumping with Goto adds no entries.
        /// </summary>
        private void TabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            var page = ((TabControl)sender).SelectedTab;
            ShowBehavior(page);
            if (!AreaNavigating)
            {
                // Moves focus to the first tab stop inside the newly selected page, searching
                // nested controls and wrapping.
                page.SelectNextControl(page, true, true, true, true);
                TabChanged();
            }
        }

        private void TabChanged()
        {
            if (!AreaNavigating) ViewManager.CollectViewState();
        }

        /// <summary>
        /// Container pages recurse into their inner tab control. For example, tpTables leads to
        /// tcTable.SelectedTab; if that is tpColumns it leads to tcColumn.SelectedTab, and tpColumn
        /// finally maps to the column behavior source. tpRelations matches twice: it first recurses
        /// into tcRelation, whose pages have no mapping, and then shows the relation behavior.
        /// tpRelation, tpRelationColumns and tpValidators' own page have no mapping, so selecting
        /// them leaves the current pair as it is.
        /// </summary>
        private void ShowBehavior(TabPage page)
        {
            if (page == tpTables) ShowBehavior(tcTable.SelectedTab);
            if (page == tpColumns) ShowBehavior(tcColumn.SelectedTab);
            if (page == tpRelations) ShowBehavior(tcRelation.SelectedTab);
            if (page == tpValidators) ShowBehavior(tcValidator.SelectedTab);
            if (page == tpDataSet) ShowBehavior(ViewManager.DataSetBehaviorBindingSource);
            if (page == tpTable) ShowBehavior(ViewManager.TableBehaviorBindingSource);
            if (page == tpColumn) ShowBehavior(ViewManager.ColumnBehaviorBindingSource);
            if (page == tpParameters) ShowBehavior(ViewManager.ParameterBehaviorBindingSource);
            if (page == tpValidator) ShowBehavior(ViewManager.ValidatorBehaviorBindingSource);
            if (page == tpValidatorParameters) ShowBehavior(ViewManager.ValidatorParameterBehaviorBindingSource);
            if (page == tpRelations) ShowBehavior(ViewManager.RelationBehaviorBindingSource);
        }

        /// <summary>
        /// Finds the currently visible item view and the item view bound to the requested source;
        /// First throws unless AddBehaviorControl registered a view for that source. The property
        /// view of a pair is the Panel2 view bound to the first child binding source of the item
        /// view's source. The old pair is validated before hiding so pending cell edits are
        /// committed. On the first call no view is visible and only the new pair is shown.
        /// </summary>
        private void ShowBehavior(ProjectBindingSourceBase bindingSource)
        {
            var oldItemControl = scBehaviors.Panel1.Controls.OfType<ViewBase>().FirstOrDefault(c => c.Visible);
            var newItemControl = scBehaviors.Panel1.Controls.OfType<ViewBase>().First(c => c.BindingSource == bindingSource);

            if (oldItemControl != newItemControl)
            {
                if (oldItemControl != null)
                {
                    oldItemControl.Validate();
                    oldItemControl.Visible = false;
                    var oldBehaviorControl = scBehaviors.Panel2.Controls.OfType<ViewBase>()
                        .FirstOrDefault(c => c.BindingSource == ((BcfBindingSource)oldItemControl.BindingSource).ChildBindingSources.First());
                    if (oldBehaviorControl != null)
                    {
                        oldBehaviorControl.Validate();
                        oldBehaviorControl.Visible = false;
                    }
                }

                var newBehaviorControl = scBehaviors.Panel2.Controls.OfType<ViewBase>()
                    .First(c => c.BindingSource == ((BcfBindingSource)newItemControl.BindingSource).ChildBindingSources.First());
                newItemControl.Visible = true;
                newBehaviorControl.Visible = true;
            }
        }

        /// <summary>
        /// Records the selected tab of each of the five tab controls, outer control first, so a
        /// restore selects the outer page before its inner ones.
        /// </summary>
        private List<object> CreateViewState()
        {
            return new List<object> { tcMain.SelectedTab, tcTable.SelectedTab, tcRelation.SelectedTab, tcValidator.SelectedTab, tcColumn.SelectedTab };
        }

        /// <summary>
        /// Selects each stored page in its parent tab control in stored order and sets ViewChanged
        /// only if at least one selection actually changed.
        /// </summary>
        private void viewManager_ViewStateRestore(object sender, ViewStateEventArgs e)
        {
            foreach (var item in (List<object>)e.ViewState)
            {
                var page = item as TabPage;
                if (page != null)
                {
                    var tc = (TabControl)page.Parent;
                    if (tc.SelectedTab != page)
                    {
                        tc.SelectTab(page);
                        e.ViewChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Appends to the list supplied by the view manager; the cast requires that list to be a
        /// List&lt;object&gt;.
        /// </summary>
        private void viewManager_ViewStateCollect(object sender, ViewStateEventArgs e)
        {
            ((List<object>)e.ViewState).AddRange(CreateViewState());
        }

        /// <summary>
        /// Pages go from outer to inner. For example, SetTabPage(tpTables, tpColumns, tpColumn)
        /// selects Tables in tcMain, then Columns in tcTable, then Column in tcColumn. A null array
        /// does nothing.
        /// </summary>
        private void SetTabPage(params TabPage[] pages)
        {
            if (pages == null) return;
            foreach (var page in pages)
            {
                var tc = (TabControl)page.Parent;
                if (tc.SelectedTab != page) tc.SelectTab(page);
                if (tc.SelectedTab != page) tc.SelectTab(page);
            }
        }

        /// <summary>
        /// The dialog allows several project or assembly files. The chosen names and the
        /// recently-used list are updated only on OK, and any other result cancels the load.
        /// </summary>
        private void viewManager_AssembliesLoad(object sender, AssemblyFileNameEventArgs e)
        {
            FileDialogHelper.InitReferenceDialogDirectories(openTypeAssembly);
            if (openTypeAssembly.ShowDialog() == DialogResult.OK)
            {
                e.FileFullNames = openTypeAssembly.FileNames;
                FileDialogHelper.MaintainReferenceMruList(openTypeAssembly);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Assigned to CommandExecuting; Form.Validate(true) validates the focused control, and a
        /// false result stops the command, so an invalid pending edit blocks save, undo and the
        /// rest.
        /// </summary>
        private bool CanExecuteCommand()
        {
            return Validate(true);
        }

        /// <summary>
        /// The view fills the parent's client area and is anchored on all sides, so it resizes with
        /// the panel. It shares the form's BindingContext, so every view on the same data source
        /// follows the same current row. Both GotFocus and Enter select the area.
        /// </summary>
        private void AddControl(Control parent, ViewBase control, AreaKey areaKey)
        {
            control.Location = Point.Empty;
            control.Size = parent.ClientSize;
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            control.BindingContext = BindingContext;
            control.Tag = areaKey;
            control.GotFocus += (sender, args) => ActivateArea((Control)sender);
            control.Enter += (sender, args) => ActivateArea((Control)sender);
            parent.Controls.Add(control);
            Areas.Add(new Area(areaKey) { Container = parent, Control = control });
        }

        /// <summary>
        /// Reads the AreaKey back from the control's Tag. The selection changes only when the area
        /// differs and no programmatic navigation is running, and the navigator's matching button
        /// is then made active.
        /// </summary>
        private void ActivateArea(Control areaContainer)
        {
            var area = Areas[(AreaKey)areaContainer.Tag];
            if (area != Areas.SelectedArea && !AreaNavigating)
            {
                Areas.SelectedArea = area;
                if (area.NaviButton != null) gotoFormField.ActiveControl = area.NaviButton;
            }
        }

        /// <summary>
        /// Unlike AddControl, the view starts hidden because several behavior views overlap in one
        /// panel, and only Enter selects its area.
        /// </summary>
        private void AddBehaviorControl(Control parent, ViewBase control, AreaKey areaKey)
        {
            control.Location = Point.Empty;
            control.Size = parent.ClientSize;
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            control.BindingContext = BindingContext;
            control.Visible = false;
            control.Tag = areaKey;
            control.Enter += (sender, args) => ActivateArea((Control)sender);
            parent.Controls.Add(control);
            Areas.Add(new Area(areaKey) { Container = parent, Control = control });
        }


        /// <summary>
        /// Exposed for IChildForm; the designer gives these items MergeAction and MergeIndex values
        /// for menu merging.
        /// </summary>
        public MenuStrip MenuStrip => menuStrip1;

        public ToolStrip ToolStrip => toolStrip1;

        /// <summary>
        /// Repeats the prompt until the project has no changes or the user stops. Yes saves and
        /// loops again, so a failed save or a cancelled Save As asks once more. No closes and keeps
        /// the changes unsaved. Cancel, or Yes when CanSave is false, keeps the form open. For
        /// example, file "model.bcf" with an empty project name gives text "model.bcf", two line
        /// breaks, "Save changes?" and caption "DataSet".
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            var formClosingEventArgs = (FormClosingEventArgs)e;
            var canceled = false;
            var fileName = ViewManager.ProjectDataSet.FileName;
            if (!string.IsNullOrEmpty(fileName))
                fileName += Environment.NewLine + Environment.NewLine;
            var caption = ((DataSetBindingSource)ViewManager.DataSetBindingSource).CurrentRow.Name;
            if (string.IsNullOrEmpty(caption))
                caption = "DataSet";

            while (ViewManager.ProjectDataSet.HasChanges && !canceled)
            {
                switch (MessageBox.Show(this, fileName + "Save changes?", caption, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        canceled = true;
                        break;
                    case DialogResult.Yes:
                        if (viewManagerField.CanSave())
                        {
                            Save();
                        }
                        else
                        {
                            e.Cancel = true;
                            canceled = true;
                        }
                        break;
                    case DialogResult.No:
                        canceled = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Walks the control tree depth first and clears each child's bindings before its parent's.
        /// </summary>
        private void RemoveBindings(Control c)
        {
            foreach (Control control in c.Controls)
            {
                RemoveBindings(control);
            }
            c.DataBindings.Clear();
        }

        /// <summary>
        /// Tears down in order: hide, clear history and change tracking, unhook view manager
        /// handlers, let each view unsubscribe, and drop all data bindings. Only after that is the
        /// project data set disposed and the form disposed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Hide();
            ViewManager.ClearNavigationHistory();
            ViewManager.ProjectDataSet.DisableChangeTracking();
            ViewManager.ViewStateCollect -= viewManager_ViewStateCollect;
            ViewManager.ViewStateRestore -= viewManager_ViewStateRestore;
            ViewManager.AssembliesLoad -= viewManager_AssembliesLoad;
            ViewManager.ShowLoadedAssembliesCore -= viewManager_ShowLoadedAssembliesCore;
            ViewManager.ShowLoadedAssembliesDataSet -= viewManager_ShowLoadedAssembliesDataSet;
            ViewManager.ShowLoadedAssembliesForms -= viewManager_ShowLoadedAssembliesForms;
            ViewManager.ShowLoadedAssembliesWpf -= viewManager_ShowLoadedAssembliesWpf;
            foreach (var a in Areas) a.Control.Unsubscribe();
            RemoveBindings(this);
            ViewManager.BrowseType -= viewManager_BrowseType;
            ViewManager.BrowseColumnDependencies -= viewManager_BrowseColumnDependencies;
            ViewManager.BrowseValidatorDependencies -= viewManager_BrowseValidatorDependencies;
            ViewManager.ProjectDataSet.AllCodeGenerated -= ProjectDataSet_AllCodeGenerated;
            ViewManager.BrowseAccessPath -= viewManager_BrowseAccessPath;
            ViewManager.EditSummary -= viewManager_EditSummary;
            ViewManager.CommandExecuting = null;
            ViewManager.ProjectDataSet.Dispose();

            base.OnClosed(e);
            Dispose();
            Controls.Clear();
            Areas.Clear();
            // CompactOnce makes the next blocking full collection also compact the large object
            // heap, and the runtime then resets the mode; GC.Collect triggers that collection.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }

        public ProjectViewManager ViewManager => viewManagerField;

        /// <summary>
        /// Only Save, SaveAs and Close get their actions here; every other command is just attached
        /// to its menu and toolbar items. The undo and redo split buttons go through an adapter
        /// tied to their command. WireUp runs last, after all registrations.
        /// </summary>
        private void InitCommandManager()
        {
            var cm = ViewManager.CommandManager;
            cm.Commands[ProjectCommands.Save].ExecuteAction = Save;
            cm.Commands[ProjectCommands.SaveAs].ExecuteAction = SaveAs;
            cm.Commands[ProjectCommands.Close].ExecuteAction = Close;

            cm.RegisterUiCommand(ProjectCommands.Save, miSave);
            cm.RegisterUiCommand(ProjectCommands.Save, tsbSave);
            cm.RegisterUiCommand(ProjectCommands.SaveAs, miSaveAs);
            cm.RegisterUiCommand(ProjectCommands.Close, miClose);

            cm.RegisterUiCommand(ProjectCommands.Undo, miUndo);
            cm.RegisterUiCommand(ProjectCommands.Redo, miRedo);

            cm.RegisterUiCommand(ProjectCommands.ViewStateBack, tsbNavigateBackward);
            cm.RegisterUiCommand(ProjectCommands.ViewStateForward, tsbNavigateForward);

            cm.RegisterUiCommand(ProjectCommands.ViewStateBack, miNavigateBackward);
            cm.RegisterUiCommand(ProjectCommands.ViewStateForward, miNavigateForward);

            cm.RegisterUiCommand(ProjectCommands.Undo, tssbUndo, new UndoRedoCommandAdapter(tssbUndo, cm.Commands[ProjectCommands.Undo]));
            cm.RegisterUiCommand(ProjectCommands.Redo, tssbRedo, new UndoRedoCommandAdapter(tssbRedo, cm.Commands[ProjectCommands.Redo]));

            cm.RegisterUiCommand(ProjectCommands.GenerateAllCode, tsbGenerateCode);
            cm.RegisterUiCommand(ProjectCommands.GenerateAllCode, miGenerateAll);
            cm.RegisterUiCommand(ProjectCommands.ReloadReferences, tsbReloadAssemblies);
            cm.RegisterUiCommand(ProjectCommands.GenerateTypedDataSet, miGenerateTypedDataSet);
            cm.RegisterUiCommand(ProjectCommands.GenerateDataSetSetup, miGenerateDataSetSetup);
            cm.RegisterUiCommand(ProjectCommands.GeneratePoco, miGeneratePoco);
            cm.RegisterUiCommand(ProjectCommands.GenerateFormsViewManager, miGenerateFormsViewManager);
            cm.RegisterUiCommand(ProjectCommands.GenerateWpfViewManager, miGenerateWpfViewManager);

            cm.RegisterUiCommand(ProjectCommands.BrowseDependency, miBrowseDependencies);
            cm.RegisterUiCommand(ProjectCommands.BrowseDataType, miBrowseDataType);
            cm.RegisterUiCommand(ProjectCommands.BrowseFunction, miBrowseFunction);
            cm.RegisterUiCommand(ProjectCommands.BrowseValidator, miBrowseValidator);
            cm.RegisterUiCommand(ProjectCommands.ImportSchema, miImportSchema);

            cm.RegisterUiCommand(ProjectCommands.ShowLoadedAssembliesCore, miLoadedAssembliesCore);
            cm.RegisterUiCommand(ProjectCommands.ShowLoadedAssembliesDataSet, miLoadedAssembliesDataSet);
            cm.RegisterUiCommand(ProjectCommands.ShowLoadedAssembliesForms, miLoadedAssembliesForms);
            cm.RegisterUiCommand(ProjectCommands.ShowLoadedAssembliesWpf, miLoadedAssembliesWpf);
            cm.RegisterUiCommand(ProjectCommands.ReloadReferences, miReloadReferences);


            cm.WireUp();
        }

        /// <summary>
        /// Starts the dialog in the current file's folder when that folder exists and pre-fills the
        /// file name. The recently-used list is updated before saving, and any exception from
        /// either step is shown and leaves the project unsaved.
        /// </summary>
        internal void SaveAs()
        {
            FileDialogHelper.InitProjectDialogDirectories(saveProjectDialog);
            if (!string.IsNullOrEmpty(ViewManager.ProjectDataSet.FileName))
            {
                var fi = new FileInfo(ViewManager.ProjectDataSet.FileName);
                if (fi.Directory != null && fi.Directory.Exists)
                {
                    saveProjectDialog.InitialDirectory = fi.DirectoryName;
                }
                saveProjectDialog.FileName = fi.Name;
            }
            if (saveProjectDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileDialogHelper.MaintainProjectMruList(saveProjectDialog);
                    ViewManager.SaveAsCommandExecute(saveProjectDialog.FileNames[0]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "save failed");
                }
            }

        }

        /// <summary>
        /// A project that has never been saved has no file name and goes through Save As; errors
        /// are shown rather than thrown, so callers such as OnClosing see only that HasChanges
        /// stays true.
        /// </summary>
        internal void Save()
        {
            if (string.IsNullOrEmpty(ViewManager.ProjectDataSet.FileName))
            {
                SaveAs();
            }
            else
            {
                try
                {
                    ViewManager.SaveCommandExecute();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "save failed");
                }
            }
        }

        /// <summary>
        /// The navigator is modal and changes Areas.SelectedArea itself. Manual start position
        /// after the first show keeps later shows where the form last was. If the area changed, it
        /// is activated with AreaNavigating set so intermediate tab changes record nothing, and
        /// TabChanged then records the jump once.
        /// </summary>
        private void miGoto_Click(object sender, EventArgs e)
        {
            if (gotoFormField == null) gotoFormField = new NavigatorForm(this);
            var oldArea = Areas.SelectedArea;
            gotoFormField.ShowDialog();
            gotoFormField.StartPosition = FormStartPosition.Manual;
            var newArea = Areas.SelectedArea;
            if (oldArea != newArea)
            {
                AreaNavigating = true;
                newArea.Activate();
                AreaNavigating = false;
                TabChanged();
            }
        }

        /// <summary>
        /// Every area gets the tab path that makes its view visible. Property areas on the same
        /// page as their list reuse its path, and behavior areas defer to their owner's properties
        /// area. For example, ColumnBehavior leads to ColumnProperties, which selects tpTables,
        /// tpColumns and tpColumn.
        /// </summary>
        private void InitAreaNavigation()
        {
            Areas[AreaKey.Project].SelectAction = () => SetTabPage(tpDataSet);
            Areas[AreaKey.Tables].SelectAction = () => SetTabPage(tpTables);
            Areas[AreaKey.TableProperties].SelectAction = () => SetTabPage(tpTables, tpTable);
            Areas[AreaKey.Columns].SelectAction = () => SetTabPage(tpTables, tpColumns);
            Areas[AreaKey.ColumnProperties].SelectAction = () => SetTabPage(tpTables, tpColumns, tpColumn);
            Areas[AreaKey.Parameters].SelectAction = () => SetTabPage(tpTables, tpColumns, tpParameters);
            Areas[AreaKey.ParameterProperties].SelectAction = () => SetTabPage(tpTables, tpColumns, tpParameters);

            Areas[AreaKey.Validators].SelectAction = () => SetTabPage(tpTables, tpValidators);
            Areas[AreaKey.ValidatorProperties].SelectAction = () => SetTabPage(tpTables, tpValidators, tpValidator);
            Areas[AreaKey.ValidatorParameters].SelectAction = () => SetTabPage(tpTables, tpValidators, tpValidatorParameters);
            Areas[AreaKey.ValidatorParametersProperties].SelectAction = () => SetTabPage(tpTables, tpValidators, tpValidatorParameters);

            Areas[AreaKey.Relations].SelectAction = () => SetTabPage(tpRelations);
            Areas[AreaKey.RelationProperties].SelectAction = () => SetTabPage(tpRelations, tpRelation);
            Areas[AreaKey.RelationColumns].SelectAction = () => SetTabPage(tpRelations, tpRelationColumns);

            Areas[AreaKey.DataSetBehavior].SelectAction = () => Areas[AreaKey.Project].SelectAction();
            Areas[AreaKey.DataSetBehaviorProperties].SelectAction = () => Areas[AreaKey.Project].SelectAction();

            Areas[AreaKey.TableBehavior].SelectAction = () => Areas[AreaKey.TableProperties].SelectAction();
            Areas[AreaKey.TableBehaviorProperties].SelectAction = () => Areas[AreaKey.TableProperties].SelectAction();

            Areas[AreaKey.ColumnBehavior].SelectAction = () => Areas[AreaKey.ColumnProperties].SelectAction();
            Areas[AreaKey.ColumnBehaviorProperties].SelectAction = () => Areas[AreaKey.ColumnProperties].SelectAction();

            Areas[AreaKey.ParameterBehavior].SelectAction = () => Areas[AreaKey.ParameterProperties].SelectAction();
            Areas[AreaKey.ParameterBehaviorProperties].SelectAction = () => Areas[AreaKey.ParameterProperties].SelectAction();

            Areas[AreaKey.ValidatorBehavior].SelectAction = () => Areas[AreaKey.ValidatorProperties].SelectAction();
            Areas[AreaKey.ValidatorBehaviorProperties].SelectAction = () => Areas[AreaKey.ValidatorProperties].SelectAction();

            Areas[AreaKey.ValidatorParameterBehavior].SelectAction = () => Areas[AreaKey.ValidatorParametersProperties].SelectAction();
            Areas[AreaKey.ValidatorParameterBehaviorProperties].SelectAction = () => Areas[AreaKey.ValidatorParametersProperties].SelectAction();

            Areas[AreaKey.RelationBehavior].SelectAction = () => Areas[AreaKey.RelationProperties].SelectAction();
            Areas[AreaKey.RelationBehaviorProperties].SelectAction = () => Areas[AreaKey.RelationProperties].SelectAction();

        }

        /// <summary>
        /// Collects namespaces from the four contexts, skipping null contexts and removing
        /// duplicate contexts and names, and treats null current namespaces as empty.
        /// </summary>
        private void ViewManagerOnEditNamespaceImports(object sender, EventArgs e)
        {
            var dataSetRow = ((DataSetBindingSource)viewManagerField.DataSetBindingSource).CurrentRow;
            var contexts = new[] {dataSetRow.CoreContext, dataSetRow.DataSetContext, dataSetRow.FormsContext, dataSetRow.WpfContext};
            var namespaces = contexts
                .Where(x => x != null)
                .Distinct()
                .SelectMany(x => x.GetKnownNamespaces())
                .Distinct()
                .ToArray();
            
            using (var dlg = new NamespacesDialog(namespaces, dataSetRow.Namespaces ?? new string[0]))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var newNamespaces = dlg.NewNamespaces;
                    // Compares as sets, ignoring order and duplicates, so reordering {A, B} to {B, A}
                    // leaves the row unchanged and unmodified.
                    if(!new HashSet<string>(dataSetRow.Namespaces ?? new string[0]).SetEquals(new HashSet<string>(newNamespaces)))
                        dataSetRow.Namespaces = newNamespaces;
                }
            }
        }

        /// <summary>
        /// Prompts at most when a watched reference changed and the user has not declined three
        /// times. OK resets the decline count and runs the reload command. Cancel renews every
        /// watcher so the same change is not reported again.
        /// </summary>
        internal void CheckDependencies()
        {
            if (CheckDependenciesCanceld > 2)
            {
                return;
            }

            if (viewManagerField.IsDisposing)
            {
                return;
            }
            try
            {
                var dataSetRow = viewManagerField.ProjectDataSet.DataSetRow;
                // Loaders that never ran are null and skipped; the Where query is enumerated again
                // for both the change test and the renew loop.
                var loaderResults = new[]
                {
                    dataSetRow.CoreLoaderResult, dataSetRow.DataSetLoaderResult, dataSetRow.FormsLoaderResult,
                    dataSetRow.WpfLoaderResult
                }
                .Where(r => r != null);
                var changed = loaderResults.Any(lr => lr.WatchHelper.HasChanged);
                if (changed)
                {
                    var result = MessageBox.Show("References have been updated. Reload?", "Reload?",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.OK)
                    {
                        CheckDependenciesCanceld = 0;
                        viewManagerField.CommandManager.Commands[ProjectCommands.ReloadReferences].Execute();
                    }
                    else
                    {
                        CheckDependenciesCanceld++;
                        foreach (var lr in loaderResults)
                        {
                            lr.WatchHelper.Renew();
                        }
                    }
                }


            }
            catch (Exception)
            {
            }

        }
    }
}
