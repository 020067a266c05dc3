using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// BcfDataSet の列に関する処理を行う動作に関する設定項目を
    /// 実装するクラスを継承します。
    /// </summary>
    /// <remarks>
    /// このクラスを継承することで、BcfDataSet の列に関する処理を行う動作に関する
    /// 設定項目 (例えば列の計算方法や列アイテムのコピー動作など) を
    /// 作成することができます。
    /// </remarks>
    public class BcfDataSetColumnBehaviorFactory : BcfDataSetBehaviorItemBase
    {
        internal BcfColumnBehavior CreateColumnBehavior(BcfColumnSetup columnSetup)
        {
            // The column setup's behaviour items are passed straight through; unlike the data set
            // factory, no defaults are filled in here.
            BcfColumnBehavior behavior =
                this.CreateInstance(columnSetup.BehaviorItems);

            // An override of CreateInstance may return null; that is turned into a library error
            // here instead of handing null to the caller.
            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }

        /// <summary>
        /// 指定された動作設定機能をもつ BcfColumnBehavior クラスのインスタンスを
        /// 生成します。
        /// </summary>
        /// <remarks>
        /// このメソッドは BcfColumnBehavior クラスの新しいインスタンスを初期化する動作を
        /// 実装しなければなりません。
        /// behaviorItems パラメータは常に null 以外の値です。
        /// </remarks>
        /// <param name="behaviorItems">
        /// 列テンプレートの列動作設定項目として有効な
        /// BcfColumnBehaviorItemBase オブジェクトのコレクション
        /// </param>
        /// <returns>
        /// 生成された BcfColumnBehavior クラスのインスタンス
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// behaviorItems パラメータが null です。
        /// </exception>
        protected virtual BcfColumnBehavior CreateInstance(IEnumerable<BcfColumnBehaviorItemBase> behaviorItems)
        {
            // Kept for overrides and direct calls, since the internal caller passes the setup's
            // collection as it stands.
            if (behaviorItems == null)
            {
                throw new ArgumentNullException("behaviorItems");
            }

            return new BcfColumnBehavior(behaviorItems);
        }
    }
}
