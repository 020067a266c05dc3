/*
 * Shows the table's column rows in a grid and connects its toolbar and context menu to project
 * commands. The grid itself is bound to the view manager's Columns list. Extra grid columns are
 * kept in step with the column options property table each time the view is attached to a parent
 * and whenever the manager's update progress returns to None. While a cell is edited, the
 * autocomplete source is chosen from the column being edited. The Used by and Move to submenus are
 * rebuilt from current data each time they open, and row headers get an icon for the column's
 * role.
 */
#pragma warning disable SA1649 // File name must match first type name

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Core.Types;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;
using BcfEditor.Views.Properties;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views
{
    public partial class ColumnTableView : ViewBase
    {
        /// <summary>
        /// Builds only the controls; no commands are registered and no view manager event is
        /// subscribed, so toolbar and menu items stay unconnected.
        /// </summary>
        public ColumnTableView()
        {
            InitializeComponent();
        }

        public ColumnTableView(ProjectViewManager viewManager)
            : base(viewManager)
        {
            // Controls must exist before the registrations below, which take the toolbar and menu
            // items as arguments.
            InitializeComponent();

            var cm = ViewManager.CommandManager;
            // Several commands are registered on both a toolbar button and a context-menu item, so
            // the same command drives both entries.
            cm.RegisterUiCommand(ProjectCommands.AddColumn, tsbNewBehavior);
            cm.RegisterUiCommand(ProjectCommands.DeleteColumn, tsbDeleteBehavior);
            cm.RegisterUiCommand(ProjectCommands.ShowColumnDependencyBrowser, tsbBrowseDependencies);
            cm.RegisterUiCommand(ProjectCommands.EditColumnSummary, tsbEditSummary);

            cm.RegisterUiCommand(ProjectCommands.AddColumn, ctxAdd);
            cm.RegisterUiCommand(ProjectCommands.DeleteColumn, ctxDelete);

            cm.RegisterUiCommand(ProjectCommands.ShowColumnDependencyBrowser, ctxBrowseDependencies);
            cm.RegisterUiCommand(ProjectCommands.EditColumnSummary, ctxEditSummary);

            cm.RegisterUiCommand(ProjectCommands.ShowColumnForm, ctxProperties);

            cm.RegisterUiCommand(ProjectCommands.ShowColumnForm, tsbProperties);
            cm.RegisterUiCommand(ProjectCommands.ShowColumnOptionsProperty, tsbShowOptionProperties);

            cm.RegisterUiCommand(ProjectCommands.CloneColumns, ctxClone);

            // The three virtual-column buttons get no command and are hidden, so they can't be
            // used from this view.
            tsbAddVirtualColumnBs.Visible = false;
            tsbAddVirtualColumnCv.Visible = false;
            tsbAddVirtualColumnDv.Visible = false;

            // Each change of update progress re-runs the option-column sync, which does nothing
            // until progress is back at None.
            ViewManager.UpdateProgressChanged += ViewManager_MergeStateChanged;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Syncs once when attached, so option columns appear even if no progress change fires
            // after the view is placed.
            if (Parent is not null)
            {
                ViewManager_MergeStateChanged(null, null);
            }
        }

        /// <summary>
        /// Runs in three passes over the Grid. Pass one adds a column bound to "Option.{id}" for
        /// each options property that lacks one. Pass two copies each property's Name into that
        /// column's header. Pass three drops "Option." columns whose id is no longer in the table.
        /// For example, a property with id G and Name "Width" yields a column bound to "Option.G"
        /// with the header "Width".
        /// </summary>
        private void ViewManager_MergeStateChanged(object? sender, EventArgs e)
        {
            // Skips the sync while an update is running, so columns aren't added or removed
            // against a table that is still changing.
            if (ViewManager.UpdateProgress is not BcfViewManagerUpdateProgress.None)
            {
                return;
            }

            var changed = false;
            var removed = false;

            if (Grid is not null)
            {
                foreach (var p in ViewManager.DataSet.ColumnOptionsPropertyTable)
                {
                    var propName = $"Option.{p.ColumnOptionsPropertyId}";

                    if (Grid.Columns.Cast<DataGridViewColumn>().All(c => c.DataPropertyName != propName))
                    {
                        Grid.Columns.Add(new AutoCompleteTextBoxColumn { DataPropertyName = propName });
                        changed = true;
                    }
                }

                // Pass one has already made a column for every property, so First always finds one
                // here and renamed properties get their new header.
                foreach (var p in ViewManager.DataSet.ColumnOptionsPropertyTable)
                {
                    var propName = $"Option.{p.ColumnOptionsPropertyId}";
                    var col = Grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == propName);
                    col.HeaderText = p.Name;
                }

                // ToArray takes a snapshot, so removing columns inside the loop doesn't change the
                // sequence being walked. Each matched name is expected to end in a GUID, which
                // Guid.Parse needs.
                foreach (var col in Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName.StartsWith("Option.")).ToArray())
                {
                    var id = Guid.Parse(col.DataPropertyName.Substring("Option.".Length));
                    if (ViewManager.DataSet.ColumnOptionsPropertyTable.All(p => p.ColumnOptionsPropertyId != id))
                    {
                        Grid.Columns.Remove(col);
                        removed = true;
                    }
                }

                // RebindOptionColumns is called only when at least one column was removed, not
                // when columns were only added or renamed.
                if (removed)
                    Grid.RebindOptionColumns();
            }

            // The refresh runs only after additions, so newly added option columns are filled from
            // the bound rows.
            if (changed)
            {
                ViewManager.ColumnBindingSource.CurrencyManager.Refresh();
            }
        }

        /// <summary>
        /// Each provider is passed as a lambda, so the current row's PropertyType and the parameter
        /// list are read when completion runs, not when editing starts. Columns not matched here
        /// keep the base behaviour.
        /// </summary>
        protected override void Showing(AutoCompleteTextBoxEditingControl textbox, DataGridViewColumn? owningColumn)
        {
            base.Showing(textbox, owningColumn);

            if (owningColumn == propertyTypeNameColumn)
            {
                textbox.EnableAutoCompleteTypeName(() => DataSetRowView.CoreContext);
            }
            else if (owningColumn == defaultValueCodeColumn)
            {
                // The default value gets no parameter list; only the alt function column below
                // offers the table's parameters as name and type pairs.
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => ViewManager.ColumnBindingSource.CurrentRowView.PropertyType, () => null);
            }
            else if (owningColumn == altFunctionColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => ViewManager.ColumnBindingSource.CurrentRowView.PropertyType, () => ViewManager.ParameterBindingSource.List.Select(p => new KeyValuePair<string, BcfType>(p.Name, p.ParameterType)).ToArray());
            }
            else if (owningColumn == asyncOptionColumn)
            {
                // Offers the names of every BcfAsyncOption value as plain strings.
                textbox.EnableAutoComplete2(() => Enum.GetValues(typeof(BcfAsyncOption)).Cast<BcfAsyncOption>().Select(n => (IAutoCompleteListItem)new AutoCompleteString(n.ToString())).ToArray());
            }
            else if (owningColumn == SetterCsCodeColumn)
            {
                // The C# code columns each compile a delegate or type for the current row's
                // property type and use it as the expected type for completion.
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileTriggerDelegate(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == ConverterCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileConvertDelegate(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == FormatterCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileFormatDelegate(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == DiscardCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileDiscardDelegate(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == EqualityComparerCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileEqualityComparerType(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == SequenceCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileSequenceType(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
            else if (owningColumn == TypeConstraintCsCodeColumn)
            {
                textbox.EnableAutoCompleteAltFunction(() => DataSetRowView.CoreContext, () => DataSetRowView.CoreContext.CompileTypeConstraintDelegate(ViewManager.ColumnBindingSource.CurrentRowView.PropertyType), () => null);
            }
        }

        /// <summary>
        /// All three submenus are emptied and disabled first, so entries for an earlier row never
        /// remain. With no current row they all stay disabled.
        /// </summary>
        private void ctxReferences_DropDownOpening(object sender, EventArgs e)
        {
            ClearItems(ctxRelation.DropDownItems);
            ClearItems(ctxParameter.DropDownItems);
            ClearItems(ctxRedirect.DropDownItems);
            ctxRelation.Enabled = false;
            ctxParameter.Enabled = false;
            ctxRedirect.Enabled = false;

            var currentRow = ViewManager.ColumnBindingSource.CurrentRowView;
            if (currentRow is null)
            {
                return;
            }

            // Parent and child entries are both labelled with the relation's name plus a role
            // suffix, and each click navigates to that relation row.
            foreach (var item in currentRow.ParentRelationColumnsInColumn)
            {
                var rowGoto = item;
                ctxRelation.DropDownItems.Add(item.ParentRelationColumnsInRelationRowView.Name + " (parent)", Resources.RelationToChild, (s, ea) => ViewManager.NavigateTo(rowGoto.Row));
            }

            foreach (var item in currentRow.ChildRelationColumnsInColumn)
            {
                var rowGoto = item;
                ctxRelation.DropDownItems.Add(item.ParentRelationColumnsInRelationRowView.Name + " (child)", Resources.RelationToParent, (s, ea) => ViewManager.NavigateTo(rowGoto.Row));
            }

            if (ctxRelation.DropDownItems.Count > 0)
            {
                ctxRelation.Enabled = true;
            }

            // Column parameters are shown as "[Column.Parameter] AltFunction @name", and validator
            // parameters are shown with the rule name in brackets.
            foreach (var item in currentRow.ParameterSourcesInColumn)
            {
                var rowGoto = item;
                ctxParameter.DropDownItems.Add("[" + item.ParentParametersInColumnRowView.ParentColumnsInTableRowView.Name + "." + item.ParentParametersInColumnRowView.Name + "] " + item.ParentParametersInColumnRowView.AltFunction + " @" + item.Name, Resources.fx, (s, ea) => ViewManager.NavigateTo(rowGoto.Row));
            }

            foreach (var item in currentRow.ValidatorParameterSourceInColumn)
            {
                var rowGoto = item;
                ctxParameter.DropDownItems.Add("[" + item.ParentValidatorParametersInValidatorRowView.RulesRowView.Name + "] " + item.ParentValidatorParametersInValidatorRowView.AltFunction + " @" + item.Name, Resources.Rule_16x, (s, ea) => ViewManager.NavigateTo(rowGoto.Row));
            }

            // Redirect targets are offered only when some parameter depends on this column.
            if (ctxParameter.DropDownItems.Count > 0)
            {
                ctxParameter.Enabled = true;

                // Candidates are the other columns of the same table in Position order, and only
                // those whose valid type can be assigned to this column's type.
                foreach (var item in currentRow.ParentColumnsInTableRowView.ColumnsInTable.OrderBy(r => r.Position))
                {
                    if (item == currentRow)
                    {
                        continue;
                    }

                    if (!item.PropertyType.IsValid() || !currentRow.PropertyType.IsValid())
                    {
                        continue;
                    }

                    if (!item.PropertyType.CanAssignTo(currentRow.PropertyType))
                    {
                        continue;
                    }

                    var row = item.Row;
                    ctxRedirect.DropDownItems.Add(item.Name, GetImageFromColumn(item.Row), (s, ea) => RedirectReferences(currentRow.Row, row));
                }

                if (ctxRedirect.DropDownItems.Count > 0)
                {
                    ctxRedirect.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The prompt counts both kinds of dependents; for example, 2 rule parameter sources and 3
        /// parameter sources read "Redirect all 5". Nothing changes unless OK is chosen.
        /// </summary>
        private void RedirectReferences(ColumnRow originalRow, ColumnRow targetRow)
        {
            if (MessageBox.Show($"Redirect all {(uint)(originalRow.RuleParameterSourceRows.Count() + originalRow.ParameterSourceRows.Count)} dependent parameters from column '{originalRow.Name}' to column '{targetRow.Name}'?", "Redirect to", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ViewManager.RedirectReferences(originalRow, targetRow);
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The data-bound item is read as a ColumnRowViewModel, and its Row decides which icon
            // is drawn.
            var row = dataGridView1.Rows[e.RowIndex].DataBoundItem as ColumnRowViewModel;
            var image = GetImageFromColumn(row.Row);
            if (image is not null)
            {
                dataGridView1.DrawRowHeaderImage(e, image);
            }
        }

        /// <summary>
        /// Checks are ordered: function, then primary key, then child relations, then parent
        /// relations. A primary key column that has a function therefore shows the fx icon. The
        /// images are static, so every instance shares them.
        /// </summary>
        private Image? GetImageFromColumn(ColumnRow? columnRow)
        {
            if (columnRow is null)
            {
                return null;
            }

            if (columnRow.HasFunction)
            {
                return _fxImage;
            }

            if (columnRow.IsPrimaryKey)
            {
                return _pkImage;
            }

            if (columnRow.ChildRelationColumnRows.Any())
            {
                return _fkImage;
            }

            if (columnRow.ParentRelationColumnRows.Any())
            {
                return _parentKeyImage;
            }

            return null;
        }

        /// <summary>
        /// Clearing also removes the designer's "temp" placeholder. One item is added per table in
        /// Position order, and the table's id is kept in Tag. The click handler reads the id back
        /// from the clicked item's Tag and moves the selected columns to that table.
        /// </summary>
        private void ctxMoveTo_DropDownOpening(object sender, EventArgs e)
        {
            ClearItems(ctxMoveTo.DropDownItems);
            foreach (var item in ViewManager.TableBindingSource.List.OrderBy(t => t.Position))
            {
                ctxMoveTo.DropDownItems.Add(item.Name, null, (s, ea) => ViewManager.ColumnBindingSource.MoveSelectedColumnsTo((Guid)((ToolStripItem)s!).Tag!)).Tag = item.TableId;
            }
        }
    }
}
