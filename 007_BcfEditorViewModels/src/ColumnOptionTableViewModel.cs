/*
 * Typed table view whose CreateRowView wraps rows in ColumnOptionRowViewModel, giving its rows
 * typed column and parent access.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// ColumnOptionをコントロール可能なテーブル
    /// </summary>
    public class ColumnOptionTableViewModel : EditorTableViewBase<ColumnOptionRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ColumnOptionTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ColumnOptionRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new ColumnOptionRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides the base Table with a cast that throws if the underlying table is not a
        /// ColumnOptionTable.
        /// </summary>
        public new ColumnOptionTable Table => (ColumnOptionTable)base.Table;
    }
}
