/*
 * Collects, for a changed relation key cell, the child cells that must follow under each child
 * relation's rule. Only Valid child rows count, and the rule is the relation's DeleteRule when
 * deleting, else its UpdateRule. NoAction throws, Cascade gathers the matching child key cells,
 * SetNull and SetDefault gather the cells chosen by SelectChildCells. An array stays null when its
 * list gathered nothing.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	[DebuggerDisplay("{Cell.Table.Name}.{Cell.Column.Name} {Cell.OwningRow.RowIdInternal} {Action} {Value}")]
	internal class CellUpdateDependencySet
	{
		[NotNull]
		internal readonly BcfCell Cell;
		internal readonly BcfRelationRule Action;
		[CanBeNull]
		internal readonly object Value;
		[CanBeNull]
		internal readonly BcfCell[] UpdateCascadeChildCells;
		[CanBeNull]
		internal readonly BcfCell[] UpdateSetDefaultChildCells;
		[CanBeNull]
		internal readonly BcfCell[] UpdateSetNullChildCells;


		internal CellUpdateDependencySet([NotNull] BcfCell cell, BcfRelationRule action, [CanBeNull] object value, bool deleting)
		{
			Cell = cell;
			Action = action;
			Value = value;

			BcfColumn column = cell.Column;
			var relationKeySetter = column.RelationKeySetter;

			var cascadeCells = new LinkedList<BcfCell>();
			var setDefaultCells = new LinkedList<BcfCell>();
			var setNullCells = new LinkedList<BcfCell>();

			foreach (BcfRelation relation in relationKeySetter.ToChildRelations)
			{
				BcfChildRelationCell childRelationCell = cell.OwningRow.ChildRowsCells.GetUnchecked(relation);
				if (childRelationCell.Count == 0)
				{
					continue;
				}

				var childRows = childRelationCell.AsList().Where(r => r.RowState == BcfRowState.Valid);

				if (!childRows.Any())
				{
					continue;
				}

				BcfRelation rel = relation;
				BcfRelationRule childUpdateRule = deleting ? relation.DeleteRule : relation.UpdateRule;

				switch (childUpdateRule)
				{
					// Reached only when valid child rows exist, so NoAction blocks the change only
					// when there are such rows.
					case BcfRelationRule.NoAction:
						throw new BcfRelationRuleException(
							Sr.ExMsgRelationRuleFailed(rel, false),
							"Update", rel.Name, (int)cell.OwningRow.RowIdInternal);

					case BcfRelationRule.Cascade:
						{
							// Key columns match by position: if the changed column is the second
							// parent key column, the second child key column is taken.
							BcfColumn childColumn = rel.ChildKeyColumns[rel.ParentKeyColumns.IndexOf(column)];

							foreach (BcfRow childRow in childRows)
							{
								cascadeCells.AddLast(childRow.Cells.GetUnchecked(childColumn));
							}
						}
						break;

					case BcfRelationRule.SetNull:
						foreach (BcfCell childCell in childRows.SelectMany(rel.SelectChildCells))
						{
							setNullCells.AddLast(childCell);
						}
						break;

					case BcfRelationRule.SetDefault:
						foreach (BcfCell childCell in childRows.SelectMany(rel.SelectChildCells))
						{
							setDefaultCells.AddLast(childCell);
						}
						break;

					default:
						break;
				}
			}

			// When one child column may serve several relations, the same cell can be gathered
			// twice, so duplicates are removed here.
			if (relationKeySetter.NonDistinctChildColumnsInParentRelations)
			{
				if (cascadeCells.Count > 0)
				{
					UpdateCascadeChildCells = cascadeCells.Distinct().ToArray();
				}
				if (setDefaultCells.Count > 0)
				{
					UpdateSetDefaultChildCells = setDefaultCells.Distinct().ToArray();
				}
				if (setNullCells.Count > 0)
				{
					UpdateSetNullChildCells = setNullCells.Distinct().ToArray();
				}
			}
			else
			{
				if (cascadeCells.Count > 0)
				{
					UpdateCascadeChildCells = cascadeCells.ToArray();
				}
				if (setDefaultCells.Count > 0)
				{
					UpdateSetDefaultChildCells = setDefaultCells.ToArray();
				}
				if (setNullCells.Count > 0)
				{
					UpdateSetNullChildCells = setNullCells.ToArray();
				}
			}
		}
	}
}
