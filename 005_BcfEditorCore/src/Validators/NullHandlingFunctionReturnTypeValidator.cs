/*
 * Warns when null handling is ThrowException and the function's return type is not shown to be a
 * non-nullable value type, asking for explicit NULL handling or a converter behavior.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    using Types;

    internal sealed class NullHandlingFunctionReturnTypeValidator : BcfValidatorBase
    {
        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public NullHandling NullHandling { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public CompiledType FunctionReturnType { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string FunctionTypeName { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (this.NullHandling != NullHandling.ThrowException)
            {
                return null;
            }

            // Missing or invalid return types are skipped, and only types for which
            // IsNotNullableValueType is false reach the message.
            if (this.FunctionReturnType == null || !this.FunctionReturnType.IsValid())
            {
                return null;
            }

            if (this.FunctionReturnType.IsNotNullableValueType())
            {
                return null;
            }

            return new ProjectValidatorMessage(false, true, false, "function may return null - specify NULL handling or add a converter behavior");
        }
    }
}
