/*
 * Keeps three radio buttons and the async option in step: checking a button sets the option from
 * that button's array position, and setting the option checks the matching button, raising
 * AsyncOptionChanged once per real change.
 */
using System;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using BcfEditor.Util;

namespace BcfEditor.Views.Controls {
	/// <summary>
	/// 非同期処理に関するラジオボタングループ
	/// </summary>
	public partial class AsyncOptionsControl:UserControl {
		/// <summary>
		/// Order must match the numeric values of BcfAsyncOption, because positions and values are
		/// cast into each other.
		/// </summary>
		RadioButton[] _buttons;
		BcfAsyncOption _asyncOption;//非同期処理オプション

		public event EventHandler AsyncOptionChanged;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AsyncOptionsControl() {
			InitializeComponent();
			_buttons=new[] {
				rbSync,
				rbCpu,
				rbIo,
			};

			foreach(var button in _buttons) {
				button.CheckedChanged+=new EventHandler(RadioButton_CheckedChanged);
			}
			// デフォルトは同期
			rbSync.Checked=true;
		}

		/// <summary>
		/// ラジオボタンのCheckedChangeイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void RadioButton_CheckedChanged(object sender,EventArgs e) {
			// The button losing its check also fires this; only the newly checked one sets the
			// option.
			if(((RadioButton)sender).Checked) {
				AsyncOption=(BcfAsyncOption)Array.IndexOf(_buttons,sender);
			}
		}

		//=========================================================================
#region プロパティ

		/// <summary>
		/// 非同期処理オプション
		/// Get/Set
		/// ※値を変更するとイベントを発生させる
		/// </summary>
		public BcfAsyncOption AsyncOption {
			get {
				return _asyncOption;
			}
			set {
				// Guard ends the re-entry caused by checking the button below, so the event fires
				// once.
				if(_asyncOption!=value) {
					_asyncOption=value;
					_buttons[(int)_asyncOption].Checked=true;
					OnAsyncOptionChanged();
				}
			}
		}
#endregion

		/// <summary>
		/// 非同期処理オプションを変更した場合にイベントを発生させる
		/// </summary>
		protected virtual void OnAsyncOptionChanged() {
			AsyncOptionChanged?.Invoke(this,EventArgs.Empty);
		}
	}
}
