/*
 * Prepares the deletion of rows together with its effect on related rows.
 * GetChildRowsForDeleteCascade gathers rows by following Cascade relations and marks each one as
 * Deleting. GetChildRowsCells sorts the child-row cells of a set of rows by delete rule and throws
 * on NoAction. UpdateChildRowsCells3 checks SetNull against SetDefault and then clears parent
 * references inside the transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;

namespace MelbeBex.BusinessModel.Internals {
	internal static class RowHelper {
		internal static void GetChildRowsForDeleteCascade(IEnumerable<BcfRow> deletingRows, HashSet<BcfRow> closed) {
			var todo = new List<BcfRow>(deletingRows);
			while (todo.Count != 0) {
				var index = todo.Count - 1;
				var o = todo[index];
				if (closed.Add(o)) {
					o.ValidToDeleting();
					if (o.Table.ToChildRelations.Count != 0) {
						var qry = from r in o.Table.ToChildRelations
						          where r.DeleteRule == BcfRelationRule.Cascade
						          from childRow in o.ChildRowsCells.GetUnchecked(r).Immutable
						          where childRow.RowState != BcfRowState.Deleting
						          select childRow;
						todo.AddRange(qry);
					}
				}
				// The row is removed by its saved index only after AddRange, which appends behind
				// it, so the index still points at it; the pushed children are taken next.
				todo.RemoveAt(index);
			}
		}

		internal static ChildRowsCellSet GetChildRowsCells(HashSet<BcfRow> rowsToDelete) {
			var cellSet = new ChildRowsCellSet();

			foreach (var orow in rowsToDelete) {
				var tableRelations = orow.Table.ToChildRelations;
				for (var i = 0; i < tableRelations.Count; i++) {
					var rel = tableRelations[i];
					var rrc = orow.ChildRowsCells.GetUnchecked(rel);
					// A relation whose child rows are all Deleting, for example through Cascade,
					// needs no action, and rules not listed in the switch add nothing.
					if (rrc.Immutable.Any(r => r.RowState != BcfRowState.Deleting)) {
						switch (rel.DeleteRule) {
							// NoAction with any remaining child row aborts the whole delete.
							case BcfRelationRule.NoAction: throw new BcfRelationRuleException(Sr.ExMsgRelationRuleFailed(rel, true), "Delete", rel.Name, (int)orow.RowIdInternal);
							case BcfRelationRule.SetNull: cellSet.SetNull.AddLast(rrc); break;
							case BcfRelationRule.SetDefault: {
									if (!rel.HasKeyColumns) {
										cellSet.SetNull.AddLast(rrc); // KeyLess only SetNull
									}
									else {
										cellSet.SetDefault.AddLast(rrc);
									}
								}
								break;
						}
					}
				}
			}
			return cellSet;
		}

		private static bool HasColumns(BcfChildRelationCell rrc) {
			return rrc.ChildRelation.HasKeyColumns;
		}

		internal static void UpdateChildRowsCells3(ChildRowsCellSet cellSet, BcfTransaction transaction) {
			if (cellSet.SetDefault.Count != 0) {
				// Collects by reference the child key cells of Valid child rows that SetDefault
				// relations would change.
				var setDefaultCells = new HashSet<BcfCell>(
					from rrc in cellSet.SetDefault
					where HasColumns(rrc)
					from cr in rrc.Immutable
					where cr.RowState == BcfRowState.Valid
					from r in rrc.ChildRelation.SelectChildCells(cr)
					select r
					, ReferenceComparer<BcfCell>.Default);
				if (setDefaultCells.Count != 0) {
					var setNullCells =
						(
							from rrc in cellSet.SetNull
							where HasColumns(rrc)
							from cr in rrc.Immutable
							where cr.RowState == BcfRowState.Valid
							from r in rrc.ChildRelation.SelectChildCells(cr)
							select r
						).ToArray();
					// When SetNull cells exist as well, an exception is thrown.
					// CreateRelationRuleException names the first SetNull cell that is also in the
					// SetDefault set.
					if (setNullCells.Length != 0) {
						throw CreateRelationRuleException(setNullCells, setDefaultCells);
					}
				}
			}

			// Both lists, SetDefault included, go through SetParentRowNull3.
			foreach (var rrc in cellSet.SetNull) {
				SetParentRowNull3(rrc, transaction);
			}
			foreach (var rrc in cellSet.SetDefault) {
				SetParentRowNull3(rrc, transaction);
			}
		}

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		private static Exception CreateRelationRuleException(BcfCell[] setNullCells, HashSet<BcfCell> testHashSet) {
			foreach (var cell in setNullCells) {
				if (testHashSet.Contains(cell)) {
					return new BcfRelationRuleConflictException(Sr.ExMsgRelationRuleConflict(cell), cell.Table.Name, cell.Column.Name, (int)cell.OwningRow.RowIdInternal);
				}
			}
			return new BcfUnreachableCodeException();
		}

		/// <summary>
		/// Clears the parent reference of each Valid child row through SetParentRowUnchecked3 with
		/// a null parent; non-Valid rows such as Deleting ones are left untouched.
		/// </summary>
		private static void SetParentRowNull3(BcfChildRelationCell cell, BcfTransaction transaction) {
			var childRows = cell.Immutable;
			for (var iRow = 0; iRow < childRows.Count; iRow++) {
				var cnrw = childRows[iRow];
				if (cnrw.RowState == BcfRowState.Valid) {
					var rel = cell.ChildRelation;
					var cell2 = cnrw.ParentRowCells.GetUnchecked(rel);
					cell2.SetParentRowUnchecked3(null, true, rel, transaction);
				}
			}
		}

	}
}
