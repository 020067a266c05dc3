/*
 * Reports parameters that the validator type declares with Attribute tagging and that have an
 * access path, but whose cell tagging flag is off. Names, tag flags and paths are read at the same
 * index, and the matching names select the rows to mark.
 */
using System;
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class ParameterTaggingRequiredValidator : BcfValidatorBase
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

        /// <summary>Returns/Sets the access paths assigned to method parameters</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public string[] Accesspaths { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (ValidatorType == null || ParameterNames == null || Accesspaths == null)
                return null;

            // A parameter with no declared tagging falls back to None and so never breaks this
            // rule. HasPath checks only for null, so an empty path still counts as present.
            var validatedParameters = ParameterNames.Select((p, i) => new { Name = p,  TagCell = TagCells[i], Tagging = ValidatorType.GetParameterTagging(p) ?? BcfParameterTagging.None , HasPath = (Accesspaths[i] != null)});
            var ruleBreaking = validatedParameters.Where(s => s.TagCell == false && s.Tagging == BcfParameterTagging.Attribute && s.HasPath).ToArray();
            // The predicate marks each row whose Name cell equals a reported parameter name.
            if (ruleBreaking.Any())
                return new ProjectValidatorMessage(c => ruleBreaking.Any(t => Equals(t.Name, c.Row.GetValue("Name"))), false, true, true, "This parameter has to be tagged");
            return null;
        }
    }
}
