/*
 * Collects the relation cells whose child rows are to be unlinked after a delete, split by the
 * rule applied. Both lists start empty and are filled by RowHelper.GetChildRowsCells.
 */
using MelbeBex.BusinessModel.Design;
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Internal
{
    /// <summary>
    /// 削除行とその子行に対する <see cref="BcfRelatedRowsCell"/> のセットを表します。
    /// </summary>
    internal class ChildRowsCellSet
    {

        internal readonly List<BcfRelatedRowsCell> SetNull = new List<BcfRelatedRowsCell>();
        internal readonly List<BcfRelatedRowsCell> SetDefault = new List<BcfRelatedRowsCell>();

    }
}
