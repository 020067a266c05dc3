/*
 * Typed table view producing ColumnOptionsPropertyRowViewModel rows through CreateRowView.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// ColumnOptionsPropertyをコントロール可能なテーブル
    /// </summary>
    public class ColumnOptionsPropertyTableViewModel : EditorTableViewBase<ColumnOptionsPropertyRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ColumnOptionsPropertyTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ColumnOptionsPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Rows made here carry the ColumnOptionInColumnOptionsProperty child view and the data
            // set parent link.
            return new ColumnOptionsPropertyRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides the base Table; the cast throws if the table is not a ColumnOptionsPropertyTable.
        /// </summary>
        public new ColumnOptionsPropertyTable Table => (ColumnOptionsPropertyTable)base.Table;
    }
}
