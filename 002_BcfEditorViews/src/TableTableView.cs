/*
 * Shows the data set's tables in a grid bound to the view manager's "Tables" list, with a toolbar
 * and a context menu whose items run project commands. The view also keeps one extra grid column
 * for each table option property. The view-manager constructor registers the commands and
 * subscribes to update-progress changes. Whenever progress is back at None, and again when the
 * view gets a parent, the sync handler adds missing option columns, renames their headers, drops
 * stale ones, and then rebinds or refreshes the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views {
	/// <summary>
	/// Grid view of the tables of the data set.
	/// </summary>
	public sealed class TableTableView: ViewBase {
		/// <summary>
		/// Builds the layout only: no commands are registered and no event is subscribed, so no
		/// option columns are ever added.
		/// </summary>
		public TableTableView() {
			InitializeComponent();
		}
		public TableTableView(ProjectViewManager viewManager) : base(viewManager) {
			InitializeComponent();

			// Each command drives its toolbar button and its context menu item alike.
			CommandManager<ProjectCommands> cmgr = ViewManager.CommandManager;
			cmgr.RegisterUiCommand(ProjectCommands.AddTable, tsbAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteTable, tsbDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.EditTableSummary, tsbEditSummary, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowTableForm, tsbProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowTableOptionsProperty, tsbShowOptionProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.AddTable, ctxAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteTable, ctxDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.EditTableSummary, ctxEditSummary, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowTableForm, ctxProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.CloneTables, ctxClone, null);

			// The column sync runs on every update-progress change, but it does work only when
			// progress reads None.
			viewManager.UpdateProgressChanged += ViewManager_MergeStateChanged;
		}

		protected override void OnParentChanged(EventArgs e) {
			base.OnParentChanged(e);
			// Runs the column sync when the view gets a parent, since the grid may have missed an
			// earlier None notification. The handler never reads its arguments.
			if( Parent!=null) ViewManager_MergeStateChanged(null, null);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new BcfEditor.Views.Controls.BcfDataGridView();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxEditSummary = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxClone = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbAdd = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbEditSummary = new System.Windows.Forms.ToolStripButton();
			this.tsbProperties = new System.Windows.Forms.ToolStripButton();
			this.tsbShowOptionProperties = new System.Windows.Forms.ToolStripButton();
			this.filterPanel1 = new BcfEditor.Views.Controls.FilterPanel();
			this.positionColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.nameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.summaryColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.addTableColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.addViewColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.addPocoColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.summaryColumn,
            this.addTableColumn,
            this.addViewColumn,
            this.addPocoColumn});
			this.dataGridView1.ContextMenuStrip = this.contextMenu;
			this.dataGridView1.DataMember = "Tables";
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
            this.ctxSeparator1,
            this.ctxEditSummary,
            this.ctxProperties,
            this.ctxClone});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(263, 170);
			// 
			// ctxAdd
			// 
			this.ctxAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.ctxAdd.Name = "ctxAdd";
			this.ctxAdd.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N);
			this.ctxAdd.Text = "Add Table";
			// 
			// ctxDelete
			// 
			this.ctxDelete.Name = "ctxDelete";
			this.ctxDelete.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
			this.ctxDelete.Text = "Delete Table(s)";
			// 
			// ctxSeparator1
			// 
			this.ctxSeparator1.Name = "ctxSeparator1";
			// 
			// ctxEditSummary
			// 
			this.ctxEditSummary.Image = global::BcfEditor.Views.Properties.Resources.comment_16xMD;
			this.ctxEditSummary.Name = "ctxEditSummary";
			this.ctxEditSummary.Text = "Edit Summary";
			// 
			// ctxProperties
			// 
			this.ctxProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
			this.ctxProperties.Name = "ctxProperties";
			this.ctxProperties.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.ctxProperties.Text = "Properties";
			// 
			// ctxClone
			// 
			this.ctxClone.Name = "ctxClone";
			this.ctxClone.Text = "Clone Table(s)";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.toolStripSeparator1,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbEditSummary,
            this.tsbProperties,
            this.tsbShowOptionProperties});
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
			this.tsbAdd.Text = "Add Table";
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
			this.tsbDelete.Text = "Delete Table";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// tsbEditSummary
			// 
			this.tsbEditSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEditSummary.Image = global::BcfEditor.Views.Properties.Resources.comment_16xMD;
			this.tsbEditSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbEditSummary.Name = "tsbEditSummary";
			this.tsbEditSummary.Text = "Edit Summary";
			// 
			// tsbProperties
			// 
			this.tsbProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
			this.tsbProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbProperties.Name = "tsbProperties";
			this.tsbProperties.Text = "Properties";
			// 
			// tsbShowOptionProperties
			// 
			this.tsbShowOptionProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowOptionProperties.Image = global::BcfEditor.Views.Properties.Resources.EditSettings;
			this.tsbShowOptionProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbShowOptionProperties.Name = "tsbShowOptionProperties";
			this.tsbShowOptionProperties.Text = "Table Option Properties";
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
			this.positionColumn.Width = 33;
			// 
			// nameColumn
			// 
			this.nameColumn.DataPropertyName = "Name";
			this.nameColumn.HeaderText = "Name";
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.Width = 200;
			// 
			// summaryColumn
			// 
			this.summaryColumn.DataPropertyName = "Summary";
			this.summaryColumn.HeaderText = "Summary";
			this.summaryColumn.Name = "summaryColumn";
			this.summaryColumn.Width = 300;
			// 
			// addTableColumn
			// 
			this.addTableColumn.DataPropertyName = "AddTable";
			this.addTableColumn.HeaderText = "Create Table";
			this.addTableColumn.Name = "addTableColumn";
			this.addTableColumn.Width = 50;
			// 
			// addViewColumn
			// 
			this.addViewColumn.DataPropertyName = "AddView";
			this.addViewColumn.HeaderText = "Create View";
			this.addViewColumn.Name = "addViewColumn";
			this.addViewColumn.Width = 50;
			// 
			// addPocoColumn
			// 
			this.addPocoColumn.DataPropertyName = "AddPoco";
			this.addPocoColumn.HeaderText = "Create POCO";
			this.addPocoColumn.Name = "addPocoColumn";
			this.addPocoColumn.Width = 50;
			// 
			// TableTableView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.filterPanel1);
			this.Controls.Add(this.toolStrip1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TableTableView";
			this.Size = new System.Drawing.Size(840, 280);
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Keeps the grid's "Option." columns equal to the rows of TableOptionsPropertyTable. It
		/// adds, then renames, then removes, and reports the adds and removals through the two
		/// flags.
		/// </summary>
		private void ViewManager_MergeStateChanged(object sender, EventArgs e) {
			// Option columns are only rebuilt once the update reports None, as in the column and
			// rule grids.
			if(ViewManager.UpdateProgress != BcfViewManagerUpdateProgress.None) return;

			bool reinitialize = false;
			bool removed = false;

			if(Grid == null) return;

			// Each option property maps to one column bound to "Option.{id}".
			foreach(var option in ViewManager.DataSet.TableOptionsPropertyTable) {
				var propName = $"Option.{option.TableOptionsPropertyId}";
				// A new column is added only when no existing column carries this property name,
				// so repeated syncs create no duplicates.
				if(Grid.Columns.Cast<DataGridViewColumn>().All(c => c.DataPropertyName != propName)) {
					Grid.Columns.Add(new AutoCompleteTextBoxColumn() { DataPropertyName = propName });
					reinitialize = true;
				}
			}

			// This pass runs after all adds, so First always finds a column. Existing headers also
			// pick up renamed options.
			foreach(var option in ViewManager.DataSet.TableOptionsPropertyTable) {
				var propName = $"Option.{option.TableOptionsPropertyId}";
				Grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == propName).HeaderText = option.Name;
			}

			// ToArray snapshots the matching columns, so removing one does not change the
			// collection being enumerated.
			foreach(var col in Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName.StartsWith("Option.")).ToArray()) {
				// The id is the text after the 7-character prefix, so "Option.{guid}" yields the
				// guid. A suffix that is not a Guid makes Parse throw.
				var id = Guid.Parse(col.DataPropertyName.Substring("Option.".Length));
				if(ViewManager.DataSet.TableOptionsPropertyTable.All(p => p.TableOptionsPropertyId != id)) {
					Grid.Columns.Remove(col);
					removed = true;
				}
			}

			// Rebinding is done only when a column has been removed.
			if(removed) Grid.RebindOptionColumns();

			// Refreshing the currency manager re-reads the table list, so newly added columns get
			// filled.
			if(reinitialize) {
				ViewManager.TableBindingSource.CurrencyManager.Refresh();
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns the context menu, before the base class
		/// disposes.
		/// </summary>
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
		private ToolStripMenuItem ctxEditSummary;
		private ToolStripMenuItem ctxProperties;
		private ToolStripMenuItem ctxClone;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ToolStripButton tsbAdd;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbDelete;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbEditSummary;
		private ToolStripButton tsbProperties;
		private ToolStripButton tsbShowOptionProperties;
		private Controls.FilterPanel filterPanel1;
		private AutoCompleteTextBoxColumn positionColumn;
		private AutoCompleteTextBoxColumn nameColumn;
		private AutoCompleteTextBoxColumn summaryColumn;
		private DataGridViewCheckBoxColumn addTableColumn;
		private DataGridViewCheckBoxColumn addViewColumn;
		private DataGridViewCheckBoxColumn addPocoColumn;
	}
}
