/*
 * Resolves the rows a relational linked parameter refers to. It starts from a given row and
 * follows a chain of relation steps: child lists for to-many steps, single parent rows otherwise.
 * It also wires each parameter to that chain and to its source column. InitializeParameters must
 * run first, because it builds each parameter's RootStep chain, links optimizer columns and
 * registers column steps with the LinkRegister. GetRow2 and GetRows2 then either walk that chain
 * step by step or, when the parameter has an optimizer column, read pre-computed rows from that
 * column's cells. Empty results on the row-walking paths are mostly reported as null rather than
 * as an empty box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals {
	internal static class ParameterHelper {
		/// <summary>
		/// Concatenates the child rows each parent row has in relation. For parents with 2, 0 and 3
		/// children, the capacity is 5, the empty one is skipped, and the two boxes are copied at
		/// offsets 0 and 2. The resultIsDistinct flag is passed to the new box and not checked.
		/// </summary>
		internal static ArrayBox<BcfRow> ConcatChildRows( ArrayBox<BcfRow> parentRows, BcfRelation relation, bool resultIsDistinct ) {
			// With exactly one parent its child box is returned as it is, so resultIsDistinct and
			// the reference comparer are not applied.
			if ( parentRows.Count == 1 ) {
				// Single.
				return parentRows[0].ChildRowsCells.GetUnchecked( relation ).Materialized;
			}
			var capacity = 0;
			// Collects only non-empty child boxes, so the single-source case below can be detected
			// and the copy sized exactly.
			var list = new LinkedList<ArrayBox<BcfRow>>();
			for ( var i = 0; i < parentRows.Count; i++ ) {
				var children = parentRows[i].ChildRowsCells.GetUnchecked( relation ).Materialized;
				var length = children.Count;
				if ( length <= 0 )
					continue;
				list.AddLast( children );
				capacity += length;
			}
			// Covers an empty parentRows as well as parents that have no children.
			if ( capacity == 0 ) {
				return ArrayBox<BcfRow>.Empty;
			}
			if ( list.Count == 1 ) {
				// Single - don't copy.
				return list.First.Value;
			}
			var destinationArray = new BcfRow[capacity];
			var destinationIndex = 0;
			foreach ( var children in list ) {
				children.CopyTo( destinationArray, destinationIndex );
				destinationIndex += children.Count;
			}
			return new ArrayBox<BcfRow>( destinationArray, resultIsDistinct, ReferenceComparer<BcfRow>.Default );
		}

		/// <summary>
		/// Maps each child row to its parent in relation, keeping order. With distinct set,
		/// duplicates are removed by LINQ Distinct using the default equality of BcfRow; otherwise
		/// duplicates stay and the box gets the reference comparer.
		/// </summary>
		internal static ArrayBox<BcfRow> ConcatParentRows( ArrayBox<BcfRow> childRows, BcfRelation relation, bool distinct ) {
			var parents =
				childRows
				.Select( r => r.ParentRowCells.GetUnchecked( relation ).ParentRow );
			// Don't return non-existent parent if an end is not null constraint is absent
			if ( !relation.HasParentEndNotNullConstraint ) {
				// When the constraint is present, nulls are not filtered here and pass through to
				// the result.
				parents = parents.Where( r => r != null );
			}
			if ( distinct ) {
				return new ArrayBox<BcfRow>( parents.Distinct().ToArray(), true, null );
			}
			return new ArrayBox<BcfRow>( parents.ToArray(), false, ReferenceComparer<BcfRow>.Default );
		}

		[NotNull]
		internal static BcfReadOnlyArrayList<BcfParameter> CreateParameters( this BcfCalculator self, IList<BcfParameterSetup> parameterSetups ) {
			// Null or empty setups give the shared empty list instead of a new array.
			if ( parameterSetups == null || parameterSetups.Count == 0 )
				return BcfReadOnlyArrayList<BcfParameter>.Empty;
			var arr = new BcfParameter[parameterSetups.Count];
			for ( var i = 0; i < parameterSetups.Count; i++ ) {
				var setup = parameterSetups[i];
				arr[i] =
					setup != null
					? setup.CreateParameter( self )
					: null;
				// A null setup, or a setup whose CreateParameter returns null, aborts the whole
				// call with ArgumentException, so no partial list is returned.
				if ( arr[i] == null )
					throw new ArgumentException( $"Empty parameter in $'{self}'.", nameof( setup ) );
			}
			return BcfReadOnlyArrayList<BcfParameter>.Wrap( arr );
		}

		internal static void InitializeParameters(
			[NotNull] this BcfReadOnlyArrayList<BcfParameter> parameterCollection,
			[NotNull] BcfTable table,
			bool isOptimizerFunc,
			LinkRegister linkRegister
		) {
			// Parameters that are neither relational nor column-linked are left untouched.
			foreach ( var parameter in parameterCollection ) {
				var relationalParameter = parameter as RelationalLinkedParameter;
				if ( relationalParameter != null ) {
					var rootStep = relationalParameter.CreateRootStep( table.DataSet, linkRegister );
					relationalParameter.RootStep = rootStep;
					// The loop appends steps 1 to RelationStepCount-1 after the root, each linked
					// to the previous one, so parentStep ends as the last step. A count of 1
					// leaves only the root.
					var parentStep = (RelationStepBase)rootStep;
					var count = relationalParameter.AccessPath.RelationStepCount;
					var isDistinct = rootStep.DistinctRow;
					for ( var i = 1; i < count; i++ ) {
						var relationStep = relationalParameter.CreateRelationStep( table.DataSet, i, parentStep, linkRegister );
						parentStep = relationStep;
						// isDistinct becomes true as soon as any step in the chain asks for
						// distinct rows.
						isDistinct |= relationStep.DistinctRow;
					}
					// An optimizer function whose path has a distinct step gets no optimized
					// column link; every other case is linked.
					if ( !isOptimizerFunc || !isDistinct ) {
						relationalParameter.LinkWithOptimizedColumn( table, linkRegister, isOptimizerFunc );
					}
					// Only non-optimizer functions get a column step, placed on the table the last
					// relation step leads to.
					if ( !isOptimizerFunc ) {
						CreateColumnStep( relationalParameter.SourceColumnName, parentStep, relationalParameter, table, linkRegister );
					}
				} else {
					var columnParameter = parameter as LinkedParameter;
					if ( columnParameter != null ) {
						CreateColumnStep( columnParameter.SourceColumnName, null, columnParameter, table, linkRegister );
					}
				}
			}
		}

		private static void CreateColumnStep(
			string columnName,
			RelationStepBase parentRelationStep,
			LinkedParameter parameter,
			BcfTable table,
			LinkRegister linkRegister
		) {
			// With a relation step, the column is looked up on the table that step leads to: the
			// child table when to-many, the parent table otherwise. Without one, it is looked up
			// on the parameter's own table.
			BcfColumn column;
			if ( parentRelationStep != null ) {
				column = parentRelationStep.ToMany
					? parentRelationStep.Relation.ChildTable.Columns[columnName]
					: parentRelationStep.Relation.ParentTable.Columns[columnName];
			} else {
				column = table.Columns[columnName];
			}
			// Stores the column on the parameter and registers it with the step that reaches it. A
			// null step means the column sits on the starting table.
			parameter.ColumnInternal = column;
			linkRegister.AddColumnStep( column, parameter, parentRelationStep );
		}

		[CanBeNull]
		public static BcfRow GetRow2( [NotNull] BcfRow row, [NotNull] RelationalLinkedParameter linkedParameter ) {
			// Reads the pre-computed target from the optimizer column when there is one; otherwise
			// walks the relation chain.
			if ( linkedParameter.HasOptimizerColumn ) {
				return GetRowOptimized( linkedParameter, row );
			}
			return GetRowFromRelationStep( linkedParameter.RootStep, row );
		}

		/// <summary>
		/// Follows the parent row of each step's relation in turn. A missing parent at any step
		/// ends the walk with null; otherwise the row reached after the last step is returned.
		/// </summary>
		internal static BcfRow GetRowFromRelationStep( [NotNull] RelationStepBase relationStep, [NotNull] BcfRow row ) {
			var parentRow = row.ParentRowCells.GetUnchecked( relationStep.Relation ).ParentRow;
			if ( parentRow == null || relationStep.NextRelationStep == null ) {
				return parentRow;
			}
			return GetRowFromRelationStep( relationStep.NextRelationStep, parentRow );
		}

		public static ArrayBox<BcfRow> GetRows2( [NotNull] BcfRow row, [NotNull] RelationalLinkedParameter linkedParameter ) {
			if ( linkedParameter.HasOptimizerColumn ) {
				return GetRowsOptimized2( linkedParameter, row );
			}
			return GetRowsFromRelationStep( linkedParameter.RootStep, row );
		}

		internal static ArrayBox<BcfRow> GetRowsFromRelationStep( [NotNull] RelationStepBase relationStep, [NotNull] BcfRow row ) {
			// A to-many step with no children yields null, one child continues on the single-row
			// path, and several continue on the array path.
			if ( relationStep.ToMany ) {
				var children = row.ChildRowsCells.GetUnchecked( relationStep.Relation ).Materialized;
				if ( children.Count == 0 ) {
					return null;
				}
				if ( children.Count == 1 ) {
					return PrepareParameter( relationStep, children[0] );
				}
				return PrepareParameter( relationStep, children );
			}
			// For a to-one step the parent may be null, which PrepareParameter turns into a null
			// result.
			var parentRow = row.ParentRowCells.GetUnchecked( relationStep.Relation ).ParentRow;
			return PrepareParameter( relationStep, parentRow );
		}

		private static ArrayBox<BcfRow> PrepareParameter( RelationStepBase relationStep, ArrayBox<BcfRow> nextRows ) {
			// Continues with the next step when the chain goes on; otherwise the collected rows
			// are the result.
			if ( relationStep.NextRelationStep != null ) {
				return GetRowsFromRelationStep( relationStep.NextRelationStep, nextRows );
			}
			return nextRows;
		}

		[CanBeNull]
		private static ArrayBox<BcfRow> PrepareParameter( [NotNull] RelationStepBase relationStep, [CanBeNull] BcfRow nextRow ) {
			// A null row stops the walk even if steps remain, yielding null through GetRowsFinal.
			if ( relationStep.NextRelationStep != null && nextRow != null ) {
				return GetRowsFromRelationStep( relationStep.NextRelationStep, nextRow );
			}
			return GetRowsFinal( nextRow );
		}

		[CanBeNull]
		private static ArrayBox<BcfRow> GetRowsFromRelationStep( [NotNull] RelationStepBase relationStep, [NotNull] ArrayBox<BcfRow> rows ) {
			ArrayBox<BcfRow> result;
			// On a distinct to-many step the input rows are deduplicated first and the result is
			// marked distinct; otherwise the result takes the input's EnsuresDistinct flag. To-one
			// steps map each row to its parent.
			if ( relationStep.ToMany ) {
				if ( relationStep.DistinctRow ) {
					result = ConcatChildRows( rows.Distinct(), relationStep.Relation, true );
				} else {
					result = ConcatChildRows( rows, relationStep.Relation, rows.EnsuresDistinct );
				}
			} else {
				result = ConcatParentRows( rows, relationStep.Relation, relationStep.DistinctRow );
			}
			// Empty results become null, and a single row is handed to the single-row overload so
			// later steps skip array handling.
			if ( result.Count == 0 ) {
				return null;
			}
			if ( result.Count == 1 ) {
				return PrepareParameter( relationStep, result[0] );
			}
			return PrepareParameter( relationStep, result );
		}

		[CanBeNull]
		private static ArrayBox<BcfRow> GetRowsFinal( [CanBeNull] BcfRow row ) {
			if ( row == null ) {
				return null;
			}
			// A single row is marked distinct since it cannot repeat.
			return new ArrayBox<BcfRow>( new[] { row }, true, null );
		}

		/// <summary>
		/// The rows reached from <paramref name="row"/> after <paramref name="stepCount"/> steps of the
		/// chain that starts with <paramref name="rootStep"/>; null when there are none.
		/// </summary>
		[CanBeNull]
		internal static ArrayBox<BcfRow> GetRowsRelated( [NotNull] RelationStepBase rootStep, int stepCount, [NotNull] BcfRow row ) {
			var rows = new List<BcfRow>();
			// Visit passes each reached row together with the step that would follow; only the
			// rows are kept, in visiting order.
			rootStep.Visit( row, stepCount, ( r, s ) => rows.Add( r ) );
			return rows.Count == 0 ? null : new ArrayBox<BcfRow>( rows.ToArray(), false, ReferenceComparer<BcfRow>.Default );
		}

		/// <summary>
		/// Like <see cref="GetRowsRelated"/>, but reads the rest of the path from the optimizer column of
		/// the rows reached after <paramref name="optimizerStepCount"/> steps.
		/// </summary>
		[CanBeNull]
		internal static ArrayBox<BcfRow> GetRowsRelatedOptimized( [NotNull] RelationStepBase rootStep, int optimizerStepCount, [NotNull] BcfRow row, [NotNull] BcfColumn optimizerColumn ) {
			var rows = GetRowsRelated( rootStep, optimizerStepCount, row );
			// The optimizer-column values of the rows reached after optimizerStepCount steps are
			// concatenated. No reached rows gives null.
			return rows == null ? null : rows.ConcatOptimizedCellValues( optimizerColumn );
		}

		[CanBeNull]
		private static BcfRow GetRowOptimized( [NotNull] RelationalLinkedParameter parameter, [NotNull] BcfRow row ) {
			BcfRow targetRow;
			// When the function's own column is an optimizer column, the optimizer cell is read on
			// the parent row across the root step's relation. A missing parent gives null.
			if ( parameter.Function?.Column.IsOptimizerColumn == true ) {
				var relationStep = parameter.RootStep;
				targetRow = row.ParentRowCells.GetUnchecked( relationStep.Relation ).ParentRow;
				if ( targetRow == null ) {
					return null;
				}
			} else {
				targetRow = row;
			}
			// The optimizer cell is cast to a single-row cell here, so the cast throws if the cell
			// holds another value type.
			return ( (BcfCell<BcfRow>)targetRow.Cells.GetUnchecked( parameter.OptimizerColumn ) ).Value;
		}

		private static ArrayBox<BcfRow> GetRowsOptimized2( RelationalLinkedParameter parameter, BcfRow row ) {
			if ( parameter.Function?.Column.IsOptimizerColumn == true) {
				var relationStep = parameter.RootStep;
				// A to-many root step gathers the child rows and concatenates their optimizer
				// values. A to-one root step reads the parent's cell, giving null when there is no
				// parent.
				if ( relationStep.ToMany ) {
					return row.ChildRowsCells.GetUnchecked( relationStep.Relation ).Materialized.ConcatOptimizedCellValues( parameter.OptimizerColumn );
				}
				var parentRow = row.ParentRowCells.GetUnchecked( relationStep.Relation ).ParentRow;
				return parentRow == null ? null : ( (BcfCell<ArrayBox<BcfRow>>)parentRow.Cells.GetUnchecked( parameter.OptimizerColumn ) ).Value;
			}
			// Otherwise the row's own optimizer cell already holds the row set.
			return ( (BcfCell<ArrayBox<BcfRow>>)row.Cells.GetUnchecked( parameter.OptimizerColumn ) ).Value;
		}

		[CanBeNull]
		private static ArrayBox<BcfRow> ConcatOptimizedCellValues( [NotNull] this ArrayBox<BcfRow> source, BcfColumn optimizerColumn ) {
			// An empty source gives null, not an empty box.
			if ( source.Count == 0 )
				return null;
			// Single-row optimizer cells give one row per source row, with nulls dropped. Unlike
			// the other branch, all-null values give an empty box instead of null.
			if ( optimizerColumn.ValueType == typeof( BcfRow ) ) {
				return
					new ArrayBox<BcfRow>(
						  source
						  .Select( r => ( (BcfCell<BcfRow>)r.Cells.GetUnchecked( optimizerColumn ) ).Value )
						  .Where( r => r != null )
						  .ToArray(),
						  ensuresDistinct: false,
						  comparer: ReferenceComparer<BcfRow>.Default
					   );
			}
			// Row-set cells are concatenated as in ConcatChildRows, with null cells skipped.
			var list = new LinkedList<ArrayBox<BcfRow>>();
			var capacity = 0;
			for ( var i = 0; i < source.Count; i++ ) {
					var children = ( (BcfCell<ArrayBox<BcfRow>>)source[i].Cells.GetUnchecked( optimizerColumn ) ).Value;
				if ( children == null )
					continue;
				capacity += children.Count;
				list.AddLast( children );
			}
			if ( capacity == 0 ) {
				return null;
			}
			if ( list.Count == 1 ) {
				// Single - don't copy.
				return list.First.Value;
			}
			var destinationArray = new BcfRow[capacity];
			var destinationIndex = 0;
			foreach ( var children in list ) {
				children.CopyTo( destinationArray, destinationIndex );
				destinationIndex += children.Count;
			}
			// Unlike ConcatChildRows, the merged array is always marked distinct with a null
			// comparer.
			return new ArrayBox<BcfRow>( destinationArray, true, null );
		}
	}
}
