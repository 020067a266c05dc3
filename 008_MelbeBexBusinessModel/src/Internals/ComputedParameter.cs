namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a BCF parameter whose value is computed.
   /// </summary>
   /// <typeparam name="TValue">The type of the computed value.</typeparam>
   /// <complexity>K3</complexity>
   /// <remarks>
   /// Introduced with BCF 1.5.
   /// </remarks>
   internal abstract class ComputedParameter<TValue> : NonLinkedParameter<TValue>, IBcfParameter<TValue>
   {
      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <strong>ComputedParameter</strong> class.
      /// </summary>
      /// <param name="calculator">The object that provides information for computing the result of the column to which this parameter belongs.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <remarks>
      /// This constructor instance is Transaction functional.
      /// </remarks>
      internal ComputedParameter(BcfCalculator calculator, BcfParameterSetup<TValue> setup) : base(calculator, setup)
      {
      }

      #endregion

      #region Public members

      /// <summary>
      /// This member is only valid for parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>true</strong>.
      /// Accessing it on parameters having <see cref="BcfParameter.CanSetValue"/> = <strong>false</strong> will throw an <see cref="InvalidOperationException"/>.
      /// </summary>
      [ExcludeFromCodeCoverage]
      public override TValue Value
      {
         get
         {
            // A computed parameter never holds an assigned value, so both accessors always throw
            // rather than returning a stale or default value.
            throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
         }
         set
         {
            throw new InvalidOperationException("Method not supported on parameters having CanSetValue = false.");
         }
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
      [CanBeNull]
      public override TValue GetValue(BcfRow calculatingRow)
      {
         // Validation runs first so a null or foreign row fails with the documented exceptions
         // before any derived class computes a value; GetValueUnchecked skips this step.
         this.EnforceValidCalculatingRow(calculatingRow);
         // Derived classes supply the actual computation; this wrapper adds only the precondition
         // check.
         return this.GetValueUnchecked(calculatingRow);
      }

      /// <summary>
      /// When implemented by a parameter derived class, gets the value computed with the parameter access path
      /// from a specific row, without enforcing preconditions.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation requesting a source value.</param>
      /// <returns>The value computed with the parameter access path from <strong>calculatingRow</strong>.</returns>
      public abstract override TValue GetValueUnchecked(BcfRow calculatingRow);

      /// <summary>
      /// This method throws an <see cref="InvalidOperationException"/> because the parameter is not a linked one.
      /// </summary>
      /// <param name="calculatingRow">Not applicable.</param>
      /// <returns>Applicable only for linked BCF parameters.</returns>
      [ExcludeFromCodeCoverage]
      public TValue[] GetValueArray(BcfRow calculatingRow)
      {
         // A computed parameter yields exactly one value per row, so every array and enumerable
         // form always throws.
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
      /// Gets a value indicating whether the parameter is a computed one.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the parameter is a computed one; otherwise, <strong>false</strong>.
      /// </value>
      public override bool IsComputed
      {
         get
         {
            // Always true for this class and every subclass, since the property is not overridden
            // further here.
            return true;
         }
      }

      #endregion
   }
}
