/*
 * Table view for TableOptionsProperty rows. CreateRowView overrides the base factory hook so each
 * row builder is wrapped in a TableOptionsPropertyRowViewModel, and Table gives back the base
 * table cast to its model type.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// TableOptionsPropertyをコントロール可能なテーブル
    /// </summary>
    public class TableOptionsPropertyTableViewModel : EditorTableViewBase<TableOptionsPropertyRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal TableOptionsPropertyTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override TableOptionsPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new TableOptionsPropertyRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides base.Table. If the base holds another table type, the cast throws
        /// InvalidCastException.
        /// </summary>
        public new TableOptionsPropertyTable Table => (TableOptionsPropertyTable)base.Table;
    }
}
