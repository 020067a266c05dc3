using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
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
