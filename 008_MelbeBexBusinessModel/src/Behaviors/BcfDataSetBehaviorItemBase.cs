using System;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// BcfDataSet の動作に関する処理を行うビジネスロジックの基底クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスを継承することで、行の生成や列の計算のような、
    /// BcfDataSet の動作に関する処理を行うビジネスロジックを記述することができます。
    /// このクラスを継承して作成したクラスは通常、対象の BcfDataSet の設定に
    /// 組み込んで使用します。
    /// </remarks>
    public abstract class BcfDataSetBehaviorItemBase
    {
        /// <summary>
        /// Holds the owning data set; once assigned it cannot be replaced, so each behaviour item
        /// belongs to at most one data set.
        /// </summary>
        private BcfDataSet dataSetField;

        /// <summary>
        /// 現在の動作設定項目を含む BcfDataSet を取得します。
        /// </summary>
        /// <value>
        /// 現在の動作設定項目を含む BcfDataSet。
        /// </value>
        /// <exception cref="InvalidOperationException">
        /// 既に DataSet をもつ動作設定項目を DataSet プロパティにより設定することは
        /// できません。
        /// </exception>
        public BcfDataSet DataSet
        {
            get
            {
                return this.dataSetField;
            }
            internal set
            {
                // Any second assignment throws, even with the same data set or null; a null
                // assignment on a fresh item leaves it unowned and still assignable.
                if (this.dataSetField != null)
                {
                    throw ExceptionBuilder.BehaviorAlreadyInUse("DataSet", this);
                }

                this.dataSetField = value;
            }
        }
    }
}
