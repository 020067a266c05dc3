/*
 * Node in an access-path tree: each step follows one relation and can branch into further relation
 * steps and end in column steps, both starting as empty arrays that are filled in after
 * construction. ReturnsArray is true when this step or any ancestor is to-many, so a to-one step
 * under a to-many parent still returns an array.
 */
#pragma warning disable 1591

using System.Diagnostics;

namespace MelbeBex.BusinessModel.Internal
{
    [DebuggerDisplay("{Relation.Name}")]
	internal sealed class RelationStep: IAccessStep
	{
		internal readonly BcfRelation     Relation;
		internal readonly bool            ToMany;
		private readonly RelationStep     parentRelationStepField;
		
		internal RelationStep[] NextRelationSteps;
		internal ColumnStep  [] ColumnSteps;

		internal RelationStep(BcfRelation relation, bool toMany, RelationStep parentRelationStep) {
			Relation               = relation;
			ToMany                 = toMany;
			parentRelationStepField        = parentRelationStep;
			NextRelationSteps      = new RelationStep[0];
			ColumnSteps            = new ColumnStep[0];
		}

        public RelationStep ParentRelationStep
        {
            [DebuggerStepThrough]
            get { return parentRelationStepField; }
        }

        public bool ReturnsArray {
			get { return ToMany || (ParentRelationStep != null && ParentRelationStep.ReturnsArray); }
		}
	}
}
#pragma warning restore 1591
