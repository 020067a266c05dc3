/*
 * Combines a computed location and a computed size into one rectangle, so position and size can be
 * calculated by separate functions and joined afterwards.
 */
using MelbeBex.BusinessModel;
using System.Drawing;

namespace BcfEditor.Views.Controls.Tree {
    public class RectangleFromLocationAndSizeFunction : BcfFunctionBase<Rectangle> {
        /// <summary>
        /// 座標
        /// </summary>
        [BcfMandatory]
        public Point Location { get; set; }
        /// <summary>
        /// サイズ
        /// </summary>
        [BcfMandatory]
        public Size Size { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Rectangle Compute() {
            return new Rectangle(Location, Size);
        }
    }
}
