/*
 * A TextBox that attaches an AutoCompleteAdapter on demand and runs the adapter's key table before
 * normal key handling. EnableAutoComplete creates the adapter and registers its keys on the first
 * call only; later calls just replace the item source and the pick action. IsInputKey claims keys
 * the table can handle so they reach OnKeyDown, and OnKeyPress drops the space typed with
 * Ctrl+Space and any tab character.
 */
using System;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Types;

namespace BcfEditor.Views.Controls
{
	public class AutoCompleteTextBox : TextBox, IAutoCompleteBox
	{
		private AutoCompleteAdapter _adapter;

		private readonly KeyActions _keyMappings = new KeyActions();

		public void EnableAutoComplete(Func<IAutoCompleteListItem[]> getItems, Action<IAutoCompleteBox, IAutoCompleteListItem> selected = null)
		{
			if (_adapter == null)
			{
				_adapter = new AutoCompleteAdapter(this);

				foreach (var k in _adapter.GetKeyMappings())
					_keyMappings.Add(k);
			}

			_adapter.GetItems = getItems;

			// Without a callback, a pick replaces the whole text with the item's
			// ToCodeString(false).
			if (selected == null)
				_adapter.Selected = s => SetText(s.ToCodeString(false));
			else
				_adapter.Selected = s => selected(this, s);
		}

		/// <summary>
		/// Suggests the type names visible in the context returned by the function, read when the
		/// list opens.
		/// </summary>
		public void EnableAutoCompleteTypeName(Func<BcfProject> context)
		{
			EnableAutoComplete(() => AutoCompleteSources.GetTypeNames(context()), AutoCompleteSources.InsertWord);
		}

		// 入力中に値をセットし直すと入力値が保存されない
		// そのためデータバインディングを再取得して保存する
		public void SetText(string text)
		{
			Text = text;
			// Skipped when there is no binding on Text.
			DataBindings["Text"]?.WriteValue();
		}

		/// <summary>
		/// Text プロパティの値を取得または設定します。
		/// </summary>
		/// <returns>
		/// コントロールの現在のテキスト。
		/// </returns>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set { base.Text = value; }
		}

		/// <summary>
		/// ポップアップを閉じる際に画面が再描画され「タブ」「リターン」が元の位置に戻ってしまうので対策
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			return base.IsInputKey(keyData) || _keyMappings.CanHandle(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Only keys the table leaves unhandled reach TextBox's own OnKeyDown.
			_keyMappings.Handle(e);
			if (!e.Handled)
				base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// CTRL+SPACE で空白が入力されるので抑止する処理
			if (e.KeyChar == 0x20 && (ModifierKeys & Keys.Control) != 0)
				e.Handled = true;

			// タブ文字が入力されるので抑止する処理
			if (e.KeyChar == 0x9)
				e.Handled = true;

			base.OnKeyPress(e);
		}

		public AutoCompleteAdapter AutoCompleteAdapter => _adapter;
	}
}
