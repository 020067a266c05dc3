/*
 * Table view over a RuleParameterTable; its CreateRowView wraps each row in a
 * RuleParameterRowViewModel, and RuleRowViewModel returns this type as its parameter child view.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RuleParameterをコントロール可能なテーブル
    /// </summary>
    public class RuleParameterTableViewModel : EditorTableViewBase<RuleParameterRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RuleParameterTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RuleParameterRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RuleParameterRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides base.Table with new and casts it; a table of another type makes the cast throw.
        /// </summary>
        public new RuleParameterTable Table => (RuleParameterTable)base.Table;
    }
}
