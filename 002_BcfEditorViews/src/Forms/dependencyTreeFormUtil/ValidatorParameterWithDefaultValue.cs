/*
 * Leaf node for a validator rule parameter with no source column and a non-empty literal value. It
 * navigates to the rule parameter row and is labelled with the name and the value in quotes.
 */
using System;

using BcfEditor.Core.Models;

using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ValidatorParameterWithDefaultValue : INavigationNode {
        private readonly RuleParameterRow _parameterRow;

        public ValidatorParameterWithDefaultValue(RuleParameterRow parameterRow) {
            if (parameterRow == null)
                throw new ArgumentNullException(nameof(parameterRow));

            _parameterRow = parameterRow;
        }

        public RuleParameterRow ParameterRow => _parameterRow;

        public BcfRow TargetRow => ParameterRow;

        public override string ToString() => $"{ParameterRow.Name}: \"{ParameterRow.ValueString}\"";
    }
}
