/*
 * Computes a node's rectangle in tree coordinates: hidden nodes get an empty rectangle, and
 * visible ones hang upward from the next-visible-node top and are indented from the parent's left
 * edge.
 */
using MelbeBex.BusinessModel;
using System.Drawing;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// ノードの実際の矩形領域
    /// 親ノードから継承する矩形領域
    /// </summary>
    public class NodeBoundsFunction : BcfFunctionBase<Rectangle> {
        /// <summary>
        /// 親ノードの矩形領域
        /// </summary>
        [BcfMandatory]
        public Rectangle? ParentBounds { get; set; }

        /// <summary>
        /// ノードの左側余白ピクセル数
        /// </summary>
        [BcfMandatory]
        public int NodeIndent { get; set; }

        /// <summary>
        /// 自身のサイズ
        /// 親兄弟ノードから影響は受けない。
        /// </summary>
        [BcfMandatory]
        public Size Size { get; set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool Visible { get; set; }

        /// <summary>
        /// 次に表示するノードの上端
        /// </summary>
        [BcfMandatory]
        public int NextVisibleNodeTop { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Rectangle Compute() {
            if (!Visible) {
                return Rectangle.Empty;
            }

            // NextVisibleNodeTop is taken as the point below this node, so the height is
            // subtracted; with 21 and height 20 the top is 1.
            var top = NextVisibleNodeTop - Size.Height;
            // Roots sit at x 0, and each level adds NodeIndent to the parent's left, e.g. 16 plus
            // 16 gives 32.
            var left = ParentBounds == null ? 0 : ParentBounds.Value.Left + NodeIndent;
            return new Rectangle(new Point(left, top), Size);
        }
    }
}
