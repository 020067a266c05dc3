/*
 * Table view model for the Table table. It hands its builder to EditorTableViewBase and makes a
 * TableRowViewModel for each row builder. Its Table property returns the base Table cast to
 * TableTable, and that cast throws InvalidCastException if the base holds another table type.
 */
using System.Windows.Forms;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// テーブルをコントロール可能なテーブル
    /// </summary>
    public class TableTableViewModel : EditorTableViewBase<TableRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal TableTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override TableRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // This is the same row type that ProjectViewManager.CreateTableRow returns for "Table"
            // and that SetUpTableOption keeps with OfType<TableRowViewModel>.
            return new TableRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// テーブルのコード生成を管理する自分自身
        /// </summary>
        public new TableTable Table => (TableTable)base.Table;
    }
}
