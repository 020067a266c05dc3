/*
 * Measures a node's text in pixels with the given graphics, font and string format, giving the
 * text's size.
 */
using MelbeBex.BusinessModel;
using System.Drawing;

namespace BcfEditor.Views.Controls.Tree {
    public class TextSizeFunction : BcfFunctionBase<Size> {
        /// <summary>
        /// テキスト
        /// </summary>
        [BcfMandatory]
        public string Text { get; set; }
        /// <summary>
        /// フォント
        /// </summary>
        [BcfMandatory]
        public Font Font { get; set; }

        /// <summary>
        /// 文字列書式
        /// </summary>
        [BcfMandatory]
        public StringFormat StringFormat { get; set; }
        /// <summary>
        /// グラフィックス
        /// </summary>
        [BcfMandatory]
        public Graphics Graphics { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        /// <returns>テキストサイズ</returns>
        public override Size Compute() {
            // The int.MaxValue width limit keeps the available width from wrapping the text, and
            // ToSize truncates the fractional size.
            var result = Graphics.MeasureString(Text, Font, int.MaxValue, StringFormat).ToSize();
            // Adding one pixel keeps the width at least the measured width after truncation, e.g.
            // 47.6 becomes 47 and then 48.
            result.Width += 1;
            return result;
        }
    }
}
