namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a cell not nullable boolean value.
   /// </summary>
   internal sealed class BcfNotNullableBooleanCell : BcfCell<bool>
   {
      /// <summary>
      /// A boxed representation of <see langword="true"/> value.
      /// </summary>
      /// <remarks>
      /// If used in a cell flagged with nullable, the column will still
      /// incur another memory allocation due to a new <see cref="Nullable{T}"/> object
      /// being created to hold a boolean.
      /// </remarks>
      internal static object BoxedTrue = true;

      /// <summary>
      /// A boxed representation of <see langword="false"/> value.
      /// </summary>
      /// <remarks>
      /// If used in a cell flagged with nullable, the column will still
      /// incur another memory allocation due to a new <see cref="Nullable{T}"/> object
      /// being created to hold a boolean.
      /// </remarks>
      internal static object BoxedFalse = false;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="columnIndex">The index of the column object owing this instance.</param>
      /// <param name="row">The row owing this instance.</param>
      public BcfNotNullableBooleanCell(int columnIndex, [NotNull] BcfRow row)
         : base(columnIndex, row)
      {
      }

      /// <summary>
      /// Indicates whether the cell holds a null value (<b><i>&lt;Nothing&gt;</i></b> for non value types).
      /// </summary>
      /// <returns><strong>true</strong> if the cell holds a null value; otherwise, <strong>false</strong>.</returns>
      public override bool IsValueNull()
      {
         // A non-nullable boolean can never hold null.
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
         // The target is always the nullable boolean cell; any other cell type makes the cast
         // throw.
         BcfNullableBooleanCell actualTargetCell = (BcfNullableBooleanCell)targetCell;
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
      internal override bool GetInnerValue()
      {
         // The value is kept in the cell's boolean flag rather than a separate field, so this cell
         // stores no extra field.
         return this.GetBooleanFlag();
      }

      /// <summary>
      /// Sets the internal value of the field.
      /// </summary>
      /// <param name="value">The new inner value.</param>
      internal override void SetInnerValue(bool value)
      {
         this.SetBooleanFlag(value);
      }

      /// <summary>
      /// Gets the hash code of the value stored in the cell.
      /// </summary>
      /// <returns>The hash code associated with the value stored in the cell.</returns>
      internal override int GetValueHashCode()
      {
         // Same result as hashing a bool: true and false give distinct hash codes.
         return this.GetInnerValue().GetHashCode();
      }

      /// <summary>
      /// Gets this value of this cell as an object.
      /// </summary>
      /// <returns>The value of the cell.</returns>
      /// <remarks>
      /// At run time, methods or operators of BCF are able to accept/return object variables
      /// which have any type as large as the column value variations can.
      /// </remarks>
      public override object GetValueObject()
      {
         // Returns one of the two shared boxes, so no allocation happens per call.
         return this.GetInnerValue() ? BoxedTrue : BoxedFalse;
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
         bool? sourceValue = ((BcfNullableBooleanCell)sourceCell).Value;

         if (sourceValue == null)
         {
            if (pragmaticNull)
            {
               sourceValue = false;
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
