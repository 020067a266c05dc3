/*
 * Table view model for the DataSet table. It hands its builder to EditorTableViewBase and makes a
 * DataSetRowViewModel for each row builder. Its Table property returns the base Table cast to
 * DataSetTable, and that cast throws InvalidCastException if the base holds another table type.
 */
using System.Windows.Forms;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// データセットをコントロール可能なテーブル
    /// </summary>
    public class DataSetTableViewModel : EditorTableViewBase<DataSetRowViewModel>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="builder"></param>
        internal DataSetTableViewModel(BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// 行を作成する
        /// </summary>
        /// <param name="rowViewBuilder"></param>
        /// <returns></returns>
        protected override DataSetRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            // This is the same row type that ProjectViewManager.CreateTableRow returns for the
            // "DataSet" table name.
            return new DataSetRowViewModel(rowViewBuilder);
        }
        
        /// <summary>
        /// テーブルのコード生成を管理する自分自身
        /// </summary>
        public new DataSetTable Table => (DataSetTable)base.Table;
    }
}
