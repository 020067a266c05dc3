namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;

   using MelbeBex.BusinessModel.Design;

   /// <summary>
   /// Represents a BCF parameter whose value is not computed but assigned.
   /// </summary>
   /// <typeparam name="TValue">The type of the value of the parameter.</typeparam>
   /// <complexity>K3</complexity>
   /// <remarks>
   /// <para>This class is Transaction-functional.</para>
   /// <para>Introduced with BCF 1.9.</para>
   /// </remarks>
   internal sealed class ValueParameter<TValue> : NonLinkedParameter<TValue>, IBcfParameter<TValue>
   {
      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <strong>ValueParameter</strong> class.
      /// </summary>
      /// <param name="calculator">The object that provides information for computing the result of the column to which this parameter belongs.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <remarks>
      /// This constructor instance is Transaction functional.
      /// </remarks>
      internal ValueParameter(BcfCalculator calculator, BcfValueParameterSetup<TValue> setup) : base(calculator, setup)
      {
         // The initial value comes from the setup; afterwards it is replaced only through the
         // Value setter.
         this.Value = setup.Value;
      }

      #endregion

      #region Public members

      /// <summary>
      /// This member is only valid for parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>true</strong>.
      /// Accessing it on parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>false</strong> will throw an <see cref="InvalidOperationException"/>.
      /// <para/>Gets or sets a value that is assigned to the parameter to be consumed in later calls
      /// to <see cref="GetValue"/>.
      /// </summary>
      public override TValue Value
      {
         get;
         set;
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
      /// <para>The parameter is ambiguous. Use <see cref="IBcfParameter{TValue}.GetValueArray"/> or <see cref="IBcfParameter{TValue}.GetValueEnumerable"/> instead.</para>
      /// <para>-or-</para>
      /// <para>The access path contains a source reference returning several rows. Use <see cref="IBcfParameter{TValue}.GetValueArray"/> or <see cref="IBcfParameter{TValue}.GetValueEnumerable"/> instead.</para>
      /// <para>-or-</para>
      /// <para>Null value found where several rows were expected. Use <see cref="IBcfParameter{TValue}.GetValueArray"/> or <see cref="IBcfParameter{TValue}.GetValueEnumerable"/> instead.</para>
      /// </exception>
      /// <exception cref="InvalidOperationException">The parameter has <see cref="BcfParameter.IsUnavailable"/> = <strong>true</strong>.</exception>
      /// <exception cref="BcfCycleInCalculationException">A cycle was encountered in the values calculated for the source rows addressed by this parameter.</exception>
      public override TValue GetValue(BcfRow calculatingRow)
      {
         // The row is validated even though it is not used to compute the result, so callers get
         // the same preconditions as other parameter kinds.
         this.EnforceValidCalculatingRow(calculatingRow);
         // The result does not depend on the row: every row sees the same assigned value.
         return this.Value;
      }

      /// <summary>
      /// Same as <see cref="GetValue"/>, but without enforcing preconditions.
      /// NOTE: Do not use it unless you are absolutely sure of what you are doing.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation requesting a source value.</param>
      /// <returns>The value computed with the parameter access path from <strong>calculatingRow</strong>.</returns>
      public override TValue GetValueUnchecked(BcfRow calculatingRow)
      {
         // Identical to GetValue minus validation, since the row plays no part in the result.
         return this.Value;
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not a linked one.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked BCF parameters.</returns>
      [ExcludeFromCodeCoverage]
      public TValue[] GetValueArray(BcfRow calculatingRow)
      {
         // An assigned value is a single value, so every array and enumerable form always throws.
         throw new InvalidOperationException("This parameter is not a linked.");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not a linked one.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked BCF parameters.</returns>
      [ExcludeFromCodeCoverage]
      public TValue[] GetValueArrayUnchecked(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("This parameter is not a linked.");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not a linked one.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked BCF parameters.</returns>
      [ExcludeFromCodeCoverage]
      public IEnumerable<TValue> GetValueEnumerable(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("This parameter is not a linked.");
      }

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not a linked one.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked BCF parameters.</returns>
      [ExcludeFromCodeCoverage]
      public IEnumerable<TValue> GetValueEnumerableUnchecked(BcfRow calculatingRow)
      {
         throw new InvalidOperationException("This parameter is not a linked.");
      }

      #endregion

      #region BcfParameter overrides

      /// <summary>
      /// Gets a value indicating whether the parameter can be assigned a value.
      /// </summary>
      /// <value><strong>true</strong> if the parameter can be assigned a value; otherwise, <strong>false</strong>.</value>
      /// <remarks>
      /// <para>Always <strong>true</strong> for variable parameters.</para>
      /// </remarks>
      public override bool CanSetValue
      {
         get
         {
            // This is the only parameter kind shown here that reports true, which is what makes
            // its Value property usable.
            return true;
         }
      }

      #endregion
   }
}
