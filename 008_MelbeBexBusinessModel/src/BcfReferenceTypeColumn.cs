/*
 * Column type for reference values. allowNull comes from the setup, and every cell is a
 * reference-type cell. Objects are converted by a custom converter or by a plain type test, and a
 * not-null check rejects null when nulls are disallowed.
 */
using System;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfReferenceTypeColumn<T, TOptions>
        : BcfColumn<T, TOptions>
        where T : class
    {
        #region Constructors

        internal BcfReferenceTypeColumn(BcfTable table, BcfReferenceTypeColumnSetup<T, TOptions> setup, short index)
            : base(table, setup, index, setup.AllowNull, setup.Options)
        {
        }

        #endregion

        #region Methods

	    internal override BcfCell CreateCell(BcfRow row)
	    {
	        return new BcfReferenceTypeCell<T>(Index, row);
	    }


        /// <summary>
        /// Gets the <see cref="Type"/> of the current instance.
        /// </summary>
        /// <value>Type of T</value>
        public override Type DataType => typeof(T);

        /// <summary>
        /// Gets the <see cref="Type"/> of the current instance.
        /// </summary>
        /// <value>Type of T</value>
        public override Type ValueType => typeof(T);

        internal override bool ConvertValue(object value, out T convertedValue)
        {
            if (Converter != null)
                return Converter(this, value, out convertedValue);

            // Without a converter, 'as' gives null for a value of the wrong type, so success means
            // the input was null or already a T. Example for a string column: "x" succeeds, null
            // succeeds as null, and 42 fails with null.
            convertedValue = value as T;
            return value == null || convertedValue != null;
        }

        internal override void EnforceNotNullConstraint(T value, BcfCell<T> cell)
        {
            if (AllowNull == false && value == null)
                throw new BcfValueConstraintException(Sr.ExMsgValueConstraintViolated(cell.Column, "Not Null"), Table.Name, Name, (int)cell.OwningRow.RowIdInternal);
        }


	    /// <summary>
	    /// Only a non-null DefaultValue counts as a default.
	    /// </summary>
	    public override bool HasDefaultValue => DefaultValue != null;

		#endregion

		#region Properties

		public override bool ValueTypeIsClass => true;
        public override bool ValueTypeIsNullableStruct => false;
        public override bool ValueTypeIsNotNullableStruct => false;
        #endregion
    }
}
