/*
 * Table view over parameters: the CreateRowView override wraps each row builder in a
 * ParameterRowViewModel, and Table recasts the base table to ParameterTable.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Parameterをコントロール可能なテーブル
    /// </summary>
    public class ParameterTableViewModel : EditorTableViewBase<ParameterRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal ParameterTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override ParameterRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new ParameterRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// The cast throws InvalidCastException when the base table is not a ParameterTable.
        /// </summary>
        public new ParameterTable Table => (ParameterTable)base.Table;
    }
}
