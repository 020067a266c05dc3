/*
 * Collects, without repeats, the cells reachable from a starting set through calculator
 * parameters. Cells or faulting notification sinks seed two work stacks, and the private drain
 * pops value cells first and optimizer cells after. For each popped cell it visits the cell's
 * notification sink, whose parameters receive this visitor and the row through Accept. The
 * Harvested sets record every cell ever queued, so a cell is pushed at most once.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internals
{
	internal class ParameterDependencyVisitor
	{
		#region Variables

		public HashSet<BcfCell> HarvestedValueCells { get; }
		public HashSet<BcfCell> HarvestedOptimizerCells { get; }
		public LinkedStack<BcfCell> HarvestingValueCells { get; }
		public LinkedStack<BcfCell> HarvestingOptimizerCells { get; }
		public bool CollectOptimizerCells { get; }

		#endregion

		#region Constructors

		public ParameterDependencyVisitor(bool collectOptimizerCells)
		{
			// Uses reference identity, so distinct cell objects stay separate whatever their
			// Equals says.
			HarvestedValueCells = new HashSet<BcfCell>(ReferenceComparer<BcfCell>.Default);
			HarvestedOptimizerCells = new HashSet<BcfCell>(ReferenceComparer<BcfCell>.Default);
			HarvestingValueCells = new LinkedStack<BcfCell>();
			HarvestingOptimizerCells = new LinkedStack<BcfCell>();
			CollectOptimizerCells = collectOptimizerCells;
		}

		#endregion

		#region Public interface

		public void Harvest(IEnumerable<BcfCell> cells)
		{
			foreach (BcfCell cell in cells)
			{
				if (cell != null)
				{
					BcfColumn column = cell.Column;
					// Only cells of valid rows in columns with a function are seeded.
					// Optimizer-column cells are kept only when CollectOptimizerCells is set.
					if (cell.OwningRow.RowState == BcfRowState.Valid && column.HasFunction)
					{
						if (column.IsOptimizerColumn)
						{
							if (CollectOptimizerCells)
								AddOptimizerCell(cell);
						}
						else
							AddValueCell(cell);
					}
				}
			}
			Harvest();
		}

		public bool HarvestAny(IEnumerable<BcfCell> cells)
		{
			foreach (BcfCell cell in cells)
			{
				if (cell != null)
				{
					BcfColumn column = cell.Column;
					if (cell.OwningRow.RowState == BcfRowState.Valid && column.HasFunction)
					{
						if (column.IsOptimizerColumn)
						{
							if (CollectOptimizerCells)
								AddOptimizerCell(cell);
						}
						else
						{
							AddValueCell(cell);
						}
					}
				}
			}

			// Returns true when any value cell, or failing that any optimizer cell, has been
			// registered. Value cells are checked first.
			return HarvestsAny();
		}

		public void Harvest(IEnumerable<NotificationSink> faults)
		{
			foreach (NotificationSink sink in faults)
			{
				// Fault sinks on valid rows are visited directly, and no cell is registered for
				// the sink itself.
				if (sink.Row.RowState == BcfRowState.Valid)
					Visit(sink);
			}
			Harvest();
		}

		#endregion

		#region Harveting

		/// <summary>
		/// The value stack is emptied before the optimizer stack is touched, so optimizer cells
		/// found while visiting value cells wait for the second loop.
		/// </summary>
		private void Harvest()
		{
			while (!HarvestingValueCells.IsEmpty)
				Visit(HarvestingValueCells.Pop().NotificationSink);

			while (!HarvestingOptimizerCells.IsEmpty)
				Visit(HarvestingOptimizerCells.Pop().NotificationSink);
		}

		private bool HarvestsAny()
		{
			while (!HarvestingValueCells.IsEmpty && !HarvestedValueCells.Any())
				Visit(HarvestingValueCells.Pop().NotificationSink);
			if (HarvestedValueCells.Any())
				return true;

			while (!HarvestingOptimizerCells.IsEmpty && !HarvestedOptimizerCells.Any())
				Visit(HarvestingOptimizerCells.Pop().NotificationSink);

			return HarvestedOptimizerCells.Any();
		}

		private void Visit(NotificationSink sink)
		{
			// When collecting optimizer cells, a linked parameter is followed if ShouldHarvest is
			// set. Otherwise it is followed only if its source column is computed. Tuple
			// parameters are always followed.
			foreach (LinkedParameter parameter in sink.Calculator.Parameters.OfType<LinkedParameter>())
				if (CollectOptimizerCells ? parameter.ShouldHarvest : parameter.SourceColumnIsComputed)
					parameter.Accept(this, sink.Row);
			foreach (BcfTupleParameter tupleParameter in sink.Calculator.TupleParameters)
				tupleParameter.Accept(this, sink.Row);
		}

		#endregion

		#region Cell registration

		public void AddOptimizerCell(BcfCell optimizerCell)
		{
			// Clean optimizer cells are dropped, and the set add keeps a cell from being queued
			// twice.
			if (optimizerCell.IsDirty())
			{
				if (HarvestedOptimizerCells.Add(optimizerCell))
					HarvestingOptimizerCells.Push(optimizerCell);
			}
		}

		public void AddValueCell(BcfRow row, BcfColumn column)
		{
			AddValueCell(row.Cells.GetUnchecked(column));
		}

		public void AddValueCell(BcfCell valueCell)
		{
			if (HarvestedValueCells.Add(valueCell))
				HarvestingValueCells.Push(valueCell);
		}

		#endregion
	}
}
