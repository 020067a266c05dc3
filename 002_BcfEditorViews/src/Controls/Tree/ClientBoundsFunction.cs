/*
 * Computes the area a visible node and its subtree need: left and top come from the node's own
 * bounds, right and bottom from the farthest edge among the node and the given child areas. A
 * hidden node needs no area, and a node without child areas needs only its bounds.
 */
using MelbeBex.BusinessModel;
using System.Drawing;
using System.Linq;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// クライアント領域の左端はTreeViewが必要とするクライアント領域の左端を取得する。
    /// クライアント領域の上端はこのノード自身の上端を取得する。
    /// クライアント領域の右端は子ノードの必要クライアント領域の右端を取得する。
    /// クライアント領域の下端は子ノードの必要クライアント領域の下端を取得する。
    /// </summary>
    /// <remarks>
    /// 非表示の場合はEmptyを取得する。
    /// クライアント領域が存在しない場合は矩形領域を取得する。
    /// </remarks>
    public class ClientBoundsFunction : BcfFunctionBase<Rectangle> {
        /// <summary>
        /// 矩形領域
        /// </summary>
        [BcfMandatory]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// 必要クライアント領域
        /// </summary>
        [BcfMandatory]
        public Rectangle[] ClientBounds { get; set; }
        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool Visible { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Rectangle Compute() {
            if (!Visible) {
                return Rectangle.Empty;
            }
            if (ClientBounds == null || ClientBounds.Length == 0) {
                return Bounds;
            }
            // Starting from 0 works because the node's own bounds join the scan, and empty child
            // areas, whose right and bottom are 0, never raise the result.
            var right = 0;
            var bottom = 0;

            foreach (var clientBound in ClientBounds.Concat(new[] { Bounds })) {
                if (clientBound.Right > right) {
                    right = clientBound.Right;
                }
                if (clientBound.Bottom > bottom) {
                    bottom = clientBound.Bottom;
                }
            }

            // E.g. bounds (16,1,80,20) with a child area ending at right 150 and bottom 63 give
            // the corners (16,1) and (150,63).
            return Rectangle.FromLTRB(Bounds.Left, Bounds.Top, right, bottom);
        }
    }
}
