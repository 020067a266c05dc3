/*
 * Computes the logical AND of two mandatory boolean inputs; for example, A=true with B=false gives
 * false.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class AndFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public bool A
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool B
        {
            get;
            set;
        }

        public override bool Compute()
        {
            return this.A && this.B;
        }
    }
}
