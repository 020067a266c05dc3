using MelbeBex.BusinessModel.Internals;
namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a column where the <see cref="BcfColumn.Value" /> type is a nullable struct.
    /// </summary>
    /// <typeparam name="TNotNullableColumnValue">The type of the <see cref="BcfColumn.Value" />.</typeparam>
    /// <typeparam name="TOptions">The type of the <see cref="System.Object" /> specified in <see cref="BcfColumnSetup.Options" />.</typeparam>
    public sealed class BcfNullableValueTypeColumnSetup<TNotNullableColumnValue, TOptions>: BcfColumnSetup<TNotNullableColumnValue?, TOptions>
        where TNotNullableColumnValue: struct {
        internal override BcfColumn CreateColumn(BcfTable table, short columnIndex)
        {
            return new NullableValueTypeColumn<TNotNullableColumnValue, TOptions>(table, this, columnIndex);
        }

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn" />.
        /// </summary>
        public override System.Type DataType => typeof(TNotNullableColumnValue);

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn.Value" />.
        /// </summary>
        public override System.Type ValueType => typeof(TNotNullableColumnValue?);

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a class.
        /// </summary>
        public override bool ValueTypeIsClass => false;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a nullable struct.
        /// </summary>
        public override bool ValueTypeIsNullableStruct => true;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a not nullable struct.
        /// </summary>
        public override bool ValueTypeIsNotNullableStruct => false;

        /// <summary>Specifies whether a default value is specified.
        /// </summary>
        public override bool HasDefaultValue => DefaultValue.HasValue;

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitNullableTypeColumnSetup(this);
        }
    }
}
