/*
 * Builds the data set behavior from the behavior items of a data set setup. CreateDataSetBehavior
 * first passes the setup's items to CompleteItems, which adds a default instance of each factory
 * kind that is not yet present, using this factory itself for its own kind. The completed list
 * then goes to the overridable CreateInstance, and a null result from an override is turned into
 * the exception from ExceptionBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// BcfDataSet のインスタンスの動作に関する設定項目を実装するクラスを継承します。
    /// </summary>
    /// <remarks>
    /// このクラスを継承することで、BcfDataSet のインスタンスの動作や、DataSet への入力や
    /// DataSet からの抽出に関する動作の設定項目を作成することができます。
    /// </remarks>
    public class BcfDataSetDataSetBehaviorFactory : BcfDataSetBehaviorItemBase
    {
        /// <summary>
        /// dataSetSetup and its BehaviorItems must not be null; a null BehaviorItems makes ToList
        /// in CompleteItems throw ArgumentNullException.
        /// </summary>
        internal BcfDataSetBehavior CreateDataSetBehavior(BcfDataSetSetup dataSetSetup)
        {
            IEnumerable<BcfDataSetBehaviorItemBase> items =
                this.CompleteItems(dataSetSetup.BehaviorItems);

            // CompleteItems always returns a list, so this argument is never null, as the remarks
            // on CreateInstance state.
            BcfDataSetBehavior behavior = this.CreateInstance(items);

            // Catches overrides of CreateInstance that return null instead of a behavior.
            if (behavior == null)
            {
                throw ExceptionBuilder.BehaviorNotCreated();
            }

            return behavior;
        }

        /// <summary>
        /// 指定された動作設定機能をもつ BcfDataSetBehavior クラスのインスタンスを
        /// 生成します。
        /// </summary>
        /// <remarks>
        /// このメソッドは BcfDataSetBehavior クラスの新しいインスタンスを初期化する動作を
        /// 実装しなければなりません。
        /// behaviorItems パラメータは常に null 以外の値です。
        /// </remarks>
        /// <param name="behaviorItems">
        /// データセットテンプレートの動作設定項目として有効な
        /// BcfDataSetBehaviorItemBase オブジェクトのコレクション
        /// </param>
        /// <returns>
        /// 生成された BcfDataSetBehavior クラスのインスタンス
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// behaviorItems パラメータが null です。
        /// </exception>
        protected virtual BcfDataSetBehavior CreateInstance(IEnumerable<BcfDataSetBehaviorItemBase> behaviorItems)
        {
            if (behaviorItems == null)
            {
                throw new ArgumentNullException("behaviorItems");
            }

            return new BcfDataSetBehavior(behaviorItems);
        }

        private IEnumerable<BcfDataSetBehaviorItemBase> CompleteItems(
            IEnumerable<BcfDataSetBehaviorItemBase> items)
        {

            // Copying into a new list keeps the setup's own collection unchanged by the additions
            // below.
            List<BcfDataSetBehaviorItemBase> completedList = items.ToList();

            // OfType matches subclasses too, so a derived factory counts as present; for example,
            // input holding only a subclass of BcfDataSetTableFactory gains seven defaults but no
            // second table factory.
            if (!completedList.OfType<BcfDataSetTransactionFactory>().Any())
            {
                completedList.Add(new BcfDataSetTransactionFactory());
            }

            if (!completedList.OfType<BcfDataSetTableFactory>().Any())
            {
                completedList.Add(new BcfDataSetTableFactory());
            }

            if (!completedList.OfType<BcfDataSetDataSetBehaviorFactory>().Any())
            {
                // Adds this instance rather than a new one, so the factory building the behavior
                // is among the items it receives.
                completedList.Add(this);
            }

            if (!completedList.OfType<BcfDataSetTableBehaviorFactory>().Any())
            {
                completedList.Add(new BcfDataSetTableBehaviorFactory());
            }

            if (!completedList.OfType<BcfDataSetColumnBehaviorFactory>().Any())
            {
                completedList.Add(new BcfDataSetColumnBehaviorFactory());
            }

            if (!completedList.OfType<BcfDataSetValidatorBehaviorFactory>().Any())
            {
                completedList.Add(new BcfDataSetValidatorBehaviorFactory());
            }

            if (!completedList.OfType<BcfDataSetParameterBehaviorFactory>().Any())
            {
                completedList.Add(new BcfDataSetParameterBehaviorFactory());
            }

            if (!completedList.OfType<BcfDataSetRelationBehaviorFactory>().Any())
            {
                completedList.Add(new BcfDataSetRelationBehaviorFactory());
            }

            // Duplicates already in the input are kept; defaults are appended after them in the
            // fixed order above.
            return completedList;
        }
    }
}
