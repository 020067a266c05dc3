using System;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;

namespace BcfEditor.Views {
	/// <summary>
	/// Grid view of the column pairs of the current relation.
	/// </summary>
	public sealed class RelationColumnTableView: ViewBase {
		public RelationColumnTableView() {
			InitializeComponent();
		}
		public RelationColumnTableView(ProjectViewManager viewManager) : base(viewManager) {
			InitializeComponent();

			// Each command drives its toolbar button and its context menu item alike.
			CommandManager<ProjectCommands> cmgr = ViewManager.CommandManager;
			cmgr.RegisterUiCommand(ProjectCommands.AddRelationColumns, tsbAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteRelationColumns, tsbDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.AddRelationColumns, ctxAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteRelationColumns, ctxDelete, null);
			// The relation column table names no default column, so the filter starts on the parent column.
			filterPanel1.DefaultColumn = viewManager.DataSet.RelationColumnTable.ColumnParentColumnName;
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new BcfEditor.Views.Controls.BcfDataGridView();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbAdd = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.filterPanel1 = new BcfEditor.Views.Controls.FilterPanel();
			this.positionColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.parentColumnNameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.childColumnNameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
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
            this.parentColumnNameColumn,
            this.childColumnNameColumn});
			this.dataGridView1.ContextMenuStrip = this.contextMenu;
			this.dataGridView1.DataMember = "RelationColumns";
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
            this.ctxAdd,
            this.ctxDelete,
            this.ctxSeparator1});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(263, 170);
			// 
			// ctxAdd
			// 
			this.ctxAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.ctxAdd.Name = "ctxAdd";
			this.ctxAdd.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N);
			this.ctxAdd.Text = "Add Relation Column";
			// 
			// ctxDelete
			// 
			this.ctxDelete.Name = "ctxDelete";
			this.ctxDelete.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
			this.ctxDelete.Text = "Delete Relation Column(s)";
			// 
			// ctxSeparator1
			// 
			this.ctxSeparator1.Name = "ctxSeparator1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.toolStripSeparator1,
            this.tsbDelete});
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
			this.tsbAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAdd.Name = "tsbAdd";
			this.tsbAdd.Text = "Add Relation Column";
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
			this.tsbDelete.Text = "Delete Relation Column";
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
			// parentColumnNameColumn
			// 
			this.parentColumnNameColumn.DataPropertyName = "ParentColumnName";
			this.parentColumnNameColumn.HeaderText = "Parent Column";
			this.parentColumnNameColumn.Name = "parentColumnNameColumn";
			this.parentColumnNameColumn.Width = 200;
			// 
			// childColumnNameColumn
			// 
			this.childColumnNameColumn.DataPropertyName = "ChildColumnName";
			this.childColumnNameColumn.HeaderText = "Child Column";
			this.childColumnNameColumn.Name = "childColumnNameColumn";
			this.childColumnNameColumn.Width = 200;
			// 
			// RelationColumnTableView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.filterPanel1);
			this.Controls.Add(this.toolStrip1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "RelationColumnTableView";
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
		private ToolStripMenuItem ctxAdd;
		private ToolStripMenuItem ctxDelete;
		private ToolStripSeparator ctxSeparator1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ToolStripButton tsbAdd;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbDelete;
		private Controls.FilterPanel filterPanel1;
		private AutoCompleteTextBoxColumn positionColumn;
		private AutoCompleteTextBoxColumn parentColumnNameColumn;
		private AutoCompleteTextBoxColumn childColumnNameColumn;
	}
}
