using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Design
{
    /// <summary>
    ///     Represents a column where the <see cref="BcfColumn.Value" /> type is a struct and is not nullable.
    /// </summary>
    /// <typeparam name="T">The type of the <see cref="BcfColumn.Value" />.</typeparam>
    /// <typeparam name="TOptions">The type of the <see cref="System.Object" /> specified in <see cref="BcfColumnSetup.Options" />.</typeparam>
    public sealed class BcfNotNullableValueTypeColumnSetup<T, TOptions>: BcfColumnSetup<T, TOptions>
        where T: struct
    {
        /// <summary>
        /// Column indexes are short, so a table can hold at most short.MaxValue columns per index.
        /// </summary>
        internal override BcfColumn CreateColumn(BcfTable table, short columnIndex)
        {
            return new NotNullableValueTypeColumn<T, TOptions>(table, this, columnIndex);
        }

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn" /> which is equal to the <see cref="BcfColumn.ValueType" />.
        /// </summary>
        public override System.Type DataType => typeof(T);

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn.Value" />.
        /// </summary>
        public override System.Type ValueType => typeof(T);

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a class.
        /// </summary>
        public override bool ValueTypeIsClass => false;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a nullable struct.
        /// </summary>
        public override bool ValueTypeIsNullableStruct => false;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a not nullable struct.
        /// </summary>
        public override bool ValueTypeIsNotNullableStruct => true;

        /// <summary>Specifies whether a default value is specified.
        /// </summary>
        public override bool HasDefaultValue => true;

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitNotNullableTypeColumnSetup(this);
        }
    }
}
