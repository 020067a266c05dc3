/*
 * A Windows Forms control that lists faults in a read-only grid bound to FaultBindingSource,
 * showing each item's MessageText. Four checked toolbar buttons are handed to the view manager's
 * command manager as the UI for the project's issue-category commands. Double-clicking a row or
 * picking from its Goto context submenu sends a tagged cell of that fault to
 * ViewManager.NavigateTo.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views {
    public class FaultTableView : ViewBase {
        private System.ComponentModel.IContainer components;
        private Controls.BcfDataGridView dataGridView1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbCodeGeneration;
        private ToolStripButton tsbReliablility;
        private ToolStripButton tsbPerformance;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ctxGoto;
        private DataGridViewTextBoxColumn messageTextDataGridViewTextBoxColumn;
        private Splitter splitter1;
        private ToolStripButton tsbFatal;

        public FaultTableView() {
            InitializeComponent();
        }

        ///<inheritdoc /> 
        public FaultTableView(ViewModels.ProjectViewManager viewManager) : base(viewManager) {
            InitializeComponent();
            // Only this constructor registers the toolbar buttons; the parameterless one builds
            // the controls without them.
            var cmdManager = ViewManager.CommandManager;
            cmdManager.RegisterUiCommand(ProjectCommands.ShowFatalIssues, tsbFatal, null);
            cmdManager.RegisterUiCommand(ProjectCommands.ShowCodeGenerationIssues, tsbCodeGeneration, null);
            cmdManager.RegisterUiCommand(ProjectCommands.ShowReliabilityIssues, tsbReliablility, null);
            cmdManager.RegisterUiCommand(ProjectCommands.ShowPerformanceIssues, tsbPerformance, null);
            dataGridView1.SetFont(Font);
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // The submenu is rebuilt on each opening from the current row, so it is cleared first
            // and stays empty when there is no row or no tagged cell.
            ctxGoto.DropDownItems.Clear();
            var row = dataGridView1.CurrentRow;
            if (row == null) return;
            // Every bound row is expected to hold a BcfFaultView; any other item would make this
            // cast throw.
            var value = (BcfFaultView)row.DataBoundItem;
            if (value.Fault.TaggedCells.IsDefaultOrEmpty) return;
            foreach (BcfCell cell in value.Fault.TaggedCells) {
                var target = cell;
                // Each menu item navigates to the cell it was created for.
                ctxGoto.DropDownItems.Add(target.ToUiCaption(), null, (s, ea) => Goto(target));
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e) {
            var row = dataGridView1.CurrentRow;
            if (row == null) return;
            var value = (BcfFaultView)row.DataBoundItem;
            if (value.Fault.TaggedCells.IsDefaultOrEmpty) return;
            // Double-click takes only the first tagged cell, while the context menu offers all of
            // them.
            Goto(value.Fault.TaggedCells.First());
        }

        private void Goto(BcfCell cell) {
            // FindForm supplies the hosting form, or null when the control is not on one.
            ViewManager.NavigateTo(cell, FindForm());
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaultTableView));
            this.dataGridView1 = new Controls.BcfDataGridView();
            this.messageTextDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.ctxGoto = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.tsbFatal = new ToolStripButton();
            this.tsbCodeGeneration = new ToolStripButton();
            this.tsbReliablility = new ToolStripButton();
            this.tsbPerformance = new ToolStripButton();
            this.splitter1 = new Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.messageTextDataGridViewTextBoxColumn});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.DataSource = this.FaultBindingSource;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 22);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersWidth = 23;
            this.dataGridView1.ShowCellErrors = false;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.ShowRowErrors = false;
            this.dataGridView1.Size = new System.Drawing.Size(1184, 195);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            // 
            // messageTextDataGridViewTextBoxColumn
            // 
            this.messageTextDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.messageTextDataGridViewTextBoxColumn.DataPropertyName = "MessageText";
            this.messageTextDataGridViewTextBoxColumn.HeaderText = "Error Message";
            this.messageTextDataGridViewTextBoxColumn.MinimumWidth = 800;
            this.messageTextDataGridViewTextBoxColumn.Name = "messageTextDataGridViewTextBoxColumn";
            this.messageTextDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.ctxGoto});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // ctxGoto
            // 
            this.ctxGoto.Name = "ctxGoto";
            this.ctxGoto.Size = new System.Drawing.Size(100, 22);
            this.ctxGoto.Text = "Goto";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbFatal,
            this.tsbCodeGeneration,
            this.tsbReliablility,
            this.tsbPerformance});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1187, 22);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbFatal
            // 
            this.tsbFatal.Checked = true;
            this.tsbFatal.CheckState = CheckState.Checked;
            this.tsbFatal.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbFatal.Image = ((System.Drawing.Image)(resources.GetObject("tsbFatal.Image")));
            this.tsbFatal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFatal.Margin = new Padding(1, 1, 1, 2);
            this.tsbFatal.Name = "tsbFatal";
            this.tsbFatal.Size = new System.Drawing.Size(36, 19);
            this.tsbFatal.Text = "Fatal";
            // 
            // tsbCodeGeneration
            // 
            this.tsbCodeGeneration.Checked = true;
            this.tsbCodeGeneration.CheckState = CheckState.Checked;
            this.tsbCodeGeneration.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbCodeGeneration.Image = ((System.Drawing.Image)(resources.GetObject("tsbCodeGeneration.Image")));
            this.tsbCodeGeneration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCodeGeneration.Margin = new Padding(1, 1, 1, 2);
            this.tsbCodeGeneration.Name = "tsbCodeGeneration";
            this.tsbCodeGeneration.Size = new System.Drawing.Size(100, 19);
            this.tsbCodeGeneration.Text = "Code Generation";
            // 
            // tsbReliablility
            // 
            this.tsbReliablility.Checked = true;
            this.tsbReliablility.CheckState = CheckState.Checked;
            this.tsbReliablility.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbReliablility.Image = ((System.Drawing.Image)(resources.GetObject("tsbReliablility.Image")));
            this.tsbReliablility.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReliablility.Margin = new Padding(1, 1, 1, 2);
            this.tsbReliablility.Name = "tsbReliablility";
            this.tsbReliablility.Size = new System.Drawing.Size(34, 19);
            this.tsbReliablility.Text = "Hint";
            // 
            // tsbPerformance
            // 
            this.tsbPerformance.Checked = true;
            this.tsbPerformance.CheckState = CheckState.Checked;
            this.tsbPerformance.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbPerformance.Image = ((System.Drawing.Image)(resources.GetObject("tsbPerformance.Image")));
            this.tsbPerformance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPerformance.Margin = new Padding(1, 1, 1, 2);
            this.tsbPerformance.Name = "tsbPerformance";
            this.tsbPerformance.Size = new System.Drawing.Size(79, 19);
            this.tsbPerformance.Text = "Performance";
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(1184, 22);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 195);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            // 
            // FaultTableView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.toolStrip1);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Margin = new Padding(0);
            this.Name = "FaultTableView";
            this.Size = new System.Drawing.Size(1187, 217);
            ((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
