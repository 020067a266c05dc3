/*
 * Table view model whose rows are ColumnRowViewModel instances. The base asks CreateRowView for
 * each row, and Table exposes the underlying table typed as ColumnTable.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Columnをコントロール可能なテーブル
    /// </summary>
    public class ColumnTableViewModel : EditorTableViewBase<ColumnRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ColumnTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ColumnRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new ColumnRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Casts the base table, so it throws InvalidCastException if the builder supplied a table
        /// that is not a ColumnTable.
        /// </summary>
        public new ColumnTable Table => (ColumnTable)base.Table;
    }
}
