/*
 * A dialog that shows a tree of dependency nodes for one column or one rule. The two public
 * constructors pick the root node and share a private constructor that builds the tree view. The
 * tree view gets each node's children from IParentNode.ChildObjects, its icon from GetImage and
 * its text from ToString. Nodes are handed the form, which gives them its ModelStructure and
 * CreateColumnNodeChildList. Navigation works only on INavigationNode nodes with a target row: it
 * hands that row to the view manager and closes the dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels;
using BcfEditor.Views.Controls;
using BcfEditor.Views.Forms.dependencyTreeFormUtil;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Shows the dependency tree of a column or rule: its function and parameters, the columns
    /// it depends on, its dependents and triggers. A double-click or Enter on a column, rule or
    /// function node navigates to its row and closes the dialog.
    /// </summary>
    public class DependencyTreeForm : Form
    {
        private readonly ProjectViewManager _viewManager;
        private readonly BcfTreeView _treeView;

        /// <summary>
        /// The column's ToString supplies the title, and a ColumnNode becomes the root.
        /// </summary>
        public DependencyTreeForm(ColumnRow columnRow, ProjectViewManager viewManager)
            : this(viewManager)
        {
            Text = "Dependencies of " + columnRow;
            SetRoot(new ColumnNode(columnRow, this));
        }

        /// <summary>
        /// The title uses the rule's UI name, and a ValidatorNode becomes the root.
        /// </summary>
        public DependencyTreeForm(RuleRow ruleRow, ProjectViewManager viewManager)
            : this(viewManager)
        {
            Text = "Dependencies of " + ruleRow.ToUiName();
            SetRoot(new ValidatorNode(ruleRow, this));
        }

        private DependencyTreeForm(ProjectViewManager viewManager)
        {
            _viewManager = viewManager;
            // The model structure is taken once, when the dialog is built.
            // CreateColumnNodeChildList reads the dependency maps from this snapshot.
            ModelStructure = viewManager.DataSet.DataSetRow.ModelStructure;
            _treeView = new BcfTreeView { Dock = DockStyle.Fill };
            _treeView.DoubleClick += (sender, e) => NavigateToActiveNode();
            Controls.Add(_treeView);
            ClientSize = new Size(600, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            // With key preview on, Enter and Escape reach OnKeyDown even while the tree view has
            // the focus.
            KeyPreview = true;
        }

        public ModelStructure ModelStructure { get; }

        private void SetRoot(object rootNode)
        {
            // A node that is not an IParentNode gets an empty child list, and a null node shows
            // empty text.
            _treeView.SetRootNode(rootNode, o => (o as IParentNode)?.ChildObjects ?? new object[0], GetImage, o => o?.ToString() ?? string.Empty, o => false);
        }

        private static Image GetImage(object node)
        {
            // The three parameter node kinds share one icon; any node kind not listed here has no
            // image.
            switch (node)
            {
                case ValidatorNode _:
                    return Properties.Resources.Rule_16x;
                case FunctionNode _:
                    return Properties.Resources.fx;
                case ColumnNode _:
                    return Properties.Resources.Property_16x;
                case ParameterWithColumn _:
                case ParameterWithSelfReference _:
                case ValidatorParameterWithColumn _:
                    return Properties.Resources.Parameter;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The child nodes of a column: its function, what it depends on, its dependents and what
        /// it triggers; groups without entries are left out.
        /// </summary>
        public object[] CreateColumnNodeChildList(ColumnRow columnRow)
        {
            var result = new List<object>();
            if (columnRow.HasFunction)
                result.Add(new FunctionNode(columnRow, this));
            // A group node is added only when its map has an entry for the column with at least
            // one element. For example, a column with no dependencies and one trigger gets only a
            // function node, if it has a function, and a triggers node.
            if (ModelStructure.Dependencies.TryGetValue(columnRow, out var dependencies) && dependencies.Length != 0)
                result.Add(new DependenciesNode(columnRow, this));
            // The dependents group appears when either dependent columns or dependent validators
            // exist; the triggers group below follows the same rule for triggered columns and
            // validators.
            if ((ModelStructure.Dependents.TryGetValue(columnRow, out var dependents) && dependents.Length != 0)
                || (ModelStructure.DependentValidators.TryGetValue(columnRow, out var dependentValidators) && dependentValidators.Length != 0))
                result.Add(new DependentsNode(columnRow, this));
            if ((ModelStructure.Triggers.TryGetValue(columnRow, out var triggers) && triggers.Length != 0)
                || (ModelStructure.TriggersValidators.TryGetValue(columnRow, out var triggersValidators) && triggersValidators.Length != 0))
                result.Add(new TriggersNode(columnRow, this));
            return result.ToArray();
        }

        private void NavigateToActiveNode()
        {
            // Other nodes, and navigation nodes without a target row, do nothing and leave the
            // dialog open.
            if (_treeView.ActiveNode is INavigationNode node && node.TargetRow != null)
            {
                _viewManager.NavigateTo(node.TargetRow);
                Close();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Enter is marked handled even when the active node cannot navigate.
            if (e.KeyCode == Keys.Enter)
            {
                NavigateToActiveNode();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
                e.Handled = true;
            }
        }
    }
}
