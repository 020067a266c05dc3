/*
 * Places the node's text right of its image rectangle by the same rule: the larger horizontal
 * padding as gap, the top padding as y.
 */
using MelbeBex.BusinessModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Controls.Tree {
    public class TextLocationFunction : BcfFunctionBase<Point> {
        /// <summary>
        /// グラフィックの矩形
        /// </summary>
        [BcfMandatory]
        public Rectangle ImageRectangle { get; set; }

        /// <summary>
        /// 余白
        /// </summary>
        [BcfMandatory]
        public Padding Padding { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Point Compute() {
            // An image ending at x 37 with padding left 3 and right 5 puts the text at x 42.
            return new Point(ImageRectangle.Right + Math.Max(Padding.Left, Padding.Right), Padding.Top);
        }
    }
}
