/*
 * Shows the rules table as an editable grid, with a filter panel and a toolbar above it and a
 * right-click menu on it. The constructor links the toolbar buttons and menu items to project
 * commands through the view manager's command manager. It also gives the grid to the rule binding
 * source and listens for changes in update progress. When the update reaches None, or the view
 * gets a parent, the grid gets one column for each row of the rule options property table, and
 * stale option columns are dropped. The AltFunction and AsyncOption editors get autocomplete
 * sources when they open, and the move-to submenu is rebuilt from the table list each time it
 * drops down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.ViewModels.BindingSources;
using BcfEditor.Views.Controls;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views {
	public sealed class RuleTableView: ViewBase {
		public RuleTableView() {
			InitializeComponent();
		}
		public RuleTableView(ProjectViewManager viewManager) : base(viewManager) {
			InitializeComponent();
		
			/////////////
			// Command Manager
			CommandManager<ProjectCommands> cmgr = ViewManager.CommandManager;
			cmgr.RegisterUiCommand(ProjectCommands.AddRule, tsbNewBehavior, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteRule, this.tsbDeleteBehavior, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowRuleDependencyBrowser, this.tsbBrowseDependencies, null);
			cmgr.RegisterUiCommand(ProjectCommands.EditRuleSummary, this.tsbEditSummary, null);

			// The context menu repeats most toolbar commands; CloneRules appears only here, and
			// ShowRuleOptionsProperty appears only on the toolbar.
			cmgr.RegisterUiCommand(ProjectCommands.AddRule, this.ctxAdd, null);
			cmgr.RegisterUiCommand(ProjectCommands.DeleteRule, this.ctxDelete, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowRuleDependencyBrowser, this.ctxBrowseDependencies, null);
			cmgr.RegisterUiCommand(ProjectCommands.EditRuleSummary, ctxEditSummary, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowRuleForm, ctxProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowRuleForm, tsbProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.ShowRuleOptionsProperty, tsbShowOptionProperties, null);
			cmgr.RegisterUiCommand(ProjectCommands.CloneRules, this.ctxClone, null);

			viewManager.RuleBindingSource.Grid = dataGridView1;
			// Sets the filter panel's default column to the AltFunction column of the rule table.
			filterPanel1.DefaultColumn = viewManager.DataSet.RuleTable.ColumnAltFunction;

			viewManager.UpdateProgressChanged += ViewManager_MergeStateChanged;
		}

		protected override void OnParentChanged(EventArgs e) {
			base.OnParentChanged(e);
			// Runs the column sync once, passing null sender and args, which the handler never
			// reads, so the columns match the option table even if no progress event has fired
			// since construction.
			if( Parent!=null) ViewManager_MergeStateChanged(null, null);
		}

		/// <summary>
		/// Controls are added as grid (Fill), filter panel (Top), then toolbar (Top). WinForms
		/// docks them in reverse order, so the toolbar sits at the top, the filter panel below it,
		/// and the grid fills the rest.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new BcfEditor.Views.Controls.BcfDataGridView();
			this.ctxValidators = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxBrowseDependencies = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxEditSummary = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxClone = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxMoveTo = new System.Windows.Forms.ToolStripMenuItem();
			this.tempToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbNewBehavior = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDeleteBehavior = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbBrowseDependencies = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbEditSummary = new System.Windows.Forms.ToolStripButton();
			this.tsbProperties = new System.Windows.Forms.ToolStripButton();
			this.tsbShowOptionProperties = new System.Windows.Forms.ToolStripButton();
			this.filterPanel1 = new BcfEditor.Views.Controls.FilterPanel();
			this.Position = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.KeyNameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.TaggedColumnNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AltFunction = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.asyncOptionColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.Summary = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.RulePropertyNameColumn = new BcfEditor.Views.Controls.AutoCompleteTextBoxColumn();
			this.RulePropertyNameAutoColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.ctxValidators.SuspendLayout();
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
            this.Position,
            this.KeyNameColumn,
            this.TaggedColumnNames,
            this.AltFunction,
            this.asyncOptionColumn,
            this.Summary,
            this.RulePropertyNameColumn,
            this.RulePropertyNameAutoColumn});
			this.dataGridView1.ContextMenuStrip = this.ctxValidators;
			this.dataGridView1.DataMember = "Validators";
			this.dataGridView1.DataSource = this.ViewManager;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 77);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView1.RowHeadersWidth = 23;
			this.dataGridView1.Size = new System.Drawing.Size(840, 203);
			this.dataGridView1.TabIndex = 4;
			// 
			// ctxValidators
			// 
			this.ctxValidators.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxAdd,
            this.ctxDelete,
            this.toolStripMenuItem2,
            this.ctxBrowseDependencies,
            this.toolStripMenuItem1,
            this.ctxEditSummary,
            this.ctxProperties,
            this.ctxClone,
            this.ctxMoveTo});
			this.ctxValidators.Name = "ctxValidators";
			this.ctxValidators.Size = new System.Drawing.Size(263, 170);
			// 
			// ctxAdd
			// 
			this.ctxAdd.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.ctxAdd.Name = "ctxAdd";
			this.ctxAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.ctxAdd.Size = new System.Drawing.Size(262, 22);
			this.ctxAdd.Text = "Add Rule";
			// 
			// ctxDelete
			// 
			this.ctxDelete.Name = "ctxDelete";
			this.ctxDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.ctxDelete.Size = new System.Drawing.Size(262, 22);
			this.ctxDelete.Text = "Delete Rule";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(259, 6);
			// 
			// ctxBrowseDependencies
			// 
			this.ctxBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
			this.ctxBrowseDependencies.Name = "ctxBrowseDependencies";
			this.ctxBrowseDependencies.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.B)));
			this.ctxBrowseDependencies.Size = new System.Drawing.Size(262, 22);
			this.ctxBrowseDependencies.Text = "Browse Dependencies";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(259, 6);
			// 
			// ctxEditSummary
			// 
			this.ctxEditSummary.Name = "ctxEditSummary";
			this.ctxEditSummary.Size = new System.Drawing.Size(262, 22);
			this.ctxEditSummary.Text = "Edit Summary";
			// 
			// ctxProperties
			// 
			this.ctxProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
			this.ctxProperties.Name = "ctxProperties";
			this.ctxProperties.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.ctxProperties.Size = new System.Drawing.Size(262, 22);
			this.ctxProperties.Text = "Properties";
			// 
			// ctxClone
			// 
			this.ctxClone.Name = "ctxClone";
			this.ctxClone.Size = new System.Drawing.Size(262, 22);
			this.ctxClone.Text = "Clone Rule(s)";
			// 
			// ctxMoveTo
			// 
			this.ctxMoveTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tempToolStripMenuItem});
			this.ctxMoveTo.Name = "ctxMoveTo";
			this.ctxMoveTo.Size = new System.Drawing.Size(262, 22);
			this.ctxMoveTo.Text = "Move Rule(s) to Table";
			this.ctxMoveTo.DropDownOpening += new System.EventHandler(this.ctxMoveTo_DropDownOpening);
			// 
			// tempToolStripMenuItem
			// 
			this.tempToolStripMenuItem.Name = "tempToolStripMenuItem";
			this.tempToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
			this.tempToolStripMenuItem.Text = "temp";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewBehavior,
            this.toolStripSeparator2,
            this.tsbDeleteBehavior,
            this.toolStripSeparator3,
            this.tsbBrowseDependencies,
            this.toolStripSeparator4,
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
			// tsbNewBehavior
			// 
			this.tsbNewBehavior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNewBehavior.Image = global::BcfEditor.Views.Properties.Resources.Create_16x;
			this.tsbNewBehavior.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNewBehavior.Name = "tsbNewBehavior";
			this.tsbNewBehavior.Size = new System.Drawing.Size(23, 20);
			this.tsbNewBehavior.Text = "Add Rule";
			this.tsbNewBehavior.ToolTipText = "Adds an entry to the RULES Table";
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
			this.tsbDeleteBehavior.Text = "Delete Validator";
			this.tsbDeleteBehavior.ToolTipText = "Deletes selected rows from RULES table";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbBrowseDependencies
			// 
			this.tsbBrowseDependencies.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbBrowseDependencies.Image = global::BcfEditor.Views.Properties.Resources.Dependancy;
			this.tsbBrowseDependencies.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbBrowseDependencies.Name = "tsbBrowseDependencies";
			this.tsbBrowseDependencies.Size = new System.Drawing.Size(23, 20);
			this.tsbBrowseDependencies.Text = "Browse Dependencies";
			this.tsbBrowseDependencies.ToolTipText = "Opens the Column Dependencies Browser Dialog";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
			// 
			// tsbEditSummary
			// 
			this.tsbEditSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbEditSummary.Image = global::BcfEditor.Views.Properties.Resources.comment_16xMD;
			this.tsbEditSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbEditSummary.Name = "tsbEditSummary";
			this.tsbEditSummary.Size = new System.Drawing.Size(23, 20);
			this.tsbEditSummary.Text = "Edit Summary";
			// 
			// tsbProperties
			// 
			this.tsbProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbProperties.Image = global::BcfEditor.Views.Properties.Resources.Property_16x;
			this.tsbProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbProperties.Name = "tsbProperties";
			this.tsbProperties.Size = new System.Drawing.Size(23, 20);
			this.tsbProperties.Text = "Properties";
			// 
			// tsbShowOptionProperties
			// 
			this.tsbShowOptionProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowOptionProperties.Image = global::BcfEditor.Views.Properties.Resources.EditSettings;
			this.tsbShowOptionProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbShowOptionProperties.Name = "tsbShowOptionProperties";
			this.tsbShowOptionProperties.Size = new System.Drawing.Size(23, 20);
			this.tsbShowOptionProperties.Text = "Rule Option Properties";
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
			// Position
			// 
			this.Position.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Position.DataPropertyName = "Position";
			this.Position.HeaderText = "";
			this.Position.Name = "Position";
			this.Position.Width = 25;
			// 
			// KeyNameColumn
			// 
			this.KeyNameColumn.DataPropertyName = "Key";
			this.KeyNameColumn.HeaderText = "Key";
			this.KeyNameColumn.Name = "KeyNameColumn";
			this.KeyNameColumn.Width = 200;
			// 
			// TaggedColumnNames
			// 
			this.TaggedColumnNames.DataPropertyName = "TaggedColumnNames";
			this.TaggedColumnNames.HeaderText = "TaggedColumnNames";
			this.TaggedColumnNames.Name = "TaggedColumnNames";
			this.TaggedColumnNames.ReadOnly = true;
			this.TaggedColumnNames.Width = 200;
			// 
			// AltFunction
			// 
			this.AltFunction.DataPropertyName = "AltFunction";
			this.AltFunction.HeaderText = "AltFunction";
			this.AltFunction.Name = "AltFunction";
			this.AltFunction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.AltFunction.Width = 500;
			// 
			// asyncOptionColumn
			// 
			this.asyncOptionColumn.DataPropertyName = "AsyncOption";
			this.asyncOptionColumn.HeaderText = "AsyncOption";
			this.asyncOptionColumn.Name = "asyncOptionColumn";
			// 
			// Summary
			// 
			this.Summary.DataPropertyName = "Summary";
			this.Summary.HeaderText = "Summary";
			this.Summary.Name = "Summary";
			// 
			// RulePropertyNameColumn
			// 
			this.RulePropertyNameColumn.DataPropertyName = "RulePropertyName";
			this.RulePropertyNameColumn.HeaderText = "RulePropertyName";
			this.RulePropertyNameColumn.Name = "RulePropertyNameColumn";
			// 
			// RulePropertyNameAutoColumn
			// 
			this.RulePropertyNameAutoColumn.DataPropertyName = "RulePropertyNameAuto";
			this.RulePropertyNameAutoColumn.HeaderText = "Auto";
			this.RulePropertyNameAutoColumn.Name = "RulePropertyNameAutoColumn";
			// 
			// RuleTableView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.filterPanel1);
			this.Controls.Add(this.toolStrip1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "RuleTableView";
			this.Size = new System.Drawing.Size(840, 280);
			((System.ComponentModel.ISupportInitialize)(this.FaultBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ctxValidators.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The base setup runs first; then only the AltFunction and AsyncOption columns add
		/// autocomplete. Sources are passed as delegates rather than computed values.
		/// </summary>
		protected override void Showing(AutoCompleteTextBoxEditingControl textbox, DataGridViewColumn owningColumn) {
			base.Showing(textbox, owningColumn);
			if( owningColumn==AltFunction) {
				textbox.EnableAutoCompleteAltFunction(
					() => DataSetRowView.CoreContext,
					() => DataSetRowView.FaultMessageBaseType, 
					() => ViewManager.RuleParameterBindingSource.List.Select(p => new KeyValuePair<string,Core.Types.BcfType>(p.Name, p.ParameterType)).ToArray()
				);
			}
			else if(owningColumn == asyncOptionColumn) {
				// Offers one plain-string suggestion per BcfAsyncOption enum name.
				textbox.EnableAutoComplete2(
					() => Enum.GetValues(typeof(MelbeBex.BusinessModel.BcfAsyncOption)).Cast<MelbeBex.BusinessModel.BcfAsyncOption>().Select(n => (IAutoCompleteListItem)new AutoCompleteString(n.ToString())).ToArray()
				);
			}
		}
		/// <summary>
		/// Builds one entry per table, ordered by Position, after ClearItems, so the submenu
		/// follows the current tables each time it opens.
		/// </summary>
		private void ctxMoveTo_DropDownOpening(object sender, EventArgs e) {
			ClearItems(ctxMoveTo.DropDownItems);
			foreach(TableRowViewModel table in ViewManager.TableBindingSource.List.OrderBy(t=>t.Position)) {
				// The click handler reads the table id back from the clicked item's Tag rather
				// than from the loop variable.
				ctxMoveTo.DropDownItems.Add(table.Name, null, (s,ea)=>ViewManager.RuleBindingSource.MoveSelectedColumnsTo( (Guid)((ToolStripItem)s).Tag ) ).Tag = table.TableId;
			}
		}

		private void ViewManager_MergeStateChanged(object sender, EventArgs e) {
			// Option columns are only rebuilt once the update reports None, so a half-loaded
			// RuleOptionsPropertyTable never adds or removes columns.
			if(ViewManager.UpdateProgress != BcfViewManagerUpdateProgress.None) return;

			bool reinitialize = false;
			bool removed = false;

			if(Grid == null) return;

			// First pass: adds a column for each option that has none. For example, an option with
			// id G gets a column with DataPropertyName "Option.G".
			foreach(var option in ViewManager.DataSet.RuleOptionsPropertyTable) {
				var propName = $"Option.{option.RuleOptionsPropertyId}";
				if(Grid.Columns.Cast<DataGridViewColumn>().All(c => c.DataPropertyName != propName)) {
					Grid.Columns.Add(new AutoCompleteTextBoxColumn() { DataPropertyName = propName });
					reinitialize = true;
				}
			}

			// Second pass: First cannot come up empty here because the first pass has just made
			// sure every option has a column; renamed options take their new header here.
			foreach(var option in ViewManager.DataSet.RuleOptionsPropertyTable) {
				var propName = $"Option.{option.RuleOptionsPropertyId}";
				Grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == propName).HeaderText = option.Name;
			}

			// Third pass: ToArray takes a snapshot so that columns can be removed without breaking
			// the loop. Every column starting with "Option." must end in a Guid, or Guid.Parse
			// throws.
			foreach(var col in Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName.StartsWith("Option.")).ToArray()) {
				var id = Guid.Parse(col.DataPropertyName.Substring("Option.".Length));
				if(ViewManager.DataSet.RuleOptionsPropertyTable.All(p => p.RuleOptionsPropertyId != id)) {
					Grid.Columns.Remove(col);
					removed = true;
				}
			}

			// Called only when at least one option column was removed.
			if(removed) Grid.RebindOptionColumns();

			if(reinitialize) {
				// Runs only when columns were added, so the bound rows are pushed to the grid
				// again and the new columns show their values.
				ViewManager.RuleBindingSource.CurrencyManager.Refresh();
			}
		}

		protected override void Dispose(bool disposing) {
			// The components container owns the context menu, which was created with it in
			// InitializeComponent.
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private Controls.BcfDataGridView dataGridView1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbNewBehavior;
		private System.Windows.Forms.ToolStripButton tsbDeleteBehavior;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ContextMenuStrip ctxValidators;
		private System.Windows.Forms.ToolStripMenuItem ctxBrowseDependencies;
		private System.Windows.Forms.ToolStripButton tsbBrowseDependencies;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem ctxAdd;
		private System.Windows.Forms.ToolStripMenuItem ctxDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripButton tsbEditSummary;
		private System.Windows.Forms.ToolStripMenuItem ctxEditSummary;
		private Controls.FilterPanel filterPanel1;
		private ToolStripMenuItem ctxProperties;
		private ToolStripButton tsbProperties;
		private ToolStripButton tsbShowOptionProperties;
		private ToolStripMenuItem ctxClone;
		private AutoCompleteTextBoxColumn Position;
		private AutoCompleteTextBoxColumn KeyNameColumn;
		private DataGridViewTextBoxColumn TaggedColumnNames;
		private AutoCompleteTextBoxColumn AltFunction;
		private AutoCompleteTextBoxColumn asyncOptionColumn;
		private AutoCompleteTextBoxColumn Summary;
		private AutoCompleteTextBoxColumn RulePropertyNameColumn;
		private DataGridViewCheckBoxColumn RulePropertyNameAutoColumn;
		private ToolStripMenuItem ctxMoveTo;
		/// <summary>
		/// Designer placeholder inside the move-to submenu; ctxMoveTo_DropDownOpening rebuilds the
		/// submenu items each time it opens.
		/// </summary>
		private ToolStripMenuItem tempToolStripMenuItem;
	}
}
