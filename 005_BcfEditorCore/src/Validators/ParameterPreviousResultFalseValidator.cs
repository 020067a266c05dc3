/*
 * Reports method parameters whose access path points at the very column being computed while the
 * function type does not declare PreviousResult=true for them. Names are paired by index with
 * access paths, and each name's PreviousResult setting is read from FunctionType. The offending
 * names are kept for a row predicate that marks the matching parameter rows.
 */
using System;
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class ParameterPreviousResultFalseValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets the type this method belongs to</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public CompiledType FunctionType { get; set; }

        /// <summary>Returns/Sets the target method parameter names</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Attribute)]
        public string[] ParameterNames { get; set; }

        /// <summary>Returns/Sets the access paths assigned to method parameters</summary>
        [BcfMandatoryAttribute]
        public string[] AccessPaths { get; set; }

        /// <summary>Returns/Sets the current column name</summary>
        [BcfMandatoryAttribute(Tagging = BcfParameterTagging.Path)]
        public string ColumnName { get; set; }

        public override BcfValidatorMessage Validate()
        {
            if (FunctionType == null)
                return null;
            if (ParameterNames == null)
                return null;

            // Entry i of AccessPaths must belong to entry i of ParameterNames, and the lookup may
            // return null, meaning no setting.
            var validatedParameters = ParameterNames.Select((n, i) => new { Name = n, IsPrev = FunctionType.GetParameterPreviousResult(n), Path = AccessPaths[i] });
            // Example: parameter 'x' with path 'Total' in column 'Total' and no setting breaks the
            // rule, but an empty path never does.
            var ruleBreaking = validatedParameters.Where(e => (e.IsPrev ?? false) == false && !String.IsNullOrEmpty(e.Path) && e.Path == ColumnName).ToArray();
            if (ruleBreaking.Length == 0)
                return null;

            // The predicate marks each row whose Name cell equals a reported parameter name.
            return new ProjectValidatorMessage(c => ruleBreaking.Any(n => Equals(n.Name, c.Row.GetValue("Name"))), false, true, false, "Parameter: access path should not equals column name - or - add (PreviousResult=true) to parameters BcfPropertyAttribute or BcfMandatoryAttribute");
        }
    }
}
