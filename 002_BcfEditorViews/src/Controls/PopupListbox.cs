using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// The list of an auto-complete popup: shows the items whose filter text starts with the word
	/// before the caret; a click picks the item.
	/// </summary>
	public class PopupListbox : ListBox
	{
		private const int MaxVisibleItems = 12;

		private readonly Func<IAutoCompleteListItem[]> _items;
		private readonly Action<IAutoCompleteListItem> _selected;
		private readonly TextBoxBase _textbox;
		private IAutoCompleteListItem[] _allItems;

		public PopupListbox(Func<IAutoCompleteListItem[]> items, Action<IAutoCompleteListItem> selected, TextBoxBase textbox)
		{
			_items = items;
			_selected = selected;
			_textbox = textbox;
			IntegralHeight = false;
			BorderStyle = BorderStyle.FixedSingle;
			Font = textbox.Font;
		}

		public int ItemCount => Items.Count;

		/// <summary>
		/// Filters the items by the word in front of the caret and sizes the list to them. The
		/// items are read from the source once.
		/// </summary>
		public void UpdateList()
		{
			if (_allItems == null)
				_allItems = _items?.Invoke() ?? new IAutoCompleteListItem[0];

			var word = GetCurrentWord();
			var selected = SelectedItem;
			BeginUpdate();
			Items.Clear();
			foreach (var item in _allItems.Where(i => (i.ToFilterString() ?? string.Empty).StartsWith(word, StringComparison.OrdinalIgnoreCase)))
				Items.Add(item);
			EndUpdate();

			if (Items.Count > 0)
				SelectedIndex = selected != null && Items.Contains(selected) ? Items.IndexOf(selected) : 0;

			var width = 150;
			using (var g = CreateGraphics())
			{
				foreach (var item in Items)
					width = Math.Max(width, (int)g.MeasureString(item.ToString(), Font).Width + 24);
			}
			Size = new Size(Math.Min(width, 600), Math.Max(1, Math.Min(Items.Count, MaxVisibleItems)) * ItemHeight + 4);
		}

		private string GetCurrentWord()
		{
			var text = _textbox.Text ?? string.Empty;
			var end = Math.Min(_textbox.SelectionStart, text.Length);
			var start = end;
			while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
				start--;
			return text.Substring(start, end - start);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (SelectedItem is IAutoCompleteListItem item)
				_selected(item);
		}
	}
}
