/*
 * Requires a non-blank AccessPath whenever DefaultValueCount is exactly zero.
 */
namespace BcfEditor.Core.Validators
{
    using MelbeBex.BusinessModel;

    internal sealed class AccessPathOrValueMandatoryValidator : BcfValidatorBase
    {
        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string AccessPath { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.TableId)]
        public string Value { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public int? DefaultValueCount { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.TableId)]
        public object Tag1 { get; set; }

        [BcfProperty(Tagging = BcfParameterTagging.TableId)]
        public object Tag2 { get; set; }

        public override BcfValidatorMessage Validate()
        {
            // A null DefaultValueCount never raises the message: a blank or whitespace path fails
            // with count 0 but passes with count 1 or null.
            if (string.IsNullOrWhiteSpace(this.AccessPath) && this.DefaultValueCount == 0 && this.DefaultValueCount.HasValue)
            {
                return new ProjectValidatorMessage(true, false, false, "AccessPath or Value must be assigned");
            }

            return null;
        }
    }
}
