/*
 * Edits one dataset's code-generation settings through controls that the designer binds to
 * "DataSet.*" members of ViewManager. The constructor renumbers the tab order by walking the
 * nested layout grids, and it adds browse buttons whose dialogs store paths relative to the
 * dataset file. It also turns on type-name autocomplete. Each "Advanced" toggle collapses or
 * reveals a run of rows through SetVisibility, which records the controls each toggle governs.
 * GotoColumn reads that record to expand the right section before it scrolls to a control. Toggles
 * run inside WithoutPaint so the view skips painting while rows resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Types;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views
{
	public partial class DataSetFormView : ViewBase
	{
		/// <summary>
		/// True only while WithoutPaint runs its action; OnPaint and OnPaintBackground return early
		/// while it is set.
		/// </summary>
		private bool _suspendPaint;
		/// <summary>
		/// Maps each Advanced toggle to the controls in the rows it governs. SetVisibility fills
		/// these sets lazily and only adds to them, so GotoColumn finds a control's toggle only
		/// after that toggle's update has run once.
		/// </summary>
		private readonly Dictionary<CheckBox, HashSet<Control>> _boundControls = new Dictionary<CheckBox, HashSet<Control>>();

		public DataSetFormView()
		{
			InitializeComponent();
		}

		public DataSetFormView(ProjectViewManager viewManager) : base(viewManager)
		{
			InitializeComponent();

			// Numbering starts from the outer panel's own TabIndex (0 in the designer), so the
			// first cell gets 1.
			var tabIndex = tableLayoutPanel1.TabIndex;
			SetTabIndex(tableLayoutPanel1, ref tabIndex);

			SetBindingSource(viewManager.DataSetBindingSource);

			AddButton(txtDataSetProject, BrowseDataSetProjectFile);
			AddButton(txtDsCodeFile, BrowseDsCodeFile);
			AddButton(txtCoreProject, BrowseCoreProjectFile);
			AddButton(txtDsSetupCodeFile, BrowseDsSetupCodeFile);
			AddButton(txtPocoCodeFile, BrowsePocoCodeFile);
			AddButton(txtFormsProject, BrowseFormsProjectFile);
			AddButton(txtFormsVmCodeFile, BrowseFormsVmCodeFile);
			AddButton(txtWpfProject, BrowseWpfProjectFile);
			AddButton(txtWpfVmCodeFile, BrowseWpfVmCodeFile);
			// The summary field gets a button that opens the comment editor on the current row's
			// Summary cell instead of a file dialog.
			AddButton(txtDsSummary, () => { ViewManager.OpenCommentEditor(DataSetRowView.Row.Cells[DataSetRowView.Table.ColumnSummary]); });

			viewManager.CommandManager.RegisterUiCommand(ProjectCommands.EditNamespaceImports, btnNamespaces);

			// The toggles start unchecked, so these calls collapse every advanced row at startup.
			// They also fill _boundControls before GotoColumn can need it.
			UpdateAdvancedCore();
			UpdateAdvancedDataSetSetup();
			UpdateAdvancedDataSet();
			UpdateAdvancedPoco();
			UpdateAdvancedForms();
			UpdateAdvancedWpf();
			UpdateAdvancedAllViews();

			// Dataset base types complete against DataSetContext; both the Forms and the WPF view
			// base types below complete against FormsContext.
			txtFaultMessageBaseType.EnableAutoCompleteTypeName(() => DataSetRowView.DataSetContext);
			txtDataSetBaseClass.EnableAutoCompleteTypeName(() => DataSetRowView.DataSetContext);
			txtTableBaseClassName.EnableAutoCompleteTypeName(() => DataSetRowView.DataSetContext);
			txtRowBaseClassName.EnableAutoCompleteTypeName(() => DataSetRowView.DataSetContext);

			cmbFormsViewManagerBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);
			cmbFormsTableViewBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);
			cmbFormsRowViewBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);

			cmbWpfViewManagerBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);
			cmbWpfTableViewBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);
			cmbWpfRowViewBaseClassTypeName.EnableAutoCompleteTypeName(() => DataSetRowView.FormsContext);
		}

		/// <summary>
		/// Visits cells row by row, left to right, and gives each control the next pre-incremented
		/// index. It recurses into a nested panel at once, so the panel's children are numbered
		/// right after the panel itself. Example: label31 at (0,0) gets 1 and checkBox22 at (1,0)
		/// gets 2.
		/// </summary>
		private void SetTabIndex(TableLayoutPanel panel, ref int index)
		{
			for (var row = 0; row < panel.RowCount; row++)
			{
				for (var col = 0; col < panel.ColumnCount; col++)
				{
					var ctrl = panel.GetControlFromPosition(col, row);
					if (ctrl != null)
					{
						ctrl.TabIndex = ++index;
						if (ctrl is TableLayoutPanel childPanel)
							SetTabIndex(childPanel, ref index);
					}
				}
			}
		}

		private void BrowseWpfVmCodeFile()
		{
			// A null result means the dialog was cancelled, and the stored path stays as it was;
			// every browse handler follows this pattern.
			var path = SelectCodeFile(DataSetRowView.WpfViewManagerCodeFilePath, "WPF ViewManager");
			if (path != null)
				DataSetRowView.WpfViewManagerCodeFilePath = path;
		}

		private void BrowseFormsVmCodeFile()
		{
			var path = SelectCodeFile(DataSetRowView.FormsViewManagerCodeFilePath, "Forms ViewManager");
			if (path != null)
				DataSetRowView.FormsViewManagerCodeFilePath = path;
		}

		private void BrowseDsSetupCodeFile()
		{
			var path = SelectCodeFile(DataSetRowView.DataSetSetupCodeFilePath, "DataSetSetup");
			if (path != null)
				DataSetRowView.DataSetSetupCodeFilePath = path;
		}

		private void BrowseDsCodeFile()
		{
			var path = SelectCodeFile(DataSetRowView.DataSetCodeFilePath, "DataSet");
			if (path != null)
				DataSetRowView.DataSetCodeFilePath = path;
		}

		private void BrowsePocoCodeFile()
		{
			var path = SelectCodeFile(DataSetRowView.PocoCodeFilePath, "Poco");
			if (path != null)
				DataSetRowView.PocoCodeFilePath = path;
		}

		private void BrowseCoreProjectFile()
		{
			var path = SelectProjectFile(DataSetRowView.CoreProject, "DataSetSetup Project");
			if (path != null)
				DataSetRowView.CoreProject = path;
		}

		private void BrowseDataSetProjectFile()
		{
			var path = SelectProjectFile(DataSetRowView.DataSetProject, "DataSet Project");
			if (path != null)
				DataSetRowView.DataSetProject = path;
		}

		private void BrowseWpfProjectFile()
		{
			var path = SelectProjectFile(DataSetRowView.WpfProject, "WPF ViewManager Project");
			if (path != null)
				DataSetRowView.WpfProject = path;
		}

		private void BrowseFormsProjectFile()
		{
			var path = SelectProjectFile(DataSetRowView.FormsProject, "Forms ViewManager Project");
			if (path != null)
				DataSetRowView.FormsProject = path;
		}

		/// <summary>
		/// Preselects the folder and name of the current file only when the stored path is
		/// non-empty and its directory exists. Overwrite prompting is off in the designer, so an
		/// existing file can be picked without a warning. Returns the choice relative to the
		/// dataset file, or null on cancel.
		/// </summary>
		private string SelectCodeFile(string filename, string caption)
		{
			saveCodeFileDialog.Title = caption;
			if (!string.IsNullOrEmpty(filename))
			{
				var fileInfo = new FileInfo(ViewManager.DataSet.MakeAbsolutePath(filename));
				if (fileInfo.Directory != null && fileInfo.Directory.Exists)
				{
					saveCodeFileDialog.InitialDirectory = fileInfo.DirectoryName;
					saveCodeFileDialog.FileName = fileInfo.Name;
				}
			}

			if (saveCodeFileDialog.ShowDialog(ParentForm) == DialogResult.OK)
			{
				return ViewManager.DataSet.MakeRelativePath(saveCodeFileDialog.FileNames[0], ViewManager.DataSet.FileName);
			}

			return null;
		}

		/// <summary>
		/// Same flow as SelectCodeFile, but it uses the open dialog, which is filtered to .csproj
		/// and .dll files.
		/// </summary>
		private string SelectProjectFile(string filename, string caption)
		{
			openProjectFileDialog.Title = caption;
			if (!string.IsNullOrEmpty(filename))
			{
				var fileInfo = new FileInfo(ViewManager.DataSet.MakeAbsolutePath(filename));
				if (fileInfo.Directory != null && fileInfo.Directory.Exists)
				{
					openProjectFileDialog.InitialDirectory = fileInfo.DirectoryName;
					openProjectFileDialog.FileName = fileInfo.Name;
				}
			}

			if (openProjectFileDialog.ShowDialog(ParentForm) == DialogResult.OK)
			{
				return ViewManager.DataSet.MakeRelativePath(openProjectFileDialog.FileNames[0], ViewManager.DataSet.FileName);
			}

			return null;
		}

		private void checkBox22_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedCore);
		}

		private void UpdateAdvancedCore()
		{
			var visible = checkBox22.Checked;

			SetVisibility(chbValidateCsNames, chbValidateVbNames, visible, checkBox22);
		}

		/// <summary>
		/// Suspends layout of the outer panel and painting of the view around the action. The
		/// finally block resumes both even if the action throws.
		/// </summary>
		private void WithoutPaint(Action a)
		{
			_suspendPaint = true;
			try
			{
				tableLayoutPanel1.SuspendLayout();
				a();
			}
			finally
			{
				tableLayoutPanel1.ResumeLayout();
				_suspendPaint = false;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_suspendPaint)
				return;
			base.OnPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_suspendPaint)
				return;
			base.OnPaintBackground(e);
		}

		private void checkBox23_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedDataSetSetup);
		}

		private void UpdateAdvancedDataSetSetup()
		{
			var visible = checkBox23.Checked;

			SetVisibility(chbGenerateDataSetCodeComments, txtFaultMessageBaseType, visible, checkBox23);
		}

		private void checkBox24_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedDataSet);
		}

		private void UpdateAdvancedDataSet()
		{
			var visible = checkBox24.Checked;

			SetVisibility(txtDataSetBaseClass, txtRulePropertyFormat, visible, checkBox24);
			// This call covers rows 3 to 5: the comments checkbox, the constructors checkbox and
			// the summary.
			SetVisibility(chbDataSetGenerateCodeComments, txtDsSummary, visible, checkBox24);
		}

		/// <summary>
		/// ctrl1 and ctrl2 must sit in the same TableLayoutPanel, with ctrl1's row not after
		/// ctrl2's; otherwise the loop does nothing. Every row in the range is set to 25 or 0
		/// pixels high, and each control in it is shown or hidden. Example: txtDataSetBaseClass to
		/// txtRulePropertyFormat covers rows 8 to 19 of tableLayoutPanel4.
		/// </summary>
		private void SetVisibility(Control ctrl1, Control ctrl2, bool visible, CheckBox box)
		{
			var panel = (TableLayoutPanel)ctrl1.Parent;
			panel.SuspendLayout();

			var row1 = panel.GetRow(ctrl1);
			var row2 = panel.GetRow(ctrl2);

			if (!_boundControls.TryGetValue(box, out var controls))
			{
				controls = new HashSet<Control>();
				_boundControls.Add(box, controls);
			}

			for (var row = row1; row <= row2; row++)
			{
				// The fixed 25 matches the designer's absolute row heights, so any row with
				// another height comes back at 25.
				panel.RowStyles[row].Height = visible ? 25 : 0;
				for (var col = 0; col < panel.ColumnCount; col++)
				{
					var ctrl = panel.GetControlFromPosition(col, row);
					if (ctrl != null)
						ctrl.Visible = visible;
					controls.Add(ctrl);
				}
			}

			panel.ResumeLayout();
		}

		private void checkBox25_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedPoco);
		}

		private void UpdateAdvancedPoco()
		{
		}

		private void checkBox26_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedForms);
		}

		private void UpdateAdvancedForms()
		{
			var visible = checkBox26.Checked;

			SetVisibility(cmbFormsViewManagerBaseClassTypeName, cmbFormsRowViewBaseClassTypeName, visible, checkBox26);
			// Passing the same control as both ends affects only its single row, row 3.
			SetVisibility(chbFormsGenerateCodeComments, chbFormsGenerateCodeComments, visible, checkBox26);
		}

		private void checkBox27_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedWpf);
		}

		private void UpdateAdvancedWpf()
		{
			var visible = checkBox27.Checked;

			SetVisibility(cmbWpfViewManagerBaseClassTypeName, cmbWpfRowViewBaseClassTypeName, visible, checkBox27);
		}

		private void checkBox28_CheckedChanged(object sender, EventArgs e)
		{
			WithoutPaint(UpdateAdvancedAllViews);
		}

		private void UpdateAdvancedAllViews()
		{
			SetVisibility(txtTybleViewClassNameFormat, txtChildViewPropertyNameFormat, checkBox28.Checked, checkBox28);
		}

		private void tableLayoutPanel1_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the scroll height equal to the panel's height as rows collapse or expand, and
			// leaves the width unchanged.
			AutoScrollMinSize = new Size(AutoScrollMinSize.Width, tableLayoutPanel1.Size.Height);
		}

		protected override void GotoColumn(BcfColumn column)
		{
			if (column.Table == BindingSource.Table)
			{
				// Matches on the last member of the binding path. Example: column DataSetClassName
				// finds textBox18, bound to "DataSet.DataSetClassName". Enabled bindings are
				// skipped so that a section panel bound to GenerateWpfViewManager does not win
				// over checkBox7, which edits that column.
				var ctrl = GetControls(this).FirstOrDefault(c => c.DataBindings.Cast<Binding>().Any(b => b.PropertyName != nameof(Enabled) && b.PropertyName != nameof(Visible) && b.BindingMemberInfo.BindingField == column.Name));
				if (ctrl != null && !ctrl.Visible)
				{
					foreach (var pair in _boundControls.Where(kv => kv.Value.Contains(ctrl)))
					{
						// Checking the toggle raises CheckedChanged, which reveals the rows before
						// the scroll below. Only the first toggle that holds the control is used.
						pair.Key.Checked = true;
						break;
					}

				}

				if (ctrl != null)
					ScrollControlIntoView(ctrl);
			}
		}
	}
}
