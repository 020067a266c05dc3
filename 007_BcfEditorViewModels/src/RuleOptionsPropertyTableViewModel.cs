/*
 * Table view over a RuleOptionsPropertyTable; the base class calls CreateRowView whenever it needs
 * a row view, receiving a new RuleOptionsPropertyRowViewModel each time.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// RuleOptionsPropertyをコントロール可能なテーブル
    /// </summary>
    public class RuleOptionsPropertyTableViewModel : EditorTableViewBase<RuleOptionsPropertyRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal RuleOptionsPropertyTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override RuleOptionsPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new RuleOptionsPropertyRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Declared with new, so a reference typed as EditorTableViewBase still sees the base
        /// Table; the cast fails if the table is another type.
        /// </summary>
        public new RuleOptionsPropertyTable Table => (RuleOptionsPropertyTable)base.Table;
    }
}
