/*
 * Table view over a RelationTable; the base class asks CreateRowView for each row view, so every
 * row appears as a RelationRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Relationをコントロール可能なテーブル
    /// </summary>
    public class RelationTableViewModel : EditorTableViewBase<RelationRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RelationTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RelationRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RelationRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides base.Table via new, so only callers typed as this class see RelationTable; the
        /// cast throws if the table is another type.
        /// </summary>
        public new RelationTable Table => (RelationTable)base.Table;
    }
}
