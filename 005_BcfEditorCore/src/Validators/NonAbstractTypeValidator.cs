/*
 * Reports an error when the registered type is abstract; a type for which IsValid is false gets no
 * message from this check.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    using Types;

    internal sealed class NonAbstractTypeValidator : BcfValidatorBase
    {
        [BcfMandatory]
        public CompiledType RegisteredType { get; set; }

        [BcfMandatory]
        public string Tag { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (!this.RegisteredType.IsValid())
            {
                return null;
            }

            if (this.RegisteredType.IsAbstract())
            {
                return new ProjectValidatorMessage(true, false, false, "Abstract type not allowed.");
            }

            return null;
        }
    }
}
