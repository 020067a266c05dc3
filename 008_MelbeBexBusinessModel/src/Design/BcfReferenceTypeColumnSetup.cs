using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a column where the <see cref="BcfColumn.Value" /> type is a class.
    /// </summary>
    /// <typeparam name="T">The type of the <see cref="BcfColumn.Value" />.</typeparam>
    /// <typeparam name="TOptions">The type of the <see cref="System.Object" /> specified in <see cref="BcfColumnSetup.Options" />.</typeparam>
    public sealed class BcfReferenceTypeColumnSetup<T, TOptions>: BcfColumnSetup<T, TOptions>
        where T: class {
        /// <summary>
        /// Setting DefaultValue to null means no default, so HasDefaultValue comes out false
        /// through the base check.
        /// </summary>
        internal override BcfColumn CreateColumn(BcfTable table, short columnIndex)
        {
            return new ReferenceTypeColumn<T, TOptions>(table, this, columnIndex);
        }

        /// <summary>
        ///     Returns the type of the <see cref="BcfColumn" /> which is equal to the type of <see cref="BcfColumn.ValueType" />.
        /// </summary>
        public override System.Type DataType => typeof(T);

        /// <summary>
        ///     Returns the <see cref="System.Type" /> of the <see cref="BcfColumn.Value" />.
        /// </summary>
        public override System.Type ValueType => typeof(T);

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a class.
        /// </summary>
        public override bool ValueTypeIsClass => true;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a nullable struct.
        /// </summary>
        public override bool ValueTypeIsNullableStruct => false;

        /// <summary>Returns <c>true</c> if the type of <see cref="BcfColumn" /> is a not nullable struct.
        /// </summary>
        public override bool ValueTypeIsNotNullableStruct => false;

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitReferenceTypeColumnSetup(this);
        }
    }
}
