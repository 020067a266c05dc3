/*
 * Hosts the editing surface for one project. The constructor puts a view bound to the shared
 * ProjectViewManager into each tab page or split panel and registers it in Areas under an AreaKey.
 * Further views go into floating PropertyForm windows, one per supported key, held in
 * _propertyForms. Tab selection and area activation run through each Area's SelectAction, and
 * AreaNavigating keeps programmatic switches from being recorded. View state is saved and restored
 * through view manager events: the selected index of each tab control plus one visibility bit per
 * property form. Closing asks about unsaved changes and, unless cancelled, unsubscribes every
 * handler and disposes the views and forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.ViewModels.BindingSources;
using BcfEditor.Views.Controls;
using MelbeBex.BusinessModel;
using EventArgs = System.EventArgs;
using ComponentModel = System.ComponentModel;

namespace BcfEditor.Views.Forms {
    public sealed partial class ProjectControl : UserControl, IChildForm {
        /// <summary>
        /// Supplies the data, binding sources, commands and events that every view and dialog here
        /// uses; assigned once in the constructor.
        /// </summary>
        private readonly ProjectViewManager _viewManager;
        /// <summary>
        /// Keyed by the tab control's Name ("tcMain", "tcTable"). These names are the keys written
        /// into the view state and looked up again on restore, so a renamed control stops
        /// restoring.
        /// </summary>
        private readonly Dictionary<string, TabControl> _tabControls = new Dictionary<string, TabControl>();
        /// <summary>
        /// Holds one Area for every view added by AddControl and every property-form view added by
        /// CreatePropertyForm. Looked up by AreaKey; SelectedArea marks the area the navigator and
        /// ActivateArea treat as current.
        /// </summary>
        internal readonly AreaCollection Areas = new AreaCollection();
        /// <summary>
        /// True only while ActivateSelectedArea runs. It stops the tab-change handler, TabChanged
        /// and ActivateArea from moving focus, recording view state or changing the selected area
        /// during programmatic navigation.
        /// </summary>
        internal bool AreaNavigating;
        /// <summary>
        /// Created once, after area navigation is set up, and reused for every Goto.
        /// </summary>
        private readonly NavigatorForm _gotoForm;
        /// <summary>
        /// The bit at position i of the saved PropForms array belongs to the i-th entry in this
        /// dictionary's enumeration, in both collect and restore. The mapping therefore depends on
        /// the insertion order set by InitPropertyForms; nothing is removed from the dictionary
        /// here.
        /// </summary>
        Dictionary<AreaKey, PropertyForm> _propertyForms = new Dictionary<AreaKey, PropertyForm>();

        public ProjectControl(ProjectViewManager viewManager) {
            InitializeComponent();
            // dieser Code korrigiert die Anzeige des Tastatur-Shortcuts im Menü für [-] & [+]
            var converter = new KeysConverter();
            miNavigateBackward.ShortcutKeyDisplayString =
                converter.ConvertToString(null, CultureInfo.CurrentCulture, miNavigateBackward.ShortcutKeys).Replace("OemMinus", "-");
            miNavigateForward.ShortcutKeyDisplayString =
                converter.ConvertToString(null, CultureInfo.CurrentCulture, miNavigateForward.ShortcutKeys).Replace("OemMinus", "-");
            _viewManager = viewManager;
            // Lets the view manager ask this control to commit and validate pending edits before
            // it runs a command; reset to null when the project closes.
            viewManager.CommandExecuting = CanExecuteCommand;
            viewManager.ViewStateCollect += ViewManager_ViewStateCollect;
            viewManager.ViewStateRestore += ViewManager_ViewStateRestore;
            viewManager.Closing += ViewManager_Closing;
            // Binds the control's Text to the Name member of the data-set binding source, so the
            // caption follows the project name as it is edited.
            DataBindings.Add("Text", ViewManager, ViewManager.DataSetBindingSource.Name + "." + nameof(DataSetRowViewModel.Name));
            // Each call places a view in its panel and registers an Area. The Fault view fills the
            // lower panel of scMain, below the tab pages.
            AddControl(tpDataSet, new DataSetFormView(ViewManager), AreaKey.Project);
            AddControl(scTables.Panel1, new TableTableView(ViewManager), AreaKey.Tables);
            AddControl(scColumns.Panel1, new ColumnTableView(ViewManager), AreaKey.Columns);
            AddControl(scColumns.Panel2, new ParameterTableView(ViewManager), AreaKey.Parameters);
            AddControl(scRelations.Panel1, new RelationTableView(ViewManager), AreaKey.Relations);
            AddControl(scRelations.Panel2, new RelationColumnTableView(ViewManager), AreaKey.RelationColumns);
            AddControl(scRules.Panel1, new RuleTableView(viewManager), AreaKey.Rules);
            AddControl(scRules.Panel2, new RuleParameterTableView(viewManager), AreaKey.RuleParameters);
            AddControl(scMain.Panel2, new FaultTableView(viewManager), AreaKey.Fault);
            
            // Must run before InitAreaNavigation, because CreatePropertyForm registers the
            // TableForm, ColumnForm, RuleForm, RelationForm, OptionsProperty and TypeInfo areas
            // that InitAreaNavigation assigns SelectActions to.
            InitPropertyForms();
            // The lambdas look Areas up when a binding source requests selection, so selecting a
            // row from code brings the matching grid or property form forward.
            ViewManager.DataSetBindingSource.SelectAction = () => { Areas[AreaKey.Project].Activate(); };
            ViewManager.TableBindingSource.SelectAction = () => { Areas[AreaKey.Tables].Activate(); };
            ViewManager.ColumnBindingSource.SelectAction = () => { Areas[AreaKey.Columns].Activate(); };
            ViewManager.ParameterBindingSource.SelectAction = () => { Areas[AreaKey.Parameters].Activate(); };
            ViewManager.RuleBindingSource.SelectAction = () => { Areas[AreaKey.Rules].Activate(); };
            ViewManager.RuleParameterBindingSource.SelectAction = () => { Areas[AreaKey.RuleParameters].Activate(); };
            ViewManager.RelationBindingSource.SelectAction = () => { Areas[AreaKey.Relations].Activate(); };
            ViewManager.RelationColumnBindingSource.SelectAction = () => { Areas[AreaKey.RelationColumns].Activate(); };
            ViewManager.ColumnOptionsPropertyBindingSource.SelectAction = () => { Areas[AreaKey.ColumnOptionsProperty].Activate(); };
            ViewManager.ColumnOptionBindingSource.SelectAction = () => { Areas[AreaKey.ColumnForm].Activate(); };
            ViewManager.TableOptionsPropertyBindingSource.SelectAction = () => { Areas[AreaKey.TableOptionsProperty].Activate(); };
            ViewManager.TableOptionBindingSource.SelectAction = () => { Areas[AreaKey.TableForm].Activate(); };
            ViewManager.TypeInfoBindingSource.SelectAction = () => { Areas[AreaKey.TypeInfo].Activate(); };
            ViewManager.RuleOptionsPropertyBindingSource.SelectAction = () => { Areas[AreaKey.RuleOptionsProperty].Activate(); };
            ViewManager.RelationOptionsPropertyBindingSource.SelectAction = () => { Areas[AreaKey.RelationOptionsProperty].Activate(); };

            // Both tab controls share one handler, which records view state after a manual tab
            // switch.
            tcMain.SelectedIndexChanged += TabControlSelectedIndexChanged;
            tcTable.SelectedIndexChanged += TabControlSelectedIndexChanged;
            CreateControl();
            InitAreaNavigation();
            InitCommandManager();
            InitTabControlDictionary();
            _gotoForm = new NavigatorForm(this);
            // Starts on the Tables area, with the navigator's focus on that area's button, and
            // activates it so its tab page is shown.
            Areas.SelectedArea = Areas[AreaKey.Tables];
            _gotoForm.ActiveControl = Areas.SelectedArea.NaviButton;
            Areas.SelectedArea.Activate();
            // Clears the navigation history after the start-up activation, so the control opens
            // with an empty history.
            viewManager.ClearNavigationHistory();
            viewManager.BrowseColumnDependencies += ViewManager_BrowseColumnDependencies;
            viewManager.BrowseValidatorDependencies += ViewManager_BrowseValidatorDependencies;
            viewManager.DataSet.AllCodeGenerated += ProjectDataSet_AllCodeGenerated;
            ViewManager.DataSet.EnableChangeTracking2();
            viewManager.BrowseAccessPath += ViewManager_BrowseAccessPath;
            viewManager.EditSummary += ViewManager_EditSummary;
            viewManager.EditNamespaceImports += ViewManagerOnEditNamespaceImports;
            viewManager.ShowPropertyForm += ViewManager_ShowPropertyForm;
            viewManager.ShowWorkspaceDiagnostics += ViewManagerShowWorkspaceDiagnostics;
        }

        /// <summary>
        /// Shown modeless and owned by this control, so the diagnostics window can stay open while
        /// editing continues.
        /// </summary>
        private void ViewManagerShowWorkspaceDiagnostics(object sender, EventArgs e) {
            var dialog = new RichtextDialog() {
                Text = "Workspace Diagnostics",
                Content = ViewManager.DataSet.GetWorkspaceDiagnostics()
            };
            dialog.Show(this);
        }

        /// <summary>
        /// Applies the stored UI settings inside a layout suspension, so the layout is recalculated
        /// once when it resumes.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            SuspendLayout();
            UiUtil.ApplySettings(this);
            ResumeLayout();
        }

        /// <summary>
        /// Activates the area registered for the requested key. For property-form keys this is the
        /// floating form's area.
        /// </summary>
        private void ViewManager_ShowPropertyForm(object sender, BcfEditor.Util.EventArgs<AreaKey> e) {
            Areas[e.Item].Activate();
        }

        /// <summary>
        /// The cell's value object is cast to string for the editor and written back only on OK; on
        /// cancel the cell keeps its value.
        /// </summary>
        private void ViewManager_EditSummary(object sender, BcfEditor.Util.EventArgs<BcfCell> e) {
            using (var dlg = new SummaryEditor()) {
                dlg.Comment = (string)e.Item.GetValueObject();
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    e.Item.SetValueObject(dlg.Comment);
                }
            }
        }

        /// <summary>
        /// Shows the result of generating all code in a modal dialog, which is disposed when it
        /// closes.
        /// </summary>
        private void ProjectDataSet_AllCodeGenerated(object sender, GenerateAllCodeEventArgs e) {
            using (var dlg = new PostCodeGenerationForm(e)) {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// NewPath and LinkWithOptions are copied even after a cancelled dialog, so the receiver
        /// must check Cancel before using them.
        /// </summary>
        private void ViewManager_BrowseAccessPath(object sender, AccessPathBrowserEventArgs e) {
            using (var dlg = new AccessPathBrowserForm(ViewManager, e.ParameterRow)) {
                e.Cancel = dlg.ShowDialog(this) == DialogResult.Cancel;
                e.NewPath = dlg.AccessPathString;
                e.LinkWithOptions=dlg.LinkWithOptions;
            }
        }

        /// <summary>
        /// The same dependency tree dialog serves rules here and columns in the handler below.
        /// </summary>
        private void ViewManager_BrowseValidatorDependencies(object sender, BcfEditor.Util.EventArgs<RuleRow> e) {
            using (var dlg = new DependencyTreeForm(e.Item, ViewManager)) {
                dlg.ShowDialog(this);
            }
        }
        
        private void ViewManager_BrowseColumnDependencies(object sender, BcfEditor.Util.EventArgs<ColumnRow> e) {
            using (var dlg = new DependencyTreeForm(e.Item, ViewManager)) {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// After a manual switch, SelectNextControl starting from the page itself moves focus to
        /// the first tab-stop control inside it. That control's Enter event selects the matching
        /// area; the new state is then recorded.
        /// </summary>
        private void TabControlSelectedIndexChanged(object sender, System.EventArgs e) {
            TabPage page = ((TabControl)sender).SelectedTab;
            if (!AreaNavigating) {
                page.SelectNextControl(page, true, true, true, true);
                TabChanged();
            }
        }

        /// <summary>
        /// Skipped during area navigation; ActivateSelectedArea calls it itself afterwards when the
        /// area changed.
        /// </summary>
        private void TabChanged() {
            if (!AreaNavigating) {
                ViewManager.CollectViewState();
            }
        }

        /// <summary>
        /// Only tcMain and tcTable take part in view state; the split containers' layout is not
        /// saved.
        /// </summary>
        private void InitTabControlDictionary() {
            InitTabControl(tcMain);
            InitTabControl(tcTable);
        }

        private void InitTabControl(TabControl tc) {
            _tabControls.Add(tc.Name, tc);
        }

        /// <summary>
        /// Entries whose key is not a registered tab control are ignored. The stored index is
        /// parsed with the invariant culture, matching how it was written. ViewChanged is set only
        /// when a selection actually changes.
        /// </summary>
        void ViewManager_ViewStateRestore(object sender, ViewStateEventArgs e) {
            foreach (KeyValuePair<string, string> kvp in e.ViewState) {
                if (_tabControls.TryGetValue(kvp.Key, out var tc)) {
                    var tabPage = tc.TabPages[int.Parse(kvp.Value, CultureInfo.InvariantCulture)];
                    if (tc.SelectedTab != tabPage) {
                        tc.SelectTab(tabPage);
                        e.ViewChanged = true;
                    }
                }
            }

            // Bit i maps to the i-th property form. Example: the first form in enum order is the
            // one keyed Tables, so a set bit 0 while that form is hidden shows the Table form
            // through ShowPropertyForm(AreaKey.Tables, false).
            for (var i = 0; i < e.PropForms.Length; i++) {
                var propForms = _propertyForms.Values.ToArray();
                if (e.PropForms[i] != propForms[i].Visible) {
                    if (e.PropForms[i]) {
                        var areaKey = _propertyForms.Keys.ToArray()[i];
                        ShowPropertyForm(areaKey, false);
                    } else {
                        // The main window is activated before the form is hidden, so focus stays
                        // in the application's main window.
                        MainForm.Instance.Activate();
                        propForms[i].Hide();
                    }

                    e.ViewChanged = true;
                }
            }
        }

        /// <summary>
        /// Writes each tab control's selected index as an invariant-culture string (tcMain on
        /// Tables gives "tcMain" = "1") and one visibility bit per property form, in dictionary
        /// order.
        /// </summary>
        void ViewManager_ViewStateCollect(object sender, ViewStateEventArgs e) {
            foreach (KeyValuePair<string, TabControl> kvp in _tabControls) {
                e.ViewState[kvp.Key] = kvp.Value.SelectedIndex.ToString(CultureInfo.InvariantCulture);
            }
            e.PropForms = new BitArray(_propertyForms.Select(p => p.Value.Visible).ToArray());
        }

        /// <summary>
        /// Pages are selected in the order given, so the outer page comes first and the inner page
        /// second, as in (tpTables, tpColumns). Each page's Parent must be a TabControl.
        /// </summary>
        void SetTabPage(params TabPage[] pages) {
            if (pages == null) {
                return;
            }

            foreach (var page in pages) {
                var parent = (TabControl)page.Parent;
                if (parent.SelectedTab != page) {
                    parent.SelectTab(page);
                }

                if (parent.SelectedTab != page) {
                    parent.SelectTab(page);
                }
            }
        }

        /// <summary>
        /// Each visible property form is validated first. If validation fails and its active
        /// control is a TextBox, that text box's last edit is undone and validation repeats; a
        /// second failure blocks the command. The same check then runs for this control. Returns
        /// true only when every check passes.
        /// </summary>
        private bool CanExecuteCommand() {
            foreach (var propertyForm in _propertyForms.Values) {
                if (propertyForm.Visible) {
                    if (!propertyForm.Validate(true)) {
                        if (propertyForm.FindActiveControl() is TextBox txtBox) {
                            txtBox.Undo();
                        }
                    }

                    if (!propertyForm.Validate(true)) {
                        return false;
                    }
                }
            }

            if (!Validate(true)) {
                if (this.FindActiveControl() is TextBox txtBox) {
                    txtBox.Undo();
                }

                if (!Validate(true)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sizes the view to the panel's client area and anchors it on all four sides, so it
        /// follows the panel when resized. Sharing this control's BindingContext keeps every view
        /// on the same binding sources at the same current row. The AreaKey in Tag is what
        /// ActivateArea reads back.
        /// </summary>
        private void AddControl(Control parent, ViewBase control, AreaKey areaKey) {
            control.Location = Point.Empty;
            control.Size = parent.ClientSize;
            control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            control.BindingContext = BindingContext;
            control.Tag = areaKey;
            // Both GotFocus and Enter are routed, so the area is selected whether focus arrives at
            // the view itself or at one of its children.
            control.GotFocus += delegate(object sender, EventArgs args) { ActivateArea((Control)sender); };
            control.Enter += delegate(object sender, EventArgs args) { ActivateArea((Control)sender); };
            parent.Controls.Add(control);
            Areas.Add(new Area(areaKey) { Container = parent, Control = control });
        }

        /// <summary>
        /// Does nothing when the area is already selected or during programmatic navigation.
        /// Otherwise it selects the area and, if the area has a navigator button, focuses that
        /// button in the Goto form.
        /// </summary>
        private void ActivateArea(Control areaContainer) {
            Area area = Areas[(AreaKey)areaContainer.Tag];
            if (area != Areas.SelectedArea && AreaNavigating != true) {
                Areas.SelectedArea = area;
                if (area.NaviButton != null) {
                    _gotoForm.ActiveControl = area.NaviButton;
                }
            }
        }

        /// <summary>
        /// The strips are exposed for merging into a host menu; their items carry the MergeAction
        /// and MergeIndex values set in the designer.
        /// </summary>
        public MenuStrip MenuStrip => menuStrip1;

        public ToolStrip ToolStrip => toolStrip1;

        void ViewManager_Closing(object sender, ComponentModel.CancelEventArgs e) {
            // Commits any pending edit first, so HasChanges includes it.
            Validate();
            bool closeForms = false;
            var fileName = ViewManager.DataSet.FileName;
            // A known file name is placed above the question, followed by a blank line. The
            // caption falls back to "DataSet" when the project name is empty.
            if (!string.IsNullOrEmpty(fileName)) {
                fileName += Environment.NewLine + Environment.NewLine;
            }
            var dataSetName = ViewManager.DataSetBindingSource.CurrentRowView.Name;
            if (string.IsNullOrEmpty(dataSetName)) {
                dataSetName = "DataSet";
            }
            // Repeats while changes remain. If the user answers Yes but the save fails or the Save
            // As dialog is cancelled, HasChanges is still true and the question is asked again. No
            // closes without saving. Cancel, or Yes when CanSave is false, cancels the close.
            while (ViewManager.DataSet.HasChanges && !closeForms) {
                switch (MessageBox.Show(this, fileName + "Save changes?", dataSetName,
                    MessageBoxButtons.YesNoCancel)) {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        closeForms = true;
                        break;
                    case DialogResult.Yes:
                        if (_viewManager.CanSave()) {
                            Save();
                        } else {
                            e.Cancel = true;
                            closeForms = true;
                        }

                        break;
                    case DialogResult.No:
                        closeForms = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Teardown runs only for a close that goes ahead: every subscription made in the
            // constructor is removed and the command hook cleared. Bindings are removed, then
            // every area view is unsubscribed and disposed, including the views inside property
            // forms, which are also in Areas. Finally the property forms are closed and disposed.
            if (!e.Cancel) {
                ViewManager.ViewStateCollect -= ViewManager_ViewStateCollect;
                ViewManager.ViewStateRestore -= ViewManager_ViewStateRestore;
                ViewManager.BrowseColumnDependencies -= ViewManager_BrowseColumnDependencies;
                ViewManager.BrowseValidatorDependencies -= ViewManager_BrowseValidatorDependencies;
                ViewManager.DataSet.AllCodeGenerated -= ProjectDataSet_AllCodeGenerated;
                ViewManager.BrowseAccessPath -= ViewManager_BrowseAccessPath;
                ViewManager.EditSummary -= ViewManager_EditSummary;
                ViewManager.EditNamespaceImports -= ViewManagerOnEditNamespaceImports;
                ViewManager.ShowPropertyForm -= ViewManager_ShowPropertyForm;
                ViewManager.ShowWorkspaceDiagnostics -= ViewManagerShowWorkspaceDiagnostics;
                ViewManager.Closing -= ViewManager_Closing;
                ViewManager.CommandExecuting = null;
                RemoveBindings(this);
                foreach (var area in Areas) {
                    area.Control.Unsubscribe();
                    area.Control.Dispose();
                }
                foreach (var propForm in this._propertyForms.Values) {
                    propForm.Close();
                    propForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Depth-first: bindings of child controls are cleared before those of their parent.
        /// </summary>
        private void RemoveBindings(Control c) {
            foreach (var child in c.Controls.Cast<Control>()) {
                RemoveBindings(child);
            }

            c.DataBindings.Clear();
        }

        public ProjectViewManager ViewManager => _viewManager;

        /// <summary>
        /// Save and SaveAs get their execute actions from this control, because they show the save
        /// dialog. The other commands only get UI items registered. Several commands are bound to
        /// both a menu item and a toolbar button. The undo and redo split buttons are bound through
        /// an adapter. WireUp runs after all registrations.
        /// </summary>
        private void InitCommandManager() {
            var cm = ViewManager.CommandManager;
            cm.Commands[ProjectCommands.Save].ExecuteAction = Save;
            cm.Commands[ProjectCommands.SaveAs].ExecuteAction = SaveAs;
            cm.RegisterUiCommand(ProjectCommands.Save, miSave);
            cm.RegisterUiCommand(ProjectCommands.Save, tsbSave);
            cm.RegisterUiCommand(ProjectCommands.SaveAs, miSaveAs);
            cm.RegisterUiCommand(ProjectCommands.Close, miClose);
            cm.RegisterUiCommand(ProjectCommands.Undo, miUndo);
            cm.RegisterUiCommand(ProjectCommands.Redo, miRedo);
            cm.RegisterUiCommand(ProjectCommands.NavigateBackward, tsbNavigateBackward);
            cm.RegisterUiCommand(ProjectCommands.NavigateForward, tsbNavigateForward);
            cm.RegisterUiCommand(ProjectCommands.NavigateBackward, miNavigateBackward);
            cm.RegisterUiCommand(ProjectCommands.NavigateForward, miNavigateForward);
            cm.RegisterUiCommand(ProjectCommands.Undo, tssbUndo, new UndoRedoCommandAdapter(tssbUndo, cm.Commands[ProjectCommands.Undo]));
            cm.RegisterUiCommand(ProjectCommands.Redo, tssbRedo, new UndoRedoCommandAdapter(tssbRedo, cm.Commands[ProjectCommands.Redo]));
            cm.RegisterUiCommand(ProjectCommands.GenerateAllCode, tsbGenerateCode);
            cm.RegisterUiCommand(ProjectCommands.GenerateAllCode, miGenerateAll);
            cm.RegisterUiCommand(ProjectCommands.ReanalyzeAll, tsbReloadAssemblies);
            cm.RegisterUiCommand(ProjectCommands.GenerateTypedDataSetCode, miGenerateTypedDataSet);
            cm.RegisterUiCommand(ProjectCommands.GenerateDataSetSetupCode, miGenerateDataSetSetup);
            cm.RegisterUiCommand(ProjectCommands.GeneratePocoCode, miGeneratePoco);
            cm.RegisterUiCommand(ProjectCommands.GenerateFormsViewManagerCode, miGenerateFormsViewManager);
            cm.RegisterUiCommand(ProjectCommands.GenerateWpfViewManagerCode, miGenerateWpfViewManager);
            cm.RegisterUiCommand(ProjectCommands.ShowColumnDependencyBrowser, miBrowseDependencies);
            cm.RegisterUiCommand(ProjectCommands.ReanalyzeAll, miReloadReferences);
            cm.RegisterUiCommand(ProjectCommands.ShowTypeInfo, miTypeInfo);
            cm.RegisterUiCommand(ProjectCommands.ShowWorkspaceDiagnostics, miWorkspaceDiagnostics);
            cm.WireUp();
        }

        internal void SaveAs() {
            // The helper's default directory is replaced by the current file's folder when that
            // folder exists, and the current file name is filled in.
            FileDialogHelper.InitProjectDialogDirectories(saveProjectDialog);
            if (!string.IsNullOrEmpty(ViewManager.DataSet.FileName)) {
                var file = new FileInfo(ViewManager.DataSet.FileName);
                if (file.Directory != null && file.Directory.Exists) {
                    saveProjectDialog.InitialDirectory = file.DirectoryName;
                }
                saveProjectDialog.FileName = file.Name;
            }
            // Only the first selected file name is used. Any exception during the save is shown in
            // a message box, and the project keeps its unsaved changes.
            if (saveProjectDialog.ShowDialog(this) == DialogResult.OK) {
                try {
                    FileDialogHelper.MaintainProjectMruList(saveProjectDialog);
                    ViewManager.SaveAsCommandExecute(saveProjectDialog.FileNames[0]);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, "save failed");
                }
            }
        }

        internal void Save() {
            // A project that has never been saved has no file name, so Save falls back to the Save
            // As dialog.
            if (string.IsNullOrEmpty(ViewManager.DataSet.FileName)) {
                SaveAs();
                return;
            }
            try {
                ViewManager.SaveCommandExecute();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "save failed");
            }
        }

        public void MiGoto_Click(object sender, System.EventArgs e) {
            // The previous selection is kept so that a cancelled Goto can restore it. Before the
            // dialog opens, the first area whose container has focus within a form that contains
            // focus becomes the selection.
            Area start = Areas.SelectedArea;
            // find the active container
            foreach (Area area in Areas) {
                if (area.Container.Focused) {
                    if (area.Container.FindForm()?.ContainsFocus ?? false) {
                        Areas.SelectedArea = area;
                        break;
                    }
                }
            }
            _gotoForm.ShowDialog(this);
            // View state is recorded only when the navigator ended on a different area than it
            // started from.
            if (!_gotoForm.Canceled) {
                Area end = Areas.SelectedArea;
                ActivateSelectedArea(start != end);
            } else {
                Areas.SelectedArea = start;
            }

            // After the first display the dialog's start position is set to Manual, so later Goto
            // calls open it where it was last placed.
            _gotoForm.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// The flag suppresses the tab and focus handlers while Activate switches tabs; state is
        /// then collected once, if requested.
        /// </summary>
        public void ActivateSelectedArea(bool collectViewState) {
            AreaNavigating = true;
            Areas.SelectedArea.Activate();
            AreaNavigating = false;
            if (collectViewState) {
                TabChanged();
            }
        }

        /// <summary>
        /// Grid keys map to the tab pages that show them. Parameters share a page with Columns,
        /// RuleParameters with Rules, and RelationColumns with Relations, because each pair sits in
        /// the two panels of one split container. Form and option keys first show their grid's
        /// page, then open the floating form. TypeInfo opens its form only.
        /// </summary>
        private void InitAreaNavigation() {
            Areas[AreaKey.Project].SelectAction = delegate { SetTabPage(tpDataSet); };
            Areas[AreaKey.Tables].SelectAction = delegate { SetTabPage(tpTables); };
            Areas[AreaKey.Columns].SelectAction = delegate { SetTabPage(tpTables, tpColumns); };
            Areas[AreaKey.Parameters].SelectAction = delegate { SetTabPage(tpTables, tpColumns); };
            Areas[AreaKey.Rules].SelectAction = delegate { SetTabPage(tpTables, tpRules); };
            Areas[AreaKey.RuleParameters].SelectAction = delegate { SetTabPage(tpTables, tpRules); };
            Areas[AreaKey.Relations].SelectAction = delegate { SetTabPage(tpRelations); };
            Areas[AreaKey.RelationColumns].SelectAction = delegate { SetTabPage(tpRelations); };
            Areas[AreaKey.TableForm].SelectAction = delegate {
                Areas[AreaKey.Tables].SelectAction();
                // The Table form is stored under the grid key Tables, not TableForm, so that key
                // is passed to ShowPropertyForm.
                ShowPropertyForm(AreaKey.Tables, false);
            };
            Areas[AreaKey.ColumnForm].SelectAction = delegate {
                Areas[AreaKey.Columns].SelectAction();
                ShowPropertyForm(AreaKey.Columns, false);
            };
            Areas[AreaKey.RuleForm].SelectAction = delegate {
                Areas[AreaKey.Rules].SelectAction();
                ShowPropertyForm(AreaKey.Rules, false);
            };
            Areas[AreaKey.RelationForm].SelectAction = delegate {
                Areas[AreaKey.Relations].SelectAction();
                ShowPropertyForm(AreaKey.Relations, false);
            };

            Areas[AreaKey.ColumnOptionsProperty].SelectAction = delegate {
                Areas[AreaKey.Columns].SelectAction();
                ShowPropertyForm(AreaKey.ColumnOptionsProperty, false);
            };
            Areas[AreaKey.TableOptionsProperty].SelectAction = delegate {
                Areas[AreaKey.Tables].SelectAction();
                ShowPropertyForm(AreaKey.TableOptionsProperty, false);
            };
            Areas[AreaKey.RuleOptionsProperty].SelectAction = delegate {
                Areas[AreaKey.Rules].SelectAction();
                ShowPropertyForm(AreaKey.RuleOptionsProperty, false);
            };
            Areas[AreaKey.RelationOptionsProperty].SelectAction = delegate {
                Areas[AreaKey.Relations].SelectAction();
                ShowPropertyForm(AreaKey.RelationOptionsProperty, false);
            };
            Areas[AreaKey.TypeInfo].SelectAction = delegate {
                ShowPropertyForm(AreaKey.TypeInfo, false);
            };
        }

        private void ViewManagerOnEditNamespaceImports(object sender, System.EventArgs e) {
            var row = _viewManager.DataSetBindingSource.CurrentRowView;
            // Candidate namespaces come from each non-null context, with duplicate contexts and
            // duplicate namespace names removed. A missing namespace list counts as empty.
            using (var dlg = new NamespacesDialog(new[] { row.CoreContext, row.DataSetContext, row.FormsContext, row.WpfContext }
                .Where(x => x != null).Distinct().SelectMany(x => x.GetAllNamespaces()).Distinct().ToArray(), row.Namespaces ?? new string[0]))
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                var newNamespaces = dlg.NewNamespaces;
                var currentSet = new HashSet<string>(row.Namespaces ?? new string[0]);
                var newSet = new HashSet<string>(newNamespaces);
                // Assigns only when the set of names differs, ignoring order and duplicates.
                // Example: current {A, B} and a dialog result of [B, A] leaves the row untouched.
                if (!currentSet.SetEquals(newSet)) {
                    row.Namespaces = newNamespaces;
                }
            }
        }

        /// <summary>
        /// Iterates every AreaKey value in enum order. Keys without a property form are skipped by
        /// the default branch, and the iteration order also fixes the view-state bit order.
        /// </summary>
        public void InitPropertyForms() {
            foreach (var entry in (AreaKey[])Enum.GetValues(typeof(AreaKey))) {
                InitPropertyForm(entry);
            }
        }

        public void InitPropertyForm(AreaKey key) {
            // An existing entry is left alone, so calling this again for a key does not create a
            // second form or area.
            if (!_propertyForms.TryGetValue(key, out PropertyForm propertyForm)) {
                switch (key) {
                    case AreaKey.Tables:
                        propertyForm = CreatePropertyForm(new TableFormView(ViewManager), "Table", AreaKey.TableForm);
                        break;
                    case AreaKey.Relations:
                        propertyForm = CreatePropertyForm(new RelationFormView(ViewManager), "Relation", AreaKey.RelationForm);
                        break;
                    case AreaKey.Columns:
                        propertyForm = CreatePropertyForm(new ColumnFormView(ViewManager), "Column", AreaKey.ColumnForm);
                        break;
                    case AreaKey.Rules:
                        propertyForm = CreatePropertyForm(new RuleFormView(ViewManager), "Rule", AreaKey.RuleForm);
                        break;
                    case AreaKey.ColumnOptionsProperty:
                        // For Tables, Relations, Columns and Rules the area key passed here is the
                        // form key, not the grid key. The Table property form registers the area
                        // TableForm, and so on; the OptionsProperty and TypeInfo forms register
                        // their own key.
                        propertyForm = CreatePropertyForm(new ColumnOptionsPropertyTableView(ViewManager), "Column Option Properties", AreaKey.ColumnOptionsProperty);
                        break;
                    case AreaKey.TableOptionsProperty:
                        propertyForm = CreatePropertyForm(new TableOptionsPropertyTableView(ViewManager), "Table Option Properties", AreaKey.TableOptionsProperty);
                        break;
                    case AreaKey.TypeInfo:
                        propertyForm = CreatePropertyForm(new TypeInfoTableView(ViewManager), "Type Settings", AreaKey.TypeInfo);
                        break;
                    case AreaKey.RuleOptionsProperty:
                        propertyForm = CreatePropertyForm(new RuleOptionsPropertyTableView(ViewManager), "Rule Option Properties", AreaKey.RuleOptionsProperty);
                        break;
                    case AreaKey.RelationOptionsProperty:
                        propertyForm = CreatePropertyForm(new RelationOptionsPropertyTableView(ViewManager), "Relation Option Properties", AreaKey.RelationOptionsProperty);
                        break;
                    default:
                        return;
                }
                // Forces creation of the form's window handle and controls now, before it is first
                // shown.
                propertyForm.CreateControl();
                _propertyForms[key] = propertyForm;
            }
        }

        /// <summary>
        /// The form shares this control's BindingContext, so its view follows the same current rows
        /// as the grids. Its Area has the form as container, so Goto and ActivateArea can reach it.
        /// Area1 is the view that ShowPropertyForm focuses by default.
        /// </summary>
        private PropertyForm CreatePropertyForm(ViewBase control, string text, AreaKey areaKey) {
            var propertyForm = new PropertyForm(this, control, 0) {
                Text = text,
                BindingContext = BindingContext
            };
            Areas.Add(new Area(areaKey) { Container = propertyForm, Control = control });
            propertyForm.Area1 = control;
            return propertyForm;
        }

        public void ShowPropertyForm(AreaKey key, bool properties) {
            // The key must be a _propertyForms key: the grid key for tables, relations, columns
            // and rules, and the form's own key for the option and TypeInfo forms. Any other key
            // throws.
            if (!_propertyForms.TryGetValue(key, out PropertyForm propertyForm)) {
                throw new ArgumentOutOfRangeException(nameof(key), key, null);
            }
            // An open form is only brought to front. A newly shown form is owned by this control,
            // and its visibility is recorded in view state.
            if (propertyForm.Visible) {
                propertyForm.BringToFront();
            } else {
                propertyForm.Show(this);
                TabChanged();
            }
            propertyForm.Activate();
            // Passing true focuses Area2, the second panel's view assigned by CreateBehaviorForm,
            // instead of Area1.
            if (properties) {
                propertyForm.Area2.Focus();
            } else {
                propertyForm.Area1.Focus();
            }
        }

        /// <summary>
        /// Stacks two views in a horizontal split container inside one floating form, registering
        /// each through AddControl as its own area. Area1 and Area2 are the views just placed in
        /// the upper and lower panels.
        /// </summary>
        private PropertyForm CreateBehaviorForm(ViewBase c1, ViewBase c2, AreaKey areaKey1, AreaKey areaKey2, string text) {
            var splitter = new CollapsibleSplitContainer {
                Orientation = Orientation.Horizontal,
                SplitterWidth = 16,
                Size = new Size(325, 400)
            };
            var form = new PropertyForm(this, splitter, 5) {
                Text = text + " Behavior"
            };
            AddControl(splitter.Panel1, c1, areaKey1);
            AddControl(splitter.Panel2, c2, areaKey2);
            UiUtil.ApplySettings(form);
            form.Area1 = splitter.Panel1.Controls[0];
            form.Area2 = splitter.Panel2.Controls[0];
            return form;
        }

        /// <summary>
        /// Delegates to the view manager. The save prompt and teardown in ViewManager_Closing run
        /// only when the view manager raises Closing.
        /// </summary>
        public void CloseProject() {
            ViewManager.CloseProject();
        }

        protected override void Dispose(bool disposing) {
            // Disposes the designer's component container, when one exists, before the base
            // control is disposed.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
