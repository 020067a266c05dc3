/*
 * A hash bucket of rows for an index. Add, Remove and enumeration each check whether the list
 * exists to decide between the single stored row and the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    //
    // インデックスの行ハッシュにつける配列です。行数分の配列を毎度作るのはコストが高すぎるので、
    // このクラスで 1 行の場合には 1 行だけを覚え、2 行目以降について List を作ります。
    //

    internal sealed class IndexBucket : IEnumerable<BcfRow>
    {

        private BcfRow Row;
        internal List<BcfRow> List;

        public IndexBucket(BcfRow row)
        {
            Row = row;
        }

        /// <summary>
        /// The second row creates the list holding both the first row and the new one; later rows
        /// are appended to it.
        /// </summary>
        internal void Add(BcfRow row)
        {
            if (List == null)
            {
                List = new List<BcfRow>() { Row, row };
            }
            else
            {
                List.Add(row);
            }
        }

        /// <summary>
        /// Returns whether rows remain. A bucket still holding only its first row reports false
        /// without touching it, and a list bucket reports false once the list is empty.
        /// </summary>
        internal bool Remove(BcfRow row)
        {
            if (List == null)
            {
                return false;
            }
            else
            {
                List.Remove(row);
                return List.Count != 0;
            }
        }

        public IEnumerator<BcfRow> GetEnumerator()
        {

            if (List == null)
                return Enumerable.Repeat(Row, 1).GetEnumerator();
            else
                return List.GetEnumerator();

        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

    }
}
