/*
 * Computes a boolean that is true only when A and B both hold and C does not; for example, A=true,
 * B=true, C=true gives false.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class AAndBAndNotCFunction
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

        [BcfMandatory]
        public bool C
        {
            get;
            set;
        }

        public override bool Compute()
        {
            return this.A && this.B && !this.C;
        }
    }
}
