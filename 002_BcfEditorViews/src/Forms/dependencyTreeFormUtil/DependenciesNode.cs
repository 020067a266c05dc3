/*
 * Groups the columns that a given column depends on under a "Depends on" label, turning each one
 * into a ColumnNode the first time the group is expanded.
 */
using System.Linq;

using BcfEditor.Core.Models;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class DependenciesNode : IParentNode {
        private readonly ColumnRow _columnRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public DependenciesNode(ColumnRow columnRow, DependencyTreeForm dependencyTreeForm) {
            _columnRow = columnRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public ColumnRow ColumnRow => _columnRow;

        public override string ToString() => "Depends on";

        /// <summary>
        /// Unlike the dependents and triggers nodes, this lookup has no ContainsKey check before
        /// it; the resulting array is cached after the first read.
        /// </summary>
        public object[] ChildObjects => _children ??= DependencyTreeForm.ModelStructure.Dependencies[ColumnRow].Select(c => new ColumnNode(c, DependencyTreeForm)).Cast<object>().ToArray();

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;
    }
}
