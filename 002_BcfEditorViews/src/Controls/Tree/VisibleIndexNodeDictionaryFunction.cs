/*
 * Builds a lookup from visible index to node row out of three parallel arrays, where position i in
 * each array describes the same node, and enters only visible nodes.
 */
using MelbeBex.BusinessModel;
using System.Collections.Generic;

namespace BcfEditor.Views.Controls.Tree {
    public class VisibleIndexNodeDictionaryFunction : BcfFunctionBase<Dictionary<int, NodeRow>> {
        /// <summary>
        /// この要素の表示順範囲の最大
        /// </summary>
        [BcfMandatory]
        public int[] VisibleIndex { get; set; }

        /// <summary>
        /// 行
        /// </summary>
        [BcfMandatory]
        public NodeRow[] NodeRow { get; set; }

        /// <summary>
        /// 表示状態
        /// </summary>
        [BcfMandatory]
        public bool[] Visible { get; set; }

        /// <summary>
        /// 演算を行う
        /// </summary>
        public override Dictionary<int, NodeRow> Compute() {
            var dictionary = new Dictionary<int, NodeRow>();
            if (VisibleIndex == null) {
                return dictionary;
            }
            // Visible and NodeRow must be at least as long as VisibleIndex, or indexing throws.
            for (var i = 0; i < VisibleIndex.Length; i++) {
                // Skipping invisible nodes matters because they repeat the index before them, and
                // Add throws on a duplicate key.
                if (Visible[i]) {
                    dictionary.Add(VisibleIndex[i], NodeRow[i]);
                }
            }
            return dictionary;
        }
    }
}
