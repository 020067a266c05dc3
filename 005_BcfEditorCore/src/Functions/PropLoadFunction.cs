/*
 * True only when EntityLoad and LoadMan are both true; for example, EntityLoad true with LoadMan
 * false yields false.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    public class PropLoadFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public bool EntityLoad
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool LoadMan
        {
            get;
            set;
        }

        public override bool Compute()
        {
            if (this.EntityLoad && this.LoadMan)
            {
                return true;
            }

            return false;
        }
    }
}
