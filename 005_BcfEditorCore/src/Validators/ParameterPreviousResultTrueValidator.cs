/*
 * Reports method parameters declared with PreviousResult=true on the function type whose access
 * path is set but names a different column than the current one. This is the mirror case of the
 * false-result rule: names and paths are paired by index, and the offending names feed a row
 * predicate.
 */
using System;
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class ParameterPreviousResultTrueValidator : BcfValidatorBase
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

            // AccessPaths is read at the same index as ParameterNames, so the two arrays must line
            // up.
            var validatedParameters = ParameterNames.Select((n, i) => new { Name = n, IsPrev = FunctionType.GetParameterPreviousResult(n), Path = AccessPaths[i] });
            // Only an explicit true counts. Example: a flagged parameter 'x' with path 'Price' in
            // column 'Total' is reported, but with path 'Total' it is not.
            var ruleBreaking = validatedParameters.Where(e => (e.IsPrev ?? false) && !String.IsNullOrEmpty(e.Path) && e.Path != ColumnName).ToArray();
            if (ruleBreaking.Length == 0)
                return null;

            return new ProjectValidatorMessage(c => ruleBreaking.Any(n => Equals(n.Name, c.Row.GetValue("Name"))), false, true, false, "Parameter: PreviousResult=true; access path should equals column name");
        }
    }
}
