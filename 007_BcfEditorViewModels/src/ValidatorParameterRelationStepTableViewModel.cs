/*
 * Table view for ValidatorParameterRelationStep rows. CreateRowView overrides the base factory
 * hook so each row builder is wrapped in a ValidatorParameterRelationStepRowViewModel, and Table
 * gives back the base table cast to its model type.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// ValidatorParameterRelationStepをコントロール可能なテーブル
    /// </summary>
    public class ValidatorParameterRelationStepTableViewModel : EditorTableViewBase<ValidatorParameterRelationStepRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ValidatorParameterRelationStepTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ValidatorParameterRelationStepRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // Each call builds a new row view from the given builder, and nothing is cached here.
            return new ValidatorParameterRelationStepRowViewModel(rowViewBuilder);
        }

        public new ValidatorParameterRelationStepTable Table => (ValidatorParameterRelationStepTable)base.Table;
    }
}
