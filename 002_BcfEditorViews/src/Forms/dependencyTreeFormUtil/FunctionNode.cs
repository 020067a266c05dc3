/*
 * Shows a column's function as a tree node labelled with AltFunction, whose children are its
 * parameters. Each parameter row becomes one of three node kinds, chosen by whether it has a
 * source column and whether that source is a legal self-reference. The list is built once and
 * cached.
 */
using System;
using System.Collections.Generic;

using BcfEditor.Core.Models;
using BcfEditor.Views.Controls.Tree;

using MelbeBex.BusinessModel;

#nullable enable

namespace BcfEditor.Views.Forms.dependencyTreeFormUtil {
    internal class FunctionNode : IParentNode, INavigationNode {
        private readonly ColumnRow _columnRow;
        private object[]? _children;

        public FunctionNode(ColumnRow columnRow, DependencyTreeForm dependencyTreeForm) {
            if (columnRow == null)
                throw new ArgumentNullException(nameof(columnRow));

            _columnRow = columnRow;
            DependencyTreeForm = dependencyTreeForm;
        }

        public ColumnRow ColumnRow => _columnRow;

        public BcfRow TargetRow => ColumnRow;

        public override string ToString() => ColumnRow.AltFunction;

        public object[] ChildObjects => _children ??= CreateParameterNodes();

        public DependencyTreeForm DependencyTreeForm { get; }

        private object[] CreateParameterNodes() {
            List<object> result = new List<object>();

            // A parameter with no source column and a null or empty ValueString gets no node, so
            // the child count can be smaller than ParameterRows.
            foreach (ParameterRow parameterRow in ColumnRow.ParameterRows) {
                if (parameterRow.SourceColumnRow != null) {
                    // Self-references get a node whose children are always empty; other column
                    // parameters expand into that column's children.
                    if (parameterRow.IsLegalSelfReference()) {
                        result.Add(new ParameterWithSelfReference(parameterRow, DependencyTreeForm));
                    }
                    else {
                        result.Add(new ParameterWithColumn(parameterRow, DependencyTreeForm));
                    }
                }
                else if (!string.IsNullOrEmpty(parameterRow.ValueString)) {
                    result.Add(new ParameterWithDefaultValue(parameterRow));
                }
            }

            return result.ToArray();
        }
    }
}
