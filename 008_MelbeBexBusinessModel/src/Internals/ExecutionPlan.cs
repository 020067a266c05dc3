/*
 * Builds and holds an ordered schedule of notification sinks for one transaction's computation
 * pass. Create walks the transaction's dirty value cells depth-first on an explicit stack and
 * detects cycles as it goes. Each valid cell gets a bucket index one above the highest index among
 * the cells GetDependentCells returns for it. The dirty cells, plus the dirty fault ids when rules
 * are computed, are then passed to the constructor, which files each sink into the bucket array.
 * Enumeration yields sinks bucket by bucket in ascending index, so lower-index cells come first,
 * and Cleanup resets the dynamically assigned indexes afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
    /// <summary>
    /// The Items count enumerates the whole plan each time the debugger shows it.
    /// </summary>
    [DebuggerDisplay("Buckets = {Buckets.Length} Items = {System.Linq.Enumerable.Count(this)}")]
	class ExecutionPlan : IEnumerable<Tuple<int, NotificationSink>>
	{
		/// <summary>
		/// Null when the data set has no non-static plan index columns; Cleanup then does nothing.
		/// </summary>
		[CanBeNull]
		private readonly IEnumerable<BcfCell> _cells2Cleanup;
        /// <summary>
        /// Indexed by plan bucket index; an entry stays null until a sink is filed into it.
        /// </summary>
        [NotNull]
		private readonly LinkedList<NotificationSink>[] _buckets;
		/// <summary>
		/// Upper bound used by AddValueCell and AddFaultId, which accept only indices from 0 to
		/// CurrentIndex - 1.
		/// </summary>
		internal int CurrentIndex;       

        private ExecutionPlan(IEnumerable<NotificationSink> initialValueCells, IEnumerable<NotificationSink> initialFaultIds, int maxIndex, IEnumerable<BcfCell> cells2Cleanup)
        {
	        _cells2Cleanup = cells2Cleanup;
			// Example: maxIndex 3 gives buckets 0 to 3.
			_buckets = new LinkedList<NotificationSink>[maxIndex + 1];
				
			// add all dirty value cells to their corresponding bucket
			foreach (var c in initialValueCells)
			{				
				// Value cells whose rows are not Valid are left out; a value cell's index is used
				// without clamping, so it must lie within 0 to maxIndex.
				if (c.Row.RowState == BcfRowState.Valid)
				{
					InitCell(c, c.PlanBucketIndex);
				}
            }
			// add all fault ids to their corresponding bucket.
			foreach (var c in initialFaultIds)
			{
                var index = c.PlanBucketIndex;
                // Example: a fault id with index 7 and maxIndex 3 lands in bucket 3.
                if (index > maxIndex) index = maxIndex; // also handle the rules without any cells!
                if (c.Row.RowState == BcfRowState.Valid)
				{
					InitCell(c, index);
				}
			}			
		}

        [DebuggerDisplay("Count = {Buckets.Count}")]
        public LinkedList<NotificationSink>[] Buckets
        {
            get { return _buckets; }
        }
        
        /// <summary>
        /// Appends, so sinks in one bucket keep insertion order; the bucket is created on first
        /// use.
        /// </summary>
        private void InitCell(NotificationSink cell, int index)
		{
			var bucket = Buckets[index];
			if (bucket == null)
			{
                Buckets[index] = bucket = new LinkedList<NotificationSink>();
			}
			bucket.AddLast(cell);
		}

        [ExcludeFromCodeCoverage]
        public void AddValueCell(NotificationSink cell)
        {
            var index = cell.PlanBucketIndex;
            // Throws for negative indices and for any index at or above CurrentIndex.
            if (index >= CurrentIndex || index < 0) throw ExceptionBuilder.InvalidExecutionPlan();
            InitCell(cell, index);
        }
        [ExcludeFromCodeCoverage]
        public void AddFaultId(NotificationSink cell)
        {
            var index = cell.PlanBucketIndex;
            if (index >= CurrentIndex || index < 0) throw ExceptionBuilder.InvalidExecutionPlan();
            InitCell(cell, index);
        }

	    /// <summary>
	    /// Resets the plan of every row whose cell received a dynamic index during Create; call it
	    /// after the plan has run.
	    /// </summary>
	    internal void Cleanup()
	    {
	        if (_cells2Cleanup != null)
	            foreach (var cell in _cells2Cleanup)
	                cell.OwningRow.ResetPlan();
	    }

        /// <summary>
        /// Returns null when the transaction reports that no computation is needed. Otherwise
        /// dirtyCellList works as a stack: the top cell is dropped if its row is not Valid or it
        /// already has an index. If any dependency lacks an index, the dependencies are pushed and
        /// the cell stays below them, to be revisited once they are resolved.
        /// </summary>
        internal static ExecutionPlan Create([NotNull] BcfTransaction transaction, bool computeRules)
        {
            if(!transaction.ShouldCompute(computeRules)) return null;

	    	var dirtyCells = transaction.GetDirtyValueCells();
            var dirtyCellList = new List<NotificationSink>(dirtyCells);
            
			// During recurision we may reset the plan index of the cells to compute dynamicly.
			// Keep a list of cells so we can reset their plan index at the end.
            var cells2Cleanup = transaction.DataSet.HasNonStaticPlanIndexColumns
                                    ? new LinkedList<BcfCell>()
                                    : null;

            // Cycle recognition
			var recursionHelper = new HashSet<BcfCell>(ReferenceComparer<BcfCell>.Default);
            // Declared outside the try so the catch can reset the cell that was being processed
            // when the exception occurred.
            BcfCell currentCell = null;
            // Highest bucket index seen so far; it becomes maxIndex of the plan.
            var index = 0;

            try
            {
                while (dirtyCellList.Count != 0)
                {
                    var lastIndex = dirtyCellList.Count - 1;
                    currentCell = dirtyCellList[lastIndex].GetValueCell();
                    var col = currentCell.Column;

					if (currentCell.OwningRow.RowState != BcfRowState.Valid)
                    {
                        // Cells of rows that are not Valid are cleared as dirty and never
                        // scheduled.
                        currentCell.ResetIsDirty();
                        dirtyCellList.RemoveAt(lastIndex);
                    }
                    else if (currentCell.PlanBucketIndex != -1)
                    {                        // this cell already has a plan bucket index.
                        dirtyCellList.RemoveAt(lastIndex);
                    }
                    else
                    {
					    // eval the max plan index of the dependencies.
					    var maxPlanIndexOfDependencies = -1;
					    var allAreSet = true;
					    var hasSubCell = false;
					    // maxPlanIndexOfDependencies stays -1 when there are no dependencies, so
					    // such a cell gets bucket 0.
					    foreach (var dependentCell in col.GetDependentCells(currentCell.OwningRow))
					    {
					        if (dependentCell.PlanBucketIndex != -1)
							    maxPlanIndexOfDependencies = Math.Max(maxPlanIndexOfDependencies, dependentCell.PlanBucketIndex);
						    else
						    {
							    allAreSet = false;
							    dirtyCellList.Add(dependentCell);
                                if (!hasSubCell)
                                {
                                    hasSubCell = true;
                                    // A cell is recorded the first time it pushes dependencies, so
                                    // a second push means a cycle. Example: A needs B and B needs
                                    // A. A pushes B, then B pushes A. A is on top again with B
                                    // still unset, and this second Add fails.
                                    if (!recursionHelper.Add(currentCell))
                                        throw new BcfCalculationException(string.Format("circular reference while computing [{0}][{1}]-RowId: {2}", currentCell.OwningRow.Table.Name, currentCell.Column.Name, currentCell.OwningRow.RowId));
                                }
                            }
					    }

					    // if all dependencies have a bucket index we can determine a bucket for the current cell
					    if (allAreSet)
					    {
                            // Example: dependencies in buckets 0 and 2 put this cell in bucket 3.
                            var bucketIndex = maxPlanIndexOfDependencies + 1;
                            currentCell.PlanBucketIndex = bucketIndex;
                            cells2Cleanup.AddLast(currentCell);
						    dirtyCellList.RemoveAt(lastIndex);
                            index = Math.Max(index, bucketIndex);
                        }
                    }
                    // Runs on every pass, so maxIndex also covers the column function's static
                    // index even when no dynamic cell reached it.
                    index = Math.Max(index, col.Function.StaticPlanBucketIndex);
                }
            }
            catch
            {
                // Undoes the indexes assigned so far so a failed plan leaves none behind, then
                // rethrows the original exception.
                ResetDynamicPlanIndex(cells2Cleanup, currentCell);
                throw;
            }

            // Fault ids are scheduled only when rules are computed.
            var cells = computeRules ? transaction.GetDirtyFaultIds() : EmptyArray<NotificationSink>.Value;

            // dirtyCells is enumerated again here, now with its indexes set.
            return new ExecutionPlan(dirtyCells, cells, index, cells2Cleanup);
        }

        [ExcludeFromCodeCoverage]
		private static void ResetDynamicPlanIndex(LinkedList<BcfCell> cells2Cleanup, BcfCell cell)
        {
            if (cells2Cleanup != null)
                foreach (var item in cells2Cleanup)
                    item.OwningRow.ResetPlan();
            // The current cell is reset only when its function has no static index, meaning its
            // index was assigned dynamically.
            if (cell != null && cell.Column.Function.StaticPlanBucketIndex == -1)
                cell.OwningRow.ResetPlan();
        }

        /// <summary>
        /// Yields (bucket index, sink) pairs from bucket 0 upward, skipping empty buckets.
        /// </summary>
        public IEnumerator<Tuple<int, NotificationSink>> GetEnumerator()
        {
            var i = 0;
            while (i < Buckets.Length)
            {
                var bucket = Buckets[i];
                if (bucket != null)
                    foreach (var sink in bucket.ToArray())
                		yield return new Tuple<int, NotificationSink>(i, sink);
                ++i;
            }
        }

        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }	
	}
}
