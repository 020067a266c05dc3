namespace MelbeBex.BusinessModel.Internals
{
   using System;
   using System.Diagnostics.CodeAnalysis;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a cell of a <strong>Boolean</strong> type.
   /// </summary>
   internal sealed class BcfNullableBooleanCell : BcfCell<bool?>
   {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="columnIndex">The index of the column object owing this instance.</param>
      /// <param name="row">The row owing this instance.</param>
      public BcfNullableBooleanCell(int columnIndex, [NotNull] BcfRow row)
         : base(columnIndex, row)
      {
      }

      /// <summary>
      /// Indicates whether the cell holds a null value (<b><i>&lt;Nothing&gt;</i></b> for non value types).
      /// </summary>
      /// <returns><strong>true</strong> if the cell holds a null value; otherwise, <strong>false</strong>.</returns>
      public override bool IsValueNull()
      {
         // Nullness is tracked by a flag, separate from the boolean flag holding the value.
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
      [ExcludeFromCodeCoverage]
      internal override bool CopyToCellOfSimilarTypeTransactional(BcfCell targetCell, bool pragmaticNull)
      {
         bool isSourceValueNull = this.IsValueNull();
         if (!isSourceValueNull || pragmaticNull)
         {
            BcfNotNullableBooleanCell actualTargetCell = (BcfNotNullableBooleanCell)targetCell;
            actualTargetCell.Value = !isSourceValueNull && this.GetBooleanFlag();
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
      internal override bool? GetInnerValue()
      {
         // The boolean flag is ignored while the null flag is set, because setting null does not
         // clear it.
         return this.IsValueNull() ? (bool?)null : this.GetBooleanFlag();
      }

      /// <summary>
      /// Sets the internal value of the field.
      /// </summary>
      /// <param name="value">The new inner value.</param>
      internal override void SetInnerValue(bool? value)
      {
         if (value.HasValue)
         {
            // The value flag is set before the null flag is cleared; both steps are needed for the
            // value to be seen.
            this.SetBooleanFlag(value.Value);
            this.SetIsNullFlag(false);
            return;
         }
         // Only the null flag changes; the boolean flag keeps its old state but is never read
         // while null.
         this.SetIsNullFlag(true);
      }

      /// <summary>
      /// Gets the hash code of the value stored in the cell.
      /// </summary>
      /// <returns>The hash code associated with the value stored in the cell.</returns>
      internal override int GetValueHashCode()
      {
         // Returns a large arbitrary constant if it's null, and an actual value if not.
         return this.IsValueNull() ? Util.NullValueHashCode : this.GetInnerValue().GetHashCode();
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
         if (this.IsValueNull())
         {
            return null;
         }

         // Reuses the shared boxes of the non-nullable cell, so no boolean value allocates on
         // boxing.
         return this.GetBooleanFlag() ? BcfNotNullableBooleanCell.BoxedTrue : BcfNotNullableBooleanCell.BoxedFalse;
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
         bool sourceValue = ((BcfNotNullableBooleanCell)sourceCell).Value;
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
