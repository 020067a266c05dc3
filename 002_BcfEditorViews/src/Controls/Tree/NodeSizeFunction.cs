/*
 * Derives a node's size from its text, image and expand-indicator rectangles plus the right and
 * bottom padding.
 */
using MelbeBex.BusinessModel;
using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// ノードのサイズを導く関数
    /// </summary>
    public class NodeSizeFunction : BcfFunctionBase<Size> {
        /// <summary>
        /// テキストの矩形
        /// </summary>
        [BcfMandatory]
        public Rectangle TextRectangle { get; set; }

        /// <summary>
        /// グラフィックの矩形
        /// </summary>
        [BcfMandatory]
        public Rectangle ImageRectangle { get; set; }

        /// <summary>
        /// 展開親子ノード表示領域の矩形
        /// </summary>
        [BcfMandatory]
        public Rectangle ExpandIndicatorRectangle { get; set; }

        /// <summary>
        /// 余白
        /// </summary>
        [BcfMandatory]
        public Padding Padding { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Size Compute() {

            // The union with Rectangle.Empty stretches the area to the origin, so the size runs
            // from the node's corner to its farthest edge; text (30,2,50,16), image (12,2,16,16)
            // and indicator (0,0,10,10) give 80 by 18.
            var result = Rectangle.Union(Rectangle.Union(Rectangle.Union(TextRectangle, ImageRectangle), ExpandIndicatorRectangle), Rectangle.Empty).Size;
            // Only bottom and right padding are added, e.g. 2 each turns 80 by 18 into 82 by 20.
            result.Height += Padding.Bottom;
            result.Width += Padding.Right;

            return result;
        }
    }
}
