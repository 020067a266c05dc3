/*
 * Column type for nullable struct values. allowNull comes from the setup, CreateCell chooses the
 * bool-specific nullable cell when T is bool, and a not-null check rejects null when nulls are
 * disallowed. DataType reports T and ValueType reports T?, e.g. int and int? for an int column.
 */
using System;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfNullableValueTypeColumn<T, TOptions>
        : BcfColumn<T?, TOptions>
        where T : struct
    {
        #region Constructors

        internal BcfNullableValueTypeColumn(BcfTable table, BcfNullableValueTypeColumnSetup<T, TOptions> setup, short index)
            : base(table, setup, index, setup.AllowNull, setup.Options)
        {
        }

        #endregion

        #region Methods

	    internal override BcfCell CreateCell(BcfRow row)
	    {
		    if (typeof(T) == typeof(bool) )
			    return new BcfNullableBooleanCell(Index, row);

	        return new BcfNullableValueTypeCell<T>(Index, row);
	    }


        internal override void EnforceNotNullConstraint(T? value, BcfCell<T?> cell)
        {
            // Throws BcfValueConstraintException, naming the table, column and row id, only when
            // AllowNull is false and the value is null.
            if (AllowNull == false && value == null)
                throw new BcfValueConstraintException(
                    Sr.ExMsgValueConstraintViolated(cell.Column, "Not Null"), Table.Name, Name,
                    (int)cell.OwningRow.RowIdInternal);
        }

        #endregion

        #region Properties

        public override bool ValueTypeIsClass => false;
        public override bool ValueTypeIsNullableStruct => true;
        public override bool ValueTypeIsNotNullableStruct => false;

        /// <summary>
        /// Gets the <see cref="Type"/> of the current instance.
        /// </summary>
        /// <value>Type of T</value>
        public override Type DataType => typeof(T);

        /// <summary>
        /// Gets the <see cref="Type"/> of the current instance.
        /// </summary>
        /// <value>Type of T?</value>
        public override Type ValueType => typeof(T?);

        /// <summary>
        /// Only a non-null DefaultValue counts as a default.
        /// </summary>
        public override bool HasDefaultValue => DefaultValue != null;

        #endregion
    }
}
