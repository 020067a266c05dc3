/*
 * Walks a tree of relation steps outward from a row and hands every reached row to the calculators
 * attached to the steps. VisitInclusive passes the current row to each target calculator of the
 * step and then lets each next step continue from it. VisitExclusive moves one relation away, to
 * the single parent row or to each child row, and calls VisitInclusive there. The tree is built
 * beforehand through AddNext and AddTarget.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace MelbeBex.BusinessModel.Internals {
	[DebuggerDisplay("'{Relation.Name}' ToMany:{ToMany} Next:{_nextSteps.Count} Targets:{_targetSteps.Count}")]
	internal sealed class ReverseRelationStep {
		internal readonly BcfRelation Relation;
		internal readonly bool ToMany;
		private readonly List<ReverseRelationStep> _nextSteps;
		private readonly List<BcfCalculator> _targetSteps;

		internal ReverseRelationStep(BcfRelation relation, bool toMany) {
			Relation = relation;
			ToMany = toMany;
			_nextSteps = new List<ReverseRelationStep>();
			_targetSteps = new List<BcfCalculator>();
		}

		public List<ReverseRelationStep> NextSteps {
			get { return _nextSteps; }
		}
		public List<BcfCalculator> TargetSteps {
			get { return _targetSteps; }
		}

		internal void AddNext(ReverseRelationStep nextStep) {
			_nextSteps.Add(nextStep);
		}

		internal void AddTarget(BcfCalculator targetStep) {
			_targetSteps.Add(targetStep);
		}

		/// <summary>
		/// Moves across Relation from row. A to-one step follows the parent cell and stops at a
		/// null or non-Valid parent, while a to-many step visits every child row.
		/// </summary>
		public void VisitExclusive(BcfRow row, Action<BcfCalculator, BcfRow, BcfTransaction> visitor, BcfTransaction transaction) {
			if (!ToMany) {
				var parentRow = row.ParentRowCells.GetUnchecked(Relation).ParentRow;
				if (parentRow != null && parentRow.RowState == BcfRowState.Valid) {
					VisitInclusive(parentRow, visitor, transaction);
				}
			}
			else {
				var childRowsCell = row.ChildRowsCells.GetUnchecked(Relation);
				// A materialized cell is read through Immutable; otherwise AsList() supplies the
				// child rows.
				if (childRowsCell.IsMaterialized) {
					var childRows = childRowsCell.Immutable;
					for (var i = 0; i < childRows.Count; i++) {
						var childRow = childRows[i];
						VisitInclusive(childRow, visitor, transaction);
					}
				}
				else {
					var childRows = childRowsCell.AsList();
					for (var i = 0; i < childRows.Count; i++) {
						var childRow = childRows[i];
						VisitInclusive(childRow, visitor, transaction);
					}
				}
			}
		}

		public void VisitInclusive(BcfRow row, Action<BcfCalculator, BcfRow, BcfTransaction> visitor, BcfTransaction transaction) {
			// Only a Valid row reaches the calculators, but the walk to the next steps below goes
			// on without that check.
			if (_targetSteps.Count != 0 && row.RowState == BcfRowState.Valid) {
				for (var i = 0; i < _targetSteps.Count; i++) {
					var targetStep = _targetSteps[i];
					visitor(targetStep, row, transaction);
				}
			}
			if (_nextSteps.Count != 0) {
				for (var i = 0; i < _nextSteps.Count; i++) {
					var nextStep = _nextSteps[i];
					nextStep.VisitExclusive(row, visitor, transaction);
				}
			}
		}
	}
}
