/*
 * Fixes the generic fault view collection to plain BcfFaultView items, handing the filter to the
 * base constructor and then applying the optional sort.
 */
using MelbeBex.BusinessModel;
using JetBrains.Annotations;
namespace MelbeBex.ViewModel.Forms
{
    public class BcfFaultViewCollection : BcfFaultViewCollection<BcfFaultView>
    {
        public BcfFaultViewCollection([NotNull] BcfViewManager viewManager, [CanBeNull] System.Predicate<BcfFault> filter = null, [CanBeNull] System.Comparison<BcfFaultView> sort = null) : base(viewManager, filter)
        {
            SetSort(sort);
        }

        /// <summary>
        /// Supplies the item factory: each fault is wrapped in a new BcfFaultView.
        /// </summary>
        public override BcfFaultView CreateFaultView(BcfFault fault)
        {
            return new BcfFaultView(fault);
        }
    }
}
