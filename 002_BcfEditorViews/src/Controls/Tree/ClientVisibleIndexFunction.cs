/*
 * Gives the highest visible index in a node's subtree as the largest value among its children, so
 * numbering can continue after the whole subtree.
 */
using MelbeBex.BusinessModel;
using System.Linq;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 表示順を表す。
    /// </summary>
    public class ClientVisibleIndexFunction : BcfFunctionBase<int> {
        /// <summary>
        /// この要素の表示順範囲の最大
        /// </summary>
        [BcfMandatory]
        public int VisibleIndex { get; set; }
        /// <summary>
        /// 子要素の表示順範囲の最大のうちの最大
        /// </summary>
        [BcfMandatory]
        public int[] ClientVisibleIndex { get; set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool Visible { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override int Compute() {
            // Without children, the node's own index is the subtree maximum.
            if (ClientVisibleIndex == null || ClientVisibleIndex.Length == 0) {
                return VisibleIndex;
            }
            var result = ClientVisibleIndex.Max();
            // A children's maximum of -1 also falls back to VisibleIndex.
            return result == -1 ? VisibleIndex :result;
        }
    }
}
