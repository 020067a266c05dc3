/*
 * Shows the view manager's TableOptionsProperty list in an editable grid with Position, Name,
 * IncompleteTypeCode and DefaultValueCode columns, below a filter panel and toolbar, and ties the
 * add and delete commands to toolbar buttons and a Ctrl+N/Ctrl+D context menu.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using BcfEditor.Core;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views {
    public partial class TableOptionsPropertyTableView : ViewBase {

        public TableOptionsPropertyTableView() {
            InitializeComponent();
        }

        public TableOptionsPropertyTableView(ProjectViewManager viewManager)
            : base(viewManager) {
            InitializeComponent();
            var commandManager = this.ViewManager.CommandManager;
            // Each command is registered with both its toolbar button and its context-menu item.
            commandManager.RegisterUiCommand(ProjectCommands.AddTableOptionsProperty, this.tsbNewBehavior, this.ctxAdd);
            commandManager.RegisterUiCommand(ProjectCommands.DeleteTableOptionsProperty, this.tsbDeleteBehavior, this.ctxDelete);
        }

        protected override void Showing(Views.Controls.AutoCompleteTextBoxEditingControl textbox, DataGridViewColumn owningColumn) {
            base.Showing(textbox, owningColumn);

        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // ctxColumns was created inside this container, so disposing it also disposes the
            // context menu.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added grid first; WinForms docks in reverse z-order, so the toolbar takes
        /// the top, the filter panel sits below it and the grid fills the rest.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new BcfEditor.Views.Controls.BcfDataGridView();
            this.positionDataGridViewTextBoxColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            this.propertyNameDataGridViewTextBoxColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            this.incompleteTypeCodeDataGridViewTextBoxColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            this.defaultValueCodeDataGridViewTextBoxColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
            this.ctxColumns = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNewBehavior = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteBehavior = new System.Windows.Forms.ToolStripButton();
            this.filterPanel1 = new BcfEditor.Views.Controls.FilterPanel();
            ((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.ctxColumns.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.positionDataGridViewTextBoxColumn,
            this.propertyNameDataGridViewTextBoxColumn,
            this.incompleteTypeCodeDataGridViewTextBoxColumn,
            this.defaultValueCodeDataGridViewTextBoxColumn});
            this.dataGridView1.ContextMenuStrip = this.ctxColumns;
            this.dataGridView1.DataMember = "TableOptionsProperty";
            this.dataGridView1.DataSource = this.ViewManager;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 77);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersWidth = 23;
            this.dataGridView1.Size = new System.Drawing.Size(325, 189);
            this.dataGridView1.TabIndex = 6;
            // 
            // positionDataGridViewTextBoxColumn
            // 
            this.positionDataGridViewTextBoxColumn.DataPropertyName = "Position";
            this.positionDataGridViewTextBoxColumn.HeaderText = "Position";
            this.positionDataGridViewTextBoxColumn.Name = "positionDataGridViewTextBoxColumn";
            this.positionDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // propertyNameDataGridViewTextBoxColumn
            // 
            this.propertyNameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.propertyNameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.propertyNameDataGridViewTextBoxColumn.Name = "propertyNameDataGridViewTextBoxColumn";
            this.propertyNameDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // incompleteTypeCodeDataGridViewTextBoxColumn
            // 
            this.incompleteTypeCodeDataGridViewTextBoxColumn.DataPropertyName = "IncompleteTypeCode";
            this.incompleteTypeCodeDataGridViewTextBoxColumn.HeaderText = "IncompleteTypeCode";
            this.incompleteTypeCodeDataGridViewTextBoxColumn.Name = "incompleteTypeCodeDataGridViewTextBoxColumn";
            this.incompleteTypeCodeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // defaultValueCodeDataGridViewTextBoxColumn
            // 
            this.defaultValueCodeDataGridViewTextBoxColumn.DataPropertyName = "DefaultValueCode";
            this.defaultValueCodeDataGridViewTextBoxColumn.HeaderText = "DefaultValueCode";
            this.defaultValueCodeDataGridViewTextBoxColumn.Name = "defaultValueCodeDataGridViewTextBoxColumn";
            this.defaultValueCodeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ctxColumns
            // 
            this.ctxColumns.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxAdd,
            this.ctxDelete});
            this.ctxColumns.Name = "ctxColumns";
            this.ctxColumns.Size = new System.Drawing.Size(223, 70);
            // 
            // ctxAdd
            // 
            this.ctxAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
            this.ctxAdd.Name = "ctxAdd";
            this.ctxAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.ctxAdd.Size = new System.Drawing.Size(222, 22);
            this.ctxAdd.Text = "Add Table Option";
            // 
            // ctxDelete
            // 
            this.ctxDelete.Name = "ctxDelete";
            this.ctxDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.ctxDelete.Size = new System.Drawing.Size(222, 22);
            this.ctxDelete.Text = "Delete Table Option";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.White;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewBehavior,
            this.toolStripSeparator2,
            this.tsbDeleteBehavior});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(325, 23);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNewBehavior
            // 
            this.tsbNewBehavior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewBehavior.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
            this.tsbNewBehavior.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewBehavior.Name = "tsbNewBehavior";
            this.tsbNewBehavior.Size = new System.Drawing.Size(23, 20);
            this.tsbNewBehavior.Text = "Add Table Option";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // tsbDeleteBehavior
            // 
            this.tsbDeleteBehavior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteBehavior.Image = global::BcfEditor.Views.Properties.Resources.Cancel_16x;
            this.tsbDeleteBehavior.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteBehavior.Name = "tsbDeleteBehavior";
            this.tsbDeleteBehavior.Size = new System.Drawing.Size(23, 20);
            this.tsbDeleteBehavior.Text = "Delete Table Option";
            // 
            // filterPanel1
            // 
            this.filterPanel1.BackColor = System.Drawing.Color.White;
            this.filterPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel1.Location = new System.Drawing.Point(0, 23);
            this.filterPanel1.Name = "filterPanel1";
            this.filterPanel1.Size = new System.Drawing.Size(325, 54);
            this.filterPanel1.TabIndex = 11;
            // 
            // TableOptionsPropertyTableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.filterPanel1);
            this.Controls.Add(this.toolStrip1);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TableOptionsPropertyTableView";
            this.Size = new System.Drawing.Size(325, 266);
            ((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ctxColumns.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
