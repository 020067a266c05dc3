/*
 * Table view over a RuleOptionTable whose row views are RuleOptionRowViewModel instances; it is
 * also the child-view type returned by the rule and rule options property row views.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RuleOptionをコントロール可能なテーブル
    /// </summary>
    public class RuleOptionTableViewModel : EditorTableViewBase<RuleOptionRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RuleOptionTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RuleOptionRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RuleOptionRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hiding member: the cast to RuleOptionTable throws if the base table is of another type.
        /// </summary>
        public new RuleOptionTable Table => (RuleOptionTable)base.Table;
    }
}
