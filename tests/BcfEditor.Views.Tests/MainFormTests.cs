namespace BcfEditor.Views.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using BcfEditor.Core;
	using BcfEditor.Core.UpdateCheck;
	using BcfEditor.Stubs;
	using BcfEditor.ViewModels;
	using BcfEditor.Views.Forms;
	using Xunit;

	/// <summary>
	/// Drives the main window as a user does (jobs M1 to M8).
	/// </summary>
	public class MainFormTests
	{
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
				Assert.NotNull(form.ProjectControl);
				Assert.Equal("Shop", viewModel.Project.DataSetBindingSource.CurrentRowView.GetValue("Name"));
				// The project's Generator menu and its Save button are merged into the main window.
				Assert.Contains(form.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == "&Generator");
				Assert.Same(form, MainForm.Instance);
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
				Assert.Null(form.ProjectControl);

				// A file saved by this editor opens without the upgrade question.
				UiHelper.Unattended(() => form.Open(file));
				Assert.NotNull(viewModel.Project);
				Assert.Equal(2, viewModel.Project.ColumnBindingSource.List.Count);
				Assert.Contains(file, MruItems.Instance.ProjectFileList);

				// A change makes Exit ask; Cancel keeps the project and the window open.
				viewModel.Project.CommandManager.Commands[ProjectCommands.AddTable].Execute();
				Assert.True(viewModel.Project.DataSet.HasChanges);
				string question = null;
				UiHelper.WithAnswer(form.Close, UiHelper.IsMessageBox, f => UiHelper.Click(f, "Cancel"), f => question = f.Controls.OfType<Label>().FirstOrDefault()?.Text ?? f.Text);
				Assert.NotNull(question);
				Assert.NotNull(viewModel.Project);
				Assert.False(form.IsDisposed);

				// No closes without saving.
				UiHelper.WithAnswer(form.Close, UiHelper.IsMessageBox, f => UiHelper.Click(f, "No"));
				Assert.Null(viewModel.Project);
			}
		}

		[Fact]
		public void AboutLicenseShowsTheFreeEditionAndRefusesAWrongCode()
		{
			// Tests run as the free edition: no licence is stored here.
			License.InitializeLicense();
			using (var dialog = new LicenseDialog())
			{
				Assert.Contains("Free Edition", dialog.LicenseText);
				dialog.Show();
				var accepted = UiHelper.WithAnswer(() => dialog.EnterCode("not a licence code"), UiHelper.IsMessageBox, f => UiHelper.Click(f, "OK"));
				Assert.False(accepted);
				Assert.True(License.EffectiveLicense.IsFreeEdition);
				Assert.Equal(5, License.EffectiveLicense.MaxTables);
			}
		}

		[Fact]
		public void UpdateCheckAnswersFromTheStandIn()
		{
			var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EditorVersions.xml");
			using (var server = new UpdateServer(18765, file))
			{
				Assert.True(MainForm.CheckForUpdate());
				Assert.Equal("99.0.0.0", UpdateCheckUtil.MaxVersion);
				Assert.Equal(1, server.Requests);
			}
			// Without the server the check reports that it could not ask.
			Assert.Null(MainForm.CheckForUpdate());
		}
	}
}
