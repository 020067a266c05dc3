/*
 * True only when CreateObject is set and either CreateProperty or ManagePropertyMan is set; with
 * CreateObject false, the result is always false.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Functions
{
    internal sealed class ManagePropertyFunction
        : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public bool CreateProperty
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool ManagePropertyMan
        {
            get;
            set;
        }

        [BcfMandatory]
        public bool CreateObject
        {
            get;
            set;
        }

        public override bool Compute()
        {
            return this.CreateObject && (this.CreateProperty || this.ManagePropertyMan);
        }
    }
}
