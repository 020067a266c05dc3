/*
 * Table view for TypeInfo rows. CreateRowView overrides the base factory hook so each row builder
 * is wrapped in a TypeInfoRowViewModel, and Table gives back the base table cast to TypeInfoTable.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// TypeInfoをコントロール可能なテーブル
    /// </summary>
    public class TypeInfoTableViewModel : EditorTableViewBase<TypeInfoRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal TypeInfoTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override TypeInfoRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new TypeInfoRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides base.Table. If the base holds another table type, the cast throws.
        /// </summary>
        public new TypeInfoTable Table => (TypeInfoTable)base.Table;
    }
}
