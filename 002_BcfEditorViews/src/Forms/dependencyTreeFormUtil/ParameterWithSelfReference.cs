/*
 * Tree node for a function parameter whose source is a legal self-reference to its own column. It
 * navigates to the parameter row and uses the same label format as a column-sourced parameter, but
 * never has children.
 */
using System;

using BcfEditor.Core.Models;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ParameterWithSelfReference : IParentNode, INavigationNode {
        private readonly ParameterRow _parameterRow;
        private readonly DependencyTreeForm _dependencyTreeForm;

        public ParameterWithSelfReference(ParameterRow parameterRow, DependencyTreeForm dependencyTreeForm) {
            if (parameterRow == null)
                throw new ArgumentNullException(nameof(parameterRow));

            _parameterRow = parameterRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public ParameterRow ParameterRow => _parameterRow;

        public ColumnRow? ColumnRow => ParameterRow.SourceColumnRow;

        public BcfRow TargetRow => ParameterRow;

        public override string ToString() => $"@{ParameterRow.Name}; path: {ParameterRow.AccessPathString}\n{ParameterRow.SourceColumnRow}";

        /// <summary>
        /// Returns an empty array on every read instead of expanding the source column, so this
        /// node needs no _children cache.
        /// </summary>
        public object[] ChildObjects => BcfArrayHelper.Empty<object>();

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;
    }
}
