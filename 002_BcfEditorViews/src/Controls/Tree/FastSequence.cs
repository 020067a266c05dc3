/*
 * Supplies an increasing integer per instance as a column default value, so each new element gets
 * the next number.
 */
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 要素のデフォルト値を取得する。
    /// </summary>
    public class FastSequence : BcfColumnDefaultValueSourceBase<int> {
        /// <summary>
        /// カウンター
        /// </summary>
        private int counterField;

        /// <summary>
        /// デフォルト値を取得する
        /// </summary>
        /// <returns></returns>
        protected override int GetDefaultValue() {
            // Pre-increment makes the first value 1.
            return ++counterField;
        }
    }
}
