/*
 * Tree node for a function parameter that takes its value from another column. Navigation goes to
 * the parameter row, while highlighting and child expansion use the source column. The label shows
 * the parameter name prefixed with @, its access path and, on a second line, the source column.
 */
using System;

using BcfEditor.Core.Models;
using BcfEditor.Views.Controls.Tree;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ParameterWithColumn : IParentNode, INavigationNode, IHighLightLink {
        private readonly ParameterRow _parameterRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public ParameterWithColumn(ParameterRow parameterRow, DependencyTreeForm dependencyTreeForm) {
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
        /// The null-forgiving operator relies on FunctionNode creating this node only when
        /// SourceColumnRow is non-null.
        /// </summary>
        public object[] ChildObjects => _children ??= DependencyTreeForm.CreateColumnNodeChildList(ColumnRow!);

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public object LinkObject => ColumnRow!;
    }
}
