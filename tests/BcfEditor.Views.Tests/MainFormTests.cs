/*
 * Drives the main window end to end: each test builds a MainViewModel, shows a MainForm over it
 * and calls the form's New, Open, Close, CloseProject and OfferRestore methods or clicks its menu
 * items. Modal message boxes are answered through UiHelper.WithAnswer, so no test waits on a user.
 * Results are read back from viewModel.Project, which is null once no project is open. Tests that
 * touch per-user files, such as session files or the stored licence, record what was there and put
 * it back in a finally block.
 */
namespace BcfEditor.Views.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using BcfEditor.Core;
	using BcfEditor.Core.Models;
	using BcfEditor.Stubs;
	using BcfEditor.ViewModels;
	using BcfEditor.Views.Forms;
	using Xunit;

	/// <summary>
	/// Drives the main window as a user does (jobs M1 to M8).
	/// </summary>
	public class MainFormTests
	{
		/// <summary>
		/// Pumps pending messages once after Show so the form's load and layout have run before a
		/// test looks for controls; the caller owns and disposes the form.
		/// </summary>
		private static MainForm ShowMainForm(MainViewModel viewModel)
		{
			var form = new MainForm(viewModel);
			form.Show();
			UiHelper.DoEvents();
			return form;
		}

		[Fact]
		public void NewCreatesAProjectAndShowsItWithMergedMenus()
		{
			var viewModel = new MainViewModel();
			using (var form = ShowMainForm(viewModel))
			{
				var file = UiHelper.NewProjectFile();
				UiHelper.Unattended(() => form.New(file, "Shop", "Sample.Shop"));

				Assert.True(File.Exists(file));
				Assert.Single(UiHelper.FindAll<ProjectControl>(form));
				// The name comes back from the project's data set row, the same value that was
				// passed to New.
				Assert.Equal("Shop", viewModel.Project.DataSetBindingSource.CurrentRowView.GetValue("Name"));
				// The project's Generator menu and its Save button are merged into the main window.
				Assert.Contains(form.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == "&Generator");
				Assert.Same(form, MainForm.Instance);
				// Closes the project while the form still exists, before the using block disposes
				// it.
				form.CloseProject();
			}
		}

		[Fact]
		public void OpenOpensASavedProjectAndExitAsksToSaveAChangedOne()
		{
			var viewModel = new MainViewModel();
			using (var form = ShowMainForm(viewModel))
			{
				var file = UiHelper.NewProjectFile();
				UiHelper.Unattended(() => form.New(file, "Shop", "Sample.Shop"));
				Assert.True(form.CloseProject());
				Assert.Empty(UiHelper.FindAll<ProjectControl>(form));

				// A file saved by this editor opens without the upgrade question.
				UiHelper.Unattended(() => form.Open(file));
				Assert.NotNull(viewModel.Project);
				// A new project is created with two columns, so the reopened file must bring both
				// back.
				Assert.Equal(2, viewModel.Project.ColumnBindingSource.List.Count);
				Assert.Contains(file, MruItems.Instance.ProjectFileList);

				// A change makes Exit ask; Cancel keeps the project and the window open.
				viewModel.Project.CommandManager.Commands[ProjectCommands.AddTable].Execute();
				Assert.True(viewModel.Project.DataSet.HasChanges);
				string question = null;
				// WithAnswer takes the action, a test that picks the dialog, the answer, and here
				// an observer that records the box's label text, or its caption when it has no
				// label.
				UiHelper.WithAnswer(form.Close, UiHelper.IsMessageBox, f => UiHelper.Click(f, "Cancel"), f => question = f.Controls.OfType<Label>().FirstOrDefault()?.Text ?? f.Text);
				Assert.NotNull(question);
				Assert.NotNull(viewModel.Project);
				Assert.False(form.IsDisposed);

				// No closes without saving.
				UiHelper.WithAnswer(form.Close, UiHelper.IsMessageBox, f => UiHelper.Click(f, "No"));
				// A null Project shows that the project was closed.
				Assert.Null(viewModel.Project);
			}
		}

		[Fact]
		public void AProjectOpenedAfterAnotherClosedHasSaveAndUndoInTheMenus()
		{
			var viewModel = new MainViewModel();
			using (var form = ShowMainForm(viewModel))
			{
				var file = UiHelper.NewProjectFile();
				UiHelper.Unattended(() => form.New(file, "Shop", "Sample.Shop"));
				Assert.True(form.CloseProject());
				UiHelper.Unattended(() => form.Open(file));
				// Looks an item up by menu and item text; Single throws on none or on two, so it
				// also checks that the project's items were merged exactly once.
				ToolStripItem Item(string menu, string text) => form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == menu)
					.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);

				// The message loop updates the command states when it is idle.
				viewModel.Project.CommandManager.Commands[ProjectCommands.AddTable].Execute();
				// The test never lets the loop go idle, so command states are refreshed by hand; a
				// ToolStripItem that is still disabled ignores PerformClick.
				viewModel.Project.CommandManager.UpdateVisualState();
				Item("&Edit", "Undo").PerformClick();
				// Undoing the added table leaves the one table that New created.
				Assert.Single(viewModel.Project.DataSet.TableTable);
				viewModel.Project.TableBindingSource.CurrentRow.Name = "Invoice";
				// The rename is not on disk until Save runs.
				Assert.DoesNotContain("Invoice", File.ReadAllText(file));
				viewModel.Project.CommandManager.UpdateVisualState();
				UiHelper.Unattended(Item("&File", "&Save").PerformClick);
				Assert.Contains("Invoice", File.ReadAllText(file));
				Assert.True(form.CloseProject());
			}
		}

		[Fact]
		public void RestoreOffersTheUnsavedWorkThatAnEarlierRunLeft()
		{
			var viewModel = new MainViewModel();
			using (var form = ShowMainForm(viewModel))
			{
				var dir = ProjectDataSet.GetLocalAppDataDirectory();
				// Names of the session index files that already exist, so the one this project
				// creates can be picked out below; no folder means none.
				var before = dir.Exists ? dir.GetFiles("*.bcfidx").Select(f => f.Name).ToArray() : new string[0];
				var file = UiHelper.NewProjectFile();
				UiHelper.Unattended(() => form.New(file, "Shop", "Sample.Shop"));
				viewModel.Project.CommandManager.Commands[ProjectCommands.AddTable].Execute();
				viewModel.Project.TableBindingSource.CurrentRow.Name = "Order";
				// An undone change is restored as undone, ready for Redo.
				viewModel.Project.TableBindingSource.CurrentRow.Name = "Invoice";
				viewModel.Project.CommandManager.Commands[ProjectCommands.Undo].Execute();
				// Undo count taken after the Undo, to compare with the restored session.
				var undoItems = viewModel.Project.DataSet.UndoRepository.UndoItems.Count();

				// An earlier run that ended without saving left session files like these copies.
				var session = dir.GetFiles("*.bcfidx").Single(f => !before.Contains(f.Name));
				// A fresh GUID in "N" form, 32 hex digits without hyphens, keeps the copies from
				// clashing with real session files.
				var copy = "crash" + Guid.NewGuid().ToString("N");
				foreach (var extension in new[] { ".bcfidx", ".bcfdat", ".bcfext" })
					File.Copy(Path.ChangeExtension(session.FullName, extension), Path.Combine(dir.FullName, copy + extension));
				// Declining to save deletes the live session files, while the copies stay as if a
				// run had ended without saving.
				UiHelper.WithAnswer(() => form.CloseProject(), UiHelper.IsMessageBox, f => UiHelper.Click(f, "No"));
				Assert.False(File.Exists(session.FullName));

				try
				{
					// Only the offer for this project is accepted; others belong to the user.
					UiHelper.WithAnswer(form.OfferRestore, UiHelper.IsMessageBox,
						f => UiHelper.Click(f, UiHelper.MessageText(f).Contains(file) ? "Yes" : "No"), repeat: true);
					Assert.Single(UiHelper.FindAll<ProjectControl>(form));
					Assert.Contains(viewModel.Project.DataSet.TableTable, t => t.Name == "Order");
					Assert.Equal(file, viewModel.Project.DataSet.FileName);
					Assert.Equal(undoItems, viewModel.Project.DataSet.UndoRepository.UndoItems.Count());
					Assert.Single(viewModel.Project.DataSet.UndoRepository.RedoItems);
					UiHelper.WithAnswer(() => form.CloseProject(), UiHelper.IsMessageBox, f => UiHelper.Click(f, "No"));
					// Closing the restored project deletes the session files it was restored from.
					Assert.Empty(dir.GetFiles(copy + ".*"));
				}
				finally
				{
					// Removes the copies if an assertion failed before they were used.
					foreach (var left in dir.GetFiles(copy + ".*"))
						left.Delete();
				}
			}
		}

		[Fact]
		public void HelpFeedbackAndAboutShowTheirTexts()
		{
			// Loads the licence so About can show EffectiveLicense.
			License.InitializeLicense();
			using (var form = ShowMainForm(new MainViewModel()))
			{
				var help = (ToolStripMenuItem)form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Help");
				// Clicks each Help item in turn and keeps the text of the box it shows.
				var texts = new[] { "&Help", "&Feedback...", "&About..." }.Select(text =>
				{
					string shown = null;
					var item = help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
					UiHelper.WithAnswer(item.PerformClick, UiHelper.IsMessageBox, f => UiHelper.Click(f, "OK"), f => shown = UiHelper.MessageText(f));
					return shown;
				}).ToArray();
				Assert.Contains("F6 generates the code", texts[0]);
				Assert.Contains("feedback", texts[1]);
				Assert.Contains(typeof(License).Assembly.GetName().Version.ToString(), texts[2]);
				Assert.Contains(License.EffectiveLicense.ToShortString(), texts[2]);
			}
		}

		[Fact]
		public void AboutLicenseShowsTheFreeEditionAndRefusesAWrongCode()
		{
			// Tests run as the free edition; a wrong code stored on this machine, read at start as
			// Program does, leaves it too. Whatever the file held before is put back.
			var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelbeBex", "BcfEditor", "License.txt");
			// The earlier content, or null when no licence was stored.
			var stored = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				Assert.True(License.Save("not a licence code"));
				License.InitializeLicense();
				using (var dialog = new LicenseDialog())
				{
					Assert.Contains(UiHelper.FindAll<Label>(dialog), l => l.Text.Contains("Free Edition"));
					dialog.Show();
					// EnterCode returns whether the code was accepted; the box that refuses it is
					// closed with OK.
					var accepted = UiHelper.WithAnswer(() => dialog.EnterCode("not a licence code"), UiHelper.IsMessageBox, f => UiHelper.Click(f, "OK"));
					Assert.False(accepted);
					Assert.True(License.EffectiveLicense.IsFreeEdition);
					// The free edition caps a project at five tables.
					Assert.Equal(5, License.EffectiveLicense.MaxTables);
				}
			}
			finally
			{
				// Removes the file if none existed before, otherwise writes back the old bytes,
				// then reloads so later tests see the earlier licence.
				if (stored == null)
					License.Remove();
				else
					File.WriteAllBytes(file, stored);
				License.InitializeLicense();
			}
		}

		[Fact]
		public void AboutLicenseRemovesTheStoredLicense()
		{
			var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelbeBex", "BcfEditor", "License.txt");
			// A licence stored on this machine is put back afterwards.
			var stored = File.Exists(file) ? File.ReadAllBytes(file) : null;
			try
			{
				Assert.True(License.Save("stored code"));
				Assert.True(File.Exists(file));
				using (var dialog = new LicenseDialog())
				{
					dialog.Show();
					var remove = UiHelper.FindAll<Button>(dialog).Single(b => b.Text == "Remove License");
					// Yes confirms removal; the file is deleted and the dialog's label changes to
					// the free edition.
					UiHelper.WithAnswer(() => remove.PerformClick(), UiHelper.IsMessageBox, f => UiHelper.Click(f, "Yes"));
					Assert.False(File.Exists(file));
					Assert.Contains(UiHelper.FindAll<Label>(dialog), l => l.Text.Contains("Free Edition"));
				}
			}
			finally
			{
				// With no earlier licence, Remove License has already deleted the file, so nothing
				// needs writing back.
				if (stored != null)
				{
					File.WriteAllBytes(file, stored);
					License.InitializeLicense();
				}
			}
		}

		[Fact]
		public void UpdateCheckAnswersFromTheStandIn()
		{
			// The versions file next to the test assembly, served by UpdateServer on the port
			// given.
			var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EditorVersions.xml");
			// The server starts before the form, so the check that runs when the form is shown can
			// reach it.
			using (new UpdateServer(18765, file))
			using (var form = new MainForm(new MainViewModel()))
			{
				// Once the window is shown, the check runs in the background and tells of the newer version.
				string shown = null;
				UiHelper.WithAnswer(() =>
				{
					form.Show();
					// Pumps messages so the background result can raise its box, up to 200 rounds
					// of 50 ms, about 10 seconds, stopping once the text is captured.
					for (var i = 0; i < 200 && shown == null; i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(50);
					}
				}, UiHelper.IsMessageBox, f => UiHelper.Click(f, "OK"), f => shown = UiHelper.MessageText(f));
				Assert.Contains("A newer version of the BCF Editor is available: 99.0.0.0", shown);
			}
			// Without the server the check reports that it could not ask.
			Assert.Null(MainForm.CheckForUpdate());
		}
	}
}
