namespace MelbeBex.BusinessModel.Internals
{
   using System;

   using MelbeBex.BusinessModel.Design;

   using JetBrains.Annotations;

   /// <summary>
   /// Represents a Column that can hold Not Nullable Value Type values.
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
   internal sealed class NotNullableValueTypeColumn<T, TOptions> : BcfColumn<T, TOptions> where T : struct
   {
      /// <summary>
      /// Initializes a new instance of the <strong>NotNullableValueTypeColumn</strong> class.
      /// </summary>
      /// <param name="table">The table this column belongs to.</param>
      /// <param name="setup">The strongly-typed setup object containing all optional and required set up parameters.</param>
      /// <param name="index">The zero-based index of the column.</param>
      internal NotNullableValueTypeColumn(BcfTable table, BcfNotNullableValueTypeColumnSetup<T, TOptions> setup,
         short index) : base(table, setup, index, false, setup.Options)
      {
      }

      /// <summary>
      /// Creates a new instance of a cell for this column.
      /// </summary>
      /// <param name="row">The row owing the cell.</param>
      /// <returns>The newly created cell.</returns>
      internal override BcfCell CreateCell(BcfRow row)
      {
         // Booleans get a dedicated cell that keeps the value in a flag rather than a T field;
         // every other value type uses the generic cell.
         if (typeof(T) == typeof(bool))
         {
            return new BcfNotNullableBooleanCell(this.Index, row);
         }

         return new NotNullableValueTypeCell<T>(this.Index, row);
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
            // DataType and ValueType are the same here; they differ only for nullable columns.
            return typeof(T);
         }
      }

      /// <summary>
      /// Enforces the not null constraint of autonumber columns.
      /// </summary>
      /// <param name="value">The value that should be tested for null.</param>
      /// <param name="cell">The cell that should be passed to the exception if the constraint is violated.</param>
      internal override void EnforceNotNullConstraint(T value, BcfCell<T> cell)
      {
         // A not nullable value can never violate the constraint.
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
            return false;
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
            return true;
         }
      }

      /// <summary>
      /// Tries to convert the specified <strong>object</strong> to type that can be held by a cell in this column.
      /// </summary>
      /// <param name="value">A value to convert.</param>
      /// <param name="convertedValue">The value holder that may have been converted.</param>
      /// <returns><strong>true</strong> if <strong>value</strong> was converted to the type held by a cell in this column; otherwise, <strong>false</strong>.</returns>
      internal override bool ConvertValue(object value, out T convertedValue)
      {
         if (this.HasConverter)
         {
            // A configured converter takes full precedence, so the type test below is skipped even
            // if the value already is a T.
            return this.Converter(this, value, out convertedValue);
         }
         // A null value is never T here, so null falls through and fails.
         if (value is T)
         {
            convertedValue = (T)value;
            return true;
         }
         // Failure leaves default(T) in the out value, which callers must not treat as a converted
         // result.
         convertedValue = default(T);
         return false;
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
            // Always true because default(T) is always available for a value type.
            return true;
         }
      }

      /// <summary>
      /// Concrete constructor for type specific NotNullableValueTypeColumn.
      /// </summary>
      /// <param name="table">A table instance that will own this column.</param>
      /// <param name="original">An original column to base this column from.</param>
      /// <param name="index">The index.</param>
      /// <remarks>
      /// Used to temporarily construct a different type of column without permanently
      /// associating a type with a column.
      /// </remarks>
      internal NotNullableValueTypeColumn(BcfTable table, BcfColumn<T> original, short index) : base(table, original, index)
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
         return new NotNullableValueTypeColumn<T, object>(table, this, index);
      }

      internal override void Accept2(BcfDataSetVisitorBase visitor)
      {
         visitor.VisitNotNullableTypeColumn(this);
      }

      internal override TResult Accept2<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
      {
         return visitor.VisitNotNullableTypeColumn(this, arg);
      }
   }
}
