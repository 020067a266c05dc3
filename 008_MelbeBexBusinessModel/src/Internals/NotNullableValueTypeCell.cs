namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a cell of a <strong>Not Nullable ValueType</strong>.
   /// </summary>
   /// <typeparam name="T">The <strong>value type</strong> of the column having the cells of this type.</typeparam>
   /// <complexity>K3</complexity>
   /// <remarks>
   /// Introduced with BCF 1.9.
   /// </remarks>
   internal sealed class NotNullableValueTypeCell<T> : BcfCell<T> where T : struct
   {
      /// <summary>
      /// The underlying value.
      /// </summary>
      private T _innerValue;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="columnIndex">The index of the column object owing this instance.</param>
      /// <param name="row">The row owing this instance.</param>
      public NotNullableValueTypeCell(int columnIndex, [NotNull] BcfRow row) : base(columnIndex, row)
      {
      }

      /// <summary>
      /// Indicates whether the cell holds a null value (<b><i>&lt;Nothing&gt;</i></b> for non value types).
      /// </summary>
      /// <returns><strong>true</strong> if the cell holds a null value; otherwise, <strong>false</strong>.</returns>
      public override bool IsValueNull()
      {
         // A value type without a Nullable wrapper can never hold null.
         return false;
      }

      /// <summary>
      /// Copies the value of the cell to another cell with the same underlying value type.
      /// </summary>
      /// <param name="targetCell">The target cell to copy value to.</param>
      /// <param name="pragmaticNull">
      /// If true, allows a <strong>null</strong> source value to be converted
      /// to the default value of this value type.
      /// </param>
      /// <returns>True if the value could be copied.</returns>
      internal override bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull)
      {
         // The target is always the nullable variant of the same T; any other cell type makes the
         // cast throw.
         NullableValueTypeCell<T> actualTargetCell = (NullableValueTypeCell<T>)targetCell;
         actualTargetCell.Value = this.Value;
         return true;
      }

      /// <summary>
      /// Gets the internal value of the field.
      /// </summary>
      /// <returns>The internal value of the field.</returns>
      /// <remarks>
      /// This method is used to support <see cref="BcfCell{T}.Value"/>.
      /// </remarks>
      internal override T GetInnerValue()
      {
         return this._innerValue;
      }

      /// <summary>
      /// Sets the internal value of the field.
      /// </summary>
      /// <param name="value">The new inner value.</param>
      /// <remarks>
      /// This method is used to support <see cref="BcfCell{T}.Value"/>.
      /// </remarks>
      internal override void SetInnerValue(T value)
      {
         this._innerValue = value;
      }

      /// <summary>
      /// Gets the hash code of the value stored in the cell.
      /// </summary>
      /// <returns>The hash code associated with the value stored in the cell.</returns>
      internal override int GetValueHashCode()
      {
         // Hashes the stored value directly, since there is no null state to distinguish.
         return this._innerValue.GetHashCode();
      }

      /// <summary>
      /// Determines whether the value of this cell is equivalent to the value of another cell of this value type.
      /// </summary>
      /// <param name="sourceCell">The source cell of the same type.</param>
      /// <param name="comparisonMode">The mode of comparing the values of the cells.</param>
      /// <param name="format">Indicates whether the string representation is value independent.</param>
      /// <param name="pragmaticNull">Indicates whether to use pragmatic null comparison.</param>
      /// <returns>True if the values in the cells are considered equivalent; otherwise, false.</returns>
      /// <remarks>
      /// In nullable types when the validity of the value is False, the value can be Nothing.
      /// <para/>Null equivalence is pragmatic.
      /// </remarks>
      internal override bool ValueEqualsCellValueOfSimilarType(BcfCell sourceCell, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull)
      {
         // The two cells have the same underlying type so it's acceptable to type cast.
         T? sourceValue = ((NullableValueTypeCell<T>)sourceCell).Value;

         // The source is the nullable counterpart, so its value may be null even though this cell
         // cannot be.
         if (sourceValue == null)
         {
            if (pragmaticNull)
            {
               sourceValue = default(T);
            }
            else
            {
               return false;
            }
         }

         return this.ValueEquals(sourceValue.Value, comparisonMode, format);
      }
   

      internal override void Accept2(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitNotNullableTypeCell(this);
      }

      internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitNotNullableTypeCell(this, arg);
      }
   }
}
