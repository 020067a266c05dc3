/*
 * A borderless drop-down that hosts the suggestion list beside the caret of an editor control and
 * disposes itself when the editing context goes away. Show hooks the editor's Leave and Validated
 * events, the Deactivate event of each form in its owner chain, and the Move event of the editor
 * and every ancestor. Any of these, or a pick in the list, disposes the popup, and Dispose unhooks
 * them all. GetPopupLocation places it below the text line at the caret, shifting it left or
 * flipping it above when it would leave the working area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Controls
{
	// ポップアップ用ボーダーなしフォーム
	public class AutoCompletePopup : ToolStripDropDown
	{
		public PopupListbox ListBox { get; private set; }
		public ToolStripControlHost Host { get; private set; }

		private Form[] EditorForms { get; set; }

		private List<Control> EditorContainers { get; set; }

		private Control Editor { get; set; }

		public AutoCompletePopup(Func<IAutoCompleteListItem[]> items, Action<IAutoCompleteListItem> selected, TextBoxBase textbox)
		{
			// The list's pick callback runs the adapter's Selected first and then disposes the
			// popup, which raises Disposed for the adapter.
			ListBox = new PopupListbox(items, s =>
											  {
												  selected(s);
												  Dispose();
											  }, textbox);
			Host = new ToolStripControlHost(ListBox);
			ListBox.Padding = ListBox.Margin = Host.Padding = Host.Margin = Margin = Padding = Padding.Empty;
			// The list is filled here so the adapter can check its item count before calling Show.
			ListBox.UpdateList();
			Items.Add(Host);
		}

		#region Open/Close

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				var editorContainers = EditorContainers;
				if (editorContainers != null)
				{
					EditorContainers = null;

					foreach (var c in editorContainers)
						c.Move -= CloseHandler;
				}

				var forms = EditorForms;
				if (forms != null)
				{
					EditorForms = null;

					foreach (var f in forms)
						f.Deactivate -= EditorForm_Deactivate;
				}

				var editor = Editor;
				if (editor != null)
				{
					Editor = null;
					editor.Leave -= CloseHandler;
					editor.Validated -= CloseHandler;
				}

				var listBox = ListBox;
				if (listBox != null)
				{
					ListBox = null;
					listBox.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		public void Show(Control control)
		{
			if (control == null)
				throw new ArgumentNullException(nameof(control));

			// Call CreateControl to make sure all the handles get init'd for controls contained in this ToolStripDropDown.
			CreateControl();

			Editor = control;
			control.Leave += CloseHandler;
			control.Validated += CloseHandler;

			// Follows the MDI parent, or else the parent form. Deactivate only turns AutoClose on,
			// so the drop-down then closes by its usual rules rather than at once.
			EditorForms = FindForms(control);
			foreach (var f in EditorForms)
				f.Deactivate += EditorForm_Deactivate;

			EditorContainers = FindContainers(control);
			// The editor is added to its ancestors, so moving any of them closes the popup.
			EditorContainers.Add(control);

			foreach (var c in EditorContainers)
				c.Move += CloseHandler;

			var p = GetPopupLocation();
			Show(p);
		}

		public Point GetPopupLocation()
		{
			// Refreshes the list first so its Size reflects the current items before the edge
			// checks.
			ListBox.UpdateList();

			var screen = Screen.FromControl(Editor).WorkingArea;

			var editor = Editor as TextBoxBase;

			var p0 = Editor.PointToScreen(Point.Empty);
			var p = p0;
			if (editor != null)
				p.Offset(0, editor.Font.Height);

			// ポップアップの右向きを画面内に入る位置に調整
			if ((p.X + ListBox.Size.Width) > (screen.Left + screen.Width))
			{
				p.X = screen.Left + screen.Width - ListBox.Size.Width;
			}

			// ポップアップの下向き位置を画面内に入るようにすべきか判断
			// 入らない時は上向きに調整
			if ((p.Y + ListBox.Size.Height) > (screen.Top + screen.Height))
			{
				// For example, a working area 1080 high, the editor's top at 1000, a font height
				// of 15 and a 200-high list give 1215 > 1080, so Y becomes 1000 - 200 = 800, above
				// the editor.
				p.Y = p0.Y - ListBox.Size.Height;
			}

			// 入力中の文字の位置に合わせてずらす
			if (editor != null)
				p.Offset(editor.GetPositionFromCharIndex(editor.SelectionStart));

			// The caret offset from GetPositionFromCharIndex is added after both edge checks, so
			// the point is the adjusted one shifted by the caret's position inside the editor.
			return p;
		}

		/// <summary>
		/// A resize caused by refreshed items repositions the popup; Editor is null until Show
		/// runs.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Editor != null)
				Location = GetPopupLocation();
		}

		private Form[] FindForms(Control control)
		{
			var forms = new List<Form>();

			var form = control.FindForm();
			while (form != null)
			{
				forms.Add(form);

				if (form.IsMdiChild)
					form = form.MdiParent;
				else
					form = form.ParentForm;
			}

			return forms.ToArray();
		}

		private void EditorForm_Deactivate(object sender, EventArgs e)
		{
			if (!(Disposing || IsDisposed))
				AutoClose = true;
		}

		private List<Control> FindContainers(Control control)
		{
			var containers = new List<Control>();

			for (control = control.Parent; control != null; control = control.Parent)
				containers.Add(control);

			return containers;
		}

		private void CloseHandler(object sender, EventArgs e)
		{
			Dispose();
		}

		#endregion
	}
}
