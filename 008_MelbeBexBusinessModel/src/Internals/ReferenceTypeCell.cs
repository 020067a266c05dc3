namespace MelbeBex.BusinessModel.Internals
{
   using System.Diagnostics.CodeAnalysis;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a reference (class) .NET type cell.
   /// </summary>
   /// <typeparam name="T">The <strong>reference</strong> type of the column having the cells of this type.</typeparam>
   /// <remarks>
   /// Introduced with BCF 1.9.
   /// </remarks>
   internal sealed class ReferenceTypeCell<T> : BcfCell<T> where T : class
   {
      /// <summary>
      /// Represents the type specific value (instance is immutable).
      /// </summary>
      private T _innerValue;

      /// <summary>
      /// Initializes a new instance of the <strong>ReferenceTypeCell</strong> class.
      /// </summary>
      /// <param name="columnIndex">The index of the associated <see cref="BcfColumn"/> object.</param>
      /// <param name="row">The row object to which this cell belongs.</param>
      internal ReferenceTypeCell(int columnIndex, [NotNull] BcfRow row) : base(columnIndex, row)
      {
      }

      /// <summary>
      /// Gets the internal value of this cell.
      /// </summary>
      /// <returns>The internal value of the field.</returns>
      internal override T GetInnerValue()
      {
         // A null field is the cell's null state; there is no separate flag.
         return this._innerValue;
      }

      /// <summary>
      /// Sets the internal value of this cell.
      /// </summary>
      /// <param name="value">The new inner value.</param>
      internal override void SetInnerValue(T value)
      {
         this._innerValue = value;
      }

      /// <summary>
      /// Not used by this type of cell.
      /// Throws a <see cref="BcfUnreachableCodeException"/> if called.
      /// </summary>
      [ExcludeFromCodeCoverage]
      internal override bool ValueEqualsCellValueOfSimilarType(BcfCell sourceCell, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull)
      {
         // Reference-type cells never take part in the similar-type comparison, so reaching this
         // always throws.
         throw new BcfUnreachableCodeException();
      }

      /// <summary>
      /// Determines whether the value of this cell is the database <strong>Null</strong> value.
      /// </summary>
      /// <returns><strong>true</strong> if the cell holds a null value; otherwise, <strong>false</strong>.</returns>
      public override bool IsValueNull()
      {
         // The null state is the field itself, unlike the value-type cells, which use a flag.
         return this._innerValue == null;
      }

      /// <summary>
      /// Copies the value of the cell to another cell with the same underlying value type.
      /// </summary>
      /// <param name="targetCell">The target cell to copy value to.</param>
      /// <param name="pragmaticNull">Indicates whether pragmatic null equivalence should be used.</param>
      /// <returns>True if the value could be copied.</returns>
      [ExcludeFromCodeCoverage]
      internal override bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull)
      {
         // Reference-type cells have no nullable or non-nullable counterpart to copy to, so this
         // always throws.
         throw new BcfUnreachableCodeException();
      }

      /// <summary>
      /// Gets the hash code of the value stored in the cell.
      /// </summary>
      /// <returns>The hash code associated with the value stored in the cell.</returns>
      internal override int GetValueHashCode()
      {
         // A helper handles the hash here because the field may be null.
         return Util.GetValueHashCode(this._innerValue);
      }
   

      internal override void Accept2(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitReferenceTypeCell(this);
      }

      internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitReferenceTypeCell(this, arg);
      }
   }
}
