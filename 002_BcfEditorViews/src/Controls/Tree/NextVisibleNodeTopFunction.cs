/*
 * Computes where the node after this one starts vertically: it continues from the previous
 * sibling's value, or the parent's for a first child, and adds this node's height plus one pixel
 * when the node is visible.
 */
using MelbeBex.BusinessModel;
using System.Drawing;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 次の可視ノードが描画される上端
    /// </summary>
    public class NextVisibleNodeTopFunction : BcfFunctionBase<int> {
        /// <summary>
        /// 親ノードの次の可視ノードの上端
        /// </summary>
        [BcfMandatory]
        public int? ParentNextTop { get; set; }
        /// <summary>
        /// 前のノードの次の可視ノードの上端
        /// </summary>
        [BcfMandatory]
        public int? PreviousNextTop { get; set; }
        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool Visible { get; set; }
        /// <summary>
        /// サイズ
        /// </summary>
        [BcfMandatory]
        public Size Size { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override int Compute() {
            // A node with neither a previous sibling nor a parent starts from 0.
            int result = 0;
            // 順番として、親より前の兄弟を優先する。
            if (PreviousNextTop != null) {
                result = PreviousNextTop.Value;
            } else if (ParentNextTop != null) {
                result = ParentNextTop.Value;
            }
            // 自身がレイアウトの一員でなければ兄弟の高さのみを参照する。
            if (Visible) {
                // E.g. a base of 42 and height 20 gives 63; an invisible node passes its base
                // through unchanged and takes no space.
                result += Size.Height + 1;
            }
            return result;
        }
    }
}
