/*
 * Base user control for editor views, built around a ProjectViewManager that supplies binding
 * sources, the fault binding source and a shared tooltip. After load it walks every data binding
 * to trim parsed text, attach tooltips from column options and gray out text that shows a default
 * value. On its first parent change with a BcfDataGridView child it takes the grid's binding
 * source and wires an optional FilterPanel with toggle buttons in the grid context menu and the
 * toolbar. On each application idle it can enable the view only while exactly one row is selected,
 * and it records the last active control. NavigateToCell events from the view manager scroll to
 * the control bound to the target column.
 */
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.ViewModels.BindingSources;
using BcfEditor.Views.Controls;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Views
{
    [ToolboxItem(false)]
    public class ViewBase : UserControl
    {
        #region Designer

        /// <summary>
        /// Starts true so that the single ToggleFilter call in OnParentChanged flips it to false,
        /// which leaves the filter hidden and both buttons unchecked at first.
        /// </summary>
        private bool _filterVisible = true;

        // this constructor is only for the designer!
        public ViewBase()
        {
            InitializeComponent();
            var viewManager = new ProjectViewManager();

            InitializeViewManager(viewManager);

            // Initialization has already run before this check, so any process not named devenv
            // reaches the throw with a fully built control.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                throw new ArgumentException("wrong constructor");
            }
        }

        #endregion Designer

        public ViewBase(ProjectViewManager viewManager)
        {
            // User painting with double buffering reduces flicker, and the ContainerControl style
            // lets the view track ActiveControl for its children.
            this.SetStyle(ControlStyles.ContainerControl |
                          ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer |
                          ControlStyles.OptimizedDoubleBuffer,
                          true);

            this.SetStyle(ControlStyles.Selectable, true);

            InitializeComponent();
            InitializeViewManager(viewManager);

            // Application.Idle is a static event and keeps this view referenced until Unsubscribe
            // removes the handler; Dispose removes only the NavigateToCell handler.
            Application.Idle += Application_Idle;
            Load += ViewBase_Load;
            viewManager.NavigateToCell += viewManager_NavigateToCell;
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so ViewBase_Load links the tooltips before the styling pass
            // below.
            base.OnLoad(e);

            this.SuspendLayout();
            this.ApplySettings();
            this.ResumeLayout(true);
        }

        public virtual void Unsubscribe()
        {
            Application.Idle -= Application_Idle;
        }

        private void ViewBase_Load(object sender, EventArgs e)
        {
            LinkToolTip(this);
        }

        /// <summary>
        /// Handles children before the control itself. Only Text and Checked bindings whose data
        /// source is the view manager are used: BindingPath picks the binding source and
        /// BindingField names the column.
        /// </summary>
        protected void LinkToolTip(Control c)
        {
            foreach (Control child in c.Controls.Cast<Control>())
            {
                LinkToolTip(child);
            }

            // ToArray takes a snapshot of the matching bindings before handlers are attached.
            foreach (Binding binding in c.DataBindings.Cast<Binding>().Where(b => b.PropertyName == "Text" || b.PropertyName == "Checked").ToArray())
            {
                if (binding.DataSource is ProjectViewManager manager)
                {
                    if (binding.PropertyName == "Text")
                    {
                        // With NullValue set to an empty string, a null shows as blank text, and
                        // Parse trims typed text before it is written back.
                        binding.FormattingEnabled = true;
                        binding.NullValue = string.Empty;
                        binding.Parse += Binding_Parse;
                    }

                    var column = manager.BindingSources[binding.BindingMemberInfo.BindingPath].List.Repository.ReflectedColumns.TryGetColumn(binding.BindingMemberInfo.BindingField);

                    if (column != null)
                    {
                        // The direct cast expects column options to implement
                        // IProjectColumnOptions; a null result is allowed by the ?. check below.
                        var columnOptions = (IProjectColumnOptions)column.GetOptions();

                        if (!string.IsNullOrEmpty(columnOptions?.ToolTip))
                        {
                            ToolTip.SetToolTip(c, columnOptions.ToolTip);
                        }

                        if (column.HasDefaultValue)
                        {
                            // Calling the handler once now colors the text the control already
                            // shows, and later edits recolor it.
                            c.TextChanged += controlWithNullToDefaultValueConverter_TextChanged;
                            controlWithNullToDefaultValueConverter_TextChanged(c, EventArgs.Empty);
                        }
                        else
                        {
                            // Without a default value, the row view type may still expose a flag
                            // property, for example StatusIsDefault for a column named Status; if
                            // it does, the color is refreshed after every completed binding.
                            var propertyName = column.Name + "IsDefault";

                            if (TypeDescriptor.GetProperties(manager.BindingSources[binding.BindingMemberInfo.BindingPath].List.RowViewType).Find(propertyName, false) != null)
                            {
                                binding.BindingComplete += Binding_BindingComplete;
                                Binding_BindingComplete(binding, EventArgs.Empty);
                            }
                        }
                    }
                }
            }
        }

        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            // Only string values are trimmed, so "  abc " is stored as "abc" and other types pass
            // through unchanged.
            if (e.Value is string)
            {
                e.Value = e.Value.ToString().Trim();
            }
        }

        private void Binding_BindingComplete(object sender, EventArgs e)
        {
            var b = (Binding)sender;

            // Skips when there is no bound control or the binding manager has no rows, so Current
            // is never read on an empty list.
            if (b.Control != null && b.BindingManagerBase.Count != 0)
            {
                var rowView = (BcfRowView)b.BindingManagerBase.Current;

                // A null current row, or an IsDefault flag equal to true, grays the text; anything
                // else, including a non-bool value, gets the normal text color.
                if (rowView == null || rowView.GetValue(b.BindingMemberInfo.BindingField + "IsDefault") is bool v && v == true)
                {
                    b.Control.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    b.Control.ForeColor = SystemColors.ControlText;
                }
            }
        }

        private void controlWithNullToDefaultValueConverter_TextChanged(object sender, EventArgs e)
        {
            var c = (Control)sender;
            // Reads the control's first binding, so this handler depends on the binding it was
            // attached for being at index 0.
            var binding = c.DataBindings[0];

            if (binding.DataSource is ProjectViewManager manager)
            {
                var column = manager.BindingSources[binding.BindingMemberInfo.BindingPath].List.Repository.ReflectedColumns.TryGetColumn(binding.BindingMemberInfo.BindingField);

                // Only string columns are compared against their default; other column types leave
                // the color as it is.
                if (column != null && column is BcfColumn<string> stringColumn)
                {
                    if (c.Text == stringColumn.DefaultValue)
                    {
                        c.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        c.ForeColor = SystemColors.ControlText;
                    }
                }
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Setup runs once: the first parent change that finds a BcfDataGridView among the
            // direct children stores it, and later parent changes skip this block.
            if (_grid == null)
            {
                _grid = Controls.OfType<BcfDataGridView>().FirstOrDefault();

                if (_grid != null)
                {
                    // Forces the grid control to be created before its binding source is read.
                    Grid.CreateControl();
                    SetBindingSource(Grid.BindingSource);

                    var filter = Controls.OfType<FilterPanel>().FirstOrDefault();

                    if (filter != null)
                    {
                        _filter = filter;
                        // A filter panel without its own default column falls back to the column
                        // named by the table options' DefaultColumnName.
                        var defaultColumn = filter.DefaultColumn ?? BindingSource.Table.Columns[((ProjectTableOptions)BindingSource.Table.GetOptions()).DefaultColumnName];
                        filter.Init(_grid, defaultColumn);
                        _filterContextButton = new ToolStripMenuItem("Filter", Properties.Resources.FilterTextbox_16x, ToggleFilter) { ShortcutKeys = Keys.F | Keys.Control };
                        // Inserting at index 3 requires the grid's context menu to already hold at
                        // least three items.
                        _grid.ContextMenuStrip.Items.Insert(3, _filterContextButton);
                        _filterMenuButton = new ToolStripButton("Filter", Properties.Resources.FilterTextbox_16x, ToggleFilter) { DisplayStyle = ToolStripItemDisplayStyle.Image };
                        var toolStrip = Controls.OfType<ToolStrip>().First();
                        // The toolbar button goes at position 4 when more than four items exist
                        // and at the end otherwise; with exactly four items, both place it at
                        // index 4.
                        if (toolStrip.Items.Count > 4)
                        {
                            toolStrip.Items.Insert(4, _filterMenuButton);
                        }
                        else
                        {
                            toolStrip.Items.Add(_filterMenuButton);
                        }
                        ToggleFilter(null, null);
                    }

                    _grid.EditingControlShowing += Grid_EditingControlShowing;
                }
            }

            base.OnParentChanged(e);
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is AutoCompleteTextBoxEditingControl textbox)
            {
                // Autocomplete is turned off on every editing textbox, and derived views can
                // configure it again in Showing.
                textbox.DisableAutoComplete();
                Showing(textbox, Grid.CurrentCell.OwningColumn);
            }
        }

        protected virtual void Showing(AutoCompleteTextBoxEditingControl textbox, DataGridViewColumn owningColumn)
        {
        }

        protected void SetBindingSource(ProjectBindingSourceBase bindingSource)
        {
            _bindingSource = bindingSource;
        }

        #region Filter

        private ProjectBindingSourceBase _bindingSource;
        private FilterPanel _filter;
        private ToolStripMenuItem _filterContextButton;
        private ToolStripButton _filterMenuButton;

        /// <summary>
        /// Only wired when a filter panel was found, so _filter and both buttons are set whenever
        /// this runs.
        /// </summary>
        private void ToggleFilter(object sender, EventArgs e)
        {
            _filterVisible = !_filterVisible;
            _filterMenuButton.Checked = _filterVisible;
            _filterContextButton.Checked = _filterVisible;
            _filter.SetVisible(_filterVisible);
        }

        #endregion Filter

        public BcfDataGridView Grid
        {
            get { return _grid; }
        }

        public ProjectBindingSourceBase BindingSource
        {
            get { return _bindingSource; }
        }

        public DataSetRowViewModel DataSetRowView
        {
            get { return ViewManager.DataSetBindingSource.CurrentRowView; }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Validates the focused child before focus leaves the view, so its pending edit is
            // checked while it still belongs to this view.
            Validate();
            base.OnLostFocus(e);
        }

        private void InitializeViewManager(ProjectViewManager viewManager)
        {
            ViewManager = viewManager;
            FaultBindingSource = ViewManager.FaultHelper.BindingSource;
            // Reuses an existing container so the tooltip is disposed together with it in Dispose.
            components = components ?? new Container();
            // Delays are in milliseconds: a tip shows after 100 ms and stays for up to 30 seconds.
            ToolTip = new ToolTip(components) { AutoPopDelay = 30000, InitialDelay = 100, ReshowDelay = 500 };
        }

        public static void AddButton(TextBox control, Action clickHandler)
        {
            // The button is square, with its width equal to the textbox height, and docked at the
            // right edge inside the textbox.
            var button = new Button
            {
                Dock = DockStyle.Right,
                Width = control.Height,
                Text = string.Empty,
                Cursor = Cursors.Arrow,
            };
            // Focusing the button validates the form, so the textbox value is committed before the
            // click handler reads it.
            button.GotFocus += (sender, e) => { control.FindForm().Validate(); };
            control.Controls.Add(button);
            button.Click += (sender, e) => clickHandler();
            control.KeyDown += (sender, e) =>
            {
                // KeyValue 13 is Enter; it fires only without modifier keys and when no earlier
                // handler has marked the key handled.
                if (e.KeyValue == 13 && e.Handled == false && (e.KeyData & Keys.Modifiers) == 0) //Enter
                {
                    control.FindForm().Validate();
                    clickHandler();
                    e.Handled = true;
                }
            };
            // With TabStop off, the Tab key moves past the button instead of stopping on it.
            button.TabStop = false;
        }

        protected void DisableOnNoRowOrMultiSelect(ProjectBindingSourceBase bindingSource)
        {
            _disableOnNoRowBindingSource = bindingSource;
            // Take(2) stops after two rows: exactly one selected row enables the view, while none
            // or several disable it.
            Enabled = _disableOnNoRowBindingSource.SelectedRowViews.Take(2).Count() == 1;
        }

        protected virtual void Application_Idle(object sender, EventArgs e)
        {
            if (_disableOnNoRowBindingSource != null)
            {
                Enabled = _disableOnNoRowBindingSource.SelectedRowViews.Take(2).Count() == 1;
            }

            if (ActiveControl != null)
            {
                // Keeps the last non-null ActiveControl, so the value survives focus leaving the
                // view.
                LastActiveControl = ActiveControl;
            }
        }

        #region ViewManager private stuff

        public Control LastActiveControl { get; set; }

        private BcfDataGridView _grid;

        private ProjectBindingSourceBase _disableOnNoRowBindingSource;

        private IContainer components;

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ViewBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ViewBase";
            ResumeLayout(false);
        }

        #endregion ViewManager private stuff

        protected void ClearItems(ToolStripItemCollection dropDownItems)
        {
            // The cast requires every item to be a ToolStripMenuItem; the snapshot lets the items
            // be disposed after Clear has removed them.
            var all = dropDownItems.Cast<ToolStripMenuItem>().ToArray();

            dropDownItems.Clear();

            foreach (var oldButton in all)
            {
                oldButton.Dispose();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected BindingSource FaultBindingSource;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected ProjectViewManager ViewManager;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        protected ToolTip ToolTip;

        private void viewManager_NavigateToCell(object sender, EventArgs<BcfCell> e)
        {
            // Reacts only to cells from this view's own table.
            if (BindingSource != null && BindingSource.Table == e.Item.OwningRow.Table)
            {
                GotoColumn(e.Item.Column);
            }
        }

        protected virtual void GotoColumn(BcfColumn column)
        {
            if (BindingSource != null && column.Table == BindingSource.Table)
            {
                // Bindings on Enabled or Visible are ignored, and because GetControls lists
                // descendants before their parents, the deepest matching control is found first.
                var control = GetControls(this).FirstOrDefault(c => c.DataBindings.Cast<Binding>().Any(b => b.PropertyName != nameof(Control.Enabled) && b.PropertyName != nameof(Control.Visible) && b.BindingMemberInfo.BindingField == column.Name));

                if (control != null)
                {
                    ScrollControlIntoView(control);
                }
            }
        }

        public IEnumerable<Control> GetControls(Control control)
        {
            var controls = control.Controls.Cast<Control>();

            // Descendants of all children come before the direct children: for a view holding A,
            // which holds B, which holds C, the result is C, B, A.
            return controls.SelectMany(ctrl => GetControls(ctrl))
                                      .Concat(controls);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Removes the handler the constructor attached to the view manager, then disposes
                // the tooltip container.
                if (disposing && ViewManager != null)
                {
                    ViewManager.NavigateToCell -= viewManager_NavigateToCell;
                }
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }
    }
}
