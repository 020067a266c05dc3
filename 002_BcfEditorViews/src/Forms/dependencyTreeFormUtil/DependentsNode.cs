/*
 * Groups everything that depends on a column under a "Dependents" label: other columns first, then
 * validators. Each is looked up in the form's model structure and wrapped as a ColumnNode or
 * ValidatorNode. The children are created once, on first access, and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BcfEditor.Core.Models;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class DependentsNode : IParentNode {
        private readonly ColumnRow _columnRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public DependentsNode(ColumnRow columnRow, DependencyTreeForm dependencyTreeForm) {
            if (columnRow == null)
                throw new ArgumentNullException(nameof(columnRow));
            if (dependencyTreeForm == null)
                throw new ArgumentNullException(nameof(dependencyTreeForm));

            _columnRow = columnRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public ColumnRow ColumnRow => _columnRow;

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public override string ToString() => "Dependents";

        public object[] ChildObjects => _children ??= CreateDependentChildNodes().ToArray();

        /// <summary>
        /// Each of the two lookups is guarded by ContainsKey, so a column missing from a map adds
        /// nothing from it; with neither entry present the node has no children.
        /// </summary>
        private List<object> CreateDependentChildNodes() {
            List<object> result = new List<object>();

            if (DependencyTreeForm.ModelStructure.Dependents.ContainsKey(ColumnRow))
                result.AddRange(DependencyTreeForm.ModelStructure.Dependents[ColumnRow].Select(c => new ColumnNode(c, DependencyTreeForm)).Cast<object>().ToArray());
            // Validators are added after columns, so they appear below them in the tree.
            if (DependencyTreeForm.ModelStructure.DependentValidators.ContainsKey(ColumnRow))
                result.AddRange(DependencyTreeForm.ModelStructure.DependentValidators[ColumnRow].Select(v => new ValidatorNode(v, DependencyTreeForm)));

            return result;
        }
    }
}
