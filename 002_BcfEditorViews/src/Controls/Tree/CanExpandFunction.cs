/*
 * Decides whether a node can be expanded, meaning at least one child is not hidden. Once the
 * children are initialized it reads their hidden flags; before that it asks the node object for
 * its children and tests each one with the hidden delegate.
 */
using MelbeBex.BusinessModel;
using System;
using System.Linq;

namespace BcfEditor.Views.Controls.Tree {
    public class CanExpandFunction : BcfFunctionBase<bool> {
        /// <summary>
        /// ノードが非表示かを判定する。
        /// </summary>
        [BcfMandatory]
        public Func<object, bool> NodeHiddenFunc { get; set; }

        /// <summary>
        /// 子ノードを全て取得する。
        /// </summary>
        [BcfMandatory]
        public Func<object, object[]> GetChildNodesFunc { get; set; }

        /// <summary>
        /// 子ノードの状態が初期化されているか
        /// </summary>
        [BcfMandatory]
        public bool ChildNodesInitialized { get; set; }

        /// <summary>
        /// 子ノードの非表示状態
        /// </summary>
        [BcfMandatory]
        public bool[] ChildNodesHidden { get; set; }

        /// <summary>
        /// 子ノードのノードオブジェクト
        /// </summary>
        [BcfMandatory]
        public object[] ChildNodesNodeObject { get; set; }

        /// <summary>
        /// ノードオブジェクト
        /// </summary>
        [BcfMandatory]
        public object NodeObject { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override bool Compute() {
            if (ChildNodesInitialized) {
                // A null or empty flag array yields false, so there is nothing to expand.
                return ChildNodesHidden?.Any(h => !h) ?? false;
            }
            else {
                // Any stops at the first child that is not hidden, so NodeHiddenFunc may not see
                // every child; a null child array from the delegate throws.
                return GetChildNodesFunc(NodeObject).Any(n => !NodeHiddenFunc(n));
            }
        }
    }
}
