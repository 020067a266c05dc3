/*
 * Hosts a new project in a shown MainForm through Run, then drives the ProjectControl's grids,
 * toolbars, property forms and dialogs, checking both what the grids show and the rows in the
 * ProjectViewManager's data set. Commands go through the view manager's CommandManager, with
 * messages pumped around each one so bindings and grids catch up. Dialogs are answered through
 * UiHelper.WithAnswer. Run closes the project answering No to saving, so nothing a test changes is
 * written to the project file. One test works on an AutoCompleteTextBox on a bare form instead.
 */
namespace BcfEditor.Views.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using BcfEditor.Core;
	using BcfEditor.ViewModels;
	using BcfEditor.Views.Controls;
	using BcfEditor.Views.Forms;
	using Xunit;

	/// <summary>
	/// Hosts the project area on a new project and opens its views, property forms and dialogs
	/// (jobs P4 to P18 on screen).
	/// </summary>
	public class ProjectControlTests
	{
		/// <summary>
		/// Creates a project in a new file, hands the test the single ProjectControl and the view
		/// manager, and closes the project in finally even when an assertion fails; the tests
		/// return 0 only to fit the Func.
		/// </summary>
		private static T Run<T>(Func<ProjectControl, ProjectViewManager, T> test)
		{
			var viewModel = new MainViewModel();
			using (var form = new MainForm(viewModel))
			{
				form.Show();
				UiHelper.Unattended(() => form.New(UiHelper.NewProjectFile(), "Shop", "Sample.Shop"));
				UiHelper.DoEvents();
				try
				{
					return test(UiHelper.FindAll<ProjectControl>(form).Single(), viewModel.Project);
				}
				finally
				{
					UiHelper.WithAnswer(() => form.CloseProject(), UiHelper.IsMessageBox, f => UiHelper.Click(f, "No"));
				}
			}
		}

		/// <summary>
		/// Finds a grid by its DataMember; Single throws if none or more than one grid is bound to
		/// it.
		/// </summary>
		private static BcfDataGridView Grid(ProjectControl control, string dataMember)
		{
			return UiHelper.FindAll<BcfDataGridView>(control).Single(g => g.DataMember == dataMember);
		}

		/// <summary>
		/// Pumps messages before so pending binding edits and command states settle, and after so
		/// the grids show the change.
		/// </summary>
		private static void Execute(ProjectViewManager viewManager, ProjectCommands command)
		{
			UiHelper.DoEvents();
			viewManager.CommandManager.Commands[command].Execute();
			UiHelper.DoEvents();
		}

		[Fact]
		public void GridsShowTheProjectsRowsAndFollowAddCloneDeleteUndo()
		{
			Run((control, viewManager) =>
			{
				// A new project has one table with two columns.
				Assert.Equal(1, Grid(control, "Tables").RowCount);
				Assert.Equal(2, Grid(control, "Columns").RowCount);
				foreach (var member in new[] { "Parameters", "Validators", "ValidatorParameters", "Relations", "RelationColumns" })
					Assert.Equal(0, Grid(control, member).RowCount);

				Execute(viewManager, ProjectCommands.AddTable);
				Assert.Equal(2, Grid(control, "Tables").RowCount);
				// The rename gives the row a name that shows whether Undo brought it back.
				viewManager.TableBindingSource.CurrentRowView.Name = "Order";
				Execute(viewManager, ProjectCommands.DeleteTable);
				Assert.Equal(1, Grid(control, "Tables").RowCount);
				// Undo restores the deleted row with its name; Redo deletes it again.
				Execute(viewManager, ProjectCommands.Undo);
				Assert.Contains(viewManager.DataSet.TableTable, t => t.Name == "Order");
				Execute(viewManager, ProjectCommands.Redo);
				Assert.Equal(1, Grid(control, "Tables").RowCount);

				// The undo list's second entry undoes the delete and the rename in one step.
				var undo = UiHelper.FindAll<ToolStrip>(control.FindForm()).SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).Single(b => b.Name == "tssbUndo");
				undo.ShowDropDown();
				// After the Redo the list holds, newest first, the delete, the rename and the add;
				// the second entry undoes the first two, leaving two tables and no "Order".
				undo.DropDownItems[1].PerformClick();
				UiHelper.DoEvents();
				Assert.Equal(2, Grid(control, "Tables").RowCount);
				Assert.DoesNotContain(viewManager.DataSet.TableTable, t => t.Name == "Order");

				// Cloning the current table brings the count to three.
				Execute(viewManager, ProjectCommands.CloneTables);
				Assert.Equal(3, Grid(control, "Tables").RowCount);
				Execute(viewManager, ProjectCommands.AddRule);
				Assert.Equal(1, Grid(control, "Validators").RowCount);
				Execute(viewManager, ProjectCommands.AddRelation);
				Assert.Equal(1, Grid(control, "Relations").RowCount);

				// Undo reverts only the latest step, the added relation.
				Execute(viewManager, ProjectCommands.Undo);
				Assert.Equal(0, Grid(control, "Relations").RowCount);
				return 0;
			});
		}

		[Fact]
		public void DeleteRemovesTheRowsSelectedInTheGrid()
		{
			Run((control, viewManager) =>
			{
				// Selecting every row makes DeleteColumn remove all selected rows, not only the
				// current one.
				foreach (DataGridViewRow row in Grid(control, "Columns").Rows)
					row.Selected = true;
				Execute(viewManager, ProjectCommands.DeleteColumn);
				Assert.Empty(viewManager.DataSet.ColumnTable);

				Execute(viewManager, ProjectCommands.AddRule);
				// Cloning gives a second rule, so the delete covers two selected rows.
				Execute(viewManager, ProjectCommands.CloneRules);
				Assert.Equal(2, viewManager.DataSet.RuleTable.Count);
				foreach (DataGridViewRow row in Grid(control, "Validators").Rows)
					row.Selected = true;
				Execute(viewManager, ProjectCommands.DeleteRule);
				Assert.Empty(viewManager.DataSet.RuleTable);
				return 0;
			});
		}

		[Fact]
		public void AutoCompleteKeysPutTheCaretAfterTheWordWhenTextIsSelected()
		{
			using (var form = new Form())
			{
				var box = new AutoCompleteTextBox();
				form.Controls.Add(box);
				form.Show();
				// The list offers one word; choosing it replaces the selection with the word's
				// code string.
				box.EnableAutoComplete(() => new IAutoCompleteListItem[] { new AutoCompleteString("Customer") }, (b, item) => box.SelectedText = item.ToCodeString(false));
				// The key mappings are run directly instead of sending keystrokes.
				var keys = box.AutoCompleteAdapter.GetKeyMappings();

				// Ctrl+Right with "cd" selected goes to the end of the word "cdef".
				box.Text = "ab cdef gh";
				// Select(3, 2) selects "cd"; the word "cdef" ends at 3 + 4 = 7.
				box.Select(3, 2);
				keys.Single(k => k.Key == Keys.Right && k.RequiredModifiers == Keys.Control).Execute();
				Assert.Equal(7, box.SelectionStart);
				Assert.Equal(0, box.SelectionLength);

				// A period puts the offered word in place of the selected "Cu"; the caret follows the word.
				box.Text = "Cu Total";
				box.Select(0, 2);
				// The popup is made visible so the period has an offer to take.
				box.AutoCompleteAdapter.PopupVisible = true;
				UiHelper.DoEvents();
				var period = keys.Single(k => k.Key == Keys.OemPeriod);
				Assert.True(period.CanExecute());
				period.Execute();
				Assert.Equal("Customer Total", box.Text);
				// The caret lands at 8, the length of "Customer".
				Assert.Equal(8, box.SelectionStart);
				box.AutoCompleteAdapter.PopupVisible = false;
			}
		}

		[Fact]
		public void AdvancedTogglesKeepTheProjectFormsScrollWidth()
		{
			Run((control, viewManager) =>
			{
				var view = UiHelper.FindAll<DataSetFormView>(control).Single();
				// The form view's minimum scroll width, which no Advanced toggle may change.
				var width = view.AutoScrollMinSize.Width;
				foreach (var toggle in UiHelper.FindAll<CheckBox>(view).Where(c => c.Text == "Advanced"))
				{
					toggle.Checked = !toggle.Checked;
					UiHelper.DoEvents();
					Assert.Equal(width, view.AutoScrollMinSize.Width);
				}
				return 0;
			});
		}

		[Fact]
		public void AddParameterDropDownsOfferTheUnusedNamesAndAddTheChosenOne()
		{
			Run((control, viewManager) =>
			{
				// The formulas name Price and Quantity for the column and Amount for the rule; the
				// picks below come from these.
				viewManager.ColumnBindingSource.CurrentRowView.PropertyTypeName = "decimal";
				viewManager.ColumnBindingSource.CurrentRowView.AltFunction = "Price * Quantity";
				Execute(viewManager, ProjectCommands.AddRule);
				viewManager.RuleBindingSource.CurrentRowView.AltFunction = "Amount > 0";
				UiHelper.DoEvents();
				// Each tuple names the drop-down button, the grid that must receive the row and
				// the name to pick.
				foreach (var (text, member, name) in new[] { ("Add Parameter", "Parameters", "Quantity"), ("Add Rule Parameter", "ValidatorParameters", "Amount") })
				{
					var button = UiHelper.FindAll<ToolStrip>(control).SelectMany(t => t.Items.OfType<ToolStripDropDownButton>()).Single(b => b.Text == text);
					button.ShowDropDown();
					var item = button.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == name);
					item.PerformClick();
					UiHelper.DoEvents();
					var grid = Grid(control, member);
					// The grid must hold exactly one row, whose Name cell is the picked name.
					Assert.Equal(name, grid.Rows.Cast<DataGridViewRow>().Single().Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.DataPropertyName == "Name").Value);
				}
				return 0;
			});
		}

		[Fact]
		public void OptionValuesTypedIntoTheGridsAreKeptAndUndone()
		{
			Run((control, viewManager) =>
			{
				var ds = viewManager.DataSet;
				// A rule and a relation are added so all four areas have a current row to hold
				// option values.
				Execute(viewManager, ProjectCommands.AddRule);
				Execute(viewManager, ProjectCommands.AddRelation);
				// For each area: the grid, the commands that add and delete an options property,
				// the first property defined, and every stored option value.
				var areas = new (string Member, ProjectCommands Add, ProjectCommands Delete, Func<MelbeBex.BusinessModel.BcfRow> FirstOption, Func<string[]> Values)[]
				{
					("Columns", ProjectCommands.AddColumnOptionsProperty, ProjectCommands.DeleteColumnOptionsProperty, () => ds.ColumnOptionsPropertyTable.First(), () => ds.ColumnOptionTable.Select(r => r.ValueCode).ToArray()),
					("Validators", ProjectCommands.AddRuleOptionsProperty, ProjectCommands.DeleteRuleOptionsProperty, () => ds.RuleOptionsPropertyTable.First(), () => ds.RuleOptionTable.Select(r => r.ValueCode).ToArray()),
					("Tables", ProjectCommands.AddTableOptionsProperty, ProjectCommands.DeleteTableOptionsProperty, () => ds.TableOptionsPropertyTable.First(), () => ds.TableOptionTable.Select(r => r.ValueCode).ToArray()),
					("Relations", ProjectCommands.AddRelationOptionsProperty, ProjectCommands.DeleteRelationOptionsProperty, () => ds.RelationOptionsPropertyTable.First(), () => ds.RelationOptionTable.Select(r => r.ValueCode).ToArray()),
				};
				foreach (var area in areas)
				{
					// Two options defined now; a value typed into the second one's column.
					Execute(viewManager, area.Add);
					Execute(viewManager, area.Add);
					var grid = Grid(control, area.Member);
					// The last column bound to an "Option." property belongs to the second option
					// just added.
					grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().Last(c => c.DataPropertyName.StartsWith("Option.")).Index];
					grid.BeginEdit(true);
					grid.EditingControl.Text = "42";
					grid.EndEdit();
					UiHelper.DoEvents();
					// Only the typed value is stored, none for the first option.
					Assert.Equal(new[] { "42" }, area.Values());

					// Deleting the first option leaves the second one's column showing its value (the
					// grid is scrolled back first: Mono's grid fails to paint when a column is removed
					// while it is scrolled past the new last column).
					grid.CurrentCell = grid.Rows[0].Cells[0];
					// Makes the first options property current so the delete removes it and not
					// the second.
					viewManager.NavigateTo(area.FirstOption());
					Execute(viewManager, area.Delete);
					// One option column remains after the delete.
					var column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName.StartsWith("Option."));
					Assert.Equal("42", grid.Rows[0].Cells[column.Index].Value);

					// The first Undo restores the deleted property, the second removes the typed
					// value, so no values are left.
					Execute(viewManager, ProjectCommands.Undo);
					Execute(viewManager, ProjectCommands.Undo);
					Assert.Empty(area.Values());
				}
				return 0;
			});
		}

		[Fact]
		public void PropertyFormsOpenForEveryArea()
		{
			Run((control, viewManager) =>
			{
				// Nine areas, each expected to open its own visible property form.
				var keys = new[]
				{
					AreaKey.Tables, AreaKey.Columns, AreaKey.Rules, AreaKey.Relations, AreaKey.TypeInfo,
					AreaKey.ColumnOptionsProperty, AreaKey.TableOptionsProperty, AreaKey.RuleOptionsProperty, AreaKey.RelationOptionsProperty,
				};
				foreach (var key in keys)
					control.ShowPropertyForm(key, false);
				UiHelper.DoEvents();
				// Titles of the visible property forms; one per key.
				var forms = Application.OpenForms.OfType<PropertyForm>().Where(f => f.Visible).Select(f => f.Text).ToArray();
				Assert.Equal(keys.Length, forms.Length);
				Assert.Contains("Type Settings", forms);

				// The column form shows the current column.
				var name = UiHelper.FindAll<TextBox>(Application.OpenForms.OfType<PropertyForm>().Single(f => f.Text == "Column")).Single(t => t.Name == "txtName");
				Assert.Equal((string)viewManager.ColumnBindingSource.CurrentRowView.GetValue("Name"), name.Text);
				return 0;
			});
		}

		[Fact]
		public void FormBoxAndWindowTitleFollowARenameAndItsUndo()
		{
			Run((control, viewManager) =>
			{
				var nameBox = UiHelper.FindAll<TextBox>(control).Single(t => t.Name == "textBox1");
				var row = viewManager.DataSetBindingSource.CurrentRowView;
				// Perform records the change as one undoable step named "Rename", which the Undo
				// below reverts.
				viewManager.Perform(() => row.SetValue("Name", "Mall"), "Rename");
				UiHelper.DoEvents();
				Assert.Equal("Mall", nameBox.Text);
				// The window title starts with the project name.
				Assert.StartsWith("Mall - ", control.FindForm().Text);

				Execute(viewManager, ProjectCommands.Undo);
				Assert.Equal("Shop", nameBox.Text);
				Assert.StartsWith("Shop - ", control.FindForm().Text);
				return 0;
			});
		}

		[Fact]
		public void TickingAnEnableBoxEnablesItsFields()
		{
			Run((control, viewManager) =>
			{
				// The field stays disabled until GeneratePoco is set.
				var pocoCodeFile = UiHelper.FindAll<TextBox>(control).Single(t => t.Name == "txtPocoCodeFile");
				Assert.False(pocoCodeFile.Enabled);

				// Ticking the box sets GeneratePoco on the data set row and enables the field.
				UiHelper.FindAll<CheckBox>(control).Single(c => c.Name == "checkBox4").Checked = true;
				UiHelper.DoEvents();

				Assert.True((bool)viewManager.DataSetBindingSource.CurrentRowView.GetValue("GeneratePoco"));
				Assert.True(pocoCodeFile.Enabled);
				return 0;
			});
		}

		[Fact]
		public void DialogsOpenFromTheirCommands()
		{
			Run((control, viewManager) =>
			{
				var opened = new System.Collections.Generic.List<string>();
				// Runs the command, answers the dialog it opens and records the form's type name,
				// so the final assertion checks which dialogs opened and in what order.
				void Dialog(ProjectCommands command, Func<Form, bool> match, Action<Form> answer) =>
					UiHelper.WithAnswer(() => Execute(viewManager, command), match, answer, f => opened.Add(f.GetType().Name));

				Dialog(ProjectCommands.EditTableSummary, f => f is SummaryEditor, f => ((SummaryEditor)f).DialogResult = DialogResult.Cancel);
				Dialog(ProjectCommands.ShowColumnDependencyBrowser, f => f is DependencyTreeForm, f => f.Close());
				// The rule dependency browser needs a current rule.
				Execute(viewManager, ProjectCommands.AddRule);
				Dialog(ProjectCommands.ShowRuleDependencyBrowser, f => f is DependencyTreeForm, f => f.Close());
				Dialog(ProjectCommands.EditNamespaceImports, f => f is NamespacesDialog, f => f.DialogResult = DialogResult.Cancel);
				// Goto is reached through its click handler, called directly.
				UiHelper.WithAnswer(() => control.MiGoto_Click(null, EventArgs.Empty), f => f is NavigatorForm, f => f.DialogResult = DialogResult.Cancel, f => opened.Add(f.GetType().Name));

				// A parameter of the current column, to browse its access path from.
				var column = viewManager.ColumnBindingSource.CurrentRow;
				// Adds a parameter row tied to the current column and makes it current, as one
				// undoable step.
				viewManager.Perform(() => viewManager.ParameterBindingSource.CurrentRow = viewManager.DataSet.ParameterTable.Load(
					new System.Collections.Generic.Dictionary<string, object> { { "ColumnId", column.ColumnId }, { "Name", "p" } }, true), "Add parameter");
				Dialog(ProjectCommands.BrowseParameterAccessPath, f => f is AccessPathBrowserForm, f => f.DialogResult = DialogResult.Cancel);
				Assert.Equal(new[] { "SummaryEditor", "DependencyTreeForm", "DependencyTreeForm", "NamespacesDialog", "NavigatorForm", "AccessPathBrowserForm" }, opened);

				// The diagnostics dialog stays open, so the test looks for it among the open
				// forms.
				Execute(viewManager, ProjectCommands.ShowWorkspaceDiagnostics);
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is RichtextDialog && f.Visible);
				return 0;
			});
		}

		[Fact]
		public void NamespaceImportsDialogWritesTheCheckedNamespaces()
		{
			Run((control, viewManager) =>
			{
				UiHelper.WithAnswer(() => Execute(viewManager, ProjectCommands.EditNamespaceImports), f => f is NamespacesDialog, f =>
				{
					// Unchecks System.Linq as the grid's check box does, then OK.
					var item = UiHelper.FindAll<DataGridView>(f).Single().Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem)
						.Single(i => (string)System.ComponentModel.TypeDescriptor.GetProperties(i)["Name"].GetValue(i) == "System.Linq");
					System.ComponentModel.TypeDescriptor.GetProperties(item)["Imported"].SetValue(item, false);
					UiHelper.FindAll<Button>(f).Single(b => b.Text == "OK").PerformClick();
				});
				var namespaces = viewManager.DataSet.DataSetRow.Namespaces;
				Assert.Contains("System", namespaces);
				Assert.DoesNotContain("System.Linq", namespaces);
				// OK records one undoable step, so a single Undo brings System.Linq back.
				Execute(viewManager, ProjectCommands.Undo);
				Assert.Contains("System.Linq", viewManager.DataSet.DataSetRow.Namespaces);
				return 0;
			});
		}

		[Fact]
		public void DoubleClickingAFaultGoesToTheFaultyCell()
		{
			Run((control, viewManager) =>
			{
				var first = viewManager.TableBindingSource.CurrentRow;
				Execute(viewManager, ProjectCommands.AddTable);
				var table = viewManager.TableBindingSource.CurrentRow;
				// A blank name makes a fault for the new table; the first table is made current
				// again so the double-click has to move.
				viewManager.TableBindingSource.CurrentRowView.Name = " ";
				viewManager.NavigateTo(first);
				UiHelper.DoEvents();

				var faults = UiHelper.FindAll<BcfDataGridView>(UiHelper.FindAll<FaultTableView>(control).Single()).Single();
				var faultRow = faults.Rows.Cast<DataGridViewRow>().First(r => ((MelbeBex.ViewModel.Forms.BcfFaultView)r.DataBoundItem).Fault.OwningRow == table);
				faults.CurrentCell = faultRow.Cells[0];
				// OnDoubleClick is protected, so it is called through reflection to act as a
				// user's double-click.
				typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(faults, new object[] { EventArgs.Empty });
				UiHelper.DoEvents();

				Assert.Same(table, viewManager.TableBindingSource.CurrentRow);
				var cell = Grid(control, "Tables").CurrentCell;
				Assert.Equal("Name", cell.OwningColumn.DataPropertyName);
				// The cell must be the Name cell of the faulty table's row.
				Assert.Same(table, ((TableRowViewModel)cell.OwningRow.DataBoundItem).Row);
				return 0;
			});
		}

		[Fact]
		public void GotoShowsTheChosenArea_AndNavigateBackwardReturns()
		{
			Run((control, viewManager) =>
			{
				Assert.False(Grid(control, "Relations").Visible);
				UiHelper.WithAnswer(() => control.MiGoto_Click(null, EventArgs.Empty), f => f is NavigatorForm, f =>
				{
					var button = UiHelper.FindAll<Button>(f).Single(b => b.Text == "Relations");
					button.Focus();
					button.PerformClick();
				});
				UiHelper.DoEvents();
				Assert.True(Grid(control, "Relations").Visible);

				// Backward returns to the area shown before Goto, the tables.
				Execute(viewManager, ProjectCommands.NavigateBackward);
				Assert.False(Grid(control, "Relations").Visible);
				Assert.True(Grid(control, "Tables").Visible);
				return 0;
			});
		}

		[Fact]
		public void GenerateAllCodeWritesAndListsTheFilesAndUndoesAndRedoesTheRun()
		{
			Run((control, viewManager) =>
			{
				// Typed columns leave no fault that blocks generation.
				foreach (var column in viewManager.DataSet.ColumnTable)
					column.PropertyTypeName = "int";
				// The folder holds an older generated data set file; the setup file is new.
				var dataSetFile = viewManager.DataSet.MakeAbsolutePath(viewManager.DataSet.DataSetTable[0].DataSetCodeFilePath);
				var setupFile = viewManager.DataSet.MakeAbsolutePath(viewManager.DataSet.DataSetTable[0].DataSetSetupCodeFilePath);
				// An existing data set file makes its entry "updated", while the absent setup file
				// is "created".
				File.WriteAllText(dataSetFile, "// older");
				var seen = new List<string>();
				UiHelper.WithAnswer(() => Execute(viewManager, ProjectCommands.GenerateAllCode), f => f is PostCodeGenerationForm, f =>
				{
					// Each step runs in the background; the button of the next one is enabled when it is done.
					foreach (var next in new[] { "Undo", "Redo", "Undo" })
					{
						var button = UiHelper.FindAll<Button>(f).Single(b => b.Text == next);
						// Waits up to 300 rounds of 100 ms, about 30 seconds, for the background
						// step to enable the button.
						for (var i = 0; i < 300 && !button.Enabled; i++)
						{
							UiHelper.DoEvents();
							Thread.Sleep(100);
						}
						// Each list row is recorded as its first two columns, file and state.
						seen.Add(string.Join("; ", UiHelper.FindAll<ListView>(f).Single().Items.Cast<ListViewItem>().Select(r => r.SubItems[0].Text + " " + r.SubItems[1].Text)));
						var text = File.ReadAllText(dataSetFile);
						// Classifies the data set file as the older text, newly generated or
						// anything else, and notes whether the setup file exists.
						seen.Add((text == "// older" ? "older" : text.Contains("class Shop") ? "generated" : text) + ", setup " + (File.Exists(setupFile) ? "written" : "gone"));
						// Each pass adds two entries: after Undo and Redo the count is 2 and 4, so
						// both are clicked; on the third pass it is 6, so the last Undo is not
						// clicked and the generated files stay.
						if (seen.Count < 6)
							button.PerformClick();
					}
					f.Close();
				});

				Assert.Equal(new[]
				{
					"DataSet GeneratedFileUpdated; DataSetSetup GeneratedFileCreated", "generated, setup written",
					"DataSet Undone; DataSetSetup Undone", "older, setup gone",
					"DataSet GeneratedFileUpdated; DataSetSetup GeneratedFileCreated", "generated, setup written",
				}, seen);
				return 0;
			});
		}
	}
}
