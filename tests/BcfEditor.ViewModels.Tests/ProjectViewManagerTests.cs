/*
 * Drives a newly created project through MainViewModel and its ProjectViewManager, mostly by
 * running commands of the CommandManager. Each test then checks the ProjectDataSet tables, the
 * undo list, the current rows of the binding sources and the faults. The constructor gives each
 * test its own temp folder holding a new project named Shop, and Dispose closes that project and
 * deletes the folder. Run refreshes a command, asserts that it is enabled, sets its string
 * parameter where it takes one, and executes it; IsEnabled refreshes a command and only reports
 * its state. Binding sources that select rows get a SelectionGrid, which records the row ids a
 * command selects.
 */
using System;
using System.IO;
using System.Linq;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using BcfEditor.ViewModels;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using Xunit;

namespace BcfEditor.ViewModels.Tests
{
    /// <summary>
    /// Drives a project through MainViewModel and ProjectViewManager the way the project screens
    /// do: one command of the CommandManager at a time.
    /// </summary>
    public sealed class ProjectViewManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID gives each test its own folder
        /// and project file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "bcf-vm-" + Guid.NewGuid().ToString("N"));
        private readonly MainViewModel _main = new MainViewModel();

        public ProjectViewManagerTests()
        {
            Directory.CreateDirectory(_dir);
            // Files written by this editor version open without the upgrade question; older ones
            // are accepted here as the main window does on "Yes".
            _main.IrreversibleUpdateRequired += (s, e) => e.Cancel = false;
            // Creates Shop.bcf in that folder; the first test shows that a new project starts with
            // Table1, which holds Column1 and Column2.
            _main.NewCommandExecute(Path.Combine(_dir, "Shop.bcf"), "Shop", "Shop.Model");
        }

        public void Dispose()
        {
            // Project is null when the test itself closed the project.
            _main.Project?.CloseProject();
            // Any IOException is ignored, so a failed cleanup does not fail the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private ProjectViewManager Project => _main.Project;
        private ProjectDataSet DataSet => Project.DataSet;

        private Command Run(ProjectCommands key, string param = null)
        {
            var command = Project.CommandManager.Commands[key];
            // Update(false) recomputes Enabled from the current state; without it, Enabled could
            // reflect the state from before the test's changes.
            command.Update(false);
            Assert.True(command.Enabled, key + " is disabled");
            // Only commands of type Command<string> take a parameter; for those, a null param is
            // passed on as it is.
            if (command is Command<string> withParam)
                withParam.Param = param;
            command.Execute();
            return command;
        }

        private bool IsEnabled(ProjectCommands key)
        {
            var command = Project.CommandManager.Commands[key];
            command.Update(false);
            return command.Enabled;
        }

        [Fact]
        public void NewProject_HasOneTableWithTwoColumns_AndEveryCommand()
        {
            // The constructor already wrote the file to disk.
            Assert.True(File.Exists(Path.Combine(_dir, "Shop.bcf")));
            Assert.Equal("Shop", DataSet.DataSetRow.Name);
            Assert.Equal("Table1", DataSet.TableTable.Single().Name);
            Assert.Equal(new[] { "Column1", "Column2" }, DataSet.ColumnTable.Select(c => c.Name));
            // A fresh project has nothing to undo.
            Assert.False(IsEnabled(ProjectCommands.Undo));
            Assert.NotNull(DataSet.DataSetRow.CoreContext);

            // Function code compiles in the project's C# context; the names it lacks are reported.
            var column = DataSet.ColumnTable.First();
            column.PropertyTypeName = "decimal";
            column.AltFunction = "price * quantity";
            Assert.Equal("decimal", column.PropertyType.ToCsCode());
            // quantity is not a parameter of the column, so the compiled function reports it by
            // name.
            Assert.Contains(column.AltFunctionCompiled.Diagnostics, d => d.Contains("'quantity'"));

            // The idle refresh walks every ProjectCommands member; a missing one throws.
            Project.CommandManager.UpdateVisualState();
            // The command table holds exactly one command per ProjectCommands member.
            Assert.Equal(Enum.GetValues(typeof(ProjectCommands)).Length, Project.CommandManager.Commands.Count);
        }

        [Fact]
        public void Columns_AddClone()
        {
            var grid = new SelectionGrid();
            // The grid is attached before cloning so that the clone command has somewhere to
            // record its selection.
            Project.ColumnBindingSource.Grid = grid;
            Run(ProjectCommands.AddColumn);
            // The two starting columns plus the one added make 3.
            Assert.Equal(3, DataSet.ColumnTable.Count);
            var column = Project.ColumnBindingSource.CurrentRow;
            column.Name = "Price";

            Run(ProjectCommands.CloneColumns);
            Assert.Equal(4, DataSet.ColumnTable.Count);
            // The copy gets a new name of its own and is selected in the grid.
            var copy = DataSet.ColumnTable.Single(c => c.Name != "Price" && c.Name.StartsWith("Price"));
            // Selected holds only the copy's RowId, as set through SetSelected.
            Assert.Equal(new[] { copy.RowId }, grid.Selected);
        }

        [Fact]
        public void Columns_MoveToAnotherTable()
        {
            var first = DataSet.TableTable.Single();
            Run(ProjectCommands.AddTable);
            var second = Project.TableBindingSource.CurrentRow;
            // Making the first table current makes the current column one of its columns.
            Project.NavigateTo(first);
            Project.ColumnBindingSource.Grid = new SelectionGrid();
            var column = Project.ColumnBindingSource.CurrentRow;

            // Moving the column also makes the target table current and records one undo entry
            // that names the count and the target.
            Project.ColumnBindingSource.MoveSelectedColumnsTo(second.TableId);
            Assert.Equal(second.TableId, column.TableId);
            Assert.Same(second, Project.TableBindingSource.CurrentRow);
            // UndoItems lists the newest entry first.
            Assert.Equal("Move 1 Column(s) to 'Table2'", DataSet.UndoRepository.UndoItems.First().Name);
            Run(ProjectCommands.Undo);
            Assert.Equal(first.TableId, column.TableId);
        }

        [Fact]
        public void ColumnReferences_GotoAndRedirect()
        {
            var columns = DataSet.ColumnTable.GetRowsOrdered().ToArray();
            Project.NavigateTo(columns[1]);
            // Passes the first unused parameter name, or null if there is none.
            Run(ProjectCommands.AddParameter, Project.ColumnBindingSource.GetUnusedParameterNames().FirstOrDefault());
            var parameter = Project.ParameterBindingSource.CurrentRow;
            // The new parameter belongs to columns[1] and now takes its value from columns[0].
            Project.ParameterBindingSource.CurrentRowView.SourceColumnId = columns[0].ColumnId;
            Project.NavigateTo(columns[0]);

            // "Used by" goes to the parameter row; "Redirect Parameters to" repoints it.
            Project.NavigateTo(parameter);
            Assert.Same(columns[1], Project.ColumnBindingSource.CurrentRow);
            Assert.Same(parameter, Project.ParameterBindingSource.CurrentRow);
            // Moves the parameter's source from columns[0] to columns[1], as one undoable step.
            Project.RedirectReferences(columns[0], columns[1]);
            Assert.Same(columns[1], parameter.SourceColumnRow);
            Run(ProjectCommands.Undo);
            Assert.Same(columns[0], parameter.SourceColumnRow);
        }

        [Fact]
        public void Relation_WithColumn_AndRule()
        {
            Project.RelationBindingSource.Grid = new SelectionGrid();
            Run(ProjectCommands.AddRelation);
            Assert.Single(DataSet.RelationTable);
            // Adds one relation column to the relation just added, which is current.
            Run(ProjectCommands.AddRelationColumns);
            Assert.Single(DataSet.RelationColumnTable);
            // Cloning copies the relation together with its relation column, giving two of each.
            Run(ProjectCommands.CloneRelations);
            Assert.Equal(2, DataSet.RelationTable.Count);
            Assert.Equal(2, DataSet.RelationColumnTable.Count);
            // Removes one of the two relation columns and leaves the other.
            Run(ProjectCommands.DeleteRelationColumns);
            Assert.Single(DataSet.RelationColumnTable);

            Project.RuleBindingSource.Grid = new SelectionGrid();
            Run(ProjectCommands.AddRule);
            Assert.Single(DataSet.RuleTable);
            Run(ProjectCommands.CloneRules);
            Assert.Equal(2, DataSet.RuleTable.Count);
        }

        [Fact]
        public void Rules_MoveToAnotherTable()
        {
            var first = DataSet.TableTable.Single();
            Run(ProjectCommands.AddTable);
            var second = Project.TableBindingSource.CurrentRow;
            Project.NavigateTo(first);
            Project.RuleBindingSource.Grid = new SelectionGrid();
            Run(ProjectCommands.AddRule);
            var rule = Project.RuleBindingSource.CurrentRow;

            // Moves the selected rule, here the one just added, to the second table, which then
            // becomes current.
            Project.RuleBindingSource.MoveSelectedColumnsTo(second.TableId);
            Assert.Equal(second.TableId, rule.TableId);
            Assert.Same(second, Project.TableBindingSource.CurrentRow);
            Run(ProjectCommands.Undo);
            Assert.Equal(first.TableId, rule.TableId);
        }

        [Fact]
        public void FunctionParameter_AddDelete()
        {
            var before = DataSet.ParameterTable.Count;
            var names = Project.ColumnBindingSource.GetUnusedParameterNames();
            // DeleteParameter removes the parameter that was just added, since it is current.
            Run(ProjectCommands.AddParameter, names.FirstOrDefault());
            Assert.Equal(before + 1, DataSet.ParameterTable.Count);
            Run(ProjectCommands.DeleteParameter);
            Assert.Equal(before, DataSet.ParameterTable.Count);
        }

        [Fact]
        public void FunctionParameters_AddTheOneMissingNameOfSeveralSelectedColumns()
        {
            // Of several selected columns only the current, last one uses a name that has no parameter.
            for (var i = 0; i < 4; i++)
                Run(ProjectCommands.AddColumn);
            // With four more columns the project holds six, in grid order.
            var columns = DataSet.ColumnTable.GetRowsOrdered().ToArray();
            columns.Last().PropertyTypeName = "decimal";
            columns.Last().AltFunction = "quantity";
            // Every row view is selected and the last column is current, so AddParameters sees
            // several columns, but only the last one uses a name that has no parameter.
            Project.ColumnBindingSource.SelectedRowViews = Project.ColumnBindingSource.List.RowViews.Cast<ColumnRowViewModel>().ToArray();
            Project.ColumnBindingSource.CurrentRow = columns.Last();

            Run(ProjectCommands.AddParameters);
            Assert.Equal("quantity", DataSet.ParameterTable.Single().Name);
            // The undo entry's name starts with the added name and ends with the target column's
            // UI name.
            Assert.StartsWith("Add \"quantity\" ", DataSet.UndoRepository.UndoItems.First().Name);
            Assert.EndsWith(" to " + columns.Last().ToUiName(), DataSet.UndoRepository.UndoItems.First().Name);
        }

        [Fact]
        public void FunctionParameterType_NullableNotNullableArrayReset()
        {
            Run(ProjectCommands.AddParameter, Project.ColumnBindingSource.GetUnusedParameterNames().FirstOrDefault());
            var parameter = Project.ParameterBindingSource.CurrentRowView;
            parameter.ParameterTypeManCode = "int";
            // The command is disabled because int is already not nullable.
            Assert.False(IsEnabled(ProjectCommands.MakeParameterTypeNotNullable));
            // Nullable adds '?' and NotNullable removes it again: int becomes int? and then int.
            Run(ProjectCommands.MakeParameterTypeNullable);
            Assert.Equal("int?", parameter.ParameterTypeManCode);
            Run(ProjectCommands.MakeParameterTypeNotNullable);
            Assert.Equal("int", parameter.ParameterTypeManCode);

            parameter.ParameterTypeManCode = "IEnumerable<int>";
            // An IEnumerable<int> becomes the array type int[].
            Run(ProjectCommands.MakeParameterTypeArray);
            Assert.Equal("int[]", parameter.ParameterTypeManCode);
            // Reset clears the manual type to null, after which the Reset command itself is
            // disabled.
            Run(ProjectCommands.ResetParameterType);
            Assert.Null(parameter.ParameterTypeMan);
            Assert.False(IsEnabled(ProjectCommands.ResetParameterType));
        }

        [Fact]
        public void FunctionParameter_GotoSourceColumn()
        {
            var columns = DataSet.ColumnTable.GetRowsOrdered().ToArray();
            Project.NavigateTo(columns[1]);
            Run(ProjectCommands.AddParameter, Project.ColumnBindingSource.GetUnusedParameterNames().FirstOrDefault());
            Project.ParameterBindingSource.CurrentRowView.SourceColumnId = null;
            // With no source column there is nothing to go to, so the command is disabled.
            Assert.False(IsEnabled(ProjectCommands.GotoParameterSourceColumn));
            Project.ParameterBindingSource.CurrentRowView.SourceColumnId = columns[0].ColumnId;
            Run(ProjectCommands.GotoParameterSourceColumn);
            Assert.Same(columns[0], Project.ColumnBindingSource.CurrentRow);
        }

        [Fact]
        public void ColumnOption_IsAGridColumnOfTheColumns()
        {
            // Adding a column options property gives the column grid an extra property named
            // "Option." plus the property's id.
            Run(ProjectCommands.AddColumnOptionsProperty);
            var option = Project.ColumnOptionsPropertyBindingSource.CurrentRowView;
            var properties = Project.ColumnBindingSource.List.Repository.GetRowViewProperties();
            var optionColumn = properties["Option." + option.ColumnOptionsPropertyId];
            Assert.NotNull(optionColumn);
            // The grid's own columns stay beside it.
            Assert.NotNull(properties["Name"]);

            var column = Project.ColumnBindingSource.CurrentRowView;
            // A value typed into that grid cell is stored as a ColumnOption row's ValueCode and
            // read back from it.
            optionColumn.SetValue(column, "42");
            Assert.Equal("42", DataSet.ColumnOptionTable.Single().ValueCode);
            Assert.Equal("42", optionColumn.GetValue(column));
            // Whitespace is treated as an empty value and removes the ColumnOption row.
            optionColumn.SetValue(column, " ");
            Assert.Empty(DataSet.ColumnOptionTable);

            var name = optionColumn.Name;
            Run(ProjectCommands.DeleteColumnOptionsProperty);
            // Deleting the options property removes its grid column, and Undo brings it back.
            Func<bool> isGridColumn = () => Project.ColumnBindingSource.List.Repository.GetRowViewProperties().Cast<System.ComponentModel.PropertyDescriptor>().Any(p => p.Name == name);
            Assert.False(isGridColumn());
            Run(ProjectCommands.Undo);
            Assert.True(isGridColumn());
        }

        [Fact]
        public void TypeSettings_AddEditDelete_FaultATypeGivenTwice()
        {
            Run(ProjectCommands.AddTypeInfo);
            Project.TypeInfoBindingSource.CurrentRowView.TypeCsCode = "int";
            Run(ProjectCommands.AddTypeInfo);
            var second = Project.TypeInfoBindingSource.CurrentRow;
            // The second type setting gets the same TypeCsCode as the first, and only the second
            // row is faulted for it.
            Project.TypeInfoBindingSource.CurrentRowView.TypeCsCode = "int";
            Assert.Equal("Edit [Type Cs Code] of Type Info", DataSet.UndoRepository.UndoItems.First().Name);
            Assert.Contains(DataSet.Faults, f => f.OwningRow == second);

            // Deletes the current, second row; once the duplicate is gone, no TypeInfoRow fault
            // remains.
            Run(ProjectCommands.DeleteTypeInfo);
            Assert.Single(DataSet.TypeInfoTable);
            Assert.DoesNotContain(DataSet.Faults, f => f.OwningRow is TypeInfoRow);
        }

        [Fact]
        public void Reanalyze_ReplacesTheEarlierReanalyzeInTheUndoList()
        {
            Run(ProjectCommands.AddTable);
            Run(ProjectCommands.ReanalyzeAll);
            // The second reanalyze replaces the first in the undo list, so only two entries exist:
            // the reanalyze and the added table.
            Run(ProjectCommands.ReanalyzeAll);
            Assert.Equal(new[] { "Reanalyze C# Projects", "Add 1 Table to BCF Project" }, DataSet.UndoRepository.UndoItems.Select(i => i.Name).Take(2));
            Assert.Equal(2, DataSet.UndoRepository.UndoItems.Count());
        }

        [Fact]
        public void Reanalyze_KnowsTheTypesOfTheUsersCsProject_AlsoOnesAddedLater()
        {
            // A tiny old-style C# project; the workspace reads its source files, no build needed.
            var model = Directory.CreateDirectory(Path.Combine(_dir, "Model")).FullName;
            var source = Path.Combine(model, "Types.cs");
            File.WriteAllText(source, "namespace Acme { public class Money { } }");
            // The csproj lists Types.cs as its only Compile item.
            File.WriteAllText(Path.Combine(model, "Model.csproj"), "<Project ToolsVersion=\"4.0\" DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">"
                + "<PropertyGroup><ProjectGuid>{6A1E2B3C-0000-4000-8000-000000000001}</ProjectGuid><AssemblyName>Model</AssemblyName><OutputType>Library</OutputType><OutputPath>bin</OutputPath></PropertyGroup>"
                + "<ItemGroup><Compile Include=\"Types.cs\" /></ItemGroup></Project>");
            // Points the data set's core project at the new csproj, so that type names are
            // resolved against its source.
            Project.DataSetBindingSource.CurrentRowView.CoreProject = Path.Combine(model, "Model.csproj");
            Run(ProjectCommands.AddColumn);
            var column = Project.ColumnBindingSource.CurrentRow;
            Project.ColumnBindingSource.CurrentRowView.PropertyTypeName = "Acme.Money";
            // After reanalyzing, Acme.Money resolves and the column has no fault.
            Run(ProjectCommands.ReanalyzeAll);
            Assert.DoesNotContain(DataSet.Faults, f => f.OwningRow == column);

            // Kind is added to the source file, but until the next reanalyze the project does not
            // know it, so the column is faulted.
            File.WriteAllText(source, "namespace Acme { public class Money { } public class Kind { } }");
            Project.ColumnBindingSource.CurrentRowView.PropertyTypeName = "Acme.Kind";
            Assert.Contains(DataSet.Faults, f => f.OwningRow == column);
            Run(ProjectCommands.ReanalyzeAll);
            Assert.DoesNotContain(DataSet.Faults, f => f.OwningRow == column);
        }

        [Fact]
        public void NavigateBackwardAndForward_RestoresTheCurrentTable()
        {
            var first = DataSet.TableTable.Single();
            Run(ProjectCommands.AddTable);
            var second = Project.TableBindingSource.CurrentRow;
            Assert.NotSame(first, second);

            // AddTable made the second table current; navigating to the first adds it to the
            // history, so back returns to the second and forward to the first.
            Project.NavigateTo(first);
            Assert.Same(first, Project.TableBindingSource.CurrentRow);

            Run(ProjectCommands.NavigateBackward);
            Assert.Same(second, Project.TableBindingSource.CurrentRow);
            Run(ProjectCommands.NavigateForward);
            Assert.Same(first, Project.TableBindingSource.CurrentRow);
        }

        [Fact]
        public void EmptyTableName_ShowsAFault_UntilNamed()
        {
            Run(ProjectCommands.AddTable);
            var table = Project.TableBindingSource.CurrentRow;
            // The default name follows Table1.
            Assert.Equal("Table2", table.Name);
            // An emptied name cell is stored as null and faulted as mandatory.
            Project.TableBindingSource.CurrentRowView.Name = " ";
            // The fault view collection is live, so the assertions below see changes without
            // fetching it again.
            var faults = Project.FaultHelper.FaultViewCollection;
            Assert.Contains(faults, f => f.Fault.OwningRow == table);

            // The four filter commands hide every kind of fault, and show them again.
            Run(ProjectCommands.ShowFatalIssues);
            Run(ProjectCommands.ShowCodeGenerationIssues);
            Run(ProjectCommands.ShowReliabilityIssues);
            Run(ProjectCommands.ShowPerformanceIssues);
            // With all four kinds toggled off, no fault shows; turning code generation issues back
            // on shows the table's fault, so an empty name counts as that kind.
            Assert.Empty(faults);
            Run(ProjectCommands.ShowCodeGenerationIssues);
            Assert.Contains(faults, f => f.Fault.OwningRow == table);

            Project.TableBindingSource.CurrentRowView.Name = "Order";
            // Giving the table a name removes its fault.
            Assert.DoesNotContain(faults, f => f.Fault.OwningRow == table);
        }

        [Fact]
        public void SaveCloseOpen_GivesTheSameContent()
        {
            Run(ProjectCommands.AddTable);
            Project.TableBindingSource.CurrentRow.Name = "Order";
            Run(ProjectCommands.AddColumn);
            Project.ColumnBindingSource.CurrentRow.Name = "Total";
            var file = DataSet.FileName;
            // Saves to DataSet.FileName, so the file can be reopened after Close sets Project to
            // null.
            Project.SaveCommandExecute();

            Run(ProjectCommands.Close);
            Assert.Null(_main.Project);

            _main.OpenCommandExecute(file);
            // Only one table named Order exists, and the three columns are Column1, Column2 and
            // Total; the undo list starts empty after opening.
            Assert.Equal(new[] { "Order" }, DataSet.TableTable.Select(t => t.Name).Where(n => n == "Order"));
            Assert.Equal(3, DataSet.ColumnTable.Count);
            Assert.Contains(DataSet.ColumnTable, c => c.Name == "Total");
            Assert.False(IsEnabled(ProjectCommands.Undo));
        }

        [Fact]
        public void SaveAs_KeepsRelativeCodeFilePathsPointingAtTheSameFiles()
        {
            var row = DataSet.DataSetRow;
            // The code file paths are stored relative to the .bcf file; Save As into a subfolder
            // rewrites them so they still point at the same absolute files.
            var before = ProjectDataSet.MakeAbsolutePath(row.DataSetSetupCodeFilePath, DataSet.FileName);
            var beforeDataSet = ProjectDataSet.MakeAbsolutePath(row.DataSetCodeFilePath, DataSet.FileName);
            var moved = Path.Combine(_dir, "sub", "Shop.bcf");
            Directory.CreateDirectory(Path.GetDirectoryName(moved));
            Project.SaveAsCommandExecute(moved);

            Assert.True(File.Exists(moved));
            Assert.False(Path.IsPathRooted(row.DataSetSetupCodeFilePath));
            Assert.Equal(before, ProjectDataSet.MakeAbsolutePath(row.DataSetSetupCodeFilePath, moved));
            Assert.Equal(beforeDataSet, ProjectDataSet.MakeAbsolutePath(row.DataSetCodeFilePath, moved));
        }

        [Theory]
        [InlineData("99.0", typeof(EditorVersionOutdatedException))]
        [InlineData("3.0", typeof(FileUpgradeCanceledException))]
        public void Open_RefusesNewerFiles_AndOlderOnesWithoutConsent(string minEditorVersion, Type refusal)
        {
            var file = DataSet.FileName;
            Run(ProjectCommands.Close);
            // Rewrites the MinEditorVersion element of the closed file: 99.0 asks for a newer
            // editor, and 3.0 makes the file an older one that needs an upgrade.
            File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file),
                "<MinEditorVersion>[^<]*</MinEditorVersion>", "<MinEditorVersion>" + minEditorVersion + "</MinEditorVersion>"));

            // No handler answers the upgrade question here, which counts as "No".
            var main = new MainViewModel();
            // Either refusal is thrown, and no project is left open.
            Assert.Throws(refusal, () => main.OpenCommandExecute(file));
            Assert.Null(main.Project);
        }

        [Fact]
        public void CanSave_KeepsTheFreeEditionsTableLimit()
        {
            // Save and Save As get their action from the project screen; CanSave gates both.
            Assert.True(Project.CanSave());
            // Tests run as the free edition; an unlimited licence would never end the loop.
            Assert.True(License.EffectiveLicense.IsFreeEdition);
            // Adds tables until the count exceeds MaxTables; at that point CanSave turns false.
            while (DataSet.TableTable.Count <= License.EffectiveLicense.MaxTables)
                Run(ProjectCommands.AddTable);
            Assert.False(Project.CanSave());
        }

        /// <summary>
        /// The part of the grid the binding sources talk to: nothing is selected beside the current
        /// row view, and the rows a command selects afterwards are recorded. Deletes go through the
        /// real grid (the Views tests).
        /// </summary>
        private sealed class SelectionGrid : IBcfGridView
        {
            /// <summary>
            /// Starts with nothing selected; SetSelected replaces the whole array.
            /// </summary>
            public int[] Selected = new int[0];
            public void DeleteSelectedRowViews() { throw new NotSupportedException(); }
            public BcfRowView[] GetRowViewsFromSelection() => new BcfRowView[0];
            public bool SelectCellAndScrollInto(BcfCell cell, System.Windows.Forms.Form projectForm) => false;
            /// <summary>
            /// Reports the recorded row ids, with no selected cells and no current cell.
            /// </summary>
            public void GetSelected(out int[] rowViewIds, out GridCellId[] cellIds, out GridCellId currentCellId)
            {
                rowViewIds = Selected;
                cellIds = new GridCellId[0];
                currentCellId = null;
            }
            public void SetSelected(int[] rowViewIds, GridCellId[] cellIds = null, GridCellId stateCurrentCellId = null) { Selected = rowViewIds; }
            public void SetCurrentColumn(string columnName) { }
            public bool HiddenColumnsVisible { get; set; }
        }
    }
}
