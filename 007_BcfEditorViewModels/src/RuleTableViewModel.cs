/*
 * Table view over a RuleTable; CreateRowView gives each row a RuleRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Ruleをコントロール可能なテーブル
    /// </summary>
    public class RuleTableViewModel : EditorTableViewBase<RuleRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RuleTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RuleRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Invoked by the base class with its builder; a new view object is created on each
            // call.
            return new RuleRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hiding cast: throws if the base table is not a RuleTable.
        /// </summary>
        public new RuleTable Table => (RuleTable)base.Table;
    }
}
