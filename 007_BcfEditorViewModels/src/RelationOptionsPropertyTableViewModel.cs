/*
 * Table view over RelationOptionsPropertyTable that creates a RelationOptionsPropertyRowViewModel
 * for each row the base asks it to build.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RelationOptionsPropertyをコントロール可能なテーブル
    /// </summary>
    public class RelationOptionsPropertyTableViewModel : EditorTableViewBase<RelationOptionsPropertyRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RelationOptionsPropertyTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RelationOptionsPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Forwards the builder unchanged to the internal row constructor.
            return new RelationOptionsPropertyRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Gives typed access to the same object as base.Table; the cast throws if the builder
        /// provided another table type.
        /// </summary>
        public new RelationOptionsPropertyTable Table => (RelationOptionsPropertyTable)base.Table;
    }
}
