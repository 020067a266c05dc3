/*
 * Table view over a TableOptionTable; the base class obtains each row view through CreateRowView
 * as a TableOptionRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// TableOptionをコントロール可能なテーブル
    /// </summary>
    public class TableOptionTableViewModel : EditorTableViewBase<TableOptionRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal TableOptionTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override TableOptionRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new TableOptionRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Declared new, so it applies only through this type; the cast throws if the base table is
        /// not a TableOptionTable.
        /// </summary>
        public new TableOptionTable Table => (TableOptionTable)base.Table;
    }
}
