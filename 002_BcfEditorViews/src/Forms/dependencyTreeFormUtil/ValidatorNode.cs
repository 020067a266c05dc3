/*
 * Tree node for a validator rule that navigates to and highlights the rule row, labelled with its
 * UI name and tagged column names. Its children are its rule parameters followed, when the rule
 * has any column dependencies, by a "Depends on" group. They are built on first expansion and
 * cached.
 */
using System;
using System.Collections.Generic;

using BcfEditor.Core.Models;
using BcfEditor.Views.Controls.Tree;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ValidatorNode : IParentNode, INavigationNode, IHighLightLink {
        private readonly RuleRow _validatorRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public ValidatorNode(RuleRow validatorRow, DependencyTreeForm dependencyTreeForm) {
            if (validatorRow == null)
                throw new ArgumentNullException(nameof(validatorRow));

            _validatorRow = validatorRow;
            _dependencyTreeForm = dependencyTreeForm;
            LinkObject = validatorRow;
        }

        /// <summary>
        /// A null or empty TaggedColumnNames shows as {no tags}; otherwise the names are put in
        /// parentheses, so a rule with UI name R and tags "A,B" reads R (A,B).
        /// </summary>
        public override string ToString()
            => $"{ValidatorRow.ToUiName()} {(string.IsNullOrEmpty(ValidatorRow.TaggedColumnNames) ? "{no tags}" : "(" + ValidatorRow.TaggedColumnNames + ")")}";

        public object[] ChildObjects => _children ??= CreateChildObjects();

        private object[] CreateChildObjects() {
            List<object> result = new List<object>();

            // Parameters with neither a source column nor a non-empty value are skipped.
            foreach (RuleParameterRow ruleParameterRow in ValidatorRow.RuleParameterRows) {
                if (ruleParameterRow.SourceColumnRow != null) {
                    result.Add(new ValidatorParameterWithColumn(ruleParameterRow, DependencyTreeForm));
                }
                else if (!string.IsNullOrEmpty(ruleParameterRow.ValueString)) {
                    result.Add(new ValidatorParameterWithDefaultValue(ruleParameterRow));
                }
            }

            // This lookup has no ContainsKey guard; an empty dependency array leaves out the group
            // node.
            if (DependencyTreeForm.ModelStructure.ValidatorDependencies[ValidatorRow].Length != 0)
                result.Add(new ValidatorDependenciesNode(ValidatorRow, DependencyTreeForm));

            return result.ToArray();
        }

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public RuleRow ValidatorRow => _validatorRow;

        public BcfRow TargetRow => ValidatorRow;

        public object LinkObject { get; }
    }
}
