using MelbeBex.BusinessModel.Behaviors;
using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetStateIdBehavior : BcfDataSetBehaviorItemBase
    {

        private Guid valueField;

        /// <summary>
        /// 値を取得します。
        /// </summary>
        public Guid Value
        {
            get { return valueField; }
        }


        /// <summary>
        /// 値を設定します。
        /// </summary>
        /// <param name="stateId"></param>
        internal void SetValue(Guid stateId)
        {
            valueField = stateId;
        }


        /// <summary>
        /// 状態IDを生成して返却します。
        /// </summary>
        /// <param name="transaction">未使用。</param>
        /// <returns>生成した GUID 値。</returns>
        protected internal virtual Guid Generate(BcfTransaction transaction)
        {
            // The transaction argument is not used; every call returns a fresh random GUID.
            return Guid.NewGuid();
        }

    }
}
