/*
 * Numbers visible nodes in display order: a node takes the larger of its parent's index and the
 * highest index in the preceding range, plus one only if it is visible.
 */
using MelbeBex.BusinessModel;
using System;

namespace BcfEditor.Views.Controls.Tree {
    /// <summary>
    /// 表示順を表す。
    /// </summary>
    public class VisibleIndexFunction : BcfFunctionBase<int> {
        /// <summary>
        /// 親ノードの表示順
        /// </summary>
        [BcfMandatory]
        public int? ParentVisibleIndex { get; set; }

        /// <summary>
        /// 前のノードの表示順範囲の最大
        /// </summary>
        [BcfMandatory]
        public int PreviousVisibleIndexMax { get; set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool Visible { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override int Compute() {
            if (ParentVisibleIndex == null) {
                return 0;
            }
            // E.g. parent 3, previous maximum 7 and visible gives 8, while an invisible node
            // repeats 7; roots get 0.
            return Math.Max(ParentVisibleIndex.Value, PreviousVisibleIndexMax) + (Visible ? 1 : 0);
        }
    }
}
