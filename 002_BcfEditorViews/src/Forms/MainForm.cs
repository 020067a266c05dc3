/*
 * The main window, which builds its own menus and tool bar, with disabled items standing in for
 * the project commands, and wires its own commands through a CommandManager. When the view model's
 * Project changes, it reverts the old ProjectControl's menu merges, restores its placeholders from
 * a snapshot, and disposes the old control. It then builds a control for the new project and
 * merges that control's strips into its own. New, Open and closing the window all first close the
 * current project and stop if it stays open. OfferRestore offers unsaved work from earlier runs,
 * and OnShown starts an update check in the background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Core.UpdateCheck;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using MelbeBex.BusinessModel.UndoSerialization;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// The editor's main window. It hosts the ProjectControl of the open project and merges its
    /// menu and tool bar into its own, whose placeholders (Close, Save, Save As, Undo, Redo,
    /// View, Navigate Backward/Forward) the project's items replace.
    /// </summary>
    public class MainForm : Form
    {
        private const string Caption = "BCF Editor";

        private readonly MainViewModel _viewModel;
        /// <summary>
        /// Maps each MainCommands value to an action and to the menu and tool bar items that
        /// trigger it. WireUp runs once, after all commands and items are registered.
        /// </summary>
        private readonly CommandManager<MainCommands> _commandManager = new CommandManager<MainCommands>();
        private readonly MenuStrip _menuStrip;
        private readonly ToolStrip _toolStrip;
        private readonly Panel _projectPanel;
        private readonly ToolStripMenuItem _miRecentFiles;
        private readonly OpenFileDialog _openProjectDialog;
        private readonly SaveFileDialog _newProjectDialog;
        /// <summary>
        /// File and Edit are the menus whose placeholders the project's items replace.
        /// _ownMenuItems snapshots their original items and is used to rebuild them after a merge
        /// is reverted.
        /// </summary>
        private readonly ToolStripMenuItem[] _ownMenus;
        private readonly ToolStripItem[][] _ownMenuItems;
        private ProjectControl _projectControl;

        public MainForm(MainViewModel viewModel)
        {
            // The static instance is set here and cleared in Dispose only while it still points at
            // this form.
            Instance = this;
            _viewModel = viewModel;

            _openProjectDialog = new OpenFileDialog { Filter = "BCF Project (*.bcf)|*.bcf|All Files (*.*)|*.*", Title = "Open Project" };
            _newProjectDialog = new SaveFileDialog { Filter = "BCF Project (*.bcf)|*.bcf", Title = "New Project", DefaultExt = "bcf" };

            var miNew = new ToolStripMenuItem("&New...", Properties.Resources.Create_16x) { ShortcutKeys = Keys.Control | Keys.N };
            var miOpen = new ToolStripMenuItem("&Open...") { ShortcutKeys = Keys.Control | Keys.O };
            _miRecentFiles = new ToolStripMenuItem("Recent &Files");
            // The "(none)" entry is replaced each time the submenu opens.
            _miRecentFiles.DropDownItems.Add(new ToolStripMenuItem("(none)") { Enabled = false });
            _miRecentFiles.DropDownOpening += RecentFilesDropDownOpening;
            var miExit = new ToolStripMenuItem("E&xit");
            var miFile = new ToolStripMenuItem("&File");
            // Indexes 4, 6 and 7 are the placeholders that the project's Close, Save and Save As
            // replace.
            miFile.DropDownItems.AddRange(new ToolStripItem[]
            {
                miNew, miOpen, _miRecentFiles, new ToolStripSeparator(),
                new ToolStripMenuItem("&Close") { Enabled = false }, new ToolStripSeparator(),
                new ToolStripMenuItem("&Save") { Enabled = false }, new ToolStripMenuItem("Save &As...") { Enabled = false },
                new ToolStripSeparator(), miExit,
            });
            var miEdit = new ToolStripMenuItem("&Edit");
            // A separator followed by disabled Undo and Redo placeholders for the project's items
            // to replace.
            miEdit.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripSeparator(), new ToolStripMenuItem("Undo") { Enabled = false }, new ToolStripMenuItem("Redo") { Enabled = false },
            });
            // View starts disabled and has no items until a project's menu is merged in.
            var miView = new ToolStripMenuItem("&View") { Enabled = false };
            var miHelp = new ToolStripMenuItem("&Help");
            var miHelpContents = new ToolStripMenuItem("&Help") { ShortcutKeys = Keys.F1 };
            var miFeedback = new ToolStripMenuItem("&Feedback...");
            var miLicense = new ToolStripMenuItem("&License...");
            var miAbout = new ToolStripMenuItem("&About...");
            miHelp.DropDownItems.AddRange(new ToolStripItem[] { miHelpContents, miFeedback, new ToolStripSeparator(), miLicense, miAbout });
            _menuStrip = new MenuStrip();
            _menuStrip.Items.AddRange(new ToolStripItem[] { miFile, miEdit, miView, miHelp });
            _ownMenus = new[] { miFile, miEdit };
            // The snapshot is taken before any merge has happened, so it holds exactly the items
            // built above.
            _ownMenuItems = _ownMenus.Select(m => m.DropDownItems.Cast<ToolStripItem>().ToArray()).ToArray();

            var tsbNew = new ToolStripButton("New", Properties.Resources.Create_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image };
            _toolStrip = new ToolStrip();
            // Only New is live; the disabled buttons are the placeholders named in the class
            // summary.
            _toolStrip.Items.AddRange(new ToolStripItem[]
            {
                tsbNew, new ToolStripSeparator(),
                new ToolStripButton("Navigate Backward", Properties.Resources.Backward_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false },
                new ToolStripButton("Navigate Forward", Properties.Resources.Forward_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false },
                new ToolStripButton("Save", Properties.Resources.Save_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false },
                new ToolStripSeparator(),
                new ToolStripButton("Undo", Properties.Resources.Undo_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false },
                new ToolStripButton("Redo", Properties.Resources.Redo_16x) { DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false },
            });

            _projectPanel = new Panel { Dock = DockStyle.Fill };
            // The filling panel is added first and the menu strip last, so the menu docks at the
            // very top with the tool bar below it.
            Controls.Add(_projectPanel);
            Controls.Add(_toolStrip);
            Controls.Add(_menuStrip);
            MainMenuStrip = _menuStrip;
            Text = Caption;
            ClientSize = new Size(1280, 800);
            StartPosition = FormStartPosition.CenterScreen;

            _commandManager.AddCommand(MainCommands.New, new Command(New));
            _commandManager.AddCommand(MainCommands.Open, new Command(Open));
            _commandManager.AddCommand(MainCommands.Exit, new Command(Close));
            _commandManager.AddCommand(MainCommands.Help, new Command(ShowHelp));
            _commandManager.AddCommand(MainCommands.About, new Command(ShowAbout));
            _commandManager.AddCommand(MainCommands.AboutLicense, new Command(ShowLicense));
            _commandManager.AddCommand(MainCommands.Feedback, new Command(ShowFeedback));
            _commandManager.RegisterUiCommand(MainCommands.New, miNew, tsbNew);
            _commandManager.RegisterUiCommand(MainCommands.Open, miOpen);
            _commandManager.RegisterUiCommand(MainCommands.Exit, miExit);
            _commandManager.RegisterUiCommand(MainCommands.Help, miHelpContents);
            _commandManager.RegisterUiCommand(MainCommands.About, miAbout);
            _commandManager.RegisterUiCommand(MainCommands.AboutLicense, miLicense);
            _commandManager.RegisterUiCommand(MainCommands.Feedback, miFeedback);
            // WireUp comes after every RegisterUiCommand call.
            _commandManager.WireUp();

            // Both handlers are removed again in Dispose.
            _viewModel.PropertyChanged += ViewModelPropertyChanged;
            _viewModel.IrreversibleUpdateRequired += ViewModelIrreversibleUpdateRequired;
        }

        /// <summary>
        /// The main window of the running editor.
        /// </summary>
        public static MainForm Instance { get; private set; }

        #region Project

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property change is ignored.
            if (e.PropertyName != nameof(MainViewModel.Project))
                return;
            // The old control is torn down completely before a new one is built, and both merges
            // are reverted while the old strips still exist.
            if (_projectControl != null)
            {
                ToolStripManager.RevertMerge(_toolStrip, _projectControl.ToolStrip);
                ToolStripManager.RevertMerge(_menuStrip, _projectControl.MenuStrip);
                // Mono's RevertMerge does not put back the placeholders that the project's items
                // replaced (Close, Save, Save As, Undo, Redo), so the next merge would find none.
                for (var i = 0; i < _ownMenus.Length; i++)
                {
                    // Rebuilding from the snapshot puts back the placeholders so the next Merge
                    // can find and replace them again.
                    _ownMenus[i].DropDownItems.Clear();
                    _ownMenus[i].DropDownItems.AddRange(_ownMenuItems[i]);
                }
                _projectPanel.Controls.Remove(_projectControl);
                // The handler is removed before Dispose so the disposed control cannot change the
                // caption.
                _projectControl.TextChanged -= ProjectControlTextChanged;
                _projectControl.Dispose();
                _projectControl = null;
                Text = Caption;
            }
            if (_viewModel.Project != null)
            {
                _projectControl = new ProjectControl(_viewModel.Project) { Dock = DockStyle.Fill };
                _projectPanel.Controls.Add(_projectControl);
                // After merging, the project's own strips are hidden because their items now
                // appear in the main window's strips.
                ToolStripManager.Merge(_projectControl.MenuStrip, _menuStrip);
                ToolStripManager.Merge(_projectControl.ToolStrip, _toolStrip);
                _projectControl.MenuStrip.Visible = false;
                _projectControl.ToolStrip.Visible = false;
                _projectControl.TextChanged += ProjectControlTextChanged;
                // Calling the handler once sets the caption at once, without waiting for a text
                // change.
                ProjectControlTextChanged(_projectControl, EventArgs.Empty);
            }
        }

        private void ProjectControlTextChanged(object sender, EventArgs e)
        {
            // For example, a project control text of "Demo" gives "Demo - BCF Editor"; a null or
            // empty text gives just the caption.
            Text = string.IsNullOrEmpty(_projectControl?.Text) ? Caption : _projectControl.Text + " - " + Caption;
        }

        /// <summary>
        /// Only Yes lets an older file be upgraded.
        /// </summary>
        private void ViewModelIrreversibleUpdateRequired(object sender, CancelEventArgs e)
        {
            // Any answer other than Yes sets Cancel.
            e.Cancel = MessageBox.Show(this,
                "This file was written by an older version of the BCF Editor. It will be upgraded, and once saved it cannot be opened by the older version any more. Continue?",
                Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
        }

        /// <summary>
        /// Closes the open project first; false when the user keeps it open.
        /// </summary>
        public bool CloseProject()
        {
            // Success is judged by whether the view model's Project is null afterwards, not by any
            // return value, so a project that stays open yields false.
            _viewModel.Project?.CloseProject();
            return _viewModel.Project == null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The project is closed only when no earlier handler has already cancelled, and the
            // window stays open while the project does.
            if (!e.Cancel && !CloseProject())
                e.Cancel = true;
        }

        private void New()
        {
            // Two dialogs run in turn: the file first, then the name, which defaults to the file
            // name without its extension. Cancelling either one aborts.
            FileDialogHelper.InitProjectDialogDirectories(_newProjectDialog);
            if (_newProjectDialog.ShowDialog(this) != DialogResult.OK)
                return;
            var fileName = _newProjectDialog.FileName;
            using (var dlg = new NewProjectDialog(Path.GetFileNameWithoutExtension(fileName)))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                New(fileName, dlg.ProjectName, dlg.ProjectNamespace);
            }
        }

        /// <summary>
        /// Creates, saves and shows a new project.
        /// </summary>
        public void New(string fileName, string name, string ns)
        {
            // If the current project stays open, nothing is created.
            if (!CloseProject())
                return;
            try
            {
                // The recent list is updated only when creation succeeds, because an exception
                // skips the next line.
                _viewModel.NewCommandExecute(fileName, name, ns);
                MruItems.Instance.AddProjectPath(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "New project failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Open()
        {
            FileDialogHelper.InitProjectDialogDirectories(_openProjectDialog);
            if (_openProjectDialog.ShowDialog(this) == DialogResult.OK)
                Open(_openProjectDialog.FileName);
        }

        /// <summary>
        /// Opens a project file; a file that is too new, a refused upgrade and unreadable files
        /// are reported and leave no project open.
        /// </summary>
        public void Open(string path)
        {
            if (!CloseProject())
                return;
            try
            {
                // The path is added to the recent list only after a successful open.
                // FileUpgradeCanceledException is swallowed without a message, while every other
                // exception is shown.
                _viewModel.OpenCommandExecute(path);
                MruItems.Instance.AddProjectPath(path);
            }
            catch (FileUpgradeCanceledException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Open failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RecentFilesDropDownOpening(object sender, EventArgs e)
        {
            // The submenu is rebuilt on every opening, listing files in the reverse of their
            // stored order. Each item opens its own path.
            _miRecentFiles.DropDownItems.Clear();
            foreach (var file in MruItems.Instance.ProjectFileList.AsEnumerable().Reverse())
            {
                var path = file;
                _miRecentFiles.DropDownItems.Add(path, null, (s, ea) => Open(path));
            }
            // An empty list gets the disabled "(none)" entry back.
            if (_miRecentFiles.DropDownItems.Count == 0)
                _miRecentFiles.DropDownItems.Add(new ToolStripMenuItem("(none)") { Enabled = false });
        }

        /// <summary>
        /// Offers to restore the work of an earlier run that ended without saving, from the undo
        /// session files it left; the first one accepted is restored.
        /// </summary>
        public void OfferRestore()
        {
            // Each valid index file in the local application data folder is paired with its data
            // file and its add file.
            foreach (var index in FileHelper.GetValidIndexFiles(ProjectDataSet.GetLocalAppDataDirectory()).ToArray())
            {
                var data = FileHelper.GetDatFileInfo(index);
                var add = FileHelper.GetAddFileInfo(index);
                int transactionIndex;
                string projectFile;
                try
                {
                    // A separate data set is created only to read the most recent transaction
                    // index, and it is disposed afterwards.
                    var dataSet = MainViewModel.CreateProjectDataSet();
                    using (var indexStream = index.OpenRead())
                    using (var dataStream = data.OpenRead())
                    {
                        transactionIndex = FileUndoHelper.GetMostRecentTransactionIndex(indexStream, dataStream, dataSet);
                    }
                    dataSet.Dispose();
                    // The add file's text is shown to the user as the project the work belongs to.
                    projectFile = File.ReadAllText(add.FullName);
                }
                catch
                {
                    // Any failure while reading a set skips it without a message.
                    continue;
                }
                // A No answer moves on to the next set. The first Yes restores that set and ends
                // the loop, even if the restore fails, so later sets are not offered.
                if (MessageBox.Show(this, $"Unsaved work of the project{Environment.NewLine}{projectFile}{Environment.NewLine}was left by an earlier run. Restore it?",
                        Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        _viewModel.RestoreCommandExecute(index, data, add, transactionIndex);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Restore failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
            }
        }

        #endregion

        #region Help

        private void ShowHelp()
        {
            MessageBox.Show(this,
                "The project window shows the data set, its tables with their columns, parameters and rules, and the relations." + Environment.NewLine +
                "Ctrl+G opens Goto, F4 the properties of the selected row, F5 reanalyzes the C# projects and F6 generates the code.",
                "Help - " + Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowFeedback()
        {
            MessageBox.Show(this, "Please send your feedback to the makers of the BCF Editor.", "Feedback - " + Caption,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowAbout()
        {
            // The version shown is the one of the assembly that contains License, together with
            // the newest version the update check reported.
            MessageBox.Show(this,
                $"{Caption} {typeof(Core.License).Assembly.GetName().Version}{Environment.NewLine}{Core.License.EffectiveLicense.ToShortString()}" +
                $"{Environment.NewLine}Newest version: {UpdateCheckUtil.MaxVersion}",
                "About " + Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowLicense()
        {
            // The dialog is disposed when it closes.
            using (var dlg = new LicenseDialog())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks the update server whether a newer editor exists; null when it cannot be reached.
        /// </summary>
        public static bool? CheckForUpdate()
        {
            // Any exception, such as an unreachable server, becomes null rather than an error.
            try
            {
                return UpdateCheckUtil.IsUpdateAvailable();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The update check runs once, in the background, after the window is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The check and its continuation run off the UI thread, so the message is sent through
            // BeginInvoke. Only a true result shows anything, and only while the form is not
            // disposed.
            Task.Run(() => CheckForUpdate()).ContinueWith(t =>
            {
                if (t.Result == true && !IsDisposed)
                {
                    BeginInvoke(new Action(() => MessageBox.Show(this,
                        $"A newer version of the {Caption} is available: {UpdateCheckUtil.MaxVersion}" +
                        (UpdateCheckUtil.MaxVersionUsingCurrentLicense != null ? $"{Environment.NewLine}Newest version for your license: {UpdateCheckUtil.MaxVersionUsingCurrentLicense}" : string.Empty),
                        Caption, MessageBoxButtons.OK, MessageBoxIcon.Information)));
                }
            });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing keeps the view model from calling into the disposed form.
                _viewModel.PropertyChanged -= ViewModelPropertyChanged;
                _viewModel.IrreversibleUpdateRequired -= ViewModelIrreversibleUpdateRequired;
                _commandManager.Dispose();
                if (Instance == this)
                    Instance = null;
            }
            base.Dispose(disposing);
        }
    }
}
