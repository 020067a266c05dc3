using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// One key binding: the key, the modifiers it needs and the modifiers it ignores; Execute
	/// returns whether the key is consumed.
	/// </summary>
	public class KeyAction
	{
		public KeyAction(Keys key)
			: this(key, Keys.None, Keys.None)
		{
		}

		public KeyAction(Keys key, Keys requiredModifiers, Keys ignoredModifiers)
		{
			Key = key;
			RequiredModifiers = requiredModifiers;
			IgnoredModifiers = ignoredModifiers;
		}

		public Keys Key { get; }
		public Keys RequiredModifiers { get; }
		public Keys IgnoredModifiers { get; }

		public Func<bool> Execute { get; set; }

		/// <summary>
		/// Null means the action can always run.
		/// </summary>
		public Func<bool> CanExecute { get; set; }

		/// <summary>
		/// The key code must match and the modifiers, less the ignored ones, must equal the
		/// required ones.
		/// </summary>
		public bool Matches(Keys keyData)
		{
			return (keyData & Keys.KeyCode) == Key
				&& (keyData & Keys.Modifiers & ~IgnoredModifiers) == RequiredModifiers
				&& (CanExecute == null || CanExecute());
		}
	}

	public class KeyActions : List<KeyAction>
	{
		public bool CanHandle(Keys keyData)
		{
			return Find(a => a.Matches(keyData)) != null;
		}

		/// <summary>
		/// Runs the first matching action; the key is handled when that action consumes it.
		/// </summary>
		public void Handle(KeyEventArgs e)
		{
			var action = Find(a => a.Matches(e.KeyData));
			if (action?.Execute != null && action.Execute())
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}
	}
}
