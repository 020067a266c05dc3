/*
 * Inverts its single mandatory boolean input, so A=true gives false and A=false gives true.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class NotFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public bool A
        {
            get;
            set;
        }

        public override bool Compute()
        {
            return !this.A;
        }
    }
}
