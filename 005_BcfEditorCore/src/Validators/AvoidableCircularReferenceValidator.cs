/*
 * Warns about the current row when ModelStructure lists it among its YellowParameters, unless
 * SuppressAvoidableCircularReferenceValidation is set.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class AvoidableCircularReferenceValidator : BcfValidatorBase
    {
        [BcfMandatory(Tagging = BcfParameterTagging.DefaultValueCount)]
        public ModelStructure ModelStructure { get; set; }

        [BcfMandatory(Tagging= BcfParameterTagging.TableId)]
        public string AccessPathString { get; set; }

        [BcfMandatory(Tagging = BcfParameterTagging.FormulaValue)]
        public bool SuppressAvoidableCircularReferenceValidation { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (SuppressAvoidableCircularReferenceValidation)
            {
                return null;
            }

            // CurrentRow must be a ParameterRow, since any other row type makes the cast throw
            // InvalidCastException; only the key is tested, not the stored value.
            if (!ModelStructure.YellowParameters.ContainsKey((ParameterRow)this.CurrentRow))
            {
                return null;
            }

            return new ProjectValidatorMessage(false, true, false, "Parameter Column Association with potential circular reference");
        }
    }
}
