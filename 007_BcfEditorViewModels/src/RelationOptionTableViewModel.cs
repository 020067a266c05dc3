/*
 * Table view over RelationOptionTable whose rows are created as RelationOptionRowViewModel
 * instances.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RelationOptionをコントロール可能なテーブル
    /// </summary>
    public class RelationOptionTableViewModel : EditorTableViewBase<RelationOptionRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RelationOptionTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RelationOptionRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Called by the base for each row view; the builder goes unchanged to the row
            // constructor.
            return new RelationOptionRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Casts base.Table, which throws if the builder supplied a different table type.
        /// </summary>
        public new RelationOptionTable Table => (RelationOptionTable)base.Table;
    }
}
