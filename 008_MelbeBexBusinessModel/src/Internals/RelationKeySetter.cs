/*
 * Propagates key-column changes through relations and keeps key indexes and relation ends in step
 * with the new values. A RelationKeySetter is built per column and records which relations use
 * that column as a parent key or a child key. UpdateKeyCells3 drains a stack of pending cell
 * updates and expands their cascade, set-null and set-default dependents. It writes each value
 * once, then updates key indexes, and finally re-resolves the parent and child ends of every
 * relation touching a changed cell. Conflicting demands on the same cell throw
 * BcfRelationRuleConflictException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals {
	internal sealed class RelationKeySetter {
		/// <summary>
		/// Holds the relations of the column's table in which this column is part of the child key
		/// (to-parent) or the parent key (to-child). Each is an empty array rather than null when
		/// none match.
		/// </summary>
		internal readonly BcfRelation[] ToParentRelations;
		internal readonly BcfRelation[] ToChildRelations;
		internal readonly bool NonDistinctChildColumnsInParentRelations;

		public RelationKeySetter( BcfColumn column ) {
			ToChildRelations =
				column
				.Table
				.ToChildRelations
				.Where( rel => rel.ParentKeyColumns.Contains( column ) )
				.ToArrayOrNull() ?? BcfArrayHelper.Empty<BcfRelation>();
			ToParentRelations =
				column
				.Table
				.ToParentRelations
				.Where( rel => rel.ChildKeyColumns.Contains( column ) )
				.ToArrayOrNull() ?? BcfArrayHelper.Empty<BcfRelation>();
			var columns =
				ToChildRelations
				.SelectMany( r => r.ChildKeyColumns )
				.ToArray();
			// True when some child key column occurs more than once across the to-child relations,
			// for example two relations sharing one child column. It is detected by comparing the
			// flattened count with its distinct count.
			NonDistinctChildColumnsInParentRelations = ( columns.Length != columns.Distinct().Count() );
		}

		/// <summary>
		/// Single-cell form: the value is applied with NoAction and no dependent child cells.
		/// </summary>
		internal static bool UpdateKeyCell3( [NotNull] BcfCell cell, object value, [NotNull] BcfTransaction transaction ) {
			return UpdateKeyCells3(
				new[] {
						new CellUpdateDependencySet(
							cell, BcfRelationRule.NoAction, value, false
						)
				},
				transaction
			);
		}

		internal static bool UpdateKeyCells3( [NotNull] CellUpdateDependencySet[] dependencySets, [NotNull] BcfTransaction transaction ) {
			// The stack makes processing depth-first, and each popped set may push its dependents.
			// collectedCells maps each cell, by reference, to the first value and rule chosen for
			// it.
			var cellsToProcess = new Stack<CellUpdateDependencySet>( dependencySets );
			var collectedCells = new Dictionary<BcfCell, ValueAndRule>( ReferenceComparer<BcfCell>.Default );
			while ( cellsToProcess.Count != 0 ) {
				var currentSet = cellsToProcess.Pop();
				var valueAndRule = Collect( collectedCells, currentSet );
				if ( currentSet.UpdateCascadeChildCells != null ) {
					for ( var j = 0; j < currentSet.UpdateCascadeChildCells.Length; j++ ) {
						var childCell = currentSet.UpdateCascadeChildCells[j];
						// Dependents that are already collected are checked for a matching value
						// instead of being pushed again, which also ends cycles.
						HandleUpdateCascade( collectedCells, childCell, currentSet, cellsToProcess );
					}
				}
				if ( currentSet.UpdateSetNullChildCells != null ) {
					for ( var j = 0; j < currentSet.UpdateSetNullChildCells.Length; j++ ) {
						var childCell = currentSet.UpdateSetNullChildCells[j];
						HandleUpdateSetNull( collectedCells, childCell, cellsToProcess );
					}
				}
				if ( currentSet.UpdateSetDefaultChildCells != null ) {
					for ( var j = 0; j < currentSet.UpdateSetDefaultChildCells.Length; j++ ) {
						var childCell = currentSet.UpdateSetDefaultChildCells[j];
						HandleUpdateSetDefault( collectedCells, childCell, cellsToProcess );
					}
				}
				// Cells of rows that are not Valid are not written, but they still take part in
				// the relation refresh below.
				if ( currentSet.Cell.OwningRow.RowState == BcfRowState.Valid ) {
					currentSet.Cell.SetKeyValueObjectInternalUnchecked( valueAndRule.Value, transaction );
				}
			}
			// Key indexes are updated only after every value is written and before the relation
			// ends are refreshed, since SelectParentRow and SelectChildRows search those indexes.
			// A failed index update is reported in the result but does not stop the refresh.
			var isSuccess = UpdateIndex3( collectedCells.Keys.Where( c => c.OwningRow.RowState == BcfRowState.Valid ) );
			var affectedParentRowCells = new HashSet<BcfParentRelationCell>( ReferenceComparer<BcfParentRelationCell>.Default );
			var affectedRelatedRowsCells = new HashSet<BcfChildRelationCell>( ReferenceComparer<BcfChildRelationCell>.Default );
			// Gathers, without duplicates, the relation cells of each changed row whose relation
			// uses the changed column as a key.
			foreach ( var cell in collectedCells.Keys ) {
				for ( var i = 0; i < cell.Column.RelationKeySetter.ToChildRelations.Length; i++ ) {
					var relation = cell.Column.RelationKeySetter.ToChildRelations[i];
					affectedRelatedRowsCells.Add(
						cell.OwningRow.ChildRowsCells.GetUnchecked( relation )
					);
				}
				for ( var i = 0; i < cell.Column.RelationKeySetter.ToParentRelations.Length; i++ ) {
					var relation = cell.Column.RelationKeySetter.ToParentRelations[i];
					affectedParentRowCells.Add(
						cell.OwningRow.ParentRowCells.GetUnchecked( relation )
					);
				}
			}
			// Parent ends are refreshed before child ends, and the child-end pass only adds rows.
			UpdateRelationParentEnd3( affectedParentRowCells, transaction );
			UpdateRelationChildEnd3( affectedRelatedRowsCells, transaction );
			return isSuccess;
		}

		private static bool UpdateIndex3( [NotNull] IEnumerable<BcfCell> cells ) {
			// Tracks, per row, the indexes already updated, so a row with several changed cells in
			// one index is updated only once.
			var processedRows = new Dictionary<BcfRow, HashSet<KeyIndex>>( ReferenceComparer<BcfRow>.Default );
			var isSuccess = true;
			foreach ( var cell in cells ) {
				HashSet<KeyIndex> affectedIndexes;
				if ( !processedRows.TryGetValue( cell.OwningRow, out affectedIndexes ) ) {
					affectedIndexes = new HashSet<KeyIndex>();
					processedRows[cell.OwningRow] = affectedIndexes;
				}
				var keyIndexes = cell.Column.KeyIndexes;
				for ( var i = 0; i < keyIndexes.Count; i++ ) {
					var index = keyIndexes[i];
					if ( !affectedIndexes.Add( index ) )
						continue;
					if ( !index.Update3( cell.OwningRow ) ) {
						isSuccess = false;
						continue;
					}
				}
			}
			return isSuccess;
		}

		private static void UpdateRelationChildEnd3( [NotNull] HashSet<BcfChildRelationCell> affectedRelatedRowsCells, [NotNull] BcfTransaction transaction ) {
			foreach ( var childRelationCell in affectedRelatedRowsCells ) {
				var relation = childRelationCell.ChildRelation;
				var expected = SelectChildRows( relation, childRelationCell.OwningRow ).ToArray();
				var oldCount = childRelationCell.Count;
				// Skips relation cells that are empty both before and after, and those whose valid
				// children already equal the expected set.
				if ( oldCount == 0 && expected.Length == 0 ) {
					continue;
				}
				var newChildRows = new HashSet<BcfRow>( expected, ReferenceComparer<BcfRow>.Default );
				// Only valid rows count as current children, so other rows do not affect the
				// equality check.
				var oldChildRows = new HashSet<BcfRow>( childRelationCell.AsList().Where( r => r.RowState == BcfRowState.Valid ), ReferenceComparer<BcfRow>.Default );
				if ( newChildRows.SetEquals( oldChildRows ) ) {
					continue;
				}
				// Newly matching children are added to the parent's list and have their parent
				// cell set to this parent.
				foreach ( var added in newChildRows.Where( r => !oldChildRows.Contains( r ) ) ) {
					childRelationCell.AddChildRowUnchecked( added, transaction );
					added.ParentRowCells[relation].SetParentRowUnchecked3( childRelationCell.OwningRow, false, relation, transaction );
				}
				// Children are not removed here; a valid old child missing from the expected set
				// raises BcfUnreachableCodeException.
				CheckForLostRows( oldChildRows, newChildRows );
			}
		}

		[ExcludeFromCodeCoverage]
		private static void CheckForLostRows( HashSet<BcfRow> oldChildRows, HashSet<BcfRow> newChildRows ) {
			if ( oldChildRows.Except( newChildRows ).Any() ) {
				throw new BcfUnreachableCodeException();
			}
		}

		private static void UpdateRelationParentEnd3( [NotNull] HashSet<BcfParentRelationCell> affectedParentRowCells, [NotNull] BcfTransaction transaction ) {
			foreach ( var parentCell in affectedParentRowCells ) {
				var relation = parentCell.ParentRelation;
				// The current parent is passed as the preferred candidate for the lookup by the
				// child's key.
				parentCell.SetParentRowUnchecked3(
					SelectParentRow( relation, parentCell.OwningRow, parentCell.ParentRow ),
					true,
					relation,
					transaction
				);
			}
		}

		private static void HandleUpdateSetDefault( Dictionary<BcfCell, ValueAndRule> collectedCells, BcfCell childCell, Stack<CellUpdateDependencySet> cellsToProcess ) {
			ValueAndRule vr;
			if ( collectedCells.TryGetValue( childCell, out vr ) ) {
				// A cell already collected under another update must hold the column's default or
				// next sequence value, or the conflict exception is thrown.
				EnforceConsistence( childCell.Column.GetNextFromSequenceOrDefaultValueObject(), vr, childCell );
				return;
			}
			cellsToProcess.Push( new CellUpdateDependencySet( childCell, BcfRelationRule.SetDefault, null, false ) );
		}

		private static void HandleUpdateSetNull( Dictionary<BcfCell, ValueAndRule> collectedCells, BcfCell childCell, Stack<CellUpdateDependencySet> cellsToProcess ) {
			ValueAndRule vr;
			if ( collectedCells.TryGetValue( childCell, out vr ) ) {
				// An already collected cell must hold null for set-null to agree.
				EnforceConsistence( null, vr, childCell );
				return;
			}
			cellsToProcess.Push( new CellUpdateDependencySet( childCell, BcfRelationRule.SetNull, null, false ) );
		}

		private static void HandleUpdateCascade( Dictionary<BcfCell, ValueAndRule> collectedCells, BcfCell childCell, CellUpdateDependencySet currentSet, Stack<CellUpdateDependencySet> cellsToProcess ) {
			ValueAndRule vr;
			if ( collectedCells.TryGetValue( childCell, out vr ) ) {
				// An already collected cell must already hold the cascaded parent value.
				EnforceConsistence( currentSet.Value, vr, childCell );
				return;
			}
			cellsToProcess.Push( new CellUpdateDependencySet( childCell, BcfRelationRule.Cascade, currentSet.Value, false ) );
		}

		private static void EnforceConsistence( object requiredValue, ValueAndRule childCellCollected, BcfCell childCell ) {
			// object.Equals treats two nulls as equal and compares boxed values through their
			// Equals.
			if ( !object.Equals( requiredValue, childCellCollected.Value ) ) {
				throw new BcfRelationRuleConflictException(
					Sr.ExMsgRelationRuleConflict( childCell ),
					childCell.Table.Name,
					childCell.Column.Name,
					(int)childCell.OwningRow.RowIdInternal
				);
			}
		}

		private static ValueAndRule Collect( Dictionary<BcfCell, ValueAndRule> collectedCells, CellUpdateDependencySet currentSet ) {
			ValueAndRule vr;
			// On the first visit, SetDefault draws the column's sequence or default value,
			// NoAction and Cascade use the requested value, and SetNull stores null.
			if ( !collectedCells.TryGetValue( currentSet.Cell, out vr ) ) {
				object value = null;
				switch ( currentSet.Action ) {
					case BcfRelationRule.NoAction:
						value = currentSet.Value;
						break;
					case BcfRelationRule.Cascade:
						value = currentSet.Value;
						break;
					case BcfRelationRule.SetDefault:
						value = currentSet.Cell.Column.GetNextFromSequenceOrDefaultValueObject();
						break;
					case BcfRelationRule.SetNull:
						// Setting the default value (null) to the cell is not required.
						break;
				}
				vr = new ValueAndRule( value, currentSet.Action );
				collectedCells.Add( currentSet.Cell, vr );
			} else if ( vr.UpdateRule != currentSet.Action && !object.Equals( vr.Value, currentSet.Value ) ) {
				throw new BcfRelationRuleConflictException(
					Sr.ExMsgRelationRuleConflict( currentSet.Cell ),
					currentSet.Cell.Table.Name,
					currentSet.Cell.Column.Name,
					(int)currentSet.Cell.OwningRow.RowIdInternal
				);
			}
			return vr;
		}

		internal static BcfRow SelectParentRow( BcfRelation relation, BcfRow childRow, BcfRow preferredParent ) {
			// Builds the child's key from the child-key index columns and looks it up in the
			// parent-key index.
			var relationKey = new KeyValue( relation.ChildKeyIndex.Columns, childRow );
			return relation.ParentKeyIndex.SelectSingleForRelation( relationKey, preferredParent );
		}

		internal static IEnumerable<BcfRow> SelectChildRows( BcfRelation relation, BcfRow parentRow ) {
			// An invalid parent has no children.
			if ( parentRow.RowState != BcfRowState.Valid ) {
				return Enumerable.Empty<BcfRow>();
			}
			var relationKeyValue = new KeyValue( relation.ParentKeyIndex.Columns, parentRow );
			return
				relation
				.ChildKeyIndex
				.SelectForRelation( relationKeyValue )
				.Where( r => {
					// Rows with matching keys are kept only when they have no parent yet or
					// already point at this parent. The query runs lazily, each time it is
					// enumerated.
					var childParent = r.GetParentRow( relation );
					return childParent == null || ReferenceEquals( childParent, parentRow );
				} );
		}

		/// <summary>
		/// Pairs the value chosen for a cell with the rule that produced it.
		/// </summary>
		private struct ValueAndRule {
			public readonly object Value;

			public readonly BcfRelationRule UpdateRule;

			public ValueAndRule( object value, BcfRelationRule rule ) {
				Value = value;
				UpdateRule = rule;
			}
		}
	}
}
