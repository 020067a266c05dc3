namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a Column that can hold Nullable Value Type values.
   /// </summary>
   /// <typeparam name="T">The type of the .NET type held in the column.</typeparam>
   /// <typeparam name="TOptions">
   /// Strongly-typed setup object containing all optional setup parameters
   /// returned by the <see cref="BcfColumnSetup{T}.Options"/> property.
   /// </typeparam>
   /// <remarks>
   /// This class is thread-safe.
   /// </remarks>
   /// <complexity>K4</complexity>
   internal sealed class NullableValueTypeColumn<T, TOptions> : BcfColumn<T?, TOptions> where T : struct
   {
      /// <summary>
      /// Initializes a new instance of the <strong>NullableValueTypeColumn</strong> class.
      /// </summary>
      /// <param name="table">The table this column belongs to.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <param name="index">The zero-based index of the column.</param>
      internal NullableValueTypeColumn(BcfTable table, BcfNullableValueTypeColumnSetup<T, TOptions> setup,
         short index) : base(table, setup, index, setup.AllowNull, setup.Options)
      {
      }

      /// <summary>
      /// Creates a new instance of a cell for this column.
      /// </summary>
      /// <param name="row">The row owing the cell.</param>
      /// <returns>The newly created cell.</returns>
      internal override BcfCell CreateCell(BcfRow row)
      {
         // Booleans get a dedicated cell that keeps the value in flags; every other value type
         // uses the generic nullable cell.
         if (typeof(T) == typeof(bool))
         {
            return new BcfNullableBooleanCell(this.Index, row);
         }

         return new NullableValueTypeCell<T>(this.Index, row);
      }

      /// <summary>
      /// Gets the type of the value expected to be stored in this column.
      /// </summary>
      /// <value>The type of the value expected to be stored in this column.</value>
      public override Type DataType
      {
         get
         {
            return typeof(T);
         }
      }

      /// <summary>
      /// Gets the type of the value accepted by this column.
      /// For <strong>Nullable Value Types</strong> <see cref="ValueTypeIsNullableStruct"/>
      /// is <strong>true</strong>.
      /// </summary>
      /// <value>The type of the value accepted by this column.</value>
      public override Type ValueType
      {
         get
         {
            // Cells accept T?, while DataType reports the plain T.
            return typeof(T?);
         }
      }

      /// <summary>
      /// Gets a value indicating whether the type of the underlying storage
      /// in this column is a reference type (e.g. a class).
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the type of the underlying storage
      /// in this column is a reference type (e.g. a class); otherwise, <strong>false</strong>.
      /// </value>
      public override bool ValueTypeIsClass
      {
         get
         {
            return false;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the underlying storage
      /// in this column is an instance of the <strong>Nullable</strong>&lt;<strong>T</strong>&gt;
      /// structure.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the underlying storage
      /// in this column is an instance of the <strong>Nullable</strong>&lt;<strong>T</strong>&gt; structure;
      /// otherwise, <strong>false</strong>.
      /// </value>
      public override bool ValueTypeIsNullableStruct
      {
         get
         {
            return true;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the underlying storage
      /// in this column is an instance of a structure that cannot be assigned
      /// a <strong>Null</strong> value.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if the underlying storage
      /// in this column is an instance of a structure that cannot be assigned
      /// a <strong>Null</strong> value; otherwise, <strong>false</strong>.
      /// </value>
      public override bool ValueTypeIsNotNullableStruct
      {
         get
         {
            return false;
         }
      }

      /// <summary>
      /// Enforces the not null constraint of autonumber columns.
      /// </summary>
      /// <param name="value">The value that should be tested for null.</param>
      /// <param name="cell">The cell that should be passed to the exception if the constraint is violated.</param>
      internal override void EnforceNotNullConstraint(T? value, BcfCell<T?> cell)
      {
         // Null is rejected only when the column was set up without AllowNull.
         if (!this.AllowNull && !value.HasValue)
         {
            // The exception carries the table, column and row id so the failing cell can be
            // located.
            throw new BcfValueConstraintException(Sr.ExMsgValueConstraintViolated(cell.Column, "Not Null"),
               this.Table.Name, this.Name, (int)cell.OwningRow.RowIdInternal);
         }
      }

      /// <summary>
      /// Gets a value indicating whether this instance has default value.
      /// </summary>
      /// <value>
      /// <strong>true</strong> if this instance has default value; otherwise, <strong>false</strong>.
      /// </value>
      public override bool HasDefaultValue
      {
         get
         {
            // A null default means none was configured, unlike the non-nullable column, which
            // always has default(T).
            return this.DefaultValue != null;
         }
      }

      /// <summary>
      /// Tries to convert the specified <strong>object</strong> to type that can be held by a cell in this column.
      /// </summary>
      /// <param name="value">A value to convert.</param>
      /// <param name="convertedValue">The value holder that may have been converted.</param>
      /// <returns><strong>true</strong> if <strong>value</strong> was converted to the type held by a cell in this column; otherwise, <strong>false</strong>.</returns>
      internal override bool ConvertValue(object value, out T? convertedValue)
      {
         if (this.HasConverter)
         {
            return this.Converter(this, value, out convertedValue);
         }
         // Unlike the non-nullable column, null is a valid value here.
         if (value == null || value is T)
         {
            convertedValue = (T?)value;
            return true;
         }
         convertedValue = null;
         return false;
      }

      /// <summary>
      /// Concrete constructor for type specific NullableValueTypeColumn.
      /// </summary>
      /// <param name="table">A table instance that will own this column.</param>
      /// <param name="original">An original column to base this column from.</param>
      /// <param name="index">The index.</param>
      /// <remarks>
      /// Used to temporarily construct a different type of column without permanently
      /// associating a type with a column.
      /// </remarks>
      internal NullableValueTypeColumn(BcfTable table, BcfColumn<T?> original, short index) : base(table, original, index)
      {
      }

      /// <summary>
      /// Creates a temporary column to facilitate the calculation of expression
      /// computation in some contexts.
      /// </summary>
      /// <param name="table">A table instance that will own the temporary column.</param>
      /// <param name="index">The index.</param>
      /// <returns>
      /// The temporary column.
      /// </returns>
      internal override BcfColumn CreateTempColumn(BcfTable table, short index)
      {
         // The temporary column reuses this column's setup but uses object options, so it never
         // depends on TOptions.
         return new NullableValueTypeColumn<T, object>(table, this, index);
      }

      internal override void Accept2(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitNullableTypeColumn(this);
      }

      internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitNullableTypeColumn(this, arg);
      }
   }
}
