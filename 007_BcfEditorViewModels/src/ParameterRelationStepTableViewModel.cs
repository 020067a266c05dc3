/*
 * Table view over parameter relation steps: the CreateRowView override wraps each row builder in a
 * ParameterRelationStepRowViewModel, and Table recasts the base table to
 * ParameterRelationStepTable.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// ParameterRelationStepをコントロール可能なテーブル
    /// </summary>
    public class ParameterRelationStepTableViewModel : EditorTableViewBase<ParameterRelationStepRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ParameterRelationStepTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ParameterRelationStepRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new ParameterRelationStepRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// The cast throws InvalidCastException if the base table is not a
        /// ParameterRelationStepTable.
        /// </summary>
        public new ParameterRelationStepTable Table => (ParameterRelationStepTable)base.Table;
    }
}
