/*
 * Stores the rows sharing one index entry. A single RowId is kept in Row, and a HashSet is created
 * only when a second row is added. Remove collapses the set back into Row once one entry is left.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
    [SuppressMessage("ReSharper", "RedundantCatchClause")]
    internal sealed class IndexBucket
    {
        internal RowId Row;
        [CanBeNull]
        internal HashSet<RowId> List;

        public IndexBucket(RowId row)
        {
            Row = row;
        }

        internal void Add(RowId row)
        {
            if (List == null)
            {
                List = new HashSet<RowId>
                {
                    Row,
                    row
                };
                return;
            }
            List.Add(row);
        }

        /// <summary>
        /// In single mode this returns false and leaves Row unchanged. With a set it returns true
        /// even if row was not a member. Example: {5, 8} minus 8 leaves Row 5 and List null.
        /// </summary>
        internal bool Remove(RowId row)
        {
            if (List == null)
            {
                return false;
            }

            List.Remove(row);
            if (List.Count == 1)
            {
                foreach (var r in List)
                {
                    Row = r;
                }
                List = null;
            }

            return true;
        }

        public bool IsSingle()
        {
            return List == null;
        }
    }
}
