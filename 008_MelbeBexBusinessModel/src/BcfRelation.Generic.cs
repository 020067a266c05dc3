/*
 * Adds a strongly typed Options value to BcfRelation and routes visitors to the VisitRelation
 * overloads.
 */
namespace MelbeBex.BusinessModel {
    public class BcfRelation<TOptions> : BcfRelation {
        internal BcfRelation(
            BcfDataSet dataSet,
            [JetBrains.Annotations.NotNull] Design.BcfRelationSetup<TOptions> relationSetup,
            short index,
            Internals.RelationRegister relationRegister) : base(dataSet, relationSetup, index, relationRegister) {
            // Options are copied from the setup when the relation is first built from a
            // BcfRelationSetup.
            Options = relationSetup.Options;
        }
        internal BcfRelation(BcfDataSet dataSet, [JetBrains.Annotations.NotNull] BcfRelation originalRelation) : base(dataSet, originalRelation) { }
        [JetBrains.Annotations.CanBeNull]
        public TOptions Options { get; set; }

        public override object GetOptions() => Options;
        /// <summary>
        /// Casts the untyped value to TOptions, so an object of another type throws
        /// InvalidCastException.
        /// </summary>
        public override void SetOptions(object options) => Options = (TOptions)options;

        internal override void Accept(BcfDataSetVisitorBase visitor)
        {
            // Double dispatch lets the visitor pick its overload from this concrete relation type.
            visitor.VisitRelation(this);
        }

        internal override TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
        {
            return visitor.VisitRelation(this, arg);
        }
    }
}
