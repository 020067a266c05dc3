namespace BcfEditor.Views.Forms {
    partial class ProjectControl {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fILEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miClose = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miReloadReferences = new System.Windows.Forms.ToolStripMenuItem();
            this.eDITToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.miTypeInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miNavigateForward = new System.Windows.Forms.ToolStripMenuItem();
            this.miNavigateBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miBrowseDependencies = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.miWorkspaceDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.generatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenerateAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miGenerateDataSetSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenerateTypedDataSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miGeneratePoco = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenerateFormsViewManager = new System.Windows.Forms.ToolStripMenuItem();
            this.miGenerateWpfViewManager = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNavigateBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbNavigateForward = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tssbUndo = new System.Windows.Forms.ToolStripSplitButton();
            this.tssbRedo = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbReloadAssemblies = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGenerateCode = new System.Windows.Forms.ToolStripButton();
            this.openTypeAssembly = new System.Windows.Forms.OpenFileDialog();
            this.saveProjectDialog = new System.Windows.Forms.SaveFileDialog();
            this.scMain = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcMain = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpDataSet = new System.Windows.Forms.TabPage();
            this.tpTables = new System.Windows.Forms.TabPage();
            this.scTables = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcTable = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpColumns = new System.Windows.Forms.TabPage();
            this.scColumns = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tpRules = new System.Windows.Forms.TabPage();
            this.scRules = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tpRelations = new System.Windows.Forms.TabPage();
            this.scRelations = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scTables)).BeginInit();
            this.scTables.Panel2.SuspendLayout();
            this.scTables.SuspendLayout();
            this.tcTable.SuspendLayout();
            this.tpColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scColumns)).BeginInit();
            this.scColumns.SuspendLayout();
            this.tpRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRules)).BeginInit();
            this.scRules.SuspendLayout();
            this.tpRelations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRelations)).BeginInit();
            this.scRelations.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fILEToolStripMenuItem,
            this.eDITToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.generatorToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1363, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fILEToolStripMenuItem
            // 
            this.fILEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miClose,
            this.miSave,
            this.miSaveAs,
            this.toolStripMenuItem3,
            this.miReloadReferences});
            this.fILEToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fILEToolStripMenuItem.Name = "fILEToolStripMenuItem";
            this.fILEToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fILEToolStripMenuItem.Text = "&File";
            // 
            // miClose
            // 
            this.miClose.Enabled = false;
            this.miClose.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miClose.MergeIndex = 4;
            this.miClose.Name = "miClose";
            this.miClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F4)));
            this.miClose.Size = new System.Drawing.Size(208, 22);
            this.miClose.Text = "&Close";
            // 
            // miSave
            // 
            this.miSave.Enabled = false;
            this.miSave.Image = global::BcfEditor.Views.Properties.Resources.Save_16x;
            this.miSave.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miSave.MergeIndex = 6;
            this.miSave.Name = "miSave";
            this.miSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miSave.Size = new System.Drawing.Size(208, 22);
            this.miSave.Text = "&Save";
            // 
            // miSaveAs
            // 
            this.miSaveAs.Enabled = false;
            this.miSaveAs.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miSaveAs.MergeIndex = 7;
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Size = new System.Drawing.Size(208, 22);
            this.miSaveAs.Text = "Save &As...";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(205, 6);
            // 
            // miReloadReferences
            // 
            this.miReloadReferences.Enabled = false;
            this.miReloadReferences.Image = global::BcfEditor.Views.Properties.Resources.Refresh_16x;
            this.miReloadReferences.Name = "miReloadReferences";
            this.miReloadReferences.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miReloadReferences.Size = new System.Drawing.Size(208, 22);
            this.miReloadReferences.Text = "Reanalyze C# Projects";
            // 
            // eDITToolStripMenuItem
            // 
            this.eDITToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUndo,
            this.miRedo,
            this.toolStripMenuItem5,
            this.miTypeInfo});
            this.eDITToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.eDITToolStripMenuItem.MergeIndex = 10;
            this.eDITToolStripMenuItem.Name = "eDITToolStripMenuItem";
            this.eDITToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.eDITToolStripMenuItem.Text = "&Edit";
            // 
            // miUndo
            // 
            this.miUndo.Enabled = false;
            this.miUndo.Image = global::BcfEditor.Views.Properties.Resources.Undo_16x;
            this.miUndo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miUndo.MergeIndex = 1;
            this.miUndo.Name = "miUndo";
            this.miUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.miUndo.Size = new System.Drawing.Size(144, 22);
            this.miUndo.Text = "Undo";
            // 
            // miRedo
            // 
            this.miRedo.Enabled = false;
            this.miRedo.Image = global::BcfEditor.Views.Properties.Resources.Redo_16x;
            this.miRedo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miRedo.MergeIndex = 2;
            this.miRedo.Name = "miRedo";
            this.miRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.miRedo.Size = new System.Drawing.Size(144, 22);
            this.miRedo.Text = "Redo";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(141, 6);
            // 
            // miTypeInfo
            // 
            this.miTypeInfo.Image = global::BcfEditor.Views.Properties.Resources.ClassEdit_16x;
            this.miTypeInfo.Name = "miTypeInfo";
            this.miTypeInfo.Size = new System.Drawing.Size(144, 22);
            this.miTypeInfo.Text = "Type Settings";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNavigateForward,
            this.miNavigateBackward,
            this.toolStripMenuItem4,
            this.miBrowseDependencies,
            this.miGoto,
            this.miWorkspaceDiagnostics});
            this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.viewToolStripMenuItem.MergeIndex = 20;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // miNavigateForward
            // 
            this.miNavigateForward.Enabled = false;
            this.miNavigateForward.Image = global::BcfEditor.Views.Properties.Resources.Forward_16x;
            this.miNavigateForward.Name = "miNavigateForward";
            this.miNavigateForward.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.OemMinus)));
            this.miNavigateForward.Size = new System.Drawing.Size(292, 22);
            this.miNavigateForward.Text = "Navigate Forward";
            // 
            // miNavigateBackward
            // 
            this.miNavigateBackward.Enabled = false;
            this.miNavigateBackward.Image = global::BcfEditor.Views.Properties.Resources.Backward_16x;
            this.miNavigateBackward.Name = "miNavigateBackward";
            this.miNavigateBackward.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
            this.miNavigateBackward.Size = new System.Drawing.Size(292, 22);
            this.miNavigateBackward.Text = "Navigate Backward";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(289, 6);
            // 
            // miBrowseDependencies
            // 
            this.miBrowseDependencies.Enabled = false;
            this.miBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
            this.miBrowseDependencies.Name = "miBrowseDependencies";
            this.miBrowseDependencies.Size = new System.Drawing.Size(292, 22);
            this.miBrowseDependencies.Text = "Browse Dependencies";
            // 
            // miGoto
            // 
            this.miGoto.Name = "miGoto";
            this.miGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.miGoto.Size = new System.Drawing.Size(292, 22);
            this.miGoto.Text = "Goto";
            this.miGoto.Click += new System.EventHandler(this.MiGoto_Click);
            // 
            // miWorkspaceDiagnostics
            // 
            this.miWorkspaceDiagnostics.Name = "miWorkspaceDiagnostics";
            this.miWorkspaceDiagnostics.Size = new System.Drawing.Size(292, 22);
            this.miWorkspaceDiagnostics.Text = "Show Workspace Diagnostics";
            // 
            // generatorToolStripMenuItem
            // 
            this.generatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGenerateAll,
            this.toolStripMenuItem2,
            this.miGenerateDataSetSetup,
            this.miGenerateTypedDataSet,
            this.miGeneratePoco,
            this.miGenerateFormsViewManager,
            this.miGenerateWpfViewManager});
            this.generatorToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.generatorToolStripMenuItem.MergeIndex = 4;
            this.generatorToolStripMenuItem.Name = "generatorToolStripMenuItem";
            this.generatorToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.generatorToolStripMenuItem.Text = "&Generator";
            // 
            // miGenerateAll
            // 
            this.miGenerateAll.Enabled = false;
            this.miGenerateAll.Image = global::BcfEditor.Views.Properties.Resources.Code_16x;
            this.miGenerateAll.Name = "miGenerateAll";
            this.miGenerateAll.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.miGenerateAll.Size = new System.Drawing.Size(232, 22);
            this.miGenerateAll.Text = "Generate All";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(229, 6);
            // 
            // miGenerateDataSetSetup
            // 
            this.miGenerateDataSetSetup.Enabled = false;
            this.miGenerateDataSetSetup.Name = "miGenerateDataSetSetup";
            this.miGenerateDataSetSetup.Size = new System.Drawing.Size(232, 22);
            this.miGenerateDataSetSetup.Text = "Generate Setup";
            // 
            // miGenerateTypedDataSet
            // 
            this.miGenerateTypedDataSet.Enabled = false;
            this.miGenerateTypedDataSet.Name = "miGenerateTypedDataSet";
            this.miGenerateTypedDataSet.Size = new System.Drawing.Size(232, 22);
            this.miGenerateTypedDataSet.Text = "Generate DataSet";
            // 
            // miGeneratePoco
            // 
            this.miGeneratePoco.Enabled = false;
            this.miGeneratePoco.Name = "miGeneratePoco";
            this.miGeneratePoco.Size = new System.Drawing.Size(232, 22);
            this.miGeneratePoco.Text = "Generate IPoco";
            // 
            // miGenerateFormsViewManager
            // 
            this.miGenerateFormsViewManager.Enabled = false;
            this.miGenerateFormsViewManager.Name = "miGenerateFormsViewManager";
            this.miGenerateFormsViewManager.Size = new System.Drawing.Size(232, 22);
            this.miGenerateFormsViewManager.Text = "Generate Forms ViewManager";
            // 
            // miGenerateWpfViewManager
            // 
            this.miGenerateWpfViewManager.Enabled = false;
            this.miGenerateWpfViewManager.Name = "miGenerateWpfViewManager";
            this.miGenerateWpfViewManager.Size = new System.Drawing.Size(232, 22);
            this.miGenerateWpfViewManager.Text = "Generate Wpf ViewManager";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolStripMenuItem1.MergeIndex = 30;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem1.Text = "&Help";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNavigateBackward,
            this.tsbNavigateForward,
            this.tsbSave,
            this.tssbUndo,
            this.tssbRedo,
            this.toolStripSeparator1,
            this.tsbReloadAssemblies,
            this.toolStripSeparator2,
            this.tsbGenerateCode});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(6, 2, 0, 2);
            this.toolStrip1.Size = new System.Drawing.Size(1363, 27);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNavigateBackward
            // 
            this.tsbNavigateBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNavigateBackward.Enabled = false;
            this.tsbNavigateBackward.Image = global::BcfEditor.Views.Properties.Resources.Backward_16x;
            this.tsbNavigateBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNavigateBackward.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.tsbNavigateBackward.MergeIndex = 50;
            this.tsbNavigateBackward.Name = "tsbNavigateBackward";
            this.tsbNavigateBackward.Size = new System.Drawing.Size(23, 20);
            this.tsbNavigateBackward.Text = "Navigate Backward";
            // 
            // tsbNavigateForward
            // 
            this.tsbNavigateForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNavigateForward.Enabled = false;
            this.tsbNavigateForward.Image = global::BcfEditor.Views.Properties.Resources.Forward_16x;
            this.tsbNavigateForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNavigateForward.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.tsbNavigateForward.MergeIndex = 51;
            this.tsbNavigateForward.Name = "tsbNavigateForward";
            this.tsbNavigateForward.Size = new System.Drawing.Size(23, 20);
            this.tsbNavigateForward.Text = "Navigate Forward";
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Enabled = false;
            this.tsbSave.Image = global::BcfEditor.Views.Properties.Resources.Save_16x;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.tsbSave.MergeIndex = 4;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 20);
            this.tsbSave.Text = "Save";
            // 
            // tssbUndo
            // 
            this.tssbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssbUndo.Enabled = false;
            this.tssbUndo.Image = global::BcfEditor.Views.Properties.Resources.Undo_16x;
            this.tssbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssbUndo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.tssbUndo.MergeIndex = 6;
            this.tssbUndo.Name = "tssbUndo";
            this.tssbUndo.Size = new System.Drawing.Size(32, 20);
            this.tssbUndo.Text = "Undo";
            // 
            // tssbRedo
            // 
            this.tssbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssbRedo.Enabled = false;
            this.tssbRedo.Image = global::BcfEditor.Views.Properties.Resources.Redo_16x;
            this.tssbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssbRedo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.tssbRedo.MergeIndex = 7;
            this.tssbRedo.Name = "tssbRedo";
            this.tssbRedo.Size = new System.Drawing.Size(32, 20);
            this.tssbRedo.Text = "Redo";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbReloadAssemblies
            // 
            this.tsbReloadAssemblies.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReloadAssemblies.Image = global::BcfEditor.Views.Properties.Resources.Refresh_16x;
            this.tsbReloadAssemblies.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReloadAssemblies.Name = "tsbReloadAssemblies";
            this.tsbReloadAssemblies.Size = new System.Drawing.Size(23, 20);
            this.tsbReloadAssemblies.Text = "Reanalyze C# Projects";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbGenerateCode
            // 
            this.tsbGenerateCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGenerateCode.Image = global::BcfEditor.Views.Properties.Resources.Code_16x;
            this.tsbGenerateCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGenerateCode.Name = "tsbGenerateCode";
            this.tsbGenerateCode.Size = new System.Drawing.Size(23, 20);
            this.tsbGenerateCode.Text = "Generate Code";
            // 
            // openTypeAssembly
            // 
            this.openTypeAssembly.Filter = "csproj; vbproj; dll; exe|*.csproj;*.vbproj;*.dll;*.exe|*.*|*.*";
            this.openTypeAssembly.Multiselect = true;
            this.openTypeAssembly.Title = "Add Reference";
            // 
            // saveProjectDialog
            // 
            this.saveProjectDialog.Filter = "BCF-Files (*.bcf)|*.bcf";
            // 
            // scMain
            // 
            this.scMain.BackColor = System.Drawing.Color.White;
            this.scMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 51);
            this.scMain.Margin = new System.Windows.Forms.Padding(0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.tcMain);
            this.scMain.Size = new System.Drawing.Size(1363, 633);
            this.scMain.SplitterDistance = 510;
            this.scMain.SplitterWidth = 8;
            this.scMain.TabIndex = 5;
            this.scMain.TabStop = false;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpDataSet);
            this.tcMain.Controls.Add(this.tpTables);
            this.tcMain.Controls.Add(this.tpRelations);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.HotTrack = true;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(0);
            this.tcMain.Name = "tcMain";
            this.tcMain.Padding = new System.Drawing.Point(10, 5);
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1363, 510);
            this.tcMain.TabIndex = 4;
            // 
            // tpDataSet
            // 
            this.tpDataSet.Location = new System.Drawing.Point(4, 26);
            this.tpDataSet.Margin = new System.Windows.Forms.Padding(0);
            this.tpDataSet.Name = "tpDataSet";
            this.tpDataSet.Size = new System.Drawing.Size(1355, 480);
            this.tpDataSet.TabIndex = 0;
            this.tpDataSet.Text = "Project";
            this.tpDataSet.UseVisualStyleBackColor = true;
            // 
            // tpTables
            // 
            this.tpTables.Controls.Add(this.scTables);
            this.tpTables.Location = new System.Drawing.Point(4, 26);
            this.tpTables.Margin = new System.Windows.Forms.Padding(0);
            this.tpTables.Name = "tpTables";
            this.tpTables.Size = new System.Drawing.Size(1355, 480);
            this.tpTables.TabIndex = 1;
            this.tpTables.Text = "Tables";
            this.tpTables.UseVisualStyleBackColor = true;
            // 
            // scTables
            // 
            this.scTables.BackColor = System.Drawing.Color.White;
            this.scTables.Cursor = System.Windows.Forms.Cursors.Default;
            this.scTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTables.Location = new System.Drawing.Point(0, 0);
            this.scTables.Margin = new System.Windows.Forms.Padding(0);
            this.scTables.Name = "scTables";
            // 
            // scTables.Panel2
            // 
            this.scTables.Panel2.Controls.Add(this.tcTable);
            this.scTables.Size = new System.Drawing.Size(1355, 480);
            this.scTables.SplitterDistance = 176;
            this.scTables.SplitterWidth = 8;
            this.scTables.TabIndex = 0;
            this.scTables.TabStop = false;
            // 
            // tcTable
            // 
            this.tcTable.Controls.Add(this.tpColumns);
            this.tcTable.Controls.Add(this.tpRules);
            this.tcTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTable.HotTrack = true;
            this.tcTable.Location = new System.Drawing.Point(0, 0);
            this.tcTable.Margin = new System.Windows.Forms.Padding(0);
            this.tcTable.Name = "tcTable";
            this.tcTable.Padding = new System.Drawing.Point(10, 5);
            this.tcTable.SelectedIndex = 0;
            this.tcTable.Size = new System.Drawing.Size(1171, 480);
            this.tcTable.TabIndex = 0;
            // 
            // tpColumns
            // 
            this.tpColumns.Controls.Add(this.scColumns);
            this.tpColumns.Location = new System.Drawing.Point(4, 26);
            this.tpColumns.Margin = new System.Windows.Forms.Padding(0);
            this.tpColumns.Name = "tpColumns";
            this.tpColumns.Size = new System.Drawing.Size(1163, 450);
            this.tpColumns.TabIndex = 1;
            this.tpColumns.Text = "Columns";
            this.tpColumns.UseVisualStyleBackColor = true;
            // 
            // scColumns
            // 
            this.scColumns.BackColor = System.Drawing.Color.White;
            this.scColumns.Cursor = System.Windows.Forms.Cursors.Default;
            this.scColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scColumns.Location = new System.Drawing.Point(0, 0);
            this.scColumns.Margin = new System.Windows.Forms.Padding(0);
            this.scColumns.Name = "scColumns";
            this.scColumns.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scColumns.Size = new System.Drawing.Size(1163, 450);
            this.scColumns.SplitterDistance = 287;
            this.scColumns.SplitterWidth = 8;
            this.scColumns.TabIndex = 0;
            this.scColumns.TabStop = false;
            // 
            // tpRules
            // 
            this.tpRules.Controls.Add(this.scRules);
            this.tpRules.Location = new System.Drawing.Point(4, 26);
            this.tpRules.Margin = new System.Windows.Forms.Padding(0);
            this.tpRules.Name = "tpRules";
            this.tpRules.Size = new System.Drawing.Size(1163, 450);
            this.tpRules.TabIndex = 2;
            this.tpRules.Text = "Rules";
            this.tpRules.UseVisualStyleBackColor = true;
            // 
            // scRules
            // 
            this.scRules.BackColor = System.Drawing.Color.White;
            this.scRules.Cursor = System.Windows.Forms.Cursors.Default;
            this.scRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRules.Location = new System.Drawing.Point(0, 0);
            this.scRules.Margin = new System.Windows.Forms.Padding(0);
            this.scRules.Name = "scRules";
            this.scRules.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scRules.Size = new System.Drawing.Size(1163, 450);
            this.scRules.SplitterDistance = 287;
            this.scRules.SplitterWidth = 8;
            this.scRules.TabIndex = 1;
            this.scRules.TabStop = false;
            // 
            // tpRelations
            // 
            this.tpRelations.Controls.Add(this.scRelations);
            this.tpRelations.Location = new System.Drawing.Point(4, 26);
            this.tpRelations.Margin = new System.Windows.Forms.Padding(0);
            this.tpRelations.Name = "tpRelations";
            this.tpRelations.Size = new System.Drawing.Size(1355, 480);
            this.tpRelations.TabIndex = 2;
            this.tpRelations.Text = "Relations";
            this.tpRelations.UseVisualStyleBackColor = true;
            // 
            // scRelations
            // 
            this.scRelations.BackColor = System.Drawing.Color.White;
            this.scRelations.Cursor = System.Windows.Forms.Cursors.Default;
            this.scRelations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRelations.Location = new System.Drawing.Point(0, 0);
            this.scRelations.Margin = new System.Windows.Forms.Padding(0);
            this.scRelations.Name = "scRelations";
            this.scRelations.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scRelations.Size = new System.Drawing.Size(1355, 480);
            this.scRelations.SplitterDistance = 371;
            this.scRelations.SplitterWidth = 8;
            this.scRelations.TabIndex = 0;
            this.scRelations.TabStop = false;
            // 
            // ProjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ProjectControl";
            this.Size = new System.Drawing.Size(1363, 684);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpTables.ResumeLayout(false);
            this.scTables.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scTables)).EndInit();
            this.scTables.ResumeLayout(false);
            this.tcTable.ResumeLayout(false);
            this.tpColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scColumns)).EndInit();
            this.scColumns.ResumeLayout(false);
            this.tpRules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRules)).EndInit();
            this.scRules.ResumeLayout(false);
            this.tpRelations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRelations)).EndInit();
            this.scRelations.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripMenuItem fILEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eDITToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripMenuItem miClose;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAs;
        private System.Windows.Forms.ToolStripMenuItem miRedo;
        private BcfEditor.Views.Controls.BcfTabControl tcMain;
        private System.Windows.Forms.TabPage tpDataSet;
        private System.Windows.Forms.TabPage tpTables;
        private System.Windows.Forms.TabPage tpRelations;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scTables;
        private BcfEditor.Views.Controls.BcfTabControl tcTable;
        private System.Windows.Forms.TabPage tpColumns;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scColumns;
        private System.Windows.Forms.OpenFileDialog openTypeAssembly;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scRelations;
        private System.Windows.Forms.SaveFileDialog saveProjectDialog;
        private System.Windows.Forms.TabPage tpRules;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scRules;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scMain;
        private System.Windows.Forms.ToolStripButton tsbNavigateBackward;
        private System.Windows.Forms.ToolStripButton tsbNavigateForward;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miNavigateForward;
        private System.Windows.Forms.ToolStripMenuItem miNavigateBackward;
        private System.Windows.Forms.ToolStripSplitButton tssbUndo;
        private System.Windows.Forms.ToolStripSplitButton tssbRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbReloadAssemblies;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbGenerateCode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miUndo;
        private System.Windows.Forms.ToolStripMenuItem generatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miGenerateAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miGenerateTypedDataSet;
        private System.Windows.Forms.ToolStripMenuItem miGenerateDataSetSetup;
        private System.Windows.Forms.ToolStripMenuItem miGeneratePoco;
        private System.Windows.Forms.ToolStripMenuItem miGenerateFormsViewManager;
        private System.Windows.Forms.ToolStripMenuItem miGenerateWpfViewManager;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem miReloadReferences;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miBrowseDependencies;
        private System.Windows.Forms.ToolStripMenuItem miGoto;
        internal System.Windows.Forms.MenuStrip menuStrip1;
        internal System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem miTypeInfo;
        private System.Windows.Forms.ToolStripMenuItem miWorkspaceDiagnostics;
    }
}
