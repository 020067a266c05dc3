/*
 * Leaf tree node for a function parameter that has no source column but has a non-empty literal
 * value. It navigates to the parameter row and shows the name and the quoted value, so a parameter
 * x with value 5 reads x: "5".
 */
using System;

using BcfEditor.Core.Models;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ParameterWithDefaultValue : INavigationNode {
        private readonly ParameterRow _parameterRow;

        public ParameterWithDefaultValue(ParameterRow parameterRow) {
            if (parameterRow == null)
                throw new ArgumentNullException(nameof(parameterRow));

            _parameterRow = parameterRow;
        }

        public ParameterRow ParameterRow => _parameterRow;

        public BcfRow TargetRow => ParameterRow;

        public override string ToString() => $"{ParameterRow.Name}: \"{ParameterRow.ValueString}\"";
    }
}
