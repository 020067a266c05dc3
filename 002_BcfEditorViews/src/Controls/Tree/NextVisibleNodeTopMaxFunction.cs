/*
 * Moves a node's next top below its descendants by taking the largest of its own value and every
 * child's, so the following sibling starts after the whole expanded subtree.
 */
using MelbeBex.BusinessModel;
using System;
using System.Linq;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 子ノードが配置された後の次の兄弟ノードの位置
    /// </summary>
    public class NextVisibleNodeTopMaxFunction : BcfFunctionBase<int> {
        /// <summary>
        /// 親ノードから継承した次のノードの上端
        /// </summary>
        [BcfMandatory]
        public int NextVisibleNodeTop { get; set; }
        /// <summary>
        /// 子ノードに影響を受けた次のノードの上端
        /// </summary>
        [BcfMandatory]
        public int[] ChildNextVisibleNodeTop { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override int Compute() {
            // Without children the node's own value is used, since Max throws on an empty array.
            if (ChildNextVisibleNodeTop == null || ChildNextVisibleNodeTop.Length == 0) {
                return NextVisibleNodeTop;
            }
            // E.g. own value 63 with children 84 and 105 gives 105.
            var childMaxNextTop = ChildNextVisibleNodeTop.Max();
            return Math.Max(childMaxNextTop, NextVisibleNodeTop);
        }
    }
}
