namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a cell of a <strong>Nullable ValueType</strong>.
   /// </summary>
   /// <typeparam name="T">The <strong>value type</strong> of the column having the cells of this type.</typeparam>
   /// <complexity>K3</complexity>
   /// <remarks>
   /// Introduced with BCF 1.9.
   /// </remarks>
   internal sealed class NullableValueTypeCell<T> : BcfCell<T?> where T : struct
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
      public NullableValueTypeCell(int columnIndex, [NotNull] BcfRow row) : base(columnIndex, row)
      {
      }

      /// <summary>
      /// Indicates whether the cell holds a null value (<b><i>&lt;Nothing&gt;</i></b> for non value types).
      /// </summary>
      /// <returns><strong>true</strong> if the cell holds a null value; otherwise, <strong>false</strong>.</returns>
      public override bool IsValueNull()
      {
         // Nullness is tracked by a flag, not by the field, which keeps its last stored value.
         return this.GetIsNullFlag();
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
         bool isSourceValueNull = this.IsValueNull();
         if (!isSourceValueNull || pragmaticNull)
         {
            // The target is always the non-nullable cell of the same T; any other cell type makes
            // the cast throw.
            NotNullableValueTypeCell<T> actualTargetCell = (NotNullableValueTypeCell<T>)targetCell;
            actualTargetCell.Value = isSourceValueNull ? new T() : this._innerValue;
            return true;
         }

         return false;
      }

      /// <summary>
      /// Gets the internal value of the field.
      /// </summary>
      /// <returns>The internal value of the field.</returns>
      /// <remarks>
      /// This method is used to support <see cref="BcfCell{T}.Value"/>.
      /// </remarks>
      internal override T? GetInnerValue()
      {
         // The field is ignored while the null flag is set, because setting null does not clear
         // it.
         return this.IsValueNull() ? (T?)null : this._innerValue;
      }

      /// <summary>
      /// Sets the internal value of the field.
      /// </summary>
      /// <param name="value">The new inner value.</param>
      /// <remarks>
      /// This method is used to support <see cref="BcfCell{T}.Value"/>.
      /// </remarks>
      internal override void SetInnerValue(T? value)
      {
         if (value.HasValue)
         {
            // The value is stored before the flag is cleared; both steps are needed for the new
            // value to be seen.
            this._innerValue = value.Value;
            this.SetIsNullFlag(false);
            return;
         }
         // Only the flag changes; the old value stays in the field but is never read while null.
         this.SetIsNullFlag(true);
      }

      /// <summary>
      /// Gets the hash code of the value stored in the cell.
      /// </summary>
      /// <returns>The hash code associated with the value stored in the cell.</returns>
      internal override int GetValueHashCode()
      {
         // Returns a large arbitrary constant.
         return this.IsValueNull() ? Util.NullValueHashCode : this._innerValue.GetHashCode();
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
         T sourceValue = ((NotNullableValueTypeCell<T>)sourceCell).Value;
         return this.ValueEquals(sourceValue, comparisonMode, format);
      }
   

      internal override void Accept2(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitNullableTypeCell(this);
      }

      internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitNullableTypeCell(this, arg);
      }
   }
}
