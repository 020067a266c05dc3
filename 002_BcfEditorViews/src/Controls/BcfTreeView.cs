/*
 * An owner-drawn WinForms tree control that keeps its node state in a TreeModelDataSet. One main
 * row holds the shared layout settings and the callbacks that give each node object its children,
 * text, image and hidden flag. Node rows hold the per-node bounds, expanded state and
 * visible-order links. SetRootNode changes the tree inside a model transaction. When a commit
 * completes, the control resizes its scroll area, scrolls a newly active node into view and
 * repaints. Paint, mouse and keyboard handlers turn scroll offsets into tree coordinates and then
 * read or set the active node and the expanded flags on node rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Views.Controls.Tree;
using BcfEditor.Views.Properties;
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Controls
{
   [ToolboxItem(true)]
   public class BcfTreeView : UserControl
   {
      /// <summary>
      /// These defaults must match the DefaultValue attributes below. The string forms are parsed
      /// as "x,y" and "width,height" with the invariant culture, so the decimal separator of the
      /// current culture has no effect.
      /// </summary>
      private const int DefaultNodeIndent = 16;
      private const string DefaultExpandIndicatorLocation = "0,0";
      private const string DefaultExpandIndicatorSize = "16,16";
      private const string DefaultImageSize = "16,16";

      /// <summary>
      /// This is the active node as it was at the last completed commit. The commit handler scrolls
      /// only when the active node has changed, so a commit with the same active node leaves the
      /// user's scroll position alone.
      /// </summary>
      private NodeRow _lastActiveNode;
      private Image _defaultImage = Resources.fx;
      private Image _expandIndicatorImageCollapsed = Resources.expand;
      private Image _expandIndicatorImageExpanded = Resources.collapse;
      private NodeRow _rootNode;
      private bool _drawConnectors = true;
      /// <summary>
      /// Each entry maps a key to a handler that returns whether it acted. IsInputKey asks this
      /// set, so arrow and paging keys reach OnKeyDown instead of moving focus to another control.
      /// </summary>
      private readonly KeyActions _keyActions = new KeyActions();
      private IContainer components;

      public BcfTreeView()
      {
         InitializeComponent();
         // With UserPaint and AllPaintingInWmPaint, every pixel comes from OnPaint, and
         // OptimizedDoubleBuffer removes flicker. ResizeRedraw repaints the whole control on
         // resize, because the visible range of rows changes.
         SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

         TreeModel = new TreeModelDataSet(new TreeModelDataSetSetup());
         TreeModel.TransactionFactory.MicroTransactionMode = BcfMicroTransactionMode.Disabled;
         // The main row is fully configured before AddToTable puts it into the table.
         TreeMain = TreeModel.MainTable.CreateNewRow(true);

         ExpandIndicatorSize = (Size)new SizeConverter().ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, DefaultExpandIndicatorSize);
         ExpandIndicatorLocation = (Point)new PointConverter().ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, DefaultExpandIndicatorLocation);

         TreeMain.ImageSize = (Size)new SizeConverter().ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, DefaultImageSize);
         TreeMain.NodeIndent = DefaultNodeIndent;
         TreeMain.StringFormat = new StringFormat(StringFormat.GenericDefault);
         // This Graphics is kept for the control's lifetime to measure node text, and it is
         // disposed in BcfTreeView_Disposed.
         TreeMain.StringMeasureGraphics = CreateGraphics();
         TreeMain.Font = Font;
         // A null node object shows the placeholder text until a real text function is assigned.
         TreeMain.NodeObjectToTextFunc = nodeObject => (nodeObject ?? "{replace NodeObjectToTextFunc}").ToString();
         TreeMain.NodeObjectToImageFunc = nodeObject => _defaultImage;
         TreeMain.AddToTable();

         TreeModel.CommitComplete += TreeModel_CommitComplete;
         Disposed += BcfTreeView_Disposed;

         // The default child function gives every node an array of two null entries.
         GetChildRowsFunc = nodeObject => new object[2];
         // The model calls through the GetChildRowsFunc property and does not capture the current
         // delegate, so later assignments take effect without wiring it up again.
         TreeModel.GetChildNodeObjects = nodeObject => GetChildRowsFunc(nodeObject);
         // This seeds an empty tree: the root has a null node object, and the hidden function
         // hides nothing.
         SetRootNode(null, GetChildRowsFunc, NodeObjectToImageFunc, NodeObjectToTextFunc, o => false);

         InitKeyMappings();

         // The handler is subscribed before Padding is set, so the value 2,2,0,3 reaches TreeMain.
         // It also replaces the padding set in InitializeComponent.
         PaddingChanged += BcfTreeView_PaddingChanged;
         Padding = new Padding(2, 2, 0, 3);
      }

      private void BcfTreeView_PaddingChanged(object sender, EventArgs e)
      {
         TreeMain.Padding = Padding;
      }

      private void BcfTreeView_Disposed(object sender, EventArgs e)
      {
         TreeMain.StringFormat.Dispose();
         TreeMain.StringMeasureGraphics.Dispose();
         _defaultImage.Dispose();
         _expandIndicatorImageCollapsed.Dispose();
         _expandIndicatorImageExpanded.Dispose();
      }

      private void TreeModel_CommitComplete(object sender, EventArgs e)
      {
         // Invoke runs the body on the control's UI thread and waits for it to finish, so
         // scrolling and invalidation never touch the control from another thread.
         Invoke((MethodInvoker)(() =>
         {
            // The scrollable area reaches the root's client bounds right and bottom edges, so the
            // whole tree can be scrolled to. It shrinks to nothing when there is no root.
            AutoScrollMinSize = _rootNode != null ? new Size(_rootNode.ClientBounds.Right, _rootNode.ClientBounds.Bottom) : Size.Empty;

            if (TreeMain.ActiveNode != null && TreeMain.ActiveNode != _lastActiveNode)
            {
               NodeRow node = TreeMain.ActiveNode;
               // The AutoScrollPosition getter returns negative offsets, but its setter takes
               // positive ones, hence the negation here and at the end.
               int top = -AutoScrollPosition.Y;
               int left = -AutoScrollPosition.X;
               // For example, with a scroll value of 100, a node at 40..56 is above the view, so
               // top becomes 40. With a height of 150, a node at 240..260 ends past 250, so top
               // becomes 260 - 150 = 110.
               if (node.Bounds.Top < VerticalScroll.Value)
               {
                  top = node.Bounds.Top;
               }

               if (node.Bounds.Bottom > VerticalScroll.Value + ClientSize.Height)
               {
                  top = VerticalScroll.Value = node.Bounds.Bottom - ClientSize.Height;
               }

               if (node.Bounds.Left < HorizontalScroll.Value)
               {
                  left = node.Bounds.Left;
               }

               if (node.Bounds.Right > HorizontalScroll.Value + ClientSize.Width)
               {
                  // Math.Min keeps the node's left edge in view when the node is wider than the
                  // client area.
                  left = Math.Min(HorizontalScroll.Value = node.Bounds.Right - ClientSize.Width, node.Bounds.Left);
               }

               AutoScrollPosition = new Point(left, top);
            }

            _lastActiveNode = TreeMain.ActiveNode;

            Invalidate();
         }));
      }

      protected override void OnEnter(EventArgs e)
      {
         Invalidate();
         base.OnEnter(e);
      }

      protected override void OnLeave(EventArgs e)
      {
         Invalidate();
         base.OnLeave(e);
      }

      internal TreeModelDataSet TreeModel { get; private set; }
      internal MainRow TreeMain { get; private set; }

      /// <summary>
      /// The font is forwarded to TreeMain so that text is measured and drawn with the control's
      /// font.
      /// </summary>
      public override Font Font
      {
         get => base.Font;
         set
         {
            base.Font = value;
            TreeMain.Font = value;
         }
      }

      [Category("TreeView")]
      [DefaultValue(DefaultNodeIndent)]
      public int NodeIndent
      {
         get => TreeMain.NodeIndent;
         set => TreeMain.NodeIndent = value;
      }

      /// <summary>
      /// Location and size share one rectangle on TreeMain, and each setter keeps the other half
      /// unchanged.
      /// </summary>
      [Category("TreeView")]
      [DefaultValue(typeof(Point), DefaultExpandIndicatorLocation)]
      [TypeConverter(typeof(PointConverter))]
      public Point ExpandIndicatorLocation
      {
         get => TreeMain.ExpandIndicatorRectangle.Location;
         set => TreeMain.ExpandIndicatorRectangle = new Rectangle(value, TreeMain.ExpandIndicatorRectangle.Size);
      }

      [Category("TreeView")]
      [DefaultValue(typeof(Size), DefaultExpandIndicatorSize)]
      [TypeConverter(typeof(SizeConverter))]
      public Size ExpandIndicatorSize
      {
         get => TreeMain.ExpandIndicatorRectangle.Size;
         set => TreeMain.ExpandIndicatorRectangle = new Rectangle(TreeMain.ExpandIndicatorRectangle.Location, value);
      }

      [Category("TreeView")]
      [DefaultValue(typeof(Size), DefaultImageSize)]
      [TypeConverter(typeof(SizeConverter))]
      public Size ImageSize
      {
         get => TreeMain.ImageSize;
         set => TreeMain.ImageSize = value;
      }

      [Category("TreeView")]
      [DefaultValue(true)]
      public bool DrawConnectors
      {
         get => _drawConnectors;
         set
         {
            _drawConnectors = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Delegates cannot be serialized by the designer, so these callback properties are hidden
      /// from it.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Func<object, string> NodeObjectToTextFunc { get => TreeMain.NodeObjectToTextFunc; set => TreeMain.NodeObjectToTextFunc = value; }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Func<object, Image> NodeObjectToImageFunc { get => TreeMain.NodeObjectToImageFunc; set => TreeMain.NodeObjectToImageFunc = value; }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Func<object, bool> NodeObjectToHiddenFunc { get => TreeMain.NodeObjectToHiddenFunc; set => TreeMain.NodeObjectToHiddenFunc = value; }

      /// <summary>
      /// This returns the caller's node object, not the internal NodeRow.
      /// </summary>
      [Browsable(false)]
      public object ActiveNode => TreeMain.ActiveNode == null ? null : TreeMain.ActiveNode.NodeObject;

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public Func<object, object[]> GetChildRowsFunc { get => TreeMain.GetChildNodesFunc; set => TreeMain.GetChildNodesFunc = value; }

      /// <summary>
      /// This deletes the root row, but _rootNode still refers to it until SetRootNode replaces it.
      /// </summary>
      public void Clear()
      {
         _rootNode?.Delete();
      }

      /// <summary>
      /// The old tree is cleared first, then the callbacks and a new root are set up inside one
      /// transaction. The root starts expanded and active, and the changes take effect together
      /// when the transaction is committed.
      /// </summary>
      internal void SetRootNode(
         object rootNode,
         Func<object, object[]> getChildRowsFunc,
         Func<object, Image> nodeObjectToImageFunc,
         Func<object, string> nodeObjectToTextFunc,
         Func<object, bool> nodeObjectToHiddenFunc)
      {
         Clear();

         BcfTransaction tr = TreeModel.BeginTransaction();

         GetChildRowsFunc = getChildRowsFunc;
         NodeObjectToImageFunc = nodeObjectToImageFunc;
         NodeObjectToTextFunc = nodeObjectToTextFunc;
         NodeObjectToHiddenFunc = nodeObjectToHiddenFunc;

         _rootNode = TreeModel.NodeTable.AddNewRow();
         _rootNode.MainRow = TreeMain;
         _rootNode.NodeObject = rootNode;
         _rootNode.Expanded = true;

         TreeMain.ActiveNode = _rootNode;

         tr.Commit();
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         e.Graphics.Clear(BackColor);

         // This is the visible vertical band in tree coordinates, with the scroll offset added.
         int areaTop = VerticalScroll.Value;
         int areaBottom = areaTop + ClientSize.Height;

         // Rows are filtered only by the vertical band here, because connectors reach across the
         // full width.
         NodeRow[] nodeRowsInClientArea = TreeMain.GetNodeRows.Where(n =>
         n.Visible
         && n.Bounds.Top <= areaBottom
         && n.Bounds.Bottom >= areaTop).ToArray();

         if (DrawConnectors)
         {
            DrawNodeConnectors(e, nodeRowsInClientArea);
         }

         // This moves the clip from client to tree coordinates. For example, when scrolled down
         // 100, AutoScrollPosition.Y is -100, so a clip top of 0 becomes 100.
         Rectangle clipScrolled = e.ClipRectangle;
         clipScrolled.Offset(AutoScrollPosition.Neg());
         IEnumerable<NodeRow> nodeRowsInClip = nodeRowsInClientArea.Where(n => n.Visible && n.Bounds.IntersectsWith(clipScrolled));

         DrawNodes(e, nodeRowsInClip);

         base.OnPaint(e);
      }

      private void DrawNodes(PaintEventArgs e, IEnumerable<NodeRow> nodeRowsInClip)
      {
         // Rows whose LinkObject is the same reference as the active node's LinkObject get the
         // selection fill too, but no focus frame.
         IHighLightLink activeNodeLink = TreeMain.ActiveNode?.NodeObject as IHighLightLink;
         object linkObject = activeNodeLink?.LinkObject;

         using (Brush drawingBrush = new SolidBrush(ForeColor))
         {
            foreach (NodeRow nodeRow in nodeRowsInClip)
            {
               // The transform makes the selection, indicator, image and text rectangles relative
               // to the node's top-left. ResetTransform undoes it before the next node.
               e.Graphics.TranslateTransform((nodeRow.Bounds.Left - HorizontalScroll.Value), (nodeRow.Bounds.Top - VerticalScroll.Value));

               if (nodeRow == TreeMain.ActiveNode)
               {
                  // The colors depend on focus, which is why OnEnter and OnLeave invalidate the
                  // control.
                  using (SolidBrush sb = Focused ? new SolidBrush(Color.LightBlue) : new SolidBrush(Color.LightGray))
                  {
                     e.Graphics.FillRectangle(sb, nodeRow.GetSelectionRectangle());
                  }

                  using (Pen p = Focused ? new Pen(Color.DarkBlue) : new Pen(Color.DarkGray))
                  {
                     e.Graphics.DrawRectangle(p, nodeRow.GetFocusRectangle());
                  }
               }
               else
               {
                  if (linkObject != null)
                  {
                     if (nodeRow.NodeObject is IHighLightLink hll && hll.LinkObject == linkObject)
                     {
                        using (SolidBrush sb = Focused ? new SolidBrush(Color.LightBlue) : new SolidBrush(Color.LightGray))
                        {
                           e.Graphics.FillRectangle(sb, nodeRow.GetSelectionRectangle());
                        }
                     }
                  }
               }

               if (nodeRow.CanExpand)
               {
                  e.Graphics.DrawImage(nodeRow.Expanded ? _expandIndicatorImageExpanded : _expandIndicatorImageCollapsed, TreeMain.ExpandIndicatorRectangle);
               }

               if (nodeRow.Image != null)
               {
                  e.Graphics.DrawImage(nodeRow.Image, TreeMain.ImageRectangle);
               }

               e.Graphics.DrawString(nodeRow.Text, TreeMain.Font, drawingBrush, nodeRow.TextRectangle, TreeMain.StringFormat);
               e.Graphics.ResetTransform();
            }
         }
      }

      private void DrawNodeConnectors(PaintEventArgs e, NodeRow[] nodeRowsInClientArea)
      {
         // Each parent's vertical line is drawn once per paint. When Add returns false, the walk
         // stops, because that parent and its ancestors were already handled.
         HashSet<NodeRow> drawWrapUpSet = new HashSet<NodeRow>();
         foreach (NodeRow nodeRow in nodeRowsInClientArea)
         {
            if (nodeRow.ParentNodeRow != null)
            {
               // This is a horizontal stub from the node's indicator center, leftwards by one
               // indent, to its parent's vertical line.
               Point leafEnd = TreeMain.ExpandIndicatorRectangle.Center().Add(AutoScrollPosition).Add(nodeRow.Bounds.Location);
               e.Graphics.DrawLine(SystemPens.ControlDark, leafEnd, new Point(leafEnd.X - TreeMain.NodeIndent, leafEnd.Y));
            }

            for (NodeRow parent = nodeRow.ParentNodeRow; parent != null && drawWrapUpSet.Add(parent); parent = parent.ParentNodeRow)
            {
               Point line = TreeMain.ExpandIndicatorRectangle.Center().Add(AutoScrollPosition).Add(parent.Bounds.Location);
               // When a parent's line lies left of the clip, the walk stops. Each ancestor is one
               // indent further left, so with a positive indent none of them are in the clip
               // either.
               if (line.X < e.ClipRectangle.Left)
               {
                  break;
               }

               // The line runs down to the top of the lowest child. For a parent at top 0 with
               // children at 16 and 32, it is 32 long and ends level with the last child's stub.
               int drawLength = parent.GetChildNodeRows.Select(r => r.Bounds.Top).Max() - parent.Bounds.Top;
               e.Graphics.DrawLine(SystemPens.ControlDark, line, new Point(line.X, line.Y + drawLength));
            }
         }
      }

      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);

         // The current cursor position is turned into tree coordinates by removing the scroll
         // offset.
         Point pos = PointToClient(Control.MousePosition).Add(AutoScrollPosition.Neg());

         NodeRow nodeRow = TreeMain.GetNodeRows.FirstOrDefault(n => n.Visible && n.Bounds.Contains(pos));

         if (nodeRow != null)
         {
            // After this offset, pos is relative to the node, so it can be tested against the
            // shared indicator rectangle.
            pos.Offset(nodeRow.Bounds.Location.Neg());
            if (TreeMain.ExpandIndicatorRectangle.Contains(pos))
            {
               // A click on the indicator toggles the node without changing the active node.
               ToggleNodeExpanded(nodeRow);
               return;
            }

            TreeMain.ActiveNode = nodeRow;
         }
      }

      protected override void OnDoubleClick(EventArgs e)
      {
         base.OnDoubleClick(e);

         Point pos = PointToClient(Control.MousePosition).Add(AutoScrollPosition.Neg());

         NodeRow nodeRow = TreeMain.GetNodeRows.FirstOrDefault(n => n.Visible && n.Bounds.Contains(pos));

         if (nodeRow != null)
         {
            pos.Offset(nodeRow.Bounds.Location.Neg());
            // Double-clicks on the indicator are ignored, because the mouse-down already toggled
            // the node there.
            if (TreeMain.ExpandIndicatorRectangle.Contains(pos))
            {
               return;
            }

            ToggleNodeExpanded(nodeRow);
         }
      }

      /// <summary>
      /// Collapsing is always allowed, but expanding happens only when CanExpand is true, and a
      /// null row is ignored.
      /// </summary>
      private void ToggleNodeExpanded(NodeRow nodeRow)
      {
         if (nodeRow != null)
         {
            if (nodeRow.Expanded)
            {
               nodeRow.Expanded = false;
               return;
            }

            if (!nodeRow.CanExpand)
            {
               return;
            }

            nodeRow.Expanded = true;
         }
      }

      private void InitKeyMappings()
      {
         _keyActions.Add(new KeyAction(Keys.Up) { Execute = MoveUp });
         _keyActions.Add(new KeyAction(Keys.Down) { Execute = MoveDown });
         _keyActions.Add(new KeyAction(Keys.Left) { Execute = MoveLeft });
         _keyActions.Add(new KeyAction(Keys.Right) { Execute = MoveRight });
         _keyActions.Add(new KeyAction(Keys.Home) { Execute = MoveHome });
         _keyActions.Add(new KeyAction(Keys.End) { Execute = MoveEnd });
         _keyActions.Add(new KeyAction(Keys.PageUp) { Execute = PageUp });
         _keyActions.Add(new KeyAction(Keys.PageDown) { Execute = PageDown });
      }

      private bool MoveEnd()
      {
         // The last visible row is found from the root's visible-index maximum.
         NodeRow lastRow = TreeModel.NodeTable.GetRowFromId(_rootNode.ClientVisibleIndexMax.RowId);
         if (TreeMain.ActiveNode != lastRow)
         {
            TreeMain.ActiveNode = lastRow;
            return true;
         }

         return false;
      }

      private bool MoveHome()
      {
         if (TreeMain.ActiveNode != _rootNode)
         {
            TreeMain.ActiveNode = _rootNode;
            return true;
         }

         return false;
      }

      /// <summary>
      /// This returns true when it had to repair the active node, and the caller then treats the
      /// key press as handled. A null active node becomes the root, and a hidden one is replaced by
      /// its nearest visible ancestor.
      /// </summary>
      private bool HandleActiveRowIsInvisibleOrNull()
      {
         NodeRow activeNode = TreeMain.ActiveNode;
         if (activeNode == null)
         {
            TreeMain.ActiveNode = _rootNode;
            return true;
         }

         if (!activeNode.Visible)
         {
            while (!activeNode.Visible)
            {
               // Keep going up to find a visible parent.
               activeNode = activeNode.ParentNodeRow;
            }

            TreeMain.ActiveNode = activeNode;
            return true;
         }

         return false;
      }

      private bool MoveRight()
      {
         if (HandleActiveRowIsInvisibleOrNull())
         {
            return true;
         }

         NodeRow activeNode = TreeMain.ActiveNode;
         // The first press expands a collapsed node, and the next press moves to its first visible
         // child.
         if (activeNode.CanExpand && !activeNode.Expanded)
         {
            ToggleNodeExpanded(activeNode);
            return true;
         }

         if (activeNode.GetChildNodeRows.Any(n => n.Visible))
         {
            TreeMain.ActiveNode = activeNode.GetChildNodeRows.First(n => n.Visible);
            return true;
         }

         return false;
      }

      private bool MoveLeft()
      {
         if (HandleActiveRowIsInvisibleOrNull())
         {
            return true;
         }

         NodeRow activeNode = TreeMain.ActiveNode;
         // The first press collapses an expanded node, and the next press moves to its parent.
         if (activeNode.CanExpand && activeNode.Expanded)
         {
            ToggleNodeExpanded(activeNode);
            return true;
         }

         if (activeNode.ParentNodeRow != null)
         {
            TreeMain.ActiveNode = activeNode.ParentNodeRow;
            return true;
         }

         return false;
      }

      private bool MoveDown()
      {
         if (HandleActiveRowIsInvisibleOrNull())
         {
            return true;
         }

         int nextId = TreeMain.ActiveNode.VisibleIndex.NextRowId;
         // A row id of 0 means there is no following row in the visible order.
         if (nextId != 0)
         {
            TreeMain.ActiveNode = TreeModel.NodeTable.GetRowFromId(nextId);
            return true;
         }

         return false;
      }

      private bool MoveUp()
      {
         if (HandleActiveRowIsInvisibleOrNull())
         {
            return true;
         }

         int prevId = TreeMain.ActiveNode.VisibleIndex.PreviousRowId;
         // A row id of 0 means there is no earlier row in the visible order.
         if (prevId != 0)
         {
            TreeMain.ActiveNode = TreeModel.NodeTable.GetRowFromId(prevId);
            return true;
         }

         return false;
      }

      protected override bool IsInputKey(Keys keyData)
      {
         // Claiming these keys as input keys stops WinForms from using them for dialog navigation.
         if (_keyActions.CanHandle(keyData))
         {
            return true;
         }

         return false;
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         _keyActions.Handle(e);
         base.OnKeyDown(e);
      }

      private bool PageUp()
      {
         if (VerticalScroll.Value > 0)
         {
            // The position is rebuilt in the positive form the setter expects, moved up by one
            // client height.
            AutoScrollPosition = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y - ClientSize.Height);
            return true;
         }

         return false;
      }

      private bool PageDown()
      {
         if (VerticalScroll.Value < VerticalScroll.Maximum)
         {
            // The position is rebuilt in the positive form the setter expects, moved down by one
            // client height.
            AutoScrollPosition = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y + ClientSize.Height);
            return true;
         }

         return false;
      }

      protected override void Dispose(bool disposing)
      {
         // Only the designer container is released here. The images, StringFormat and measuring
         // Graphics are released by the Disposed handler.
         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// The Padding set here is later replaced by the constructor's value of 2,2,0,3.
      /// </summary>
      private void InitializeComponent()
      {
         SuspendLayout();
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         Name = "BcfTreeView";
         Padding = new Padding(0, 0, 0, 5);
         ResumeLayout(false);
      }
   }
}
