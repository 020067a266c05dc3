using System;
using System.Runtime.InteropServices;
using System.Drawing;

using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Controls.Tree
{
   /// <summary>
   /// Represents a table of In-memory rows.
   /// </summary>
   [CLSCompliant(false), ComVisible(false)]
   public class NodeTable : BcfTable<NodeRow, TreeModelTableOptions>
   {
      /// <summary>
      /// Hides the base DataSet so callers get the typed TreeModelDataSet; the cast throws
      /// InvalidCastException if the table belongs to any other data set type.
      /// </summary>
      public new TreeModelDataSet DataSet { get { return (TreeModelDataSet)base.DataSet; } }

      /// <summary>
      /// Gets the NodeObject bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<object, TreeModelColumnOptions> NodeObjectColumn { get; private set; }

      /// <summary>
      /// Gets the Text bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<string, TreeModelColumnOptions> TextColumn { get; private set; }

      /// <summary>
      /// Gets the Visible bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<bool, TreeModelColumnOptions> VisibleColumn { get; private set; }

      /// <summary>
      /// Gets the CanExpand bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<bool, TreeModelColumnOptions> CanExpandColumn { get; private set; }

      /// <summary>
      /// Gets the Expanded bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<bool, TreeModelColumnOptions> ExpandedColumn { get; private set; }

      /// <summary>
      /// Gets the ChildNodesInitialized bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<bool, TreeModelColumnOptions> ChildNodesInitializedColumn { get; private set; }

      /// <summary>
      /// Gets the Image bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Image, TreeModelColumnOptions> ImageColumn { get; private set; }

      /// <summary>
      /// Gets the TextSize bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Size, TreeModelColumnOptions> TextSizeColumn { get; private set; }

      /// <summary>
      /// Gets the Bounds bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Rectangle, TreeModelColumnOptions> BoundsColumn { get; private set; }

      /// <summary>
      /// Gets the Size bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Size, TreeModelColumnOptions> SizeColumn { get; private set; }

      /// <summary>
      /// Gets the TextRectangle bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Rectangle, TreeModelColumnOptions> TextRectangleColumn { get; private set; }

      /// <summary>
      /// Gets the VisibleIndex bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<VisibleIndex, TreeModelColumnOptions> VisibleIndexColumn { get; private set; }

      /// <summary>
      /// Gets the ClientVisibleIndexMax bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<VisibleIndex, TreeModelColumnOptions> ClientVisibleIndexMaxColumn { get; private set; }

      /// <summary>
      /// Gets the Hidden bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<bool, TreeModelColumnOptions> HiddenColumn { get; private set; }

      /// <summary>
      /// Gets the ClientBounds bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<Rectangle, TreeModelColumnOptions> ClientBoundsColumn { get; private set; }

      /// <summary>
      /// Gets the PrevInclusive bcf column of the NodeTable table.
      /// </summary>
      public BcfColumn<VisibleIndex, TreeModelColumnOptions> PrevInclusiveColumn { get; private set; }

      /// <summary>
      /// Caches each schema column under a typed property; every property stays null until this
      /// runs, so it must be called after the columns exist in Columns.
      /// </summary>
      internal void InitializeSchemaProperties()
      {
         // Each lookup uses the column's name string, so renaming a column in the schema without
         // updating the name here breaks the lookup or the cast.
         NodeObjectColumn = (BcfColumn<object, TreeModelColumnOptions>)this.Columns["NodeObject"];
         TextColumn = (BcfColumn<string, TreeModelColumnOptions>)this.Columns["Text"];
         VisibleColumn = (BcfColumn<bool, TreeModelColumnOptions>)this.Columns["Visible"];
         CanExpandColumn = (BcfColumn<bool, TreeModelColumnOptions>)this.Columns["CanExpand"];
         ExpandedColumn = (BcfColumn<bool, TreeModelColumnOptions>)this.Columns["Expanded"];
         ChildNodesInitializedColumn = (BcfColumn<bool, TreeModelColumnOptions>)this.Columns["ChildNodesInitialized"];
         ImageColumn = (BcfColumn<Image, TreeModelColumnOptions>)this.Columns["Image"];
         TextSizeColumn = (BcfColumn<Size, TreeModelColumnOptions>)this.Columns["TextSize"];
         BoundsColumn = (BcfColumn<Rectangle, TreeModelColumnOptions>)this.Columns["Bounds"];
         SizeColumn = (BcfColumn<Size, TreeModelColumnOptions>)this.Columns["Size"];
         TextRectangleColumn = (BcfColumn<Rectangle, TreeModelColumnOptions>)this.Columns["TextRectangle"];
         // VisibleIndex, ClientVisibleIndexMax and PrevInclusive hold VisibleIndex values, not
         // int, so their casts must use that type.
         VisibleIndexColumn = (BcfColumn<VisibleIndex, TreeModelColumnOptions>)this.Columns["VisibleIndex"];
         ClientVisibleIndexMaxColumn = (BcfColumn<VisibleIndex, TreeModelColumnOptions>)this.Columns["ClientVisibleIndexMax"];
         HiddenColumn = (BcfColumn<bool, TreeModelColumnOptions>)this.Columns["Hidden"];
         ClientBoundsColumn = (BcfColumn<Rectangle, TreeModelColumnOptions>)this.Columns["ClientBounds"];
         PrevInclusiveColumn = (BcfColumn<VisibleIndex, TreeModelColumnOptions>)this.Columns["PrevInclusive"];
      }

      /// <summary>
      /// Only the builder can construct the table; the column properties are not set here but by
      /// InitializeSchemaProperties.
      /// </summary>
      protected internal NodeTable(BcfTableBuilder builder)
            : base(builder)
      { }

      /// <summary>
      /// Factory hook the base table uses to create every row, which keeps all rows of this table
      /// typed as NodeRow.
      /// </summary>
      protected override NodeRow CreateRow(BcfRowBuilder builder) { return new NodeRow(builder); }
   }

   /// <summary>
   /// Empty marker types that fill the option type parameters of the columns, table, rules and
   /// relations of the tree model.
   /// </summary>
   [CLSCompliant(false)]
   public class TreeModelColumnOptions { }

   [CLSCompliant(false)]
   public class TreeModelTableOptions { }

   [CLSCompliant(false)]
   public class TreeModelRuleOptions { }

   [CLSCompliant(false)]
   public class TreeModelRelationOptions { }
}
