/*
 * Wraps a column row as a dependency-tree node that can be navigated to and highlighted; both its
 * target row and its link object are the column row itself.
 */
using System;

using BcfEditor.Core.Models;
using BcfEditor.Views.Controls.Tree;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ColumnNode : IParentNode, INavigationNode, IHighLightLink {
        private readonly ColumnRow _columnRow;
        private readonly DependencyTreeForm _dependencyTreeForm;

        private object[]? _children;

        public ColumnNode(ColumnRow columnRow, DependencyTreeForm dependencyTreeForm) {
            if (columnRow == null)
                throw new ArgumentNullException(nameof(columnRow));

            _columnRow = columnRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public ColumnRow ColumnRow => _columnRow;

        public override string ToString() => ColumnRow.ToString();

        /// <summary>
        /// Built through the form on first access and cached in _children, so later model changes
        /// do not reach a node that has already been expanded.
        /// </summary>
        public object[] ChildObjects => _children ??= DependencyTreeForm.CreateColumnNodeChildList(ColumnRow);

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public BcfRow TargetRow => ColumnRow;

        public object LinkObject => ColumnRow;
    }
}
