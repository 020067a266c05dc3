/*
 * Groups the columns a validator rule depends on under a "Depends on" label. They are taken from
 * the model structure's ValidatorDependencies and wrapped as ColumnNode instances once, on first
 * expansion.
 */
using System;
using System.Linq;

using BcfEditor.Core.Models;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ValidatorDependenciesNode : IParentNode {
        private readonly RuleRow _validatorRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public ValidatorDependenciesNode(RuleRow validatorRow, DependencyTreeForm dependencyTreeForm) {
            if (validatorRow == null)
                throw new ArgumentNullException(nameof(validatorRow));

            _validatorRow = validatorRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public override string ToString() => "Depends on";


        /// <summary>
        /// No ContainsKey check is made here; ValidatorNode adds this node only after reading the
        /// same entry and finding it non-empty.
        /// </summary>
        public object[] ChildObjects => _children ??= DependencyTreeForm.ModelStructure.ValidatorDependencies[ValidatorRow].Select(c => new ColumnNode(c, DependencyTreeForm)).Cast<object>().ToArray();

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public RuleRow ValidatorRow => _validatorRow;
    }
}
