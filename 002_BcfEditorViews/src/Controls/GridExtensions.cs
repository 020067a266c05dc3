using System.Collections.Immutable;
using System.Windows.Forms;

namespace BcfEditor.Views.Controls {
    /// <summary>
    /// DataGridViewに関するエクステンションメソッドを定義・実装する静的クラスです。
    /// </summary>
    public static class GridExtensions {
        /// <summary>
        /// 指定したDataGridViewRowのDataBoundItemを取得します。
        /// </summary>
        /// <param name="self">対象となるDataGridViewRow</param>
        /// <returns>行に値結合されているオブジェクト</returns>
        public static object GetDataBoundItem(this DataGridViewRow self) {
            // Only IndexOutOfRangeException is swallowed; any other exception from reading
            // DataBoundItem still reaches the caller.
            try {
                // A null row yields null through the null-conditional operator rather than
                // throwing, so callers get null both for a missing row and for one whose data
                // cannot be read.
                return self?.DataBoundItem;
            }
            catch (System.IndexOutOfRangeException) {
                // 該当行指定(indexor)の場合はセルが生成されていないこともあるので
                // DataBoundItemが取得できない際は nullが返るようにする
                return null;
            }
        }
    } // end of static class GridExtensions
} // end of namespace BcfEditor.Views.Controls
