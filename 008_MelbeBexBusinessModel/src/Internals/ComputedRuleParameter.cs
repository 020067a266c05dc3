namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a BCF rule parameter whose value is computed.
   /// </summary>
   /// <typeparam name="TValue">The type of the computed value.</typeparam>
   /// <complexity>K3</complexity>
   /// <remarks>
   /// Introduced with BCF 2.0.
   /// </remarks>
   internal sealed class ComputedRuleParameter<TValue> : ComputedParameter<TValue>
   {
      #region Internal fields

      /// <summary>
      /// The delegate that provides the value for this parameter.
      /// </summary>
      [NotNull]
      private readonly Func<BcfRule, BcfRow, TValue> _getValueFunc;

      #endregion

      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <strong>ComputedRuleParameter</strong> class.
      /// </summary>
      /// <param name="rule">The object that provides information for computing the result of the column to which this parameter belongs.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <remarks>
      /// This constructor instance is Transaction functional.
      /// </remarks>
      internal ComputedRuleParameter(BcfRule rule, BcfComputedRuleParameterSetup<TValue> setup) : base(rule, setup)
      {
         // The delegate is captured once at construction; later changes to the setup object do not
         // affect this parameter.
         this._getValueFunc = setup.GetValueFunc;
      }

      #endregion

      #region ComputedParameter<TValue> overrides

      /// <summary>
      /// When implemented by a parameter derived class, gets the value computed with the parameter access path from a specific row.
      /// </summary>
      /// <param name="calculatingRow">The row of the calculation requesting a source value.</param>
      /// <returns>The value computed with the parameter access path from <strong>calculatingRow</strong>.</returns>
      public override TValue GetValueUnchecked(BcfRow calculatingRow)
      {
         // The owning rule is passed along with the row so one delegate can serve several rules;
         // no row validation happens here, GetValue in the base class does that.
         return this._getValueFunc(this.Rule, calculatingRow);
      }

      #endregion
   }
}
