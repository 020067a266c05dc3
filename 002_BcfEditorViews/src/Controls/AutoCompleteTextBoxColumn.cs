using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Types;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// Grid column whose cells edit through AutoCompleteTextBoxEditingControl.
	/// </summary>
	public class AutoCompleteTextBoxColumn : DataGridViewTextBoxColumn
	{
		public AutoCompleteTextBoxColumn()
		{
			CellTemplate = new AutoCompleteTextBoxCell();
		}
	}

	/// <summary>
	/// Grid editing control with the same adapter and key handling as AutoCompleteTextBox.
	/// </summary>
	public class AutoCompleteTextBoxEditingControl : DataGridViewTextBoxEditingControl, IAutoCompleteBox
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

			if (selected == null)
				_adapter.Selected = s => { SetText(s.ToCodeString(false)); };
			else
				_adapter.Selected = s => selected(this, s);
		}

		/// <summary>
		/// Suggests the items of the function; a pick replaces the whole cell text.
		/// </summary>
		public void EnableAutoComplete2(Func<IAutoCompleteListItem[]> getItems)
		{
			EnableAutoComplete(getItems);
		}

		public void EnableAutoCompleteTypeName(Func<BcfProject> context)
		{
			EnableAutoComplete(() => AutoCompleteSources.GetTypeNames(context()), AutoCompleteSources.InsertWord);
		}

		/// <summary>
		/// Suggests the expression's parameters and the visible type names; a pick replaces the
		/// word in front of the caret. The functions are read when the list opens; the parameter
		/// function may return null.
		/// </summary>
		public void EnableAutoCompleteAltFunction(Func<BcfProject> context, Func<BcfType> returnType, Func<KeyValuePair<string, BcfType>[]> parameters)
		{
			EnableAutoComplete(() => AutoCompleteSources.GetExpressionItems(context(), parameters()), AutoCompleteSources.InsertWord);
		}

		public void DisableAutoComplete()
		{
			if (_adapter != null)
			{
				// Clears the source, which closes any open popup; the key bindings stay
				// registered.
				_adapter.GetItems = null;
			}
		}

		public void SetText(string text)
		{
			Text = text;
			// Commit pushes the picked text into the cell at once instead of waiting for the edit
			// to end.
			EditingControlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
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

		/// <summary>
		/// コントロールがどのキーをグリッドに渡す前に入力をコントロールに送信する必要があるかを決定します。
		/// </summary>
		/// <param name="keyData">
		/// <see cref="T:System.Windows.Forms.Keys"/>  処理するキー。
		/// </param>
		/// <param name="dataGridViewWantsInputKey">
		///  <see cref="T:System.Windows.Forms.DataGridView"/> の  <see cref="M:System.Windows.Forms.IDataGridViewEditingControl.EditingControlWantsInputKey(System.Windows.Forms.Keys,System.Boolean)"/>   メソッドが、指定したキーの入力を要求した場合は true。それ以外の場合を false。
		/// </param>
		/// <returns>
		/// コントロールが指定したキーについて入力を求める場合は、true。
		///   </returns>
		/// <filterpriority>1</filterpriority>
		public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Asking for the mapped keys stops the grid from using arrows, Tab and Return to move
			// between cells while the popup needs them.
			return base.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey)
				   || _keyMappings.CanHandle(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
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

			// ESC 文字が入力されるので抑止する処理
			if (e.KeyChar == 0x1B)
				e.Handled = true;

			base.OnKeyPress(e);
		}

		public AutoCompleteAdapter AutoCompleteAdapter => _adapter;
	}
}
