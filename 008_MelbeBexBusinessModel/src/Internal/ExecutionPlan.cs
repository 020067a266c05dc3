/*
 * Groups cells into buckets indexed by each cell's PlanBucketIndex so they can be visited bucket
 * by bucket. The constructor seeds buckets only with initial cells whose row is Valid. Later Add
 * calls accept only cells whose bucket index is below CurrentDistance, a field the caller sets,
 * and throw otherwise. Cleanup clears the distance of every cell in the separately supplied
 * cleanup list. ExecutionPlanBucket holds a lone cell without allocating a list and switches to a
 * list on the second add.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    internal class ExecutionPlan
    {
        internal int CurrentDistance;
        private readonly List<BcfCell> cells2CleanupField;

        private readonly ExecutionPlanBucket[] bucketsField;
        public ExecutionPlan(List<BcfCell> initialCells, int maxIndex, List<BcfCell> cells2Cleanup)
        {
            cells2CleanupField = cells2Cleanup;
            // One slot per index from 0 to maxIndex inclusive; a cell with a larger
            // PlanBucketIndex makes AddCell throw IndexOutOfRangeException.
            bucketsField = new ExecutionPlanBucket[maxIndex+ 1];
            foreach (BcfCell newCell in initialCells)
            {
                if (newCell.Row.RowState == BcfRowState.Valid)
                {
                    AddCell(newCell);
                }
            }
        }
        public ExecutionPlanBucket[] Buckets
        {
            get
            {
                return bucketsField;
            }
        }

        private void AddCell(BcfCell cell)
        {
            int index = cell.PlanBucketIndex;
            ExecutionPlanBucket b = Buckets[index];
            if (b == null)
            {
                Buckets[index] = new ExecutionPlanBucket(cell);
            }
            else
            {
                b.AddCell(cell);
            }
        }

        public void Add(BcfCell cell)
        {
            // With CurrentDistance 3, a cell with index 2 is accepted and one with index 3 or more
            // throws.
            if (cell.PlanBucketIndex >= CurrentDistance)
            {
                throw ExceptionBuilder.InvalidExecutionPlan();
            }
            AddCell(cell);
        }

        internal void Cleanup()
        {
            foreach (BcfCell cell in cells2CleanupField)
            {
                cell.ClearDistance();
            }
        }
    }

    internal class ExecutionPlanBucket : IEnumerable<BcfCell>
    {
        private List<BcfCell> listField;
        private readonly BcfCell cellField;

        public ExecutionPlanBucket(BcfCell cell)
        {
            cellField = cell;
        }

        public void AddCell(BcfCell cell)
        {
            if (listField == null)
            {
                // The first cell goes into the list ahead of the new one, so enumeration keeps
                // insertion order.
                listField = new List<BcfCell>{cellField, cell};
            }
            else
            {
                listField.Add(cell);
            }
        }
        public IEnumerator<BcfCell> GetEnumerator()
        {
            return listField == null ? 
                Enumerable.Repeat(cellField, 1).GetEnumerator() : 
                listField.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal int Count
        {
            get
            {
                if (listField != null)
                {
                    return listField.Count;
                }
                return 1;
            }
        }
    }
}
