/*
 * Holds one tuple parameter of a calculator: a chain of relation steps from the calculating row to
 * the rows that feed the tuples, the item parameters read on each such row, and packed flags.
 * Setup must run InitializeItemParameters before CreateRootStep and LinkWithOptimizedColumn,
 * because both reach FirstLinkedItem. Source rows are found either by walking every step, or, when
 * an optimizer column was linked, by handing it and OptimizerStepCount to
 * ParameterHelper.GetRowsRelatedOptimized. Accept(ParameterDependencyVisitor) follows the same two
 * routes to report which value and optimizer cells a calculating row depends on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	[DebuggerDisplay("{Name}: {ToString()}")]
	public abstract class BcfTupleParameter
	{
		#region Variables

		/// <summary>
		/// Layout of _flags: bit 2 tells whether an optimizer column was linked, bits 8 to 15 hold
		/// the relation step count and bits 16 to 23 the optimizer step count, so each count fits 0
		/// to 255.
		/// </summary>
		private const uint HasOptimizerColumnMask = 4U;
		private const uint RelationStepCountMask  = 0xFF00U;
		private const uint OptimizerStepCountMask = 0xFF0000U;

		private uint _flags;
		private BcfColumn _optimizerColumn;
		private BcfReadOnlyArrayList<BcfParameter> _itemParameters;

		#endregion

		#region Abstract methods

		internal abstract void Accept(BcfDataSetVisitorBase visitor);

		internal abstract TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);

		#endregion

		#region Constructors

		internal BcfTupleParameter(string name, int relationStepCount, BcfCalculator calculator)
		{
			Name = name;
			Calculator = calculator;
			// Only the relation step count is set here: 3 steps give _flags 0x300, with no
			// optimizer column and an optimizer step count of 0.
			_flags = (uint)(relationStepCount << 8);
		}

		#endregion

		#region Properties

		internal int RelationStepCount => (int)((_flags & RelationStepCountMask) >> 8);

		internal int OptimizerStepCount
		{
			get { return (int)((_flags & OptimizerStepCountMask) >> 16); }
			// Clears the byte before OR-ing in the new count; e.g. _flags 0x304 set to 2 becomes
			// 0x20304.
			set { _flags = ((_flags & ~OptimizerStepCountMask) | ((uint)value << 16)); }
		}

		internal bool HasOptimizerColumn
		{
			get { return GetFlag(HasOptimizerColumnMask); }
			set { SetFlag(value, HasOptimizerColumnMask); }
		}

		#endregion

		#region Flags manangement

		[ExcludeFromCodeCoverage]
		private void SetFlag(bool value, uint mask)
		{
			if (value)
				_flags |= mask;
			else
				_flags &= ~mask;
		}

		private bool GetFlag(uint mask)
		{
			return ((_flags & mask) != 0U);
		}

		#endregion

		#region Public interface

		[NotNull]
		public string Name { get; }

		[NotNull]
		public BcfCalculator Calculator { get; }

		internal RelationStepBase RootStep { get; set; }

		[ExcludeFromCodeCoverage]
		// ReSharper disable once PossibleNullReferenceException
		public override string ToString() => RootStep != null ? RootStep.ToString() : "uninitialized";

		/// <summary>
		/// Throws ArgumentNullException for null and leaves the row-state check to
		/// BcfRow.ValidateRowArgument against Valid. It throws ArgumentException when the row's
		/// table is not the calculator's table.
		/// </summary>
		internal void EnforceValidCalculatingRow(BcfRow calculatingRow)
		{
			if (calculatingRow == null)
				throw new ArgumentNullException("calculatingRow");

			BcfRow.ValidateRowArgument(calculatingRow.RowState, BcfRowState.Valid);

			if (!ReferenceEquals(calculatingRow.Table, Calculator.Table))
				throw new ArgumentException("Specified row does not belong to calculators table.");
		}

		#endregion

		#region Tuple generation

		/// <summary>
		/// Searches for an optimizer column along the first RelationStepCount - 1 steps, so a
		/// one-step chain never gets one. At each step, the table searched is the relation's parent
		/// table when the step goes to many, and the child table otherwise; the column name comes
		/// from that step's RelationAccess. The first hit is registered through linkRegister for
		/// FirstLinkedItem and stored, and its step index is kept as OptimizerStepCount. Example:
		/// with 3 steps and a hit at the second step, OptimizerStepCount is 1.
		/// </summary>
		internal void LinkWithOptimizedColumn(LinkRegister linkRegister)
		{
			if (RelationStepCount > 1)
			{
				RelationStepBase step = RootStep;
				RelationAccess access = RelationAccess.FromRelationStep(RootStep);
				bool concatResult = true;
				for (int i = 0; i < RelationStepCount - 1; i++)
				{
					// Before any to-many step, every step is searched; after one, only steps whose
					// access allows concatenated results are searched.
					if (concatResult || access.AllowConcatResult)
					{
						BcfColumn optimizerColumn;
						BcfTable table = step.ToMany ? step.Relation.ParentTable : step.Relation.ChildTable;
						if (table.Columns.TryGetColumn(access.OptimizerColumnName, out optimizerColumn))
						{
							linkRegister.AddColumnStep(optimizerColumn, FirstLinkedItem, step.ParentRelationStep);
							_optimizerColumn = optimizerColumn;
							HasOptimizerColumn = true;
							OptimizerStepCount = i;
							break;
						}
					}

					// Once a to-many step has been passed, concatResult stays false for the rest
					// of the walk.
					concatResult = concatResult && !step.ToMany;
					step = step.NextRelationStep;
					access = RelationAccess.FromRelationStep(step);
				}
			}
		}

		/// <summary>
		/// Null until LinkWithOptimizedColumn finds a column.
		/// </summary>
		internal BcfColumn OptimizerColumn => _optimizerColumn;

		/// <summary>
		/// The register and the relation steps lead to a calculator through a linked parameter; the
		/// tuple's steps go through its first linked item, which belongs to the same calculator.
		/// </summary>
		private LinkedParameter FirstLinkedItem => ItemParameters.OfType<LinkedParameter>().First();

		[CanBeNull]
		public BcfReadOnlyArrayList<BcfRow> GetTupleSourceRowsUnchecked(BcfRow calculatingRow)
		{
			// Only this unchecked variant takes the optimizer shortcut; GetTupleSourceRows always
			// walks the full path.
			return HasOptimizerColumn ? GetSourceRowsOptimized(calculatingRow) : GetSourceRowsByPath(calculatingRow);
		}

		public IEnumerable<BcfRow> GetTupleSourceRows(BcfRow calculatingRow)
		{
			return GetSourceRowsByPath(calculatingRow);
		}

		internal ArrayBox<BcfRow> GetSourceRowsOptimized(BcfRow calculatingRow)
		{
			return ParameterHelper.GetRowsRelatedOptimized(RootStep, OptimizerStepCount, calculatingRow, OptimizerColumn);
		}

		internal ArrayBox<BcfRow> GetSourceRowsByPath(BcfRow calculatingRow)
		{
			return ParameterHelper.GetRowsRelated(RootStep, RelationStepCount, calculatingRow);
		}

		public BcfReadOnlyArrayList<BcfParameter> ItemParameters => _itemParameters;

		#endregion

		#region Tuple parameter initialization

		/// <summary>
		/// Step 0 of the setup becomes the root, and toMultiple is the inverse of ToParent;
		/// FirstLinkedItem's First throws if ItemParameters holds no LinkedParameter.
		/// </summary>
		internal RootRelationStep CreateRootStep([NotNull] BcfDataSet dataSet, LinkRegister linkRegister, BcfTupleParameterSetup tupleParameterSetup)
		{
			BcfRelationStep stepInfo = tupleParameterSetup.RelationSteps[0];
			string relationName = stepInfo.RelationName;
			bool toMultiple = !stepInfo.ToParent;
			return new RootRelationStep(dataSet.Relations[relationName], toMultiple, FirstLinkedItem, linkRegister);
		}

		internal static RelationStepBase CreateRelationStep([NotNull] BcfDataSet dataSet, int stepIndex, [NotNull] RelationStepBase parentStep, LinkRegister linkRegister, BcfTupleParameterSetup tupleParameterSetup)
		{
			BcfRelationStep stepInfo = tupleParameterSetup.RelationSteps[stepIndex];
			string relationName = stepInfo.RelationName;
			bool toMultiple = !stepInfo.ToParent;
			// Builds the step at stepIndex under parentStep, carrying along the setup's
			// DistinctRows flag, which the root step doesn't take.
			return new RelationStep(dataSet.Relations[relationName], toMultiple, stepInfo.DistinctRows, parentStep, linkRegister);
		}

		#endregion

		#region Parameter dependency tracing

		internal void Accept(ParameterDependencyVisitor visitor, BcfRow calculatingRow)
		{
			// Only RelationalLinkedParameter items are traced. Without an optimizer column, every
			// step is walked and each tuple row's items are visited. With one, the walk stops
			// after OptimizerStepCount steps, and each row reached there has its optimizer cell
			// recorded when the visitor collects them.
			RelationalLinkedParameter[] parameters = ItemParameters.OfType<RelationalLinkedParameter>().ToArray();
			if (HasOptimizerColumn)
				RootStep.Visit(calculatingRow, OptimizerStepCount, (r, s) =>
				{
					BcfCell optimizerCell = r.Cells.GetUnchecked(OptimizerColumn);
					if (visitor.CollectOptimizerCells)
						visitor.AddOptimizerCell(optimizerCell);

					// A clean cell listing rows lets those rows stand in for the rest of the path,
					// and a clean cell holding null or an empty list adds nothing. A dirty cell
					// makes the walk continue from step s over the remaining RelationStepCount -
					// OptimizerStepCount steps; e.g. 4 steps with the optimizer at 1 leave 3.
					if (!optimizerCell.IsDirty())
					{
						ArrayBox<BcfRow> tupleableRows = ((BcfCell<ArrayBox<BcfRow>>)optimizerCell).Value;
						if (tupleableRows != null && tupleableRows.Count != 0)
						{
							// This is the purpose of the optimizer column: to NOT inspect the sequence of rows
							// above that are linked to the row that is currently under calculation. Instead, all dependencies of such a row
							// are associated with the row below which is here. If a parameter depends on the value of the
							// sibling row above (a singular row), this implies a dependency that extends it towards the
							// calculating row.
							foreach (BcfRow tupleableRow in tupleableRows)
							{
								VisitItems(tupleableRow, parameters, visitor);
							}
							return;
						}
					}
					else
						s.Visit(r, RelationStepCount - OptimizerStepCount, (r1, s1) => VisitItems(r1, parameters, visitor));
				});
			else
				RootStep.Visit(calculatingRow, RelationStepCount, (r1, s1) => VisitItems(r1, parameters, visitor));
		}

		/// <summary>
		/// For each item, dependencies are added as value cells of the item's SourceColumn, and
		/// only when that column HasFunction. An item with its own optimizer column still has that
		/// cell recorded when its source column has no function.
		/// </summary>
		private void VisitItems(BcfRow tupleRow, RelationalLinkedParameter[] parameters, ParameterDependencyVisitor visitor)
		{
			foreach (RelationalLinkedParameter parameter in parameters)
			{
				BcfColumn parameterSourceColumn = parameter.SourceColumn;
				if (parameter.HasItemOptimizerColumn)
				{
					// SubStep(RelationStepCount) starts the item path after the tuple path and
					// walks ItemOptimizerStepCount steps to the item's optimizer column.
					parameter.RootStep.SubStep(RelationStepCount).Visit(tupleRow, parameter.ItemOptimizerStepCount, (r, s) =>
					{
						BcfCell optimizerCell = r.Cells.GetUnchecked(parameter.ItemOptimizerColumn);
						if (visitor.CollectOptimizerCells)
							visitor.AddOptimizerCell(optimizerCell);

						if (parameterSourceColumn.HasFunction)
						{
							if (!optimizerCell.IsDirty())
							{
								// A column typed BcfRow holds one row; any other type is read as a
								// row list, deduplicated before use. A clean cell that is null or
								// empty adds nothing, while a dirty one lets the walk go on from
								// step s for parameter.ItemStepCount steps.
								if (parameter.ItemOptimizerColumn.DataType == typeof(BcfRow))
								{
									BcfRow tupleableRow = ((BcfCell<BcfRow>)optimizerCell).Value;
									if (tupleableRow != null)
									{
										visitor.AddValueCell(tupleableRow, parameterSourceColumn);
										return;
									}
								}
								else
								{
									ArrayBox<BcfRow> tupleableRows = ((BcfCell<ArrayBox<BcfRow>>)optimizerCell).Value;
									if (tupleableRows != null && tupleableRows.Count != 0)
									{
										foreach (BcfRow tupleableRow in tupleableRows.Distinct())
										{
											visitor.AddValueCell(tupleableRow, parameterSourceColumn);
										}

										return;
									}
								}
							}
							else
								s.Visit(r, parameter.ItemStepCount, (r1, s1) => visitor.AddValueCell(r1, parameterSourceColumn));
						}
					});
				}
				else if (parameterSourceColumn.HasFunction)
				{
					// SubStep(RelationStepCount) continues the item path from tupleRow's step,
					// the same offset the optimizer branch above uses; an item without steps of
					// its own reads tupleRow itself, where that step is null.
					if (parameter.ItemStepCount == 0)
						visitor.AddValueCell(tupleRow, parameterSourceColumn);
					else
						parameter.RootStep.SubStep(RelationStepCount).Visit(tupleRow, parameter.ItemStepCount, (r1, s1) => visitor.AddValueCell(r1, parameterSourceColumn));
				}
			}
		}

		#endregion

		#region Changeset validation

		internal void InitializeItemParameters()
		{
			// Takes, in the calculator's order, those of the calculator's parameters whose
			// OwningTupleParameter is this very instance.
			_itemParameters = BcfReadOnlyArrayList<BcfParameter>.Wrap(Calculator.Parameters.Where(p => ReferenceEquals(p.OwningTupleParameter, this)).ToArray());
		}

		internal void EnforceIsTupleSourceRow([NotNull] BcfRow tupleSourceRow)
		{
			BcfTable table = tupleSourceRow.Table;
			// The row must belong to the right-hand table of the chain's last step, the table that
			// tuple source rows come from.
			if (!ReferenceEquals(table, RootStep.Last().RightTable))
				throw new ArgumentException("Specified row does not belong to the tuple source table.");
		}

		#endregion
	}
}
