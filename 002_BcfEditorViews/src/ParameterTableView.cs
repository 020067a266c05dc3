using System;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views {
	/// <summary>
	/// Grid view of the parameters of the current column's function.
	/// </summary>
	public sealed class ParameterTableView: ViewBase {
		public ParameterTableView() {
			InitializeComponent();
		}
		public ParameterTableView(ProjectViewManager viewManager) : base(viewManager) {
			InitializeComponent();

			// Each command drives its toolbar button and its context menu item alike.
			// tsbAdd holds a fixed separator, which its drop-down adapter needs before the names.
			CommandManager<ProjectCommands> cmgr = ViewManager.CommandManager;
			cmgr.RegisterUiCommand(ProjectCommands.AddParameter, tsbAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.AddParameters, tsbAddAll, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteParameter, tsbDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.BrowseParameterAccessPath, tsbBrowseAccessPath, null);
			cmgr.RegisterUiCommand(ProjectCommands.GotoParameterSourceColumn, tsbGotoSource, null);
			cmgr.RegisterUiCommand(ProjectCommands.AddParameters, ctxAddAll, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteParameter, ctxDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.BrowseParameterAccessPath, ctxBrowseAccessPath, null);
			cmgr.RegisterUiCommand(ProjectCommands.GotoParameterSourceColumn, ctxGotoSource, null);
			cmgr.RegisterUiCommand(ProjectCommands.MakeParameterTypeNullable, ctxMakeNullable, null);
			cmgr.RegisterUiCommand(ProjectCommands.MakeParameterTypeNotNullable, ctxMakeNotNullable, null);
			cmgr.RegisterUiCommand(ProjectCommands.MakeParameterTypeArray, ctxMakeArray, null);
			cmgr.RegisterUiCommand(ProjectCommands.ResetParameterType, ctxResetType, null);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new BcfEditor.Views.Controls.BcfDataGridView();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxAddAll = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxBrowseAccessPath = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxGotoSource = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxMakeNullable = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxMakeNotNullable = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxMakeArray = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxResetType = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbAdd = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbAddSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsbAddAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbBrowseAccessPath = new System.Windows.Forms.ToolStripButton();
			this.tsbGotoSource = new System.Windows.Forms.ToolStripButton();
			this.filterPanel1 = new BcfEditor.Views.Controls.FilterPanel();
			this.positionColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.nameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.accessPathStringColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.valueStringColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.parameterTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.parameterTypeManColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.initWithFallbackColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.summaryColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.positionColumn,
            this.nameColumn,
            this.accessPathStringColumn,
            this.valueStringColumn,
            this.parameterTypeColumn,
            this.parameterTypeManColumn,
            this.initWithFallbackColumn,
            this.summaryColumn});
			this.dataGridView1.ContextMenuStrip = this.contextMenu;
			this.dataGridView1.DataMember = "Parameters";
			this.dataGridView1.DataSource = this.ViewManager;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 77);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView1.RowHeadersWidth = 23;
			this.dataGridView1.Size = new System.Drawing.Size(840, 203);
			this.dataGridView1.TabIndex = 4;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxAddAll,
            this.ctxDelete,
            this.ctxSeparator1,
            this.ctxBrowseAccessPath,
            this.ctxGotoSource,
            this.ctxSeparator2,
            this.ctxMakeNullable,
            this.ctxMakeNotNullable,
            this.ctxMakeArray,
            this.ctxResetType});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(263, 170);
			// 
			// ctxAddAll
			// 
			this.ctxAddAll.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.ctxAddAll.Name = "ctxAddAll";
			this.ctxAddAll.Text = "Add All Unused Parameters";
			// 
			// ctxDelete
			// 
			this.ctxDelete.Name = "ctxDelete";
			this.ctxDelete.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
			this.ctxDelete.Text = "Delete Parameter(s)";
			// 
			// ctxSeparator1
			// 
			this.ctxSeparator1.Name = "ctxSeparator1";
			// 
			// ctxBrowseAccessPath
			// 
			this.ctxBrowseAccessPath.Image = global::BcfEditor.Views.Properties.Resources.ClassEdit_16x;
			this.ctxBrowseAccessPath.Name = "ctxBrowseAccessPath";
			this.ctxBrowseAccessPath.Text = "Browse Access Path";
			// 
			// ctxGotoSource
			// 
			this.ctxGotoSource.Name = "ctxGotoSource";
			this.ctxGotoSource.Text = "Go to Source Column";
			// 
			// ctxSeparator2
			// 
			this.ctxSeparator2.Name = "ctxSeparator2";
			// 
			// ctxMakeNullable
			// 
			this.ctxMakeNullable.Name = "ctxMakeNullable";
			this.ctxMakeNullable.Text = "Make Type Nullable";
			// 
			// ctxMakeNotNullable
			// 
			this.ctxMakeNotNullable.Name = "ctxMakeNotNullable";
			this.ctxMakeNotNullable.Text = "Make Type Not Nullable";
			// 
			// ctxMakeArray
			// 
			this.ctxMakeArray.Name = "ctxMakeArray";
			this.ctxMakeArray.Text = "Make Type Array";
			// 
			// ctxResetType
			// 
			this.ctxResetType.Name = "ctxResetType";
			this.ctxResetType.Text = "Reset Type";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbAddAll,
            this.toolStripSeparator1,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbBrowseAccessPath,
            this.tsbGotoSource});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(840, 23);
			this.toolStrip1.TabIndex = 12;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbAdd
			// 
			this.tsbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddSeparator});
			this.tsbAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAdd.Name = "tsbAdd";
			this.tsbAdd.Text = "Add Parameter";
			// 
			// tsbAddSeparator
			// 
			this.tsbAddSeparator.Name = "tsbAddSeparator";
			// 
			// tsbAddAll
			// 
			this.tsbAddAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbAddAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAddAll.Name = "tsbAddAll";
			this.tsbAddAll.Text = "Add All Unused Parameters";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// tsbDelete
			// 
			this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelete.Image = global::BcfEditor.Views.Properties.Resources.Cancel_16x;
			this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Text = "Delete Parameter";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// tsbBrowseAccessPath
			// 
			this.tsbBrowseAccessPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbBrowseAccessPath.Image = global::BcfEditor.Views.Properties.Resources.ClassEdit_16x;
			this.tsbBrowseAccessPath.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbBrowseAccessPath.Name = "tsbBrowseAccessPath";
			this.tsbBrowseAccessPath.Text = "Browse Access Path";
			// 
			// tsbGotoSource
			// 
			this.tsbGotoSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbGotoSource.Image = global::BcfEditor.Views.Properties.Resources.Forward_16x;
			this.tsbGotoSource.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGotoSource.Name = "tsbGotoSource";
			this.tsbGotoSource.Text = "Go to Source Column";
			// 
			// filterPanel1
			// 
			this.filterPanel1.BackColor = System.Drawing.Color.White;
			this.filterPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.filterPanel1.Location = new System.Drawing.Point(0, 23);
			this.filterPanel1.Name = "filterPanel1";
			this.filterPanel1.Size = new System.Drawing.Size(840, 54);
			this.filterPanel1.TabIndex = 13;
			// 
			// positionColumn
			// 
			this.positionColumn.DataPropertyName = "Position";
			this.positionColumn.HeaderText = "";
			this.positionColumn.Name = "positionColumn";
			this.positionColumn.Width = 25;
			// 
			// nameColumn
			// 
			this.nameColumn.DataPropertyName = "Name";
			this.nameColumn.HeaderText = "Name";
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.Width = 150;
			// 
			// accessPathStringColumn
			// 
			this.accessPathStringColumn.DataPropertyName = "AccessPathString";
			this.accessPathStringColumn.HeaderText = "Access Path";
			this.accessPathStringColumn.Name = "accessPathStringColumn";
			this.accessPathStringColumn.Width = 250;
			// 
			// valueStringColumn
			// 
			this.valueStringColumn.DataPropertyName = "ValueString";
			this.valueStringColumn.HeaderText = "Value";
			this.valueStringColumn.Name = "valueStringColumn";
			this.valueStringColumn.Width = 150;
			// 
			// parameterTypeColumn
			// 
			this.parameterTypeColumn.DataPropertyName = "ParameterTypeCode";
			this.parameterTypeColumn.HeaderText = "Type";
			this.parameterTypeColumn.Name = "parameterTypeColumn";
			this.parameterTypeColumn.ReadOnly = true;
			this.parameterTypeColumn.Width = 150;
			// 
			// parameterTypeManColumn
			// 
			this.parameterTypeManColumn.DataPropertyName = "ParameterTypeManCode";
			this.parameterTypeManColumn.HeaderText = "Type (manual)";
			this.parameterTypeManColumn.Name = "parameterTypeManColumn";
			this.parameterTypeManColumn.Width = 150;
			// 
			// initWithFallbackColumn
			// 
			this.initWithFallbackColumn.DataPropertyName = "InitWithFallback";
			this.initWithFallbackColumn.HeaderText = "Init with Fallback";
			this.initWithFallbackColumn.Name = "initWithFallbackColumn";
			this.initWithFallbackColumn.Width = 50;
			// 
			// summaryColumn
			// 
			this.summaryColumn.DataPropertyName = "Summary";
			this.summaryColumn.HeaderText = "Summary";
			this.summaryColumn.Name = "summaryColumn";
			this.summaryColumn.Width = 200;
			// 
			// ParameterTableView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.filterPanel1);
			this.Controls.Add(this.toolStrip1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ParameterTableView";
			this.Size = new System.Drawing.Size(840, 280);
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private Controls.BcfDataGridView dataGridView1;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private ToolStripMenuItem ctxAddAll;
		private ToolStripMenuItem ctxDelete;
		private ToolStripSeparator ctxSeparator1;
		private ToolStripMenuItem ctxBrowseAccessPath;
		private ToolStripMenuItem ctxGotoSource;
		private ToolStripSeparator ctxSeparator2;
		private ToolStripMenuItem ctxMakeNullable;
		private ToolStripMenuItem ctxMakeNotNullable;
		private ToolStripMenuItem ctxMakeArray;
		private ToolStripMenuItem ctxResetType;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ToolStripDropDownButton tsbAdd;
		private ToolStripSeparator tsbAddSeparator;
		private ToolStripButton tsbAddAll;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbDelete;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbBrowseAccessPath;
		private ToolStripButton tsbGotoSource;
		private Controls.FilterPanel filterPanel1;
		private AutoCompleteTextBoxColumn positionColumn;
		private AutoCompleteTextBoxColumn nameColumn;
		private AutoCompleteTextBoxColumn accessPathStringColumn;
		private AutoCompleteTextBoxColumn valueStringColumn;
		private DataGridViewTextBoxColumn parameterTypeColumn;
		private AutoCompleteTextBoxColumn parameterTypeManColumn;
		private DataGridViewCheckBoxColumn initWithFallbackColumn;
		private AutoCompleteTextBoxColumn summaryColumn;
	}
}
