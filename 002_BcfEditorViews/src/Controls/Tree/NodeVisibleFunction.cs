/*
 * Decides whether a node is shown: it is visible only when its parent is visible and expanded and
 * it is not hidden itself, so collapsing or hiding any ancestor hides the whole subtree.
 */
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 表示状態
    /// </summary>
    public class NodeVisibleFunction : BcfFunctionBase<bool> {
        /// <summary>
        /// 親ノードの表示状態
        /// </summary>
        [BcfMandatory]
        public bool? ParentVisible { get; set; }
        /// <summary>
        /// 親ノードの展開状態
        /// </summary>
        [BcfMandatory]
        public bool ParentExpanded { get; set; }
        /// <summary>
        /// 自身に割り当てられた非表示状態
        /// </summary>
        [BcfMandatory]
        public bool Hidden { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        /// <returns>表示状態</returns>
        public override bool Compute() {
            // A null parent visibility marks a root, which is shown whatever its own Hidden flag
            // is.
            if (ParentVisible == null) {
                return true;
            }
            return ParentVisible.Value && ParentExpanded && !Hidden;
        }
    }
}
