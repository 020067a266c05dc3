/*
 * Computes a boolean that is true only when A is true and B is false; for example, A=true, B=false
 * gives true.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class AAndNotBFunction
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
            return this.A && !this.B;
        }
    }
}
