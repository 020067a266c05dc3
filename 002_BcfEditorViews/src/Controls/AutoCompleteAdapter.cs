/*
 * Attaches a suggestion popup to a text box and drives it from the keyboard and from focus
 * changes. The popup opens and closes only through PopupVisible. Opening builds an
 * AutoCompletePopup from GetItems and Selected and, if the popup shows, starts polling the caret
 * on Application.Idle so the popup follows it. Closing stops the polling and disposes the popup,
 * and a popup that disposes itself sets PopupVisible back to false through its Disposed handler.
 * GetKeyMappings supplies the key table the hosting box runs before its own key handling, covering
 * open and close, list movement, picking an item and word-wise caret moves.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Util;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.Views.Controls
{
	public class AutoCompleteAdapter
	{
		internal readonly TextBoxBase Textbox;
		private AutoCompletePopup Popup { get; set; }

		private Func<IAutoCompleteListItem[]> _getItems;

		/// <summary>
		/// Setting null first closes any open popup, so clearing the source also disposes the list
		/// and stops the idle polling.
		/// </summary>
		public Func<IAutoCompleteListItem[]> GetItems
		{
			get { return _getItems; }

			set
			{
				if (value == null)
					PopupVisible = false;
				_getItems = value;
			}
		}

		/// <summary>
		/// Invoked with the picked item after the popup is closed; it must be set before an item
		/// can be picked, since the Tab, period and Return handlers call it directly.
		/// </summary>
		public Action<IAutoCompleteListItem> Selected { get; set; }

		/// <summary>
		/// ポップアップ表示可能かどうかを取得します。
		/// </summary>
		public bool PopupEnabled
		{
			get { return GetItems != null; }
		}

		private bool _popupVisible;

		public bool PopupVisible
		{
			get { return _popupVisible; }
			set
			{
				// Only a false-to-true or true-to-false change does anything; assigning the
				// current value again is ignored, and opening is skipped while GetItems is null.
				if (!_popupVisible && value)
				{
					if (PopupEnabled)
					{
						_popupVisible = true;
						// ShowPopupList may dispose an empty popup, and its Disposed handler
						// clears _popupVisible, which is why the flag is checked again before
						// watching starts.
						ShowPopupList();

						// ポップアップ入力開始時に選択位置監視を行う
						if (_popupVisible)
							WatchSelection();
					}
				}
				else if (_popupVisible && !value)
				{
					// The flag is cleared before the popup is disposed, so the Disposed callback,
					// which sets PopupVisible to false again, finds nothing left to do.
					_popupVisible = false;

					// ポップアップ非表示になったとき、選択位置監視の終了
					StopWatchSelection();

					var popup = Popup;
					if (popup != null)
					{
						// Popup is set to null before Dispose, so code running during disposal
						// sees no popup.
						Popup = null;
						popup.Dispose();
					}
				}
			}
		}

		public AutoCompleteAdapter(TextBoxBase textbox)
		{
			Textbox = textbox;

			// TextChanged covers edits; caret moves without an edit are caught only by the idle
			// polling while the popup is open.
			textbox.TextChanged += Textbox_TextChanged;
			textbox.Disposed += Textbox_Disposed;
			textbox.MouseDoubleClick += Textbox_MouseDoubleClick;
			textbox.Enter += Textbox_Enter;
			textbox.Leave += Textbox_Leave;
		}

		private void Textbox_TextChanged(object sender, EventArgs e) { SelectionChanged(); }

		private void Textbox_Disposed(object sender, EventArgs e)
		{
			GetItems = null;
		}

		#region キャレット移動監視

		/// <summary>
		/// 選択位置を取得し、監視を開始する
		/// </summary>
		private void WatchSelection()
		{
			ReadSelection();

			// 選択位置の監視をアイドル時に行う
			Application.Idle += Application_Idle;
		}

		/// <summary>
		/// 選択位置の監視を終了する
		/// </summary>
		private void StopWatchSelection()
		{
			Application.Idle -= Application_Idle;
		}

		/// <summary>
		/// アイドル時に、選択位置を監視する
		/// </summary>
		private void Application_Idle(object sender, EventArgs e)
		{
			// Runs on every idle cycle while the popup is open, but only a change from the stored
			// start or length repositions it; for example, pressing End changes SelectionStart and
			// the popup follows the caret.
			if (Textbox.SelectionStart != _selStart || Textbox.SelectionLength != _selLength)
				SelectionChanged();
		}

		/// <summary>
		/// 選択位置が変更されたとき
		/// </summary>
		private void SelectionChanged()
		{
			ReadSelection();

			// ポップアップ中の場合、ポップアップ位置を更新する
			if (PopupVisible)
				Popup.Location = Popup.GetPopupLocation();
		}

		private int _selStart;
		private int _selLength;

		/// <summary>
		/// テキストボックスから選択位置を取得する
		/// </summary>
		private void ReadSelection()
		{
			_selStart = Textbox.SelectionStart;
			_selLength = Textbox.SelectionLength;
		}

		#endregion
		#region ポップアップの表示・消去

		/// <summary>
		/// ポップアップ選択入力を開始する
		/// </summary>
		private void ShowPopupList()
		{
			if (!PopupEnabled)
				return;

			// The popup receives the delegates, not a list of items. AutoClose is off so the
			// drop-down stays open while the text box keeps focus, and the popup turns it on only
			// when an owning form is deactivated.
			var popup = new AutoCompletePopup(GetItems, Selected, Textbox);
			popup.Disposed += Tip_Disposed;
			popup.AutoClose = false;

			Popup = popup;

			// An empty list disposes the popup without showing it; the Disposed handler then sets
			// PopupVisible back to false, so callers see the popup as closed.
			if (Popup.ListBox.ItemCount == 0)
			{
				Popup.Dispose();
				return;
			}

			popup.Show(Textbox);
		}

		/// <summary>
		/// Runs however the popup went away: closed by the adapter, by a pick, or by focus loss or
		/// a move. The handler is detached first, so the disposed popup keeps no reference back to
		/// the adapter.
		/// </summary>
		private void Tip_Disposed(object sender, EventArgs e)
		{
			((AutoCompletePopup)sender).Disposed -= Tip_Disposed;

			PopupVisible = false;
		}

		#endregion
		#region キー操作

		/// <summary>
		/// Each entry pairs a key and modifier combination with Execute and an optional CanExecute
		/// guard; Execute returning false lets the key go on to normal typing.
		/// </summary>
		public KeyAction[] GetKeyMappings()
		{
			return new[]
				{
					new KeyAction(Keys.Escape, Keys.None, Keys.Modifiers)
						{
							Execute = HidePopupFunc,
							CanExecute = () => PopupVisible
						},

					new KeyAction(Keys.Space, Keys.Control, Keys.Shift | Keys.Alt)
						{
							Execute = TogglePopupFunc
						},
					new KeyAction(Keys.Up, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									Popup.ListBox.SelectedIndex--;
									return true;
								},
							CanExecute = () => PopupVisible && Popup.ListBox.SelectedIndex > 0
						},
					new KeyAction(Keys.Down, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									Popup.ListBox.SelectedIndex++;
									return true;
								},
							CanExecute = () => PopupVisible && Popup.ListBox.SelectedIndex < Popup.ListBox.ItemCount - 1
						},

					new KeyAction(Keys.Tab, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									// The item is read before PopupVisible is set to false,
									// because hiding disposes the popup and its list box, after
									// which Popup is null.
									var selected = (IAutoCompleteListItem)Popup.ListBox.SelectedItem;
									PopupVisible = false;
									Selected(selected);
									return true;
								},
							CanExecute = () => PopupVisible && Popup.ListBox.SelectedIndex != -1
						},

					new KeyAction(Keys.Right, Keys.Control, Keys.Shift | Keys.Alt)
						{
							Execute = () =>
								{
									CaretMoveRight(false);
									return true;
								},
							CanExecute = () => (Textbox.SelectionStart + Textbox.SelectionLength) < Textbox.TextLength
						},
					new KeyAction(Keys.Right, Keys.Shift | Keys.Control, Keys.Alt)
						{
							Execute = () =>
								{
									CaretMoveRight(true);
									return true;
								},
							CanExecute = () => (Textbox.SelectionStart + Textbox.SelectionLength) < Textbox.TextLength
						},
					new KeyAction(Keys.Right, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									// With a selection, plain Right collapses it to its end
									// instead of moving the caret one character further.
									Textbox.Select((Textbox.SelectionStart + Textbox.SelectionLength), 0);
									return true;
								},
							CanExecute = () => Textbox.SelectionLength > 0
						},

					new KeyAction(Keys.Left, Keys.Control, Keys.Shift | Keys.Alt)
						{
							Execute = () =>
								{
									CaretMoveLeft(false);
									return true;
								},
							CanExecute = () => Textbox.SelectionStart > 0
						},
					new KeyAction(Keys.Left, Keys.Shift | Keys.Control, Keys.Alt)
						{
							Execute = () =>
								{
									CaretMoveLeft(true);
									return true;
								},
							CanExecute = () => Textbox.SelectionStart > 0
						},
					new KeyAction(Keys.Left, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									// With a selection, plain Left collapses it to its start.
									Textbox.Select((Textbox.SelectionStart), 0);
									return true;
								},
							CanExecute = () => Textbox.SelectionLength > 0
						},

					new KeyAction(Keys.OemPeriod, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									var selected = Popup.ListBox.SelectedItem;

									// Example: text length 10, selection start 4 and length 2
									// gives 10 - 4 - 2 = 4.
									var rest = Textbox.TextLength - Textbox.SelectionStart - Textbox.SelectionLength;

									PopupVisible = false;
									Selected((IAutoCompleteListItem)selected);

									// rest counts the characters after the selection, so the caret
									// lands the same distance from the end after Selected rewrites
									// the text; for example, new text of length 12 with rest 4
									// puts the caret at 8. The popup is then reopened for the next
									// entry.
									var newSelStart = Textbox.TextLength - rest;
									if (newSelStart > -1)
										Textbox.Select(newSelStart, 0);

									PopupVisible = true;

									// 入力されたキーをそのまま入力するため、「false」で良い
									return false;
								},
							CanExecute = () => PopupVisible && Popup.ListBox.SelectedIndex != -1
						},

					new KeyAction(Keys.Return, Keys.None, Keys.Modifiers)
						{
							Execute = () =>
								{
									// ポップアップ画面で選択して、ポップアップを閉じるが、改行挿入は無効にする

									var selected = Popup.ListBox.SelectedItem;

									// Same pick-and-reopen as the period key, but returning true
									// consumes Return, so no line break is typed and the caret
									// stays where Selected put it.
									PopupVisible = false;
									Selected((IAutoCompleteListItem)selected);

									PopupVisible = true;
									return true;
								},
							CanExecute = () => PopupVisible && Popup.ListBox.SelectedIndex != -1
						},
				};
		}

		/// <summary>
		/// Returns true only when the popup was closed and a source exists; the value of the
		/// assignment is returned, so the result is true even if an empty list closes the popup
		/// again at once.
		/// </summary>
		private bool ShowPopupFunc()
		{
			if (PopupVisible)
				return false;

			if (PopupEnabled)
				return PopupVisible = true;

			return false;
		}

		private bool HidePopupFunc()
		{
			if (!PopupVisible)
				return false;

			PopupVisible = false;
			return true;
		}

		/// <summary>
		/// Bound to Ctrl+Space: closes an open popup, otherwise tries to open one.
		/// </summary>
		private bool TogglePopupFunc()
		{
			if (PopupVisible)
				return HidePopupFunc();
			else
				return ShowPopupFunc();
		}

		/// <summary>
		/// ひと単語単位のキャレット移動
		/// </summary>
		/// <param name="shiftPressed"></param>
		private void CaretMoveLeft(bool shiftPressed)
		{
			var index = 1;
			// Moves left over a run of characters that pass IsLetterOrDigit, or by one character
			// otherwise. For example, "ab cd" with the caret at 5 checks 'd', then 'c', stops at
			// the space and lands at 3. With shift, the start moves left and the length grows by
			// the same count, so the selection keeps its right end. The CanExecute guard
			// SelectionStart > 0 keeps the first index in range.
			if (Textbox.Text[Textbox.SelectionStart - 1].IsLetterOrDigit())
			{
				for (var i = Textbox.SelectionStart - 2; i >= 0; i--)
				{
					if (!Textbox.Text[i].IsLetterOrDigit())
						break;
					index++;
				}
			}

			Textbox.Select(Textbox.SelectionStart - index, (shiftPressed ? (Textbox.SelectionLength + index) : 0));
		}

		/// <summary>
		/// ひと単語単位のキャレット移動
		/// </summary>
		/// <param name="shiftPressed"></param>
		private void CaretMoveRight(bool shiftPressed)
		{
			var index = 1;
			var sp = (Textbox.SelectionStart + Textbox.SelectionLength);
			// Scans from the selection end, not from the caret start. For example, "ab cd" with
			// the caret at 0 counts 'a' and 'b', stops at the space and lands at 2. With shift,
			// the start stays and the length reaches that point; the CanExecute guard keeps sp
			// below TextLength, so Text[sp] exists.
			if (Textbox.Text[sp].IsLetterOrDigit())
			{
				for (var i = sp + 1; i < Textbox.TextLength; i++)
				{
					if (!Textbox.Text[i].IsLetterOrDigit())
						break;
					index++;
				}
			}

			Textbox.Select((shiftPressed ? Textbox.SelectionStart : sp + index), (shiftPressed ? (sp + index - Textbox.SelectionStart) : 0));
		}
		#endregion

		private void Textbox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (PopupVisible == false)
			{
				PopupVisible = true;
			}
		}
		private void Textbox_Leave(object sender, EventArgs e)
		{
			PopupVisible = false;
		}
		private void Textbox_Enter(object sender, EventArgs e)
		{
			// Entering an empty box opens the list at once; otherwise it opens on Ctrl+Space or a
			// double click.
			if (Textbox.TextLength == 0)
			{
				PopupVisible = true;
			}
		}
		/// <summary>
		/// The cast throws if the wrapped box does not implement IAutoCompleteBox;
		/// AutoCompleteTextBox and AutoCompleteTextBoxEditingControl both implement it.
		/// </summary>
		public IAutoCompleteBox AutoCompleteBox => (IAutoCompleteBox)Textbox;
	}
}
