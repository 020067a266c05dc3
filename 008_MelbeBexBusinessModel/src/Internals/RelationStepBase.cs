using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals {
	/// <summary>
	/// One link in a parameter's relation path; the constructor also registers the step with the
	/// LinkRegister.
	/// </summary>
	internal abstract class RelationStepBase {
		private const int ToManyMask = 0x01;
		private const int DistinctRowMask = 0x02;

		private readonly int _flags;

		[NotNull]
		internal readonly BcfRelation Relation;
		[CanBeNull]
		internal RelationStepBase NextRelationStep;

		public abstract LinkedParameter Parameter { get; }
		public abstract RelationStepBase ParentRelationStep { get; }

		protected RelationStepBase( [NotNull] BcfRelation relation, bool toMany, bool distinctRow, LinkRegister linkRegister ) {
			Relation = relation;
			if ( toMany ) {
				// A to-many step is listed under the relation's parent steps, and a to-one step
				// under its child steps.
				linkRegister.GetParentSteps( relation ).AddLast( this );
			} else {
				linkRegister.GetChildSteps( relation ).AddLast( this );
			}
			_flags =
				( toMany ? ToManyMask : 0x00 )
				| ( distinctRow ? DistinctRowMask : 0x00 )
			;
		}

		public bool ToMany {
			get { return ( _flags & ToManyMask ) != 0; }
		}

		public bool DistinctRow {
			get { return ( _flags & DistinctRowMask ) != 0; }
		} 

		/// <summary>
		/// The table this step leads to: the child table for a to-many step, otherwise the parent table.
		/// </summary>
		public BcfTable RightTable {
			get { return ToMany ? Relation.ChildTable : Relation.ParentTable; }
		}

		/// <summary>
		/// The last step of the chain that starts with this step.
		/// </summary>
		public RelationStepBase Last() {
			var step = this;
			while ( step.NextRelationStep != null ) {
				step = step.NextRelationStep;
			}
			return step;
		}

		/// <summary>
		/// The step that lies <paramref name="index"/> steps after this one; 0 gives this step.
		/// </summary>
		public RelationStepBase SubStep( int index ) {
			var step = this;
			for ( var i = 0; i < index; i++ ) {
				step = step.NextRelationStep;
			}
			return step;
		}

		/// <summary>
		/// Follows <paramref name="stepCount"/> steps from <paramref name="row"/>, starting with this
		/// step, and calls <paramref name="action"/> for each row reached with the step that goes on
		/// from there (null at the end of the chain).
		/// </summary>
		public void Visit( [NotNull] BcfRow row, int stepCount, [NotNull] Action<BcfRow, RelationStepBase> action ) {
			IEnumerable<BcfRow> rows = new[] { row };
			var step = this;
			for ( var i = 0; i < stepCount; i++ ) {
				var current = step;
				rows = current.ToMany
					? rows.SelectMany( r => r.ChildRowsCells.GetUnchecked( current.Relation ).Materialized )
					: rows.Select( r => r.ParentRowCells.GetUnchecked( current.Relation ).ParentRow ).Where( r => r != null );
				if ( current.DistinctRow ) {
					rows = rows.Distinct( ReferenceComparer<BcfRow>.Default );
				}
				step = current.NextRelationStep;
			}
			foreach ( var reachedRow in rows.ToArray() ) {
				action( reachedRow, step );
			}
		}

		/// <summary>
		/// Adds the setup form of this step and of the steps after it to <paramref name="steps"/>.
		/// </summary>
		public void CollectRelationSteps( [NotNull] List<BcfRelationStep> steps ) {
			for ( var step = this; step != null; step = step.NextRelationStep ) {
				steps.Add( new BcfRelationStep( !step.ToMany, step.Relation.Name, step.DistinctRow ) );
			}
		}

		[ExcludeFromCodeCoverage]
		protected string ToNormalizedPath() {
			// Example: a distinct to-many step over relation R shows as "+R%".
			return ( ToMany ? "+" : "-" ) + Relation.Name + ( DistinctRow ? "%" : "*" );
		}

		public Enumerator GetEnumerator() {
			return new Enumerator( this );
		}

		public struct Enumerator {

			private readonly RelationStepBase _list;
			private RelationStepBase _current;

			public Enumerator( RelationStepBase list ) {
				_list = list;
				_current = null;
			}

			public RelationStepBase Current {
				get { return _current; }
			}

			/// <summary>
			/// Walks backward toward the root and never yields the starting step itself.
			/// </summary>
			public bool MoveNext() {
				if ( _current == null ) {
					_current = _list.ParentRelationStep;
				} else {
					_current = _current.ParentRelationStep;
				}
				return _current != null;
			}
		}
	}

	[DebuggerDisplay("Root: {ToNormalizedPath()}")]
	internal sealed class RootRelationStep : RelationStepBase {
		public override LinkedParameter Parameter { get; }
		public override RelationStepBase ParentRelationStep {
			get { return null; }
		}
		internal RootRelationStep(
			[NotNull] BcfRelation relation,
			bool toMany,
			[NotNull] LinkedParameter parameter,
			LinkRegister linkRegister
		) : base( relation, toMany, false, linkRegister ) {
			Parameter = parameter;
		}
	}

	[DebuggerDisplay("Sub: {ToNormalizedPath()}")]
	internal sealed class RelationStep : RelationStepBase {
		public override LinkedParameter Parameter {
			get { return ParentRelationStep.Parameter; }
		}
		public override RelationStepBase ParentRelationStep { get; }
		internal RelationStep(
			[NotNull] BcfRelation relation,
			bool toMany,
			bool distinctRow,
			[NotNull] RelationStepBase parentStep,
			LinkRegister linkRegister
		) : base( relation, toMany, distinctRow, linkRegister ) {
			ParentRelationStep = parentStep;
			// Creating a step overwrites the parent step's NextRelationStep, so each step can have
			// only one successor.
			parentStep.NextRelationStep = this;
		}
	}
}
