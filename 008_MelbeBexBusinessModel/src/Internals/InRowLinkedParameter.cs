namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Diagnostics.CodeAnalysis;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a BCF parameter that is linked to values in a row existing in a table 
   /// <see cref="Table">related</see> to the <strong>calculator</strong>.
   /// </summary>
   /// <typeparam name="TValue">The type of the single value that can be linked from a value.</typeparam>
   /// <remarks>
   /// <para>This class is Transaction-functional.</para>
   /// <para>Introduced with BCF 1.9.</para>
   /// </remarks>
   /// <complexity>K3</complexity>
   internal sealed class InRowLinkedParameter<TValue> : LinkedParameter, IBcfParameter<TValue>
   {
      /// <summary>
      /// The source of the value of this parameter.
      /// </summary>
      [NotNull]
      private BcfColumn<TValue> _column;

      /// <summary>
      /// Initializes a new instance of the <strong>InRowLinkedParameter</strong> class.
      /// </summary>
      /// <param name="calculator">The object that provides information for computing the result of the column to which this parameter belongs.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <remarks>
      /// This constructor instance is Transaction functional.
      /// </remarks>
      internal InRowLinkedParameter(BcfCalculator calculator, BcfLinkedParameterSetup<TValue> setup) : base(calculator, setup)
      {
         // The source column is looked up in the calculator's own table, because this parameter
         // reads from the calculating row itself rather than following a relation.
         BcfTable table = calculator.Table;
         // The cast fails with InvalidCastException if the named column does not hold TValue; a
         // missing name fails in the column lookup.
         this._column = (BcfColumn<TValue>)table.Columns[setup.ParameterAccessPath.SourceColumnName];
      }

      /// <summary>
      /// When implemented by a parameter derived class, gets the value computed with the parameter access path from a specific row.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation requesting a source value.</param>
      /// <returns>The value computed with the parameter access path from <strong>calculatingRow</strong>.</returns>
      /// <exception cref="ArgumentNullException"><strong>calculatingRow</strong> is <strong>null</strong>.</exception>
      /// <exception cref="ArgumentException">
      /// <para><strong>calculatingRow</strong> does not belong to the data graph that can be referenced by this parameter.</para>
      /// <para>-or-</para>
      /// <para>The parameter is ambiguous. Use <see cref="GetValueArray"/> or <see cref="GetValueEnumerable"/> instead.</para>
      /// <para>-or-</para>
      /// <para>The access path contains a source reference returning several rows. Use <see cref="GetValueArray"/> or <see cref="GetValueEnumerable"/> instead.</para>
      /// <para>-or-</para>
      /// <para>Null value found where several rows were expected. Use <see cref="GetValueArray"/> or <see cref="GetValueEnumerable"/> instead.</para>
      /// </exception>
      /// <exception cref="InvalidOperationException">The parameter has <see cref="IBcfReadOnlyParameter.IsUnavailable"/> = <strong>true</strong>.</exception>
      /// <exception cref="BcfCycleInCalculationException">A cycle was encountered in the values calculated for the source rows addressed by this parameter.</exception>
      public TValue GetValue(BcfRow calculatingRow)
      {
         this.EnforceValidCalculatingRow(calculatingRow);
         // The calculating row is itself the source row, so the column reads the value straight
         // from it.
         return this._column.GetValueUnchecked(calculatingRow);
      }

      /// <summary>
      /// Same as <see cref="GetValue"/>, but without enforcing preconditions.
      /// NOTE: Do not use it unless you are absolutely sure of what you are doing.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation requesting a source value.</param>
      /// <returns>The value computed with the parameter access path from <strong>calculatingRow</strong>.</returns>
      public TValue GetValueUnchecked(BcfRow calculatingRow)
      {
         // No validation: a null or foreign row reaches the column unchecked.
         return this._column.GetValueUnchecked(calculatingRow);
      }

      /// <summary>
      /// This member is only valid for parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>true</strong>.
      /// Accessing it on parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>false</strong> will throw an <see cref="InvalidOperationException"/>.
      /// <para/>Gets or sets a value that is assigned to the parameter to be consumed in later calls
      /// to <see cref="GetValue"/>.
      /// </summary>
      [ExcludeFromCodeCoverage]
      public TValue Value
      {
         get
         {
            // Linked parameters read from a column and cannot be assigned, so both accessors
            // always throw.
            throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
         }
         set
         {
            throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
         }
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not linked with multiple rows.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked parameters with multiple rows.</returns>
      [ExcludeFromCodeCoverage]
      public TValue[] GetValueArray(BcfRow calculatingRow)
      {
         // A same-row link addresses exactly one cell, so the multi-row forms always throw.
         throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not linked with multiple rows.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked parameters with multiple rows.</returns>
      [ExcludeFromCodeCoverage]
      public TValue[] GetValueArrayUnchecked(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not linked with multiple rows.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked parameters with multiple rows.</returns>
      [ExcludeFromCodeCoverage]
      public IEnumerable<TValue> GetValueEnumerable(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not linked with multiple rows.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked parameters with multiple rows.</returns>
      [ExcludeFromCodeCoverage]
      public IEnumerable<TValue> GetValueEnumerableUnchecked(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("Parameter is not linked with multiple rows. Use GetParameterValue(calculatingRow).");
      }

      /// <summary>
      /// Gets all cells corresponding to the source of this BCF parameter, for a specific row and using
      /// the access path of the parameter.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation owning <strong>this</strong> parameter.</param>
      /// <returns>All cells corresponding to the source of this BCF parameter.</returns>
      internal override IEnumerable<BcfCell> GetCells(BcfRow calculatingRow)
      {
         // Always exactly one cell: the source column's cell in the calculating row.
         return new[]
                {
                   calculatingRow.Cells.GetUnchecked(this.ColumnInternal)
                };
      }

      /// <summary>
      /// Gets the source column for this instance.
      /// </summary>
      /// <value>
      /// The column that is the source for this instance.
      /// </value>
      [NotNull]
      internal override BcfColumn ColumnInternal
      {
         get
         {
            return this._column;
         }
         set
         {
            // The cast requires the new column to hold TValue; any other column type throws
            // InvalidCastException.
            this._column = (BcfColumn<TValue>)value;
         }
      }

      /// <summary>
      /// Gets the name of the column that is the source for this instance.
      /// </summary>
      /// <value>The name of column that is the source for this instance.</value>
      internal override string SourceColumnName
      {
         get
         {
            // Read live from the column, so it follows any later change made through
            // ColumnInternal.
            return this._column.Name;
         }
      }

      #region values of source rows and tuple items

      public TValue[] GetValueArray(IEnumerable<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows).ToArray();

      public IEnumerable<TValue> GetValueEnumerable(IEnumerable<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows);

      public TValue[] GetValueArrayUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows).ToArray();

      public IEnumerable<TValue> GetValueEnumerableUnchecked(BcfReadOnlyArrayList<BcfRow> sourceRows) => this.GetSourceValues<TValue>(sourceRows);

      public TValue GetItemValue(BcfRow tupleSourceRow) => throw NotATupleItem();

      public TValue GetItemValueUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      public TValue[] GetItemValueArray(BcfRow tupleSourceRow) => throw NotATupleItem();

      public TValue[] GetItemValueArrayUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      public IEnumerable<TValue> GetItemValueEnumerable(BcfRow tupleSourceRow) => throw NotATupleItem();

      public IEnumerable<TValue> GetItemValueEnumerableUnchecked(BcfRow tupleSourceRow) => throw NotATupleItem();

      internal override object GetValueObject(BcfRow calculatingRow) => this.ReturnsArray ? (object)this.GetValueArray(calculatingRow) : this.GetValue(calculatingRow);

      internal override void Accept(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitParameter(this);
      }

      internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitParameter(this, arg);
      }

      #endregion
   }
}
