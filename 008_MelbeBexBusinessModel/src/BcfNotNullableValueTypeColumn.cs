/*
 * Column type for non-nullable struct values. It passes allowNull false to the base, creates the
 * bool-specific cell when T is bool and the generic struct cell otherwise, and converts incoming
 * objects to T.
 */
using System;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfNotNullableValueTypeColumn<T, TOptions>
        : BcfColumn<T, TOptions>
        where T : struct
    {
        #region Constructors

        internal BcfNotNullableValueTypeColumn(BcfTable table, BcfNotNullableValueTypeColumnSetup<T, TOptions> setup, short index)
            : base(table, setup, index, false, setup.Options)
        {
        }

        #endregion

        #region Methods
	    internal override BcfCell CreateCell(BcfRow row)
	    {
		    if (typeof(T) == typeof(bool))
			    return new BcfNotNullableBooleanCell(Index, row);

	        return new BcfNotNullableValueTypeCell<T>(Index, row);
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

        /// <summary>
        /// There is nothing to enforce, since a T value can never be null.
        /// </summary>
        internal override void EnforceNotNullConstraint(T value, BcfCell<T> cell)
        {
        }

	    internal override bool ConvertValue(object value, out T convertedValue)
	    {
		    if (Converter != null)
			    return Converter(this, value, out convertedValue);

		    // Without a converter, only a boxed T is accepted, null converts to default(T) and
		    // succeeds, and anything else fails. Example for an int column: 5 gives 5 and true,
		    // null gives 0 and true, 5L gives 0 and false.
		    if (value is T typedValue)
		    {
			    convertedValue = typedValue;
			    return true;
		    }

		    convertedValue = default(T);
		    return value == null;
	    }

	    public override bool HasDefaultValue => true;

		#endregion

		#region Properties

		public override bool ValueTypeIsClass => false;
        public override bool ValueTypeIsNullableStruct => false;
        public override bool ValueTypeIsNotNullableStruct => true;

    #endregion
	}
}
