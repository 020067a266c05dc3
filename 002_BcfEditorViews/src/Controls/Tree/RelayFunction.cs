/*
 * Wraps a delegate as a computed value: Compute calls Func with Object and returns its result
 * unchanged, so any logic can join the calculation through these two inputs.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 遅延演算をリレー方式でつないで一つにする。
    /// </summary>
    public class RelayFunction<T> : BcfFunctionBase<T> {
        /// <summary>
        /// 元となる処理
        /// </summary>
        [BcfMandatory]
        public Func<object, T> Func { get; set; }

        /// <summary>
        /// 呼び出し対象オブジェクト
        /// </summary>
        [BcfMandatory]
        public object Object { get; set; }

        public override T Compute() {
            return Func(Object);
        }
    }
}
