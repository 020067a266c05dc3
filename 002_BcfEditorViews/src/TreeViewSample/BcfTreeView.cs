/*
 * An owner-drawn Windows Forms tree that stores its nodes as rows in a TreeModelDataSet. One
 * MainRow holds the shared layout settings and the host callbacks, and NodeRow rows hold each
 * node's object, expansion state and bounds. Mouse and key handlers change only ActiveNode or
 * Expanded on those rows. Scrolling the active node into view, resizing the scroll area and
 * repainting all happen in the handler for the data set's EventsReleaseEnd. Painting filters the
 * rows by the scrolled client area, draws connector lines first and then draws each node
 * translated into view coordinates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Views.Controls;
using BcfEditor.Views.Controls.Tree;
using BcfEditor.Views.Properties;

namespace TreeViewSample
{
	[ToolboxItem(true)]
	public class BcfTreeView : UserControl
	{
		/// <summary>
		/// The defaults are strings because DefaultValue attributes need constants; the constructor
		/// converts the same strings with the invariant culture, so the designer defaults and the
		/// runtime starting values match.
		/// </summary>
		private const int DefaultNodeIndent = 16;
		private const string DefaultExpandIndicatorLocation = "0,0";
		private const string DefaultExpandIndicatorSize = "16,16";
		private const string DefaultImageSize = "16,16";
		private Image defaultImage = Resources.fx;
		private readonly Image expandIndicatorImageCollapsed = Resources.expand;
		private readonly Image expandIndicatorImageExpanded = Resources.collapse;
		/// <summary>
		/// Holds the active row as it was at the last EventsReleaseEnd; the view scrolls to the
		/// active row only when it has changed, so the user can scroll away from an unchanged
		/// selection.
		/// </summary>
		private NodeRow LastActiveNode;

		private NodeRow rootNodeField;
		private bool drawConnectorsField = true;
		/// <summary>
		/// Each key maps to a function returning bool; true marks the key as handled in OnKeyDown.
		/// </summary>
		private readonly KeyActions KeyActions = new KeyActions();
		private IContainer components;

		public BcfTreeView()
		{
			InitializeComponent();

			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// The data set must exist before the main row, and the main row is filled in
			// completely before AddRowToTable adds it.
			this.TreeModel = new TreeModelDataSet(new TreeModelDataSetSetup());

			TreeMain = TreeModel.MainTable.CreateNewRow();
			ExpandIndicatorSize = (Size)new SizeConverter().ConvertFrom(null, CultureInfo.InvariantCulture, DefaultExpandIndicatorSize);
            ExpandIndicatorLocation = (Point)new PointConverter().ConvertFrom(null, CultureInfo.InvariantCulture, DefaultExpandIndicatorLocation);
            TreeMain.ImageSize = (Size)new SizeConverter().ConvertFrom(null, CultureInfo.InvariantCulture, DefaultImageSize);
			TreeMain.NodeIndent = DefaultNodeIndent;
			TreeMain.StringFormat = new StringFormat(StringFormat.GenericDefault);
			// This Graphics lives as long as the control so that text can be measured outside
			// painting; the Disposed handler releases it.
			TreeMain.StringMeasureGraphics = this.CreateGraphics();
			TreeMain.Font = Font;
			TreeMain.NodeObjectToTextFunc = nodeObject => (nodeObject ?? "{replace NodeObjectToTextFunc}").ToString();
			TreeMain.NodeObjectToImageFunc = nodeObject => defaultImage;
            TreeMain.AddRowToTable();

			TreeModel.EventsReleaseEnd += TreeModel_EventsReleaseEnd;

			Disposed += BcfTreeView_Disposed;

			// default methods for getting data
			GetChildRowsFunc = nodeObject => { return new object[2]; };
			// The Expanded column setter gets child objects through a lambda that reads
			// GetChildRowsFunc on each call, so a later replacement by SetRootNode takes effect
			// without rewiring.
			var expandColumn = (ExpandColumnSetter)((MelbeBex.BusinessModel.BcfTable)TreeModel.NodeTable).Columns["Expanded"].Behavior.Setter;
			expandColumn.GetChildNodeObjects = nodeObject => { return this.GetChildRowsFunc(nodeObject); };

			// Starts with a root row whose node object is null and whose nodes are never hidden,
			// so the control has an active row before the host supplies data.
			SetRootNode(null, GetChildRowsFunc, NodeObjectToImageFunc, NodeObjectToTextFunc, o => false);

			InitKeyMappings();

			PaddingChanged += BcfTreeView_PaddingChanged;
			// Set after the handler is attached, so TreeMain.Padding receives this starting value.
			Padding = new Padding(2, 2, 0, 1);
		}

		private void BcfTreeView_PaddingChanged(object sender, EventArgs e)
		{
			this.TreeMain.Padding = this.Padding;
		}


		private void BcfTreeView_Disposed(object sender, EventArgs e)
		{
			TreeMain.StringFormat.Dispose();
			TreeMain.StringMeasureGraphics.Dispose();
			defaultImage.Dispose();
			expandIndicatorImageCollapsed.Dispose();
			expandIndicatorImageExpanded.Dispose();
		}

		private void TreeModel_EventsReleaseEnd(object sender, EventArgs e)
		{
			// The scrollable area is the root's ClientBounds, so it grows and shrinks with
			// expanded content; with no root it is reset to empty.
			this.AutoScrollMinSize = this.rootNodeField != null ? new Size(this.rootNodeField.ClientBounds.Right, this.rootNodeField.ClientBounds.Bottom) : Size.Empty;
			if (this.TreeMain.ActiveNode != null && this.TreeMain.ActiveNode != this.LastActiveNode)
			{
				var activeNode = this.TreeMain.ActiveNode;

				// AutoScrollPosition reports negative offsets but its setter takes positive ones,
				// so both are negated to get the current offset.
				int y = -this.AutoScrollPosition.Y;
				int x = -this.AutoScrollPosition.X;

				// too high
				if (activeNode.Bounds.Top < this.VerticalScroll.Value)
				{
					y = activeNode.Bounds.Top;
				}

				// too low
				if (activeNode.Bounds.Bottom > this.VerticalScroll.Value + this.ClientSize.Height)
				{	// bottom at view bottom
					// Aligns the node's bottom with the view's bottom, e.g. scroll 100, height
					// 200, node bottom 340 gives 340 - 200 = 140.
					y = this.VerticalScroll.Value = activeNode.Bounds.Bottom - this.ClientSize.Height;
				}

				// too left
				if (activeNode.Bounds.Left < this.HorizontalScroll.Value)
				{
					x = activeNode.Bounds.Left;
				}

				// too right
				if (activeNode.Bounds.Right > this.HorizontalScroll.Value + this.ClientSize.Width)
				{	// right at view right
					// Takes the smaller of the right-aligned offset and the node's left, so a node
					// wider than the view shows its left edge: left 50, right 400, width 200 gives
					// min(200, 50) = 50.
					x = Math.Min(this.HorizontalScroll.Value = activeNode.Bounds.Right - this.ClientSize.Width, activeNode.Bounds.Left);
				}

				this.AutoScrollPosition = new Point(x, y);
			}
			LastActiveNode = TreeMain.ActiveNode;
			this.Invalidate();
		}

		/// <summary>
		/// The active row is drawn in different colours with and without focus, so a focus change
		/// needs a repaint.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			this.Invalidate();
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			this.Invalidate();
			base.OnLeave(e);
		}

		internal TreeModelDataSet TreeModel { get; private set; }

		internal MainRow TreeMain { get; private set; }

			/// <summary>
			/// Keeps the main row's font in step, because text is measured and drawn with
			/// TreeMain.Font, not with the control's font.
			/// </summary>
			public override Font Font
			{
				get { return base.Font; }
				set
				{
					base.Font = value;
					TreeMain.Font = value;
				}
			}
			[Category("TreeView"), DefaultValue(DefaultNodeIndent)]
			public int NodeIndent
			{
				get { return TreeMain.NodeIndent; }
				set { TreeMain.NodeIndent = value; }
			}

			/// <summary>
			/// Location and size share one rectangle on the main row; each setter rebuilds it and
			/// keeps the other half.
			/// </summary>
			[Category("TreeView"), DefaultValue(typeof(Point), DefaultExpandIndicatorLocation), TypeConverter(typeof(PointConverter))]
			public Point ExpandIndicatorLocation
			{
				get { return TreeMain.ExpandIndicatorRectangle.Location; }
				set { TreeMain.ExpandIndicatorRectangle = new Rectangle(value, TreeMain.ExpandIndicatorRectangle.Size); }
			}
			[Category("TreeView"), DefaultValue(typeof(Size), DefaultExpandIndicatorSize), TypeConverter(typeof(SizeConverter))]
			public Size ExpandIndicatorSize
			{
				get { return TreeMain.ExpandIndicatorRectangle.Size; }
				set { TreeMain.ExpandIndicatorRectangle = new Rectangle(TreeMain.ExpandIndicatorRectangle.Location, value); }
			}		
		
			[Category("TreeView"), DefaultValue(typeof(Size), DefaultImageSize), TypeConverter(typeof(SizeConverter))]
			public Size ImageSize
			{
				get { return TreeMain.ImageSize; }
				set { TreeMain.ImageSize = value; }
			}

			[Category("TreeView"), DefaultValue(true)]
			public bool DrawConnectors
			{
				get { return this.drawConnectorsField; }
				set { this.drawConnectorsField = value; this.Invalidate(); }
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Func<object, string> NodeObjectToTextFunc
			{
				get { return TreeMain.NodeObjectToTextFunc; }
				set { TreeMain.NodeObjectToTextFunc = value; }
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Func<object, Image> NodeObjectToImageFunc
			{
				get { return TreeMain.NodeObjectToImageFunc; }
				set { TreeMain.NodeObjectToImageFunc = value; }
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Func<object, bool> NodeObjectToHiddenFunc
			{
				get { return TreeMain.NodeObjectToHiddenFunc; }
				set { TreeMain.NodeObjectToHiddenFunc = value; }
			}

			/// <summary>
			/// Returns the host's object, not the row; null when there is no active row.
			/// </summary>
			[Browsable(false)]
			public object ActiveNode
			{
				get { return TreeMain.ActiveNode != null ? TreeMain.ActiveNode.NodeObject : null; }
			}

			[Browsable(false)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Func<object, object[]> GetChildRowsFunc
			{
				get { return TreeMain.GetChildNodesFunc; }
				set { TreeMain.GetChildNodesFunc = value; }
			}

			public void Clear()
			{
				// With no root row this does nothing.
				if (rootNodeField != null)
				{
					rootNodeField.Delete();
				}
			}

			/// <summary>
			/// The callbacks are assigned before the root row is created and expanded, because
			/// setting Expanded fetches children through GetChildRowsFunc; all changes are made
			/// inside one transaction.
			/// </summary>
			internal void SetRootNode(object rootNode, Func<object, object[]> getChildRowsFunc, Func<object, Image> nodeObjectToImageFunc, Func<object, string> nodeObjectToTextFunc, Func<object, bool> nodeObjectToHiddenFunc)
			{
				Clear();

				var dataSetTransaction = TreeModel.BeginTransaction();
				GetChildRowsFunc = getChildRowsFunc;
				NodeObjectToImageFunc = nodeObjectToImageFunc;
				NodeObjectToTextFunc = nodeObjectToTextFunc;
				NodeObjectToHiddenFunc = nodeObjectToHiddenFunc;

				rootNodeField = TreeModel.NodeTable.AddNewRow();
				rootNodeField.MainRow = TreeMain;
				rootNodeField.NodeObject = rootNode;
				rootNodeField.Expanded = true;

				TreeMain.ActiveNode = rootNodeField;

				dataSetTransaction.Commit();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(this.BackColor);
				// for finding the nodes to draw
				int areaTop = VerticalScroll.Value;
				int areaBottom = areaTop + ClientSize.Height;

				// This first filter uses only the vertical range of the view, so that connectors
				// can be drawn for rows that lie outside the clip.
				var nodeRowsInClientArea = TreeMain.GetNodeRows().Where(n => n.Visible && n.Bounds.Top <= areaBottom && n.Bounds.Bottom >= areaTop).ToArray();

				if (DrawConnectors)
				{
					DrawNodeConnectors(e, nodeRowsInClientArea);
				}

				var clipScrolled = e.ClipRectangle;
				// Moves the clip into content coordinates: scrolled down by 100,
				// AutoScrollPosition.Y is -100, so a clip top of 0 becomes 100.
				clipScrolled.Offset(this.AutoScrollPosition.Neg());

				var nodeRowsInClip = nodeRowsInClientArea.Where(n => n.Visible && n.Bounds.IntersectsWith(clipScrolled));

				DrawNodes(e, nodeRowsInClip);

				base.OnPaint(e);
			}

			private void DrawNodes(PaintEventArgs e, IEnumerable<NodeRow> nodeRowsInClip)
			{
				// Rows whose LinkObject is the same reference as the active row's LinkObject are
				// filled like a selection, but without the outline.
				IHighLightLink highLight = (TreeMain.ActiveNode != null ? TreeMain.ActiveNode.NodeObject as IHighLightLink : null);
				object linkObject = (highLight != null ? highLight.LinkObject : null);
				using (Brush textBrush = new SolidBrush(this.ForeColor))
				{
					foreach (NodeRow nodeRow in nodeRowsInClip)
					{
						// Rectangles on the main row are relative to the node, so the transform
						// moves the origin to the node's scrolled top-left; ResetTransform undoes
						// it before the next row.
						e.Graphics.TranslateTransform(nodeRow.Bounds.Left - this.HorizontalScroll.Value, nodeRow.Bounds.Top - VerticalScroll.Value);

						if (nodeRow == TreeMain.ActiveNode)
						{
							using (Brush c = (this.Focused ? new SolidBrush(Color.LightBlue) : new SolidBrush(Color.LightGray)))
							{
								e.Graphics.FillRectangle(c, nodeRow.GetSelectionRectangle());
							}
							using (Pen p = (this.Focused ? new Pen(Color.DarkBlue) : new Pen(Color.DarkGray)))
							{
								e.Graphics.DrawRectangle(p, nodeRow.GetSelectionRectangle());
							}
						}
						else if (linkObject != null)
						{
							IHighLightLink nodeRowHighLight = (nodeRow.NodeObject as IHighLightLink);
							object nodeRowLinkObject = (nodeRowHighLight != null ? nodeRowHighLight.LinkObject : null);
							if (nodeRowLinkObject == linkObject)
							{
								using (Brush c = (this.Focused ? new SolidBrush(Color.LightBlue) : new SolidBrush(Color.LightGray)))
								{
									e.Graphics.FillRectangle(c, nodeRow.GetSelectionRectangle());
								}
							}
						}

						if (nodeRow.CanExpand)
						{
							e.Graphics.DrawImage(nodeRow.Expanded ? this.expandIndicatorImageExpanded : this.expandIndicatorImageCollapsed, TreeMain.ExpandIndicatorRectangle);
						}

						if (nodeRow.Image != null)
							e.Graphics.DrawImage(nodeRow.Image, TreeMain.ImageRectangle);

						e.Graphics.DrawString(nodeRow.Text, TreeMain.Font, textBrush, nodeRow.TextRectangle, TreeMain.StringFormat);

						e.Graphics.ResetTransform();
					}
				}
			}

			/// <summary>
			/// Each row draws a horizontal stub, one indent long, from its indicator centre towards
			/// its parent's vertical line. It then walks up its ancestors and draws each ancestor's
			/// vertical line once.
			/// </summary>
			private void DrawNodeConnectors(PaintEventArgs e, NodeRow[] nodeRowsInClientArea)
			{
				var rowsWithConnectorsDrawn = new HashSet<NodeRow>();

				foreach (NodeRow nodeRow in nodeRowsInClientArea)
				{
					if (nodeRow.ParentNodeRow != null)
					{
						var myCenter = TreeMain.ExpandIndicatorRectangle.Center().Add(this.AutoScrollPosition).Add(nodeRow.Bounds.Location);
						e.Graphics.DrawLine(SystemPens.ControlDark, myCenter, new Point(myCenter.X - TreeMain.NodeIndent, myCenter.Y));
					}

					for (NodeRow parent = nodeRow.ParentNodeRow; parent != null; parent = parent.ParentNodeRow)
					{
						// The set makes sure each parent's line is drawn only once; if it was
						// already added, its ancestors were handled too, so the walk stops.
						if (!rowsWithConnectorsDrawn.Add(parent))
						{
							break;
						}
						var parentCenter = TreeMain.ExpandIndicatorRectangle.Center().Add(this.AutoScrollPosition).Add(parent.Bounds.Location);

						// whole tree is to left of clip (not visible), so no connectors needed
						if (parentCenter.X < e.ClipRectangle.Left)
						{
							// With a positive indent the ancestors lie even further left, so the
							// walk can stop.
							break;
						}

						// + center
						// |
						// length = top of the lowest child minus own top

						var length = parent.GetChildNodeRows().Select(r => r.Bounds.Top).Max() - parent.Bounds.Top;

						e.Graphics.DrawLine(SystemPens.ControlDark, parentCenter, new Point(parentCenter.X, parentCenter.Y + length));
					}
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);

				// Mouse position in content coordinates; it is then made relative to the node so
				// it can be compared with the node-relative indicator rectangle.
				var pos = this.PointToClient(MousePosition).Add(AutoScrollPosition.Neg());

				// find registered active rectangle
				var nodeRow = TreeMain.GetNodeRows().FirstOrDefault(n => n.Visible && n.Bounds.Contains(pos));
				if (nodeRow != null)
				{
					pos.Offset(nodeRow.Bounds.Location.Neg());

					if (TreeMain.ExpandIndicatorRectangle.Contains(pos))
					{
						// A click on the indicator toggles the node without changing the active
						// row.
						ToggleNodeExpanded(nodeRow);
						return;
					}
					else
					{
						TreeMain.ActiveNode = nodeRow; // has to be after 'expand'
					}
				}
			}

			protected override void OnDoubleClick(EventArgs e)
			{
				base.OnDoubleClick(e);

				// The same hit test as OnMouseDown; a double click on the node body toggles it.
				var pos = this.PointToClient(MousePosition).Add(AutoScrollPosition.Neg());

				// find registered active rectangle
				var nodeRow = TreeMain.GetNodeRows().FirstOrDefault(n => n.Visible && n.Bounds.Contains(pos));
				if (nodeRow != null)
				{
					pos.Offset(nodeRow.Bounds.Location.Neg());

					if (TreeMain.ExpandIndicatorRectangle.Contains(pos))
					{
						// do nothing here, it is already done by onMouseDown
						return;
					}
					else
					{
						ToggleNodeExpanded(nodeRow);
					}
				}
			}

			/// <summary>
			/// Collapsing is always allowed; expanding happens only when CanExpand is true, so leaf
			/// rows stay collapsed.
			/// </summary>
			private void ToggleNodeExpanded(NodeRow nodeRow)
			{
				if (nodeRow != null)
				{
					if (nodeRow.Expanded)
					{
						nodeRow.Expanded = false;
					}
					else
					{
                        if (!nodeRow.CanExpand)
                        {
                            return;
                        }
						nodeRow.Expanded = !nodeRow.Expanded;
					}
				}
			}

			private void InitKeyMappings()
			{
				this.KeyActions.Add(new KeyAction(Keys.Up) { Action = MoveUp });
				this.KeyActions.Add(new KeyAction(Keys.Down) { Action = MoveDown });
				this.KeyActions.Add(new KeyAction(Keys.Left) { Action = MoveLeft });
				this.KeyActions.Add(new KeyAction(Keys.Right) { Action = MoveRight });
				this.KeyActions.Add(new KeyAction(Keys.Home) { Action = MoveHome });
				this.KeyActions.Add(new KeyAction(Keys.End) { Action = MoveEnd });
				this.KeyActions.Add(new KeyAction(Keys.PageUp) { Action = PageUp });
				this.KeyActions.Add(new KeyAction(Keys.PageDown) { Action = PageDown });
			}

			private bool MoveEnd()
			{
				// Relies on visible indices running from 0 to Count - 1, so the highest key is the
				// last visible row.
				var node = this.TreeMain.VisibleIndexDictionary[this.TreeMain.VisibleIndexDictionary.Count - 1];
				if (this.TreeMain.ActiveNode != node)
				{
					this.TreeMain.ActiveNode = node;
					return true;
				}
				return false;
			}

			private bool MoveHome()
			{
				if (this.TreeMain.ActiveNode != this.rootNodeField)
				{
					this.TreeMain.ActiveNode = this.rootNodeField;
					return true;
				}
				return false;
			}

			/// <summary>
			/// Returns true when it had to move the active row; the arrow handlers then treat the
			/// key as used and do nothing more.
			/// </summary>
			private bool HandleActiveRowIsInvisibleOrNull()
			{
				var node = TreeMain.ActiveNode;
				if (node == null)
				{
					TreeMain.ActiveNode = this.rootNodeField;
					return true;
				}
				else if (!node.Visible)
				{
					// Climbs to the nearest visible ancestor, such as a node that was hidden by
					// collapsing its parent.
					while (!node.Visible)
					{	// collapsed, so move up to a visible parent 
						node = node.ParentNodeRow;
					}
					TreeMain.ActiveNode = node;
					return true;
				}
				return false;
			}

			private bool MoveRight()
			{
				if (HandleActiveRowIsInvisibleOrNull()) return true;

				var node = this.TreeMain.ActiveNode;

				// A first press expands the row, and the next press moves to its first visible
				// child.
				if (node.CanExpand && !node.Expanded)
				{
					node.Expanded = true;
					return true;
				}
				else if (node.GetChildNodeRows().Any(n => n.Visible))
				{
					// give focus to first child
					TreeMain.ActiveNode = node.GetChildNodeRows().First(n => n.Visible);
					return true;
				}
				return false;
			}

			private bool MoveLeft()
			{
				if (HandleActiveRowIsInvisibleOrNull()) return true;

				var node = TreeMain.ActiveNode;

				// A first press collapses an expanded row, and the next press moves to its parent.
				if (node.CanExpand && node.Expanded)
				{
					node.Expanded = false;
					return true;
				}
				else if (node.ParentNodeRow != null)
				{	// give focus parent
					TreeMain.ActiveNode = node.ParentNodeRow;
					return true;
				}
				return false;
			}

			private bool MoveDown()
			{
				if (HandleActiveRowIsInvisibleOrNull()) return true;

				NodeRow n = null;
				// TryGetValue leaves n null past the last visible row, so the key is not handled
				// there.
				TreeMain.VisibleIndexDictionary.TryGetValue(TreeMain.ActiveNode.VisibleIndex + 1, out n);
				if (n != null)
				{
					TreeMain.ActiveNode = n;
					return true;
				}
				return false;
			}

			private bool MoveUp()
			{
				if (HandleActiveRowIsInvisibleOrNull()) return true;

				NodeRow n = null;
				TreeMain.VisibleIndexDictionary.TryGetValue(TreeMain.ActiveNode.VisibleIndex - 1, out n);
				if (n != null)
				{
					TreeMain.ActiveNode = n;
					return true;
				}
				return false;
			}

			protected override bool IsInputKey(Keys keyData)
			{
				// Windows Forms normally uses arrow keys to move focus; returning true for mapped
				// keys delivers them to OnKeyDown instead.
				if (KeyActions.CanHandle(keyData))
					return true;

				return false;
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				e.Handled = KeyActions.Handle(e);
				base.OnKeyDown(e);
			}

			private bool PageUp()
			{
				// Page keys only scroll the view by one client height; the active row stays where
				// it is.
				if (this.VerticalScroll.Value > 0)
				{
					this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y - this.ClientSize.Height);
					return true;
				}
				return false;
			}

			private bool PageDown()
			{
				if (this.VerticalScroll.Value < this.VerticalScroll.Maximum)
				{
					this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y + this.ClientSize.Height);
					return true;
				}
				return false;
			}

			protected override void Dispose(bool disposing)
			{
				// Releases the designer container; the images, format and Graphics are released in
				// the Disposed handler.
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				components = new Container();
				this.AutoScaleMode = AutoScaleMode.Font;
			}
		}
}
