namespace BcfEditor.Views.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Answers the modal windows that a user action opens: while the action runs, a timer looks
	/// for the first open form that matches and acts on it, as the user would.
	/// </summary>
	internal static class UiHelper
	{
		public static T WithAnswer<T>(Func<T> action, Func<Form, bool> match, Action<Form> answer, Action<Form> seen = null, bool repeat = false)
		{
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var form = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.Visible && match(f));
				if (form != null)
				{
					if (!repeat)
						timer.Stop();
					seen?.Invoke(form);
					answer(form);
				}
			};
			timer.Start();
			try
			{
				return action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
		}

		public static void WithAnswer(Action action, Func<Form, bool> match, Action<Form> answer, Action<Form> seen = null, bool repeat = false)
		{
			WithAnswer(() => { action(); return 0; }, match, answer, seen, repeat);
		}

		public static bool IsMessageBox(Form form) => form.GetType().Name.Contains("MessageBox");

		/// <summary>
		/// Runs an action that should ask nothing: a message box it shows anyway (an error, an
		/// unexpected question) is answered with its last button, so the test fails on the state
		/// it checks instead of waiting for an answer.
		/// </summary>
		public static void Unattended(Action action)
		{
			WithAnswer(action, IsMessageBox, f => f.Controls.OfType<Button>().Last().PerformClick(), repeat: true);
		}

		/// <summary>
		/// The text of a message box; Mono's draws it instead of showing it in a label.
		/// </summary>
		public static string MessageText(Form form)
		{
			return form.Controls.OfType<Label>().FirstOrDefault()?.Text
				?? form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) as string;
		}

		public static void Click(Form form, string buttonText)
		{
			form.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == buttonText).PerformClick();
		}

		public static string NewProjectFile()
		{
			var dir = Path.Combine(Path.GetTempPath(), "BcfEditorViewsTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, "Shop.bcf");
		}

		public static T[] FindAll<T>(Control parent) where T : Control
		{
			return parent.Controls.Cast<Control>().SelectMany(c => FindAll<T>(c).AsEnumerable()).Concat(parent.Controls.OfType<T>()).ToArray();
		}

		/// <summary>
		/// Lets the message loop run, so idle handlers update the command states.
		/// </summary>
		public static void DoEvents()
		{
			for (var i = 0; i < 5; i++)
				Application.DoEvents();
		}
	}
}
