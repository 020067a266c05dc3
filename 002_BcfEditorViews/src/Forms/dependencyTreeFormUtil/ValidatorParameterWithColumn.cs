/*
 * Tree node for a validator rule parameter whose value comes from a column. It navigates to the
 * rule parameter row, highlights the source column and expands into that column's children through
 * the form. The label shows @name, the access path and, on the next line, the source column.
 */
using System;

using BcfEditor.Core.Models;
using BcfEditor.Views.Controls.Tree;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class ValidatorParameterWithColumn : IParentNode, INavigationNode, IHighLightLink {
        private readonly RuleParameterRow _parameterRow;
        private readonly DependencyTreeForm _dependencyTreeForm;
        private object[]? _children;

        public ValidatorParameterWithColumn(RuleParameterRow parameterRow, DependencyTreeForm dependencyTreeForm) {
            if (parameterRow is null) {
                throw new ArgumentNullException(nameof(parameterRow));
            }
            _parameterRow = parameterRow;
            _dependencyTreeForm = dependencyTreeForm;
        }

        public RuleParameterRow ParameterRow => _parameterRow;

        public BcfRow TargetRow => ParameterRow;

        public ColumnRow? ColumnRow => ParameterRow.SourceColumnRow;

        public override string ToString() => $"@{ParameterRow.Name}; path: {ParameterRow.AccessPathString}\n{ParameterRow.SourceColumnRow}";

        /// <summary>
        /// ValidatorNode creates this node only for parameters with a non-null SourceColumnRow,
        /// which the null-forgiving operator here and in LinkObject depends on.
        /// </summary>
        public object[] ChildObjects => _children ??= DependencyTreeForm.CreateColumnNodeChildList(ColumnRow!);

        public DependencyTreeForm DependencyTreeForm => _dependencyTreeForm;

        public object LinkObject => ColumnRow!;
    }
}
