/*
 * Reports parameters whose cell is tagged although the validator type declares them with Path
 * tagging, the opposite of the tagging-required rule. Names and tag flags are read by index, and
 * the matching names select the rows to mark.
 */
using System;
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class ParameterTaggingForbiddenValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets the type this method belongs to</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public CompiledType ValidatorType { get; set; }

        /// <summary>Returns/Sets the target method parameter names</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.None)]
        public string[] ParameterNames { get; set; }

        /// <summary>Returns/Sets the target method cell tagging</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Attribute)]
        public bool[] TagCells { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (ValidatorType == null || ParameterNames == null)
                return null;

            // TagCells must be at least as long as ParameterNames. Undeclared tagging becomes
            // None, so only an explicit Path declaration combined with a set tag flag is reported.
            var validatedParameters = ParameterNames.Select((p, i) => new { Name = p, TagCell = TagCells[i], Tagging = ValidatorType.GetParameterTagging(p) ?? BcfParameterTagging.None });
            var ruleBreaking = validatedParameters.Where(s => s.TagCell && s.Tagging == BcfParameterTagging.Path).ToArray();
            if (ruleBreaking.Any())
                return new ProjectValidatorMessage(c => ruleBreaking.Any(t => Equals(t.Name, c.Row.GetValue("Name"))), false, true, true, "This parameter should not be tagged");
            return null;
        }
    }
}
