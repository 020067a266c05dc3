/*
 * One step of an access path that follows a relation: its position, the RelationRow used, whether
 * it reaches many rows, and whether rows were made distinct at that point.
 */
using MelbeBex.BusinessModel;
using BcfEditor.Core.Models;

namespace BcfEditor.Core.Types {
    public class AccessPathRelationStep {
        /// <summary>位置</summary>
        public int Position { get; set; }
        /// <summary>リレーション</summary>
        public RelationRow Relation { get; set; }
        /// <summary>多数の行に到達</summary>
        public bool ToMany { get; set; }
        /// <summary>このステップの時点で取得レコードの集合が DISTINCT処理された</summary>
        public bool DistinctRow { get; set; }
    }
}
