namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Collections.Generic;
   using System.Linq;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// The base class for a linked BCF parameter (in-table or relational)
   /// </summary>
   /// <remarks>
   /// This class is Transaction-functional.
   /// </remarks>
   /// <complexity>K3</complexity>
   internal abstract class LinkedParameter : BcfParameter
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <strong>LinkedParameter</strong> class.
      /// </summary>
      /// <param name="calculator">The object that provides information for computing the result of the column to which this parameter belongs.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <remarks>
      /// This constructor instance is Transaction functional.
      /// </remarks>
      internal LinkedParameter(BcfCalculator calculator, IBcfLinkedParameterSetup setup) : base(calculator, (BcfParameterSetup)setup)
      {
         // The tag flag is stored from the setup before any other flag is set, so a new instance
         // starts with only this bit possibly on.
         this.SetTagCells(setup.TagCells);
      }

      #endregion

      #region Flags

      /// <summary>
      /// Flag for the <strong>TagCells</strong> property.
      /// </summary>
      private const int TagCellsMask = 1;

      /// <summary>
      /// Flag for the <strong>ReturnsArray</strong> property.
      /// </summary>
      private const int ReturnsArrayMask = 1 << 1;

      /// <summary>
      /// Flag for the <strong>HasOptimizerColumn</strong> property.
      /// </summary>
      private const int HasOptimizerColumnMask = 1 << 2;

      /// <summary>
      /// The compound flags representing this instance.
      /// </summary>
      private int _flags;

      #endregion

      #region Public members

      /// <summary>
      /// Gets a value indicating whether the <strong>calculatingRow</strong> passed to the <strong>GetParameterValue</strong>
      /// method will be tagged by this parameter before the delegate is called.
      /// </summary>
      /// <value><strong>true</strong> if the calculation row is tagged; otherwise, <strong>false</strong>.</value>
      /// <remarks>
      /// <para>If this property is <strong>true</strong>, the database engine will issue a tag on the <strong>calculatingRow</strong>. The value of the parameter is associated with
      /// this cell, in case there is a need to <see cref="BcfCell.Invalidate"/>, which may happen via a recalc of any of the referenced source cells.</para>
      /// <para>If this property is <strong>false</strong>, the <strong>calculatingRow</strong> is not tagged. Instead, the value of the parameter is associated with the testing cell
      /// of the custom rule, in case one is specified.</para>
      /// <para>By default, if this property is not set, it is considered <strong>false</strong>.</para>
      /// </remarks>
      public override bool TagCells
      {
         get
         {
            // Defaults to false because the flags start at zero and only the constructor sets this
            // bit.
            return this.GetFlag(TagCellsMask);
         }
      }

      /// <summary>
      /// Sets the value for the <strong>TagCells</strong> flag.
      /// </summary>
      /// <param name="value">The new value.</param>
      internal void SetTagCells(bool value)
      {
         this.SetFlag(value, TagCellsMask);
      }

      /// <summary>
      /// Gets a value indicating whether the <strong>Value</strong> property of this instance is an array.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the <strong>Value</strong> property of this instance is an array; otherwise, <strong>false</strong>.
      /// </value>
      internal bool ReturnsArray
      {
         get
         {
            return this.GetFlag(ReturnsArrayMask);
         }
         set
         {
            this.SetFlag(value, ReturnsArrayMask);
         }
      }

      /// <summary>
      /// Gets a value indicating whether this instance has a target column.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if this instance has a target column; otherwise, <strong>false</strong>.
      /// </value>
      internal bool HasOptimizerColumn
      {
         get
         {
            return this.GetFlag(HasOptimizerColumnMask);
         }
         set
         {
            this.SetFlag(value, HasOptimizerColumnMask);
         }
      }

      /// <summary>
      /// Sets the bit for a specific flag.
      /// </summary>
      /// <param name="value"><strong>true</strong> to set the bit; otherwise, <strong>false</strong>.</param>
      /// <param name="mask">The flag to set.</param>
      private void SetFlag(bool value, int mask)
      {
         if (value)
         {
            // Setting ORs the bit in, and clearing ANDs with its complement, so other flags are
            // never disturbed.
            this._flags |= mask;
         }
         else
         {
            this._flags &= ~mask;
         }
      }

      /// <summary>
      /// Indicates whether a specific flag has been set.
      /// </summary>
      /// <param name="mask">The flag to return.</param>
      /// <returns><strong>true</strong> if the specified flag has been set; otherwise, <strong>false</strong>.</returns>
      private bool GetFlag(int mask)
      {
         // Any nonzero masked result means the bit is on; the masks are single bits, so this is
         // exact.
         return (this._flags & mask) != 0;
      }

      /// <summary>
      /// Gets all cells corresponding to the source of this BCF parameter, for a specific row and using
      /// the access path of the parameter.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation owning <strong>this</strong> parameter.</param>
      /// <returns>All cells corresponding to the source of this BCF parameter.</returns>
      [NotNull]
      internal abstract IEnumerable<BcfCell> GetCells([NotNull] BcfRow calculatingRow);

      /// <summary>
      /// Gets the source column for this instance.
      /// </summary>
      /// <value>
      /// The column that is the source for this instance.
      /// </value>
      internal abstract BcfColumn ColumnInternal
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the name of the column that is the source for this instance.
      /// </summary>
      /// <value>The name of column that is the source for this instance.</value>
      internal abstract string SourceColumnName
      {
         get;
      }

      #endregion

      #region BcfParameter overrides

      /// <summary>
      /// Gets the source column of the calculation rule using this instance.
      /// </summary>
      /// <value>The source column of the calculation rule using this instance.</value>
      public override BcfColumn SourceColumn
      {
         get
         {
            // The public source column is whatever the derived class currently stores, including
            // changes made through the ColumnInternal setter.
            return this.ColumnInternal;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the parameter is linked with at least one source column.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the parameter is linked with at least one source column; otherwise, <strong>false</strong>.
      /// </value>
      public override bool IsLinked
      {
         get
         {
            // Always true for every linked parameter, in-table or relational.
            return true;
         }
      }

      /// <summary>
      /// A parameter through relations to children links many cells, one through parent relations
      /// none or one, one in the calculating row exactly one.
      /// </summary>
      public override BcfParameterLinkKind ParameterLinkKind =>
         this.ReturnsArray ? BcfParameterLinkKind.ManyCells
         : (this.AccessPath?.RelationStepCount ?? 0) > 0 ? BcfParameterLinkKind.NoOrSingleCell : BcfParameterLinkKind.SingleCell;

      public override BcfParameterLinkKind ItemLinkKind => BcfParameterLinkKind.None;

      public override BcfParameterAccessPath ToAccessPath() => this.AccessPath;

      public override IEnumerable<BcfCell> GetSourceCells(BcfRow calculatingRow)
      {
         this.EnforceValidCalculatingRow(calculatingRow);
         return this.GetCells(calculatingRow);
      }

      public override IEnumerable<BcfCell> GetSourceCellsUnchecked(BcfRow calculatingRow) => this.GetCells(calculatingRow);

      public override BcfCell GetSourceCell(BcfRow calculatingRow) => this.GetSourceCells(calculatingRow).SingleOrDefault();

      public override BcfCell GetSourceCellUnchecked(BcfRow calculatingRow) => this.GetCells(calculatingRow).SingleOrDefault();

      public override IEnumerable<BcfRow> GetSourceRows(BcfRow calculatingRow) => this.GetSourceCells(calculatingRow).Select(c => c.OwningRow);

      public override BcfReadOnlyArrayList<BcfRow> GetSourceRowsUnchecked(BcfRow calculatingRow) =>
         BcfReadOnlyArrayList<BcfRow>.Wrap(this.GetCells(calculatingRow).Select(c => c.OwningRow).ToArray());

      public override BcfRow GetSourceRow(BcfRow calculatingRow) => this.GetSourceCell(calculatingRow)?.OwningRow;

      public override BcfRow GetSourceRowUnchecked(BcfRow calculatingRow) => this.GetSourceCellUnchecked(calculatingRow)?.OwningRow;

      public override IEnumerable<BcfCell> GetItemSourceCells(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override IEnumerable<BcfCell> GetItemSourceCellsUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override BcfCell GetItemSourceCell(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override BcfCell GetItemSourceCellUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override IEnumerable<BcfRow> GetItemSourceRows(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override BcfReadOnlyArrayList<BcfRow> GetItemSourceRowsUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override BcfRow GetItemSourceRow(BcfRow tupleSourceRow) => throw NotATupleItem();

      public override BcfRow GetItemSourceRowUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      /// <summary>
      /// Gets whether the source column is calculated, so that its cells must be up to date first.
      /// </summary>
      internal bool SourceColumnIsComputed => this.ColumnInternal?.HasFunction ?? false;

      /// <summary>
      /// Gets whether the dependency visitor has to follow this parameter when it also collects
      /// optimizer cells.
      /// </summary>
      internal bool ShouldHarvest => this.SourceColumnIsComputed || this.HasOptimizerColumn;

      /// <summary>
      /// Adds the calculated source cells of the calculating row to the dependency visitor.
      /// </summary>
      internal void Accept(ParameterDependencyVisitor visitor, BcfRow calculatingRow)
      {
         foreach (var cell in this.GetCells(calculatingRow))
         {
            if (cell.Column.HasFunction)
               visitor.AddValueCell(cell);
         }
      }

      internal static InvalidOperationException NotATupleItem()
      {
         return new InvalidOperationException("This parameter is not an item of a tuple parameter.");
      }

      /// <summary>
      /// Reads the values of the source column in the given source rows.
      /// </summary>
      internal IEnumerable<TValue> GetSourceValues<TValue>(IEnumerable<BcfRow> sourceRows)
      {
         var column = this.ColumnInternal;
         return sourceRows.Select(r => r.Cells.GetUnchecked(column).GetValue<TValue>());
      }

      #endregion
   }
}
