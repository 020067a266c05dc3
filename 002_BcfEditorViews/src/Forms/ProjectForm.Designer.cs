namespace BcfEditor.Views.Forms
{
    partial class ProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fILEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miClose = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.miReloadReferences = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportSchema = new System.Windows.Forms.ToolStripMenuItem();
            this.eDITToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.miBrowseDataType = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseFunction = new System.Windows.Forms.ToolStripMenuItem();
            this.miBrowseValidator = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miNavigateForward = new System.Windows.Forms.ToolStripMenuItem();
            this.miNavigateBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.miBrowseDependencies = new System.Windows.Forms.ToolStripMenuItem();
            this.loadedAssembliesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadedAssembliesCore = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadedAssembliesDataSet = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadedAssembliesForms = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadedAssembliesWpf = new System.Windows.Forms.ToolStripMenuItem();
            this.miGoto = new System.Windows.Forms.ToolStripMenuItem();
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
            this.scProject = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.scMain = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcMain = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpDataSet = new System.Windows.Forms.TabPage();
            this.tpTables = new System.Windows.Forms.TabPage();
            this.scTables = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcTable = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpTable = new System.Windows.Forms.TabPage();
            this.tpColumns = new System.Windows.Forms.TabPage();
            this.scColumns = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcColumn = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpColumn = new System.Windows.Forms.TabPage();
            this.tpParameters = new System.Windows.Forms.TabPage();
            this.scParameters = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tpValidators = new System.Windows.Forms.TabPage();
            this.scValidators = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcValidator = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpValidator = new System.Windows.Forms.TabPage();
            this.tpValidatorParameters = new System.Windows.Forms.TabPage();
            this.scValidatorParameters = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tpRelations = new System.Windows.Forms.TabPage();
            this.scRelations = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.tcRelation = new BcfEditor.Views.Controls.BcfTabControl();
            this.tpRelation = new System.Windows.Forms.TabPage();
            this.tpRelationColumns = new System.Windows.Forms.TabPage();
            this.scBehaviors = new BcfEditor.Views.Controls.CollapsibleSplitContainer();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scProject)).BeginInit();
            this.scProject.Panel1.SuspendLayout();
            this.scProject.Panel2.SuspendLayout();
            this.scProject.SuspendLayout();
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
            this.scColumns.Panel2.SuspendLayout();
            this.scColumns.SuspendLayout();
            this.tcColumn.SuspendLayout();
            this.tpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scParameters)).BeginInit();
            this.scParameters.SuspendLayout();
            this.tpValidators.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scValidators)).BeginInit();
            this.scValidators.Panel2.SuspendLayout();
            this.scValidators.SuspendLayout();
            this.tcValidator.SuspendLayout();
            this.tpValidatorParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scValidatorParameters)).BeginInit();
            this.scValidatorParameters.SuspendLayout();
            this.tpRelations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRelations)).BeginInit();
            this.scRelations.Panel2.SuspendLayout();
            this.scRelations.SuspendLayout();
            this.tcRelation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scBehaviors)).BeginInit();
            this.scBehaviors.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fILEToolStripMenuItem,
            this.eDITToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.generatorToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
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
            this.miReloadReferences,
            this.miImportSchema});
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
            this.miClose.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F4)));
            this.miClose.Size = new System.Drawing.Size(205, 22);
            this.miClose.Text = "&Close";
            // 
            // miSave
            // 
            this.miSave.Enabled = false;
            this.miSave.Image = global::BcfEditor.Views.Properties.Resources.saveHS;
            this.miSave.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miSave.MergeIndex = 6;
            this.miSave.Name = "miSave";
            this.miSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.miSave.Size = new System.Drawing.Size(205, 22);
            this.miSave.Text = "&Save";
            // 
            // miSaveAs
            // 
            this.miSaveAs.Enabled = false;
            this.miSaveAs.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miSaveAs.MergeIndex = 7;
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Size = new System.Drawing.Size(205, 22);
            this.miSaveAs.Text = "Save &As...";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(202, 6);
            // 
            // miReloadReferences
            // 
            this.miReloadReferences.Enabled = false;
            this.miReloadReferences.Image = global::BcfEditor.Views.Properties.Resources.RefreshDocViewHS;
            this.miReloadReferences.Name = "miReloadReferences";
            this.miReloadReferences.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miReloadReferences.Size = new System.Drawing.Size(205, 22);
            this.miReloadReferences.Text = "Refresh References";
            // 
            // miImportSchema
            // 
            this.miImportSchema.Name = "miImportSchema";
            this.miImportSchema.Size = new System.Drawing.Size(205, 22);
            this.miImportSchema.Text = "Import Schema...";
            // 
            // eDITToolStripMenuItem
            // 
            this.eDITToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miUndo,
            this.miRedo,
            this.toolStripMenuItem5,
            this.miBrowseDataType,
            this.miBrowseFunction,
            this.miBrowseValidator});
            this.eDITToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.eDITToolStripMenuItem.MergeIndex = 10;
            this.eDITToolStripMenuItem.Name = "eDITToolStripMenuItem";
            this.eDITToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.eDITToolStripMenuItem.Text = "&Edit";
            // 
            // miUndo
            // 
            this.miUndo.Enabled = false;
            this.miUndo.Image = global::BcfEditor.Views.Properties.Resources.Edit_UndoHS;
            this.miUndo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miUndo.MergeIndex = 1;
            this.miUndo.Name = "miUndo";
            this.miUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.miUndo.Size = new System.Drawing.Size(157, 22);
            this.miUndo.Text = "Undo";
            // 
            // miRedo
            // 
            this.miRedo.Enabled = false;
            this.miRedo.Image = global::BcfEditor.Views.Properties.Resources.Edit_RedoHS;
            this.miRedo.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.miRedo.MergeIndex = 2;
            this.miRedo.Name = "miRedo";
            this.miRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.miRedo.Size = new System.Drawing.Size(157, 22);
            this.miRedo.Text = "Redo";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(154, 6);
            // 
            // miBrowseDataType
            // 
            this.miBrowseDataType.Enabled = false;
            this.miBrowseDataType.Name = "miBrowseDataType";
            this.miBrowseDataType.Size = new System.Drawing.Size(157, 22);
            this.miBrowseDataType.Text = "Select DataType";
            // 
            // miBrowseFunction
            // 
            this.miBrowseFunction.Enabled = false;
            this.miBrowseFunction.Name = "miBrowseFunction";
            this.miBrowseFunction.Size = new System.Drawing.Size(157, 22);
            this.miBrowseFunction.Text = "Select Function";
            // 
            // miBrowseValidator
            // 
            this.miBrowseValidator.Enabled = false;
            this.miBrowseValidator.Name = "miBrowseValidator";
            this.miBrowseValidator.Size = new System.Drawing.Size(157, 22);
            this.miBrowseValidator.Text = "Select Validator";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNavigateForward,
            this.miNavigateBackward,
            this.toolStripMenuItem4,
            this.miBrowseDependencies,
            this.loadedAssembliesToolStripMenuItem,
            this.miGoto});
            this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.viewToolStripMenuItem.MergeIndex = 20;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // miNavigateForward
            // 
            this.miNavigateForward.Enabled = false;
            this.miNavigateForward.Image = global::BcfEditor.Views.Properties.Resources.BcfMoveForward;
            this.miNavigateForward.Name = "miNavigateForward";
            this.miNavigateForward.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.OemMinus)));
            this.miNavigateForward.Size = new System.Drawing.Size(345, 22);
            this.miNavigateForward.Text = "Navigate Forward";
            // 
            // miNavigateBackward
            // 
            this.miNavigateBackward.Enabled = false;
            this.miNavigateBackward.Image = global::BcfEditor.Views.Properties.Resources.BcfMoveBackward;
            this.miNavigateBackward.Name = "miNavigateBackward";
            this.miNavigateBackward.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
            this.miNavigateBackward.Size = new System.Drawing.Size(345, 22);
            this.miNavigateBackward.Text = "Navigate Backward";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(342, 6);
            // 
            // miBrowseDependencies
            // 
            this.miBrowseDependencies.Enabled = false;
            this.miBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
            this.miBrowseDependencies.Name = "miBrowseDependencies";
            this.miBrowseDependencies.Size = new System.Drawing.Size(345, 22);
            this.miBrowseDependencies.Text = "Browse Dependencies";
            // 
            // loadedAssembliesToolStripMenuItem
            // 
            this.loadedAssembliesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLoadedAssembliesCore,
            this.miLoadedAssembliesDataSet,
            this.miLoadedAssembliesForms,
            this.miLoadedAssembliesWpf});
            this.loadedAssembliesToolStripMenuItem.Name = "loadedAssembliesToolStripMenuItem";
            this.loadedAssembliesToolStripMenuItem.Size = new System.Drawing.Size(345, 22);
            this.loadedAssembliesToolStripMenuItem.Text = "Loaded Assemblies";
            // 
            // miLoadedAssembliesCore
            // 
            this.miLoadedAssembliesCore.Name = "miLoadedAssembliesCore";
            this.miLoadedAssembliesCore.Size = new System.Drawing.Size(222, 22);
            this.miLoadedAssembliesCore.Text = "DataSetSetup Project";
            // 
            // miLoadedAssembliesDataSet
            // 
            this.miLoadedAssembliesDataSet.Name = "miLoadedAssembliesDataSet";
            this.miLoadedAssembliesDataSet.Size = new System.Drawing.Size(222, 22);
            this.miLoadedAssembliesDataSet.Text = "DataSet Project";
            // 
            // miLoadedAssembliesForms
            // 
            this.miLoadedAssembliesForms.Name = "miLoadedAssembliesForms";
            this.miLoadedAssembliesForms.Size = new System.Drawing.Size(222, 22);
            this.miLoadedAssembliesForms.Text = "Forms ViewManager Project";
            // 
            // miLoadedAssembliesWpf
            // 
            this.miLoadedAssembliesWpf.Name = "miLoadedAssembliesWpf";
            this.miLoadedAssembliesWpf.Size = new System.Drawing.Size(222, 22);
            this.miLoadedAssembliesWpf.Text = "Wpf ViewManager Project";
            // 
            // miGoto
            // 
            this.miGoto.Name = "miGoto";
            this.miGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.miGoto.Size = new System.Drawing.Size(345, 22);
            this.miGoto.Text = "Goto";
            this.miGoto.Click += new System.EventHandler(this.miGoto_Click);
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
            this.miGenerateAll.Image = global::BcfEditor.Views.Properties.Resources.GenerateCodeSmall;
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
            this.miGenerateDataSetSetup.Text = "Generate DataSetSetup";
            // 
            // miGenerateTypedDataSet
            // 
            this.miGenerateTypedDataSet.Enabled = false;
            this.miGenerateTypedDataSet.Name = "miGenerateTypedDataSet";
            this.miGenerateTypedDataSet.Size = new System.Drawing.Size(232, 22);
            this.miGenerateTypedDataSet.Text = "Generate Typed DataSet";
            // 
            // miGeneratePoco
            // 
            this.miGeneratePoco.Enabled = false;
            this.miGeneratePoco.Name = "miGeneratePoco";
            this.miGeneratePoco.Size = new System.Drawing.Size(232, 22);
            this.miGeneratePoco.Text = "Generate Poco";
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
            this.toolStrip1.Size = new System.Drawing.Size(784, 27);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNavigateBackward
            // 
            this.tsbNavigateBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNavigateBackward.Enabled = false;
            this.tsbNavigateBackward.Image = global::BcfEditor.Views.Properties.Resources.BcfMoveBackward;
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
            this.tsbNavigateForward.Image = global::BcfEditor.Views.Properties.Resources.BcfMoveForward;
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
            this.tsbSave.Image = global::BcfEditor.Views.Properties.Resources.saveHS;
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
            this.tssbUndo.Image = global::BcfEditor.Views.Properties.Resources.Edit_UndoHS;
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
            this.tssbRedo.Image = global::BcfEditor.Views.Properties.Resources.Edit_RedoHS;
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
            this.tsbReloadAssemblies.Image = global::BcfEditor.Views.Properties.Resources.RefreshDocViewHS;
            this.tsbReloadAssemblies.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReloadAssemblies.Name = "tsbReloadAssemblies";
            this.tsbReloadAssemblies.Size = new System.Drawing.Size(23, 20);
            this.tsbReloadAssemblies.Text = "Refresh References";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbGenerateCode
            // 
            this.tsbGenerateCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGenerateCode.Image = global::BcfEditor.Views.Properties.Resources.GenerateCodeSmall;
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
            // scProject
            // 
            this.scProject.BackColor = System.Drawing.Color.White;
            this.scProject.Cursor = System.Windows.Forms.Cursors.Default;
            this.scProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProject.Location = new System.Drawing.Point(0, 51);
            this.scProject.Name = "scProject";
            // 
            // scProject.Panel1
            // 
            this.scProject.Panel1.Controls.Add(this.scMain);
            this.scProject.Panel1Text = "Main Area";
            // 
            // scProject.Panel2
            // 
            this.scProject.Panel2.Controls.Add(this.scBehaviors);
            this.scProject.Panel2Text = "Behaviors";
            this.scProject.Size = new System.Drawing.Size(784, 510);
            this.scProject.SplitterDistance = 555;
            this.scProject.SplitterWidth = 16;
            this.scProject.TabIndex = 0;
            this.scProject.TabStop = false;
            // 
            // scMain
            // 
            this.scMain.BackColor = System.Drawing.Color.White;
            this.scMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.tcMain);
            this.scMain.Panel1Text = "Main Area";
            this.scMain.Panel2Text = "Info Panel";
            this.scMain.Size = new System.Drawing.Size(555, 510);
            this.scMain.SplitterDistance = 378;
            this.scMain.SplitterWidth = 16;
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
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(555, 378);
            this.tcMain.TabIndex = 4;
            // 
            // tpDataSet
            // 
            this.tpDataSet.Location = new System.Drawing.Point(4, 22);
            this.tpDataSet.Name = "tpDataSet";
            this.tpDataSet.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataSet.Size = new System.Drawing.Size(547, 352);
            this.tpDataSet.TabIndex = 0;
            this.tpDataSet.Text = "Project";
            this.tpDataSet.UseVisualStyleBackColor = true;
            // 
            // tpTables
            // 
            this.tpTables.Controls.Add(this.scTables);
            this.tpTables.Location = new System.Drawing.Point(4, 22);
            this.tpTables.Name = "tpTables";
            this.tpTables.Padding = new System.Windows.Forms.Padding(3);
            this.tpTables.Size = new System.Drawing.Size(547, 352);
            this.tpTables.TabIndex = 1;
            this.tpTables.Text = "Tables";
            this.tpTables.UseVisualStyleBackColor = true;
            // 
            // scTables
            // 
            this.scTables.BackColor = System.Drawing.Color.White;
            this.scTables.Cursor = System.Windows.Forms.Cursors.Default;
            this.scTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scTables.Location = new System.Drawing.Point(3, 3);
            this.scTables.Name = "scTables";
            this.scTables.Panel1Text = "Tables";
            // 
            // scTables.Panel2
            // 
            this.scTables.Panel2.Controls.Add(this.tcTable);
            this.scTables.Panel2Text = "Table Properties / Columns / Validators";
            this.scTables.Size = new System.Drawing.Size(541, 346);
            this.scTables.SplitterDistance = 123;
            this.scTables.SplitterWidth = 16;
            this.scTables.TabIndex = 0;
            this.scTables.TabStop = false;
            // 
            // tcTable
            // 
            this.tcTable.Controls.Add(this.tpTable);
            this.tcTable.Controls.Add(this.tpColumns);
            this.tcTable.Controls.Add(this.tpValidators);
            this.tcTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTable.HotTrack = true;
            this.tcTable.Location = new System.Drawing.Point(0, 0);
            this.tcTable.Name = "tcTable";
            this.tcTable.SelectedIndex = 0;
            this.tcTable.Size = new System.Drawing.Size(402, 346);
            this.tcTable.TabIndex = 0;
            // 
            // tpTable
            // 
            this.tpTable.Location = new System.Drawing.Point(4, 22);
            this.tpTable.Name = "tpTable";
            this.tpTable.Padding = new System.Windows.Forms.Padding(3);
            this.tpTable.Size = new System.Drawing.Size(394, 320);
            this.tpTable.TabIndex = 0;
            this.tpTable.Text = "Table";
            this.tpTable.UseVisualStyleBackColor = true;
            // 
            // tpColumns
            // 
            this.tpColumns.Controls.Add(this.scColumns);
            this.tpColumns.Location = new System.Drawing.Point(4, 22);
            this.tpColumns.Name = "tpColumns";
            this.tpColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tpColumns.Size = new System.Drawing.Size(394, 320);
            this.tpColumns.TabIndex = 1;
            this.tpColumns.Text = "Columns";
            this.tpColumns.UseVisualStyleBackColor = true;
            // 
            // scColumns
            // 
            this.scColumns.BackColor = System.Drawing.Color.White;
            this.scColumns.Cursor = System.Windows.Forms.Cursors.Default;
            this.scColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scColumns.Location = new System.Drawing.Point(3, 3);
            this.scColumns.Name = "scColumns";
            this.scColumns.Panel1Text = "Columns";
            // 
            // scColumns.Panel2
            // 
            this.scColumns.Panel2.Controls.Add(this.tcColumn);
            this.scColumns.Panel2Text = "Column Properties / Parameters";
            this.scColumns.Size = new System.Drawing.Size(388, 314);
            this.scColumns.SplitterDistance = 129;
            this.scColumns.SplitterWidth = 16;
            this.scColumns.TabIndex = 0;
            this.scColumns.TabStop = false;
            // 
            // tcColumn
            // 
            this.tcColumn.Controls.Add(this.tpColumn);
            this.tcColumn.Controls.Add(this.tpParameters);
            this.tcColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcColumn.Location = new System.Drawing.Point(0, 0);
            this.tcColumn.Name = "tcColumn";
            this.tcColumn.SelectedIndex = 0;
            this.tcColumn.Size = new System.Drawing.Size(243, 314);
            this.tcColumn.TabIndex = 0;
            // 
            // tpColumn
            // 
            this.tpColumn.Location = new System.Drawing.Point(4, 22);
            this.tpColumn.Name = "tpColumn";
            this.tpColumn.Padding = new System.Windows.Forms.Padding(3);
            this.tpColumn.Size = new System.Drawing.Size(235, 288);
            this.tpColumn.TabIndex = 0;
            this.tpColumn.Text = "Column";
            this.tpColumn.UseVisualStyleBackColor = true;
            // 
            // tpParameters
            // 
            this.tpParameters.Controls.Add(this.scParameters);
            this.tpParameters.Location = new System.Drawing.Point(4, 22);
            this.tpParameters.Name = "tpParameters";
            this.tpParameters.Size = new System.Drawing.Size(235, 288);
            this.tpParameters.TabIndex = 1;
            this.tpParameters.Text = "Parameters";
            this.tpParameters.UseVisualStyleBackColor = true;
            // 
            // scParameters
            // 
            this.scParameters.BackColor = System.Drawing.Color.White;
            this.scParameters.Cursor = System.Windows.Forms.Cursors.Default;
            this.scParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scParameters.Location = new System.Drawing.Point(0, 0);
            this.scParameters.Name = "scParameters";
            this.scParameters.Panel1Text = "Parameters";
            this.scParameters.Panel2Text = "Parameter Properties";
            this.scParameters.Size = new System.Drawing.Size(235, 288);
            this.scParameters.SplitterDistance = 104;
            this.scParameters.SplitterWidth = 16;
            this.scParameters.TabIndex = 0;
            this.scParameters.TabStop = false;
            // 
            // tpValidators
            // 
            this.tpValidators.Controls.Add(this.scValidators);
            this.tpValidators.Location = new System.Drawing.Point(4, 22);
            this.tpValidators.Name = "tpValidators";
            this.tpValidators.Padding = new System.Windows.Forms.Padding(3);
            this.tpValidators.Size = new System.Drawing.Size(394, 320);
            this.tpValidators.TabIndex = 2;
            this.tpValidators.Text = "Validators";
            this.tpValidators.UseVisualStyleBackColor = true;
            // 
            // scValidators
            // 
            this.scValidators.BackColor = System.Drawing.Color.White;
            this.scValidators.Cursor = System.Windows.Forms.Cursors.Default;
            this.scValidators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scValidators.Location = new System.Drawing.Point(3, 3);
            this.scValidators.Name = "scValidators";
            this.scValidators.Panel1Text = "Validators";
            // 
            // scValidators.Panel2
            // 
            this.scValidators.Panel2.Controls.Add(this.tcValidator);
            this.scValidators.Panel2Text = "Validator Properties / Parameters";
            this.scValidators.Size = new System.Drawing.Size(388, 314);
            this.scValidators.SplitterDistance = 116;
            this.scValidators.SplitterWidth = 16;
            this.scValidators.TabIndex = 1;
            this.scValidators.TabStop = false;
            // 
            // tcValidator
            // 
            this.tcValidator.Controls.Add(this.tpValidator);
            this.tcValidator.Controls.Add(this.tpValidatorParameters);
            this.tcValidator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcValidator.HotTrack = true;
            this.tcValidator.Location = new System.Drawing.Point(0, 0);
            this.tcValidator.Name = "tcValidator";
            this.tcValidator.SelectedIndex = 0;
            this.tcValidator.Size = new System.Drawing.Size(256, 314);
            this.tcValidator.TabIndex = 1;
            // 
            // tpValidator
            // 
            this.tpValidator.Location = new System.Drawing.Point(4, 22);
            this.tpValidator.Name = "tpValidator";
            this.tpValidator.Padding = new System.Windows.Forms.Padding(3);
            this.tpValidator.Size = new System.Drawing.Size(248, 288);
            this.tpValidator.TabIndex = 1;
            this.tpValidator.Text = "Validator";
            this.tpValidator.UseVisualStyleBackColor = true;
            // 
            // tpValidatorParameters
            // 
            this.tpValidatorParameters.Controls.Add(this.scValidatorParameters);
            this.tpValidatorParameters.Location = new System.Drawing.Point(4, 22);
            this.tpValidatorParameters.Name = "tpValidatorParameters";
            this.tpValidatorParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tpValidatorParameters.Size = new System.Drawing.Size(248, 288);
            this.tpValidatorParameters.TabIndex = 0;
            this.tpValidatorParameters.Text = "Parameters";
            this.tpValidatorParameters.UseVisualStyleBackColor = true;
            // 
            // scValidatorParameters
            // 
            this.scValidatorParameters.BackColor = System.Drawing.Color.White;
            this.scValidatorParameters.Cursor = System.Windows.Forms.Cursors.Default;
            this.scValidatorParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scValidatorParameters.Location = new System.Drawing.Point(3, 3);
            this.scValidatorParameters.Name = "scValidatorParameters";
            this.scValidatorParameters.Panel1Text = "Parameters";
            this.scValidatorParameters.Panel2Text = "Parameter Properties";
            this.scValidatorParameters.Size = new System.Drawing.Size(242, 282);
            this.scValidatorParameters.SplitterDistance = 103;
            this.scValidatorParameters.SplitterWidth = 16;
            this.scValidatorParameters.TabIndex = 0;
            this.scValidatorParameters.TabStop = false;
            // 
            // tpRelations
            // 
            this.tpRelations.Controls.Add(this.scRelations);
            this.tpRelations.Location = new System.Drawing.Point(4, 22);
            this.tpRelations.Name = "tpRelations";
            this.tpRelations.Padding = new System.Windows.Forms.Padding(3);
            this.tpRelations.Size = new System.Drawing.Size(547, 352);
            this.tpRelations.TabIndex = 2;
            this.tpRelations.Text = "Relations";
            this.tpRelations.UseVisualStyleBackColor = true;
            // 
            // scRelations
            // 
            this.scRelations.BackColor = System.Drawing.Color.White;
            this.scRelations.Cursor = System.Windows.Forms.Cursors.Default;
            this.scRelations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRelations.Location = new System.Drawing.Point(3, 3);
            this.scRelations.Name = "scRelations";
            this.scRelations.Panel1Text = "Relations";
            // 
            // scRelations.Panel2
            // 
            this.scRelations.Panel2.Controls.Add(this.tcRelation);
            this.scRelations.Panel2Text = "Relation Properties / Column Pairs";
            this.scRelations.Size = new System.Drawing.Size(541, 346);
            this.scRelations.SplitterDistance = 128;
            this.scRelations.SplitterWidth = 16;
            this.scRelations.TabIndex = 0;
            this.scRelations.TabStop = false;
            // 
            // tcRelation
            // 
            this.tcRelation.Controls.Add(this.tpRelation);
            this.tcRelation.Controls.Add(this.tpRelationColumns);
            this.tcRelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcRelation.Location = new System.Drawing.Point(0, 0);
            this.tcRelation.Name = "tcRelation";
            this.tcRelation.SelectedIndex = 0;
            this.tcRelation.Size = new System.Drawing.Size(397, 346);
            this.tcRelation.TabIndex = 1;
            // 
            // tpRelation
            // 
            this.tpRelation.Location = new System.Drawing.Point(4, 22);
            this.tpRelation.Name = "tpRelation";
            this.tpRelation.Padding = new System.Windows.Forms.Padding(3);
            this.tpRelation.Size = new System.Drawing.Size(389, 320);
            this.tpRelation.TabIndex = 0;
            this.tpRelation.Text = "Relation";
            this.tpRelation.UseVisualStyleBackColor = true;
            // 
            // tpRelationColumns
            // 
            this.tpRelationColumns.Location = new System.Drawing.Point(4, 22);
            this.tpRelationColumns.Name = "tpRelationColumns";
            this.tpRelationColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tpRelationColumns.Size = new System.Drawing.Size(389, 320);
            this.tpRelationColumns.TabIndex = 1;
            this.tpRelationColumns.Text = "Columns";
            this.tpRelationColumns.UseVisualStyleBackColor = true;
            // 
            // scBehaviors
            // 
            this.scBehaviors.BackColor = System.Drawing.Color.White;
            this.scBehaviors.Cursor = System.Windows.Forms.Cursors.Default;
            this.scBehaviors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scBehaviors.Location = new System.Drawing.Point(0, 0);
            this.scBehaviors.Name = "scBehaviors";
            this.scBehaviors.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.scBehaviors.Panel1Text = "Behavior Items";
            this.scBehaviors.Panel2Text = "Item Properties";
            this.scBehaviors.Size = new System.Drawing.Size(213, 510);
            this.scBehaviors.SplitterDistance = 251;
            this.scBehaviors.SplitterWidth = 16;
            this.scBehaviors.TabIndex = 0;
            this.scBehaviors.TabStop = false;
            // 
            // ProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.scProject);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ProjectForm";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.scProject.Panel1.ResumeLayout(false);
            this.scProject.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scProject)).EndInit();
            this.scProject.ResumeLayout(false);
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
            this.scColumns.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scColumns)).EndInit();
            this.scColumns.ResumeLayout(false);
            this.tcColumn.ResumeLayout(false);
            this.tpParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scParameters)).EndInit();
            this.scParameters.ResumeLayout(false);
            this.tpValidators.ResumeLayout(false);
            this.scValidators.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scValidators)).EndInit();
            this.scValidators.ResumeLayout(false);
            this.tcValidator.ResumeLayout(false);
            this.tpValidatorParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scValidatorParameters)).EndInit();
            this.scValidatorParameters.ResumeLayout(false);
            this.tpRelations.ResumeLayout(false);
            this.scRelations.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRelations)).EndInit();
            this.scRelations.ResumeLayout(false);
            this.tcRelation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scBehaviors)).EndInit();
            this.scBehaviors.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fILEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eDITToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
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
        private System.Windows.Forms.TabPage tpTable;
        private System.Windows.Forms.TabPage tpColumns;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scColumns;
        private System.Windows.Forms.OpenFileDialog openTypeAssembly;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scRelations;
        private BcfEditor.Views.Controls.BcfTabControl tcRelation;
        private System.Windows.Forms.TabPage tpRelation;
        private System.Windows.Forms.TabPage tpRelationColumns;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scParameters;
        private System.Windows.Forms.SaveFileDialog saveProjectDialog;
        private System.Windows.Forms.TabPage tpValidators;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scValidators;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scValidatorParameters;
        private BcfEditor.Views.Controls.BcfTabControl tcValidator;
        private System.Windows.Forms.TabPage tpValidatorParameters;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scMain;
        private System.Windows.Forms.ToolStripButton tsbNavigateBackward;
        private System.Windows.Forms.ToolStripButton tsbNavigateForward;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miNavigateForward;
        private System.Windows.Forms.ToolStripMenuItem miNavigateBackward;
        private System.Windows.Forms.ToolStripSplitButton tssbUndo;
        private System.Windows.Forms.ToolStripSplitButton tssbRedo;
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scBehaviors;
        private BcfEditor.Views.Controls.BcfTabControl tcColumn;
        private System.Windows.Forms.TabPage tpColumn;
        private System.Windows.Forms.TabPage tpParameters;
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
        private BcfEditor.Views.Controls.CollapsibleSplitContainer scProject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem miBrowseDependencies;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem miBrowseDataType;
        private System.Windows.Forms.ToolStripMenuItem miBrowseFunction;
        private System.Windows.Forms.ToolStripMenuItem miBrowseValidator;
        private System.Windows.Forms.TabPage tpValidator;
        private System.Windows.Forms.ToolStripMenuItem miGoto;
        private System.Windows.Forms.ToolStripMenuItem miImportSchema;
        private System.Windows.Forms.ToolStripMenuItem loadedAssembliesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miLoadedAssembliesCore;
        private System.Windows.Forms.ToolStripMenuItem miLoadedAssembliesDataSet;
        private System.Windows.Forms.ToolStripMenuItem miLoadedAssembliesForms;
        private System.Windows.Forms.ToolStripMenuItem miLoadedAssembliesWpf;
    }
}
