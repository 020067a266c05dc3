using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.UndoRedo;
using MelbeBex.ViewModel.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

// Schema
// ReSharper disable once CheckNamespace
namespace BcfEditor.Views.Controls.Tree
{
  public class TreeModelTransaction : BcfTransaction
  {
    public TreeModelTransaction(BcfDataSet dataSet, BcfTransactionBuilder builder) : base(dataSet, builder)
    {
    }

    protected override void OnCommitComplete()
    {
      base.OnCommitComplete();
      ((TreeModelDataSet) DataSet).OnCommitComplete();
    }
  }

  public class TreeModelTransactionFactory : BcfTransactionFactoryBase<TreeModelTransaction, BcfTransactionInfo, BcfTransactionBuilder>
  {
    public TreeModelTransactionFactory(BcfDataSet dataSet) : base(dataSet)
    {
    }

    protected override TreeModelTransaction
      CreateTransaction(BcfTransactionBuilder transactionBuilder) =>
      new TreeModelTransaction(DataSet, transactionBuilder);
  }

  public class ExpandColumnSetter
  {
    public static BcfTrigger<bool> CreateExpandTrigger()
      => new BcfTrigger<bool>(
        (cell, value, updateCurrent) =>
        {
          updateCurrent(false);

          var nodeRow = (NodeRow)cell.OwningRow;
          if (!nodeRow.ChildNodesInitialized)
          {
            var nodeTable = nodeRow.Table;
            NodeRow previous = null;
            foreach (var childNodeObject in nodeTable.DataSet.GetChildNodeObjects(nodeRow.NodeObject))
            {
              var childNodeRow = nodeTable.AddNewRow();
              childNodeRow.MainRow = nodeRow.MainRow;
              childNodeRow.NodeObject = childNodeObject;
              childNodeRow.ParentNodeRow = nodeRow;
              childNodeRow.PreviousSiblingRow = previous;
              previous = childNodeRow;
            }

            nodeRow.ChildNodesInitialized = true;
          }
        });
  }

  #region Extensions

  internal static class Extensions
  {
    public static Point Center(this Rectangle rect)
      => new Point(rect.X + (rect.Width / 2) - 1, rect.Y + (rect.Height / 2) - 1);

    public static Point Add(this Point point, Point offset) => new Point(point.X + offset.X, point.Y + offset.Y);

    public static Point Neg(this Point point) => new Point(-point.X, -point.Y);
  }

  #endregion
}
namespace BcfEditor.Views.Controls.Tree
{
  #region Functions

  public class VisibleIndex
  {
    public readonly int Index;
    public readonly int PreviousRowId;
    public readonly int RowId;
    public readonly int Top;
    public readonly int Bottom;
    public int NextRowId;

    public VisibleIndex(int index, int rowId, int top, int bottom, VisibleIndex previousVisibleIndex)
    {
      Index = index;
      RowId = rowId;
      Top = top;
      Bottom = bottom;
      if (previousVisibleIndex != null)
      {
        PreviousRowId = previousVisibleIndex.RowId;
        previousVisibleIndex.NextRowId = rowId;
      }
    }
  }

  public static class Functions
  {
    public static bool NodeIsVisible(bool? parentNodeIsVisible, bool parentNodeIsExpanded, bool hidden)
    {
      if (parentNodeIsVisible == null)
      {
        return !hidden;
      }

      return (bool) parentNodeIsVisible && parentNodeIsExpanded && !hidden;
    }

    public static Size NodeTextSize(string text, Font font, StringFormat stringFormat, Graphics graphics)
    {
      var size = graphics.MeasureString(text, font, int.MaxValue, stringFormat).ToSize();
      size.Width++;
      return size;
    }

    public static Size NodeSize(Rectangle textRectangle, Rectangle imageRectangle, Rectangle expandIndicatorRectangle, Padding padding)
    {
      var size = Rectangle.Union(Rectangle.Union(textRectangle, imageRectangle), expandIndicatorRectangle).Size;
      size.Height += padding.Bottom;
      size.Width += padding.Right;
      return size;
    }

    public static Rectangle ClientBounds(
      Rectangle bounds, System.Collections.Generic.IEnumerable<Rectangle> clientBounds, bool visible)
    {
      if (!visible)
      {
        return Rectangle.Empty;
      }

      var right = 0;
      var bottom = 0;
      foreach (Rectangle rect in clientBounds.Concat(new[] { bounds }))
      {
        if (rect.Right > right)
        {
          right = rect.Right;
        }

        if (rect.Bottom > bottom)
        {
          bottom = rect.Bottom;
        }
      }

      return Rectangle.FromLTRB(bounds.Left, bounds.Top, right, bottom);
    }

    public static VisibleIndex VisibleIndex(
      VisibleIndex parentVisibleIndex, VisibleIndex previousVisibleIndexMax, bool visible, Size size, BcfCell currentCell)
    {
      if (!visible)
      {
        return null;
      }

      if (parentVisibleIndex == null)
      {
        return new VisibleIndex(0, currentCell.OwningRow.RowId, 0, size.Height, null);
      }

      var prev = previousVisibleIndexMax ?? parentVisibleIndex;
      return new VisibleIndex(prev.Index + 1, currentCell.OwningRow.RowId, prev.Bottom, prev.Bottom + size.Height, prev);
    }

    public static VisibleIndex ClientVisibleIndex(
      VisibleIndex visibleIndex, System.Collections.Generic.IEnumerable<VisibleIndex> clientVisibleIndex, bool visible)
    {
      if (!visible)
      {
        return null;
      }

      var visibleIndexMax = (from i in clientVisibleIndex where i != null orderby i.Index descending select i)
        .FirstOrDefault();
      if (visibleIndexMax == null)
      {
        return visibleIndex;
      }

      return visibleIndexMax;
    }

    public static bool CanExpand(
      Func<object, bool> nodeHiddenFunc, Func<object, object[]> getChildNodesFunc, bool childNodesInitialized,
      System.Collections.Generic.IEnumerable<bool> childNodesHidden, object nodeObject)
    {
      if (childNodesInitialized)
      {
        return childNodesHidden.Any(h => !h);
      }

      return getChildNodesFunc(nodeObject).Any(n => !nodeHiddenFunc(n));
    }
  }

  #endregion
}
namespace BcfEditor.Views.Controls.Tree
{
  public class NodeRow : BcfRow
  {
    public Rectangle GetSelectionRectangle()
      => Rectangle.FromLTRB(MainRow.ImageLocation.X - MainRow.Padding.Left, 0, Bounds.Width - 1,
        Bounds.Height - 1);

    public Rectangle GetFocusRectangle()
      => Rectangle.FromLTRB(MainRow.ImageLocation.X - MainRow.Padding.Left, 0, Bounds.Width - 2,
        Bounds.Height - 2);

    protected internal NodeRow(BcfRowBuilder builder) : base(builder)
    {
    }

    public new NodeTable Table => (NodeTable) base.Table;

    public object NodeObject
    {
      get => GetValue(Table.NodeObjectColumn);
      set => SetValue(Table.NodeObjectColumn, value);
    }

    public string Text => GetValue(Table.TextColumn);

    public bool Visible => GetValue(Table.VisibleColumn);

    public bool CanExpand => GetValue(Table.CanExpandColumn);

    public bool Expanded
    {
      get => GetValue(Table.ExpandedColumn);
      set => SetValue(Table.ExpandedColumn, value);
    }

    public bool ChildNodesInitialized
    {
      get => GetValue(Table.ChildNodesInitializedColumn);
      set => SetValue(Table.ChildNodesInitializedColumn, value);
    }

    public Image Image => GetValue(Table.ImageColumn);

    public Size TextSize => GetValue(Table.TextSizeColumn);

    public Rectangle Bounds => GetValue(Table.BoundsColumn);

    public Size Size => GetValue(Table.SizeColumn);

    public Rectangle TextRectangle => GetValue(Table.TextRectangleColumn);

    public VisibleIndex VisibleIndex => GetValue(Table.VisibleIndexColumn);

    public VisibleIndex ClientVisibleIndexMax => GetValue(Table.ClientVisibleIndexMaxColumn);

    public bool Hidden => GetValue(Table.HiddenColumn);

    public Rectangle ClientBounds => GetValue(Table.ClientBoundsColumn);

    public VisibleIndex PrevInclusive => GetValue(Table.PrevInclusiveColumn);

    // ReSharper disable once InconsistentNaming
    private BcfChildRelationCell<MainRow> GetActiveNode2MainRows =>
      (BcfChildRelationCell<MainRow>) GetChildRows(Table.DataSet.ActiveNode2MainRelation);

    private void AddActiveNode2MainRow(MainRow row) => AddChildRow(Table.DataSet.ActiveNode2MainRelation, row);

    // ReSharper disable once InconsistentNaming
    public BcfChildRelationCell<NodeRow> GetChildNodeRows =>
      (BcfChildRelationCell<NodeRow>) GetChildRows(Table.DataSet.Node2ChildNodeRelation);

    // ReSharper disable once InconsistentNaming
    public void AddChildNodeRow(NodeRow row) => AddChildRow(Table.DataSet.Node2ChildNodeRelation, row);

    // ReSharper disable once InconsistentNaming
    public BcfChildRelationCell<NodeRow> GetNextSiblingRows =>
      (BcfChildRelationCell<NodeRow>) GetChildRows(Table.DataSet.Node2PreviousSiblingRelation);

    private void AddNode2PreviousSiblingRow(NodeRow row) =>
      AddChildRow(Table.DataSet.Node2PreviousSiblingRelation, row);

    public MainRow MainRow
    {
      get => (MainRow) GetParentRow(Table.DataSet.Main2AllNodesRelation);
      set => SetParentRow(Table.DataSet.Main2AllNodesRelation, value);
    }

    public NodeRow ParentNodeRow
    {
      get => (NodeRow) GetParentRow(Table.DataSet.Node2ChildNodeRelation);
      set => SetParentRow(Table.DataSet.Node2ChildNodeRelation, value);
    }

    public NodeRow PreviousSiblingRow
    {
      get => (NodeRow) GetParentRow(Table.DataSet.Node2PreviousSiblingRelation);
      set => SetParentRow(Table.DataSet.Node2PreviousSiblingRelation, value);
    }
  }

  public class TreeModelDataSet : BcfDataSet
  {
    public Func<object, System.Collections.Generic.IEnumerable<object>> GetChildNodeObjects { get; set; }

    public event EventHandler<EventArgs> CommitComplete;

    public void OnCommitComplete() => CommitComplete?.Invoke(this, EventArgs.Empty);

    public TreeModelDataSet() : this(new TreeModelDataSetSetup())
    {
    }

    public TreeModelDataSet(TreeModelDataSetSetup dataSetSetup) : base(dataSetSetup, GetTableFactory())
    {
      InitializeSchemaProperties();
    }

    private void InitializeSchemaProperties()
    {
      MainTable = (MainTable) Tables["Main"];
      NodeTable = (NodeTable) Tables["Node"];
      Main2AllNodesRelation = Relations["Main2AllNodes"];
      ActiveNode2MainRelation = Relations["ActiveNode2Main"];
      Node2ChildNodeRelation = Relations["Node2ChildNode"];
      Node2PreviousSiblingRelation = Relations["Node2PreviousSibling"];

      MainTable.InitializeSchemaProperties();
      NodeTable.InitializeSchemaProperties();
    }

    public MainTable MainTable { get; private set; }

    public NodeTable NodeTable { get; private set; }

    public BcfRelation Main2AllNodesRelation { get; private set; }

    public BcfRelation ActiveNode2MainRelation { get; private set; }

    public BcfRelation Node2ChildNodeRelation { get; private set; }

    public BcfRelation Node2PreviousSiblingRelation { get; private set; }

    private static BcfTableFactory GetTableFactory()
    {
      var ret = new BcfTableFactory();
      ret.Register("Main", builder => new MainTable(builder));
      ret.Register("Node", builder => new NodeTable(builder));
      return ret;
    }
  }

  public class MainTable : BcfTable<MainRow, TreeModelTableOptions>
  {
    public new TreeModelDataSet DataSet => (TreeModelDataSet) base.DataSet;

    public BcfColumn<Font, TreeModelColumnOptions> FontColumn { get; private set; }

    public BcfColumn<StringFormat, TreeModelColumnOptions> StringFormatColumn { get; private set; }

    public BcfColumn<Graphics, TreeModelColumnOptions> StringMeasureGraphicsColumn { get; private set; }

    public BcfColumn<int, TreeModelColumnOptions> NodeIndentColumn { get; private set; }

    public BcfColumn<Rectangle, TreeModelColumnOptions> ExpandIndicatorRectangleColumn { get; private set; }

    public BcfColumn<Point, TreeModelColumnOptions> ImageLocationColumn { get; private set; }

    public BcfColumn<Size, TreeModelColumnOptions> ImageSizeColumn { get; private set; }

    public BcfColumn<Rectangle, TreeModelColumnOptions> ImageRectangleColumn { get; private set; }

    public BcfColumn<Point, TreeModelColumnOptions> TextLocationColumn { get; private set; }

    public BcfColumn<Func<object, string>, TreeModelColumnOptions> NodeObjectToTextFuncColumn { get; private set; }

    public BcfColumn<Func<object, Image>, TreeModelColumnOptions> NodeObjectToImageFuncColumn { get; private set; }

    public BcfColumn<Padding, TreeModelColumnOptions> PaddingColumn { get; private set; }

    public BcfColumn<Func<object, bool>, TreeModelColumnOptions> NodeObjectToHiddenFuncColumn { get; private set; }

    public BcfColumn<Func<object, object[]>, TreeModelColumnOptions> GetChildNodesFuncColumn { get; private set; }
    internal void InitializeSchemaProperties()
    {
      FontColumn = (BcfColumn<Font, TreeModelColumnOptions>) Columns["Font"];
      StringFormatColumn = (BcfColumn<StringFormat, TreeModelColumnOptions>) Columns["StringFormat"];
      StringMeasureGraphicsColumn = (BcfColumn<Graphics, TreeModelColumnOptions>) Columns["StringMeasureGraphics"];
      NodeIndentColumn = (BcfColumn<int, TreeModelColumnOptions>) Columns["NodeIndent"];
      ExpandIndicatorRectangleColumn = (BcfColumn<Rectangle, TreeModelColumnOptions>) Columns["ExpandIndicatorRectangle"];
      ImageLocationColumn = (BcfColumn<Point, TreeModelColumnOptions>) Columns["ImageLocation"];
      ImageSizeColumn = (BcfColumn<Size, TreeModelColumnOptions>) Columns["ImageSize"];
      ImageRectangleColumn = (BcfColumn<Rectangle, TreeModelColumnOptions>) Columns["ImageRectangle"];
      TextLocationColumn = (BcfColumn<Point, TreeModelColumnOptions>) Columns["TextLocation"];
      NodeObjectToTextFuncColumn = (BcfColumn<Func<object, string>, TreeModelColumnOptions>) Columns["NodeObjectToTextFunc"];
      NodeObjectToImageFuncColumn = (BcfColumn<Func<object, Image>, TreeModelColumnOptions>) Columns["NodeObjectToImageFunc"];
      PaddingColumn = (BcfColumn<Padding, TreeModelColumnOptions>) Columns["Padding"];
      NodeObjectToHiddenFuncColumn = (BcfColumn<Func<object, bool>, TreeModelColumnOptions>) Columns["NodeObjectToHiddenFunc"];
      GetChildNodesFuncColumn = (BcfColumn<Func<object, object[]>, TreeModelColumnOptions>) Columns["GetChildNodesFunc"];
    }

    protected internal MainTable(BcfTableBuilder builder) : base(builder)
    {
    }

    protected override MainRow CreateRow(BcfRowBuilder builder) => new MainRow(builder);
  }

  public class MainRow : BcfRow
  {
    protected internal MainRow(BcfRowBuilder builder) : base(builder)
    {
    }

    public new MainTable Table => (MainTable) base.Table;

    public Font Font
    {
      get => GetValue(Table.FontColumn);
      set => SetValue(Table.FontColumn, value);
    }

    public StringFormat StringFormat
    {
      get => GetValue(Table.StringFormatColumn);
      set => SetValue(Table.StringFormatColumn, value);
    }

    public Graphics StringMeasureGraphics
    {
      get => GetValue(Table.StringMeasureGraphicsColumn);
      set => SetValue(Table.StringMeasureGraphicsColumn, value);
    }

    public int NodeIndent
    {
      get => GetValue(Table.NodeIndentColumn);
      set => SetValue(Table.NodeIndentColumn, value);
    }

    public Rectangle ExpandIndicatorRectangle
    {
      get => GetValue(Table.ExpandIndicatorRectangleColumn);
      set => SetValue(Table.ExpandIndicatorRectangleColumn, value);
    }

    public Point ImageLocation => GetValue(Table.ImageLocationColumn);

    public Size ImageSize
    {
      get => GetValue(Table.ImageSizeColumn);
      set => SetValue(Table.ImageSizeColumn, value);
    }

    public Rectangle ImageRectangle => GetValue(Table.ImageRectangleColumn);

    public Point TextLocation => GetValue(Table.TextLocationColumn);

    public Func<object, string> NodeObjectToTextFunc
    {
      get => GetValue(Table.NodeObjectToTextFuncColumn);
      set => SetValue(Table.NodeObjectToTextFuncColumn, value);
    }

    public Func<object, Image> NodeObjectToImageFunc
    {
      get => GetValue(Table.NodeObjectToImageFuncColumn);
      set => SetValue(Table.NodeObjectToImageFuncColumn, value);
    }

    public Padding Padding
    {
      get => GetValue(Table.PaddingColumn);
      set => SetValue(Table.PaddingColumn, value);
    }

    public Func<object, bool> NodeObjectToHiddenFunc
    {
      get => GetValue(Table.NodeObjectToHiddenFuncColumn);
      set => SetValue(Table.NodeObjectToHiddenFuncColumn, value);
    }

    public Func<object, object[]> GetChildNodesFunc
    {
      get => GetValue(Table.GetChildNodesFuncColumn);
      set => SetValue(Table.GetChildNodesFuncColumn, value);
    }

    // ReSharper disable once InconsistentNaming
    public BcfChildRelationCell<NodeRow> GetNodeRows =>
      (BcfChildRelationCell<NodeRow>) GetChildRows(Table.DataSet.Main2AllNodesRelation);

    private void AddMain2AllNodesRow(NodeRow row) => AddChildRow(Table.DataSet.Main2AllNodesRelation, row);

    public NodeRow ActiveNode
    {
      get => (NodeRow) GetParentRow(Table.DataSet.ActiveNode2MainRelation);
      set => SetParentRow(Table.DataSet.ActiveNode2MainRelation, value);
    }
  }
}
