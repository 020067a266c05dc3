/*
 * Places a node's image right of its expand indicator, in the node's own coordinates, using the
 * larger of left and right padding as the gap and the top padding as y.
 */
using MelbeBex.BusinessModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// ノードのグラフィックの位置を計算する。
    /// </summary>
    public class NodeImageLocationFunction : BcfFunctionBase<Point> {
        /// <summary>
        /// グラフィックのサイズ
        /// </summary>
        [BcfMandatory]
        public Size ImageSize { get; set; }

        /// <summary>
        /// 展開親子ノード表示領域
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
        public override Point Compute() {
            // For example, an indicator ending at x 16 with padding left 3, right 5 and top 2 puts
            // the image at (21, 2).
            return new Point(ExpandIndicatorRectangle.Right + Math.Max(Padding.Left, Padding.Right), Padding.Top);
        }
    }
}
