/*
 * Groups, under a "Triggers" label, the columns and validators that the model structure's Triggers
 * and TriggersValidators maps list for a column, wrapping them as ColumnNode and ValidatorNode.
 * The child array is built on first access and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BcfEditor.Core.Models;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class TriggersNode : IParentNode {
        private readonly ColumnRow _columnRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public TriggersNode(ColumnRow columnRow, DependencyTreeForm dependencyTreeForm) {
            if (columnRow == null)
                throw new ArgumentNullException(nameof(columnRow));
            if (dependencyTreeForm == null)
                throw new ArgumentNullException(nameof(dependencyTreeForm));

            _columnRow = columnRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public ColumnRow ColumnRow => _columnRow;

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public override string ToString() => "Triggers";

        public object[] ChildObjects => _children ??= CreateTriggerChildNodes().ToArray();

        /// <summary>
        /// Both maps are checked with ContainsKey first, so a column with no entry in either map
        /// yields an empty list rather than a failed lookup.
        /// </summary>
        private List<object> CreateTriggerChildNodes() {
            List<object> result = new List<object>();

            if (DependencyTreeForm.ModelStructure.Triggers.ContainsKey(ColumnRow))
                result.AddRange(DependencyTreeForm.ModelStructure.Triggers[ColumnRow].Select(c => new ColumnNode(c, DependencyTreeForm)).Cast<object>().ToArray());
            // Validators are added after columns, which fixes their order in the tree.
            if (DependencyTreeForm.ModelStructure.TriggersValidators.ContainsKey(ColumnRow))
                result.AddRange(DependencyTreeForm.ModelStructure.TriggersValidators[ColumnRow].Select(v => new ValidatorNode(v, DependencyTreeForm)));

            return result;
        }
    }
}
