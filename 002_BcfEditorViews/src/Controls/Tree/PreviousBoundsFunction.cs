/*
 * Gives the rectangle that comes before a node in layout order: the previous sibling's bounds if
 * there is one, else the parent's bounds for a first child, else Rectangle.Empty.
 */
using MelbeBex.BusinessModel;
using System.Drawing;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 前の兄弟ノードの矩形領域
    /// </summary>
    public class PreviousBoundsFunction : BcfFunctionBase<Rectangle> {
        /// <summary>
        /// 親ノードの矩形領域
        /// </summary>
        [BcfMandatory]
        public Rectangle? ParentBounds { get; set; }

        /// <summary>
        /// 前の兄弟ノードの矩形領域
        /// </summary>
        [BcfMandatory]
        public Rectangle? PreviousBounds { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Rectangle Compute() {
            // The sibling is checked first, so a later child never falls back to its parent's
            // bounds.
            if (PreviousBounds != null) {
                return PreviousBounds.Value;
            }
            if (ParentBounds != null) {
                return ParentBounds.Value;
            }
            return Rectangle.Empty;
        }
    }
}
