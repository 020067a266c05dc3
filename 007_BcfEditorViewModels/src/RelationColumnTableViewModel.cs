/*
 * Table view over RelationColumnTable whose rows are created as RelationColumnRowViewModel
 * instances.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RelationColumnをコントロール可能なテーブル
    /// </summary>
    public class RelationColumnTableViewModel : EditorTableViewBase<RelationColumnRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RelationColumnTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RelationColumnRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Called by the base for each row view; the builder goes unchanged to the internal row
            // constructor.
            return new RelationColumnRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Casts base.Table, which throws if the builder supplied a different table type.
        /// </summary>
        public new RelationColumnTable Table => (RelationColumnTable)base.Table;
    }
}
