/*
 * Table setup with typed options; the base's untyped Options property reads and writes through
 * these overrides, which cast on write.
 */
namespace MelbeBex.BusinessModel.Design
{
    public class BcfTableSetup<TOptions> : BcfTableSetup
    {
        public TOptions Options { get; set; }

        internal override object GetOptions() => Options;

        internal override void SetOptions(object options) => Options = (TOptions)options;

        internal override void Accept(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitTableSetup(this);
        }
    }
}
