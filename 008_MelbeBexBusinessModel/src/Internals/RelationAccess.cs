/*
 * Turns a list of relation steps into a chain of nodes, one per step. The chain is built from the
 * last step back to the first so that each node can append its successor's values.
 * OptimizerColumnName joins the steps with dots. AllowConcatResult stays true only while no step
 * in the remaining chain has DistinctRows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Design;

namespace MelbeBex.BusinessModel.Internals
{
	internal class RelationAccess
	{
		#region Variables

		internal readonly bool AllowConcatResult;
		internal readonly string OptimizerColumnName;
		internal readonly RelationAccess Next;

		#endregion

		#region Constructors

		public static RelationAccess FromList(IList<BcfRelationStep> steps)
		{
			// Counts the leading to-parent steps, which get no multiplicity marker.
			int firstToMultiple = steps.TakeWhile(s => s.ToParent).Count();
			IEnumerator<BcfRelationStep> enumerator = steps.Reverse().GetEnumerator();
			enumerator.MoveNext();

			BcfRelationStep step = enumerator.Current;
			int relationStepIndex = steps.Count - 1;
			RelationAccess result = new RelationAccess(step.ToParent, step.RelationName, step.DistinctRows);
			while (enumerator.MoveNext())
			{
				step = enumerator.Current;
				relationStepIndex--;
				result = new RelationAccess(relationStepIndex < firstToMultiple
					, step.ToParent, step.RelationName, step.DistinctRows, result);
			}
			enumerator.Dispose();
			return result;
		}

		public static RelationAccess FromRelationStep(RelationStepBase root)
		{
			List <BcfRelationStep> steps = new List<BcfRelationStep>();
			root.CollectRelationSteps(steps);
			return FromList(steps);
		}

		public RelationAccess(bool toParent, String relationName, bool distinctRows)
		{
			AllowConcatResult = !distinctRows;
			OptimizerColumnName = (toParent ? "-" : "+") + relationName;
		}

		public RelationAccess(bool currentStepIsSingle, bool toParent, string relationName, bool distinctRows, RelationAccess next)
		{
			AllowConcatResult = !distinctRows && next.AllowConcatResult;
			// Take steps -A, +B, +C where only C is distinct. C gives +C, B (not leading and not
			// distinct) gives +B*.+C, and A (a leading to-parent step) gives -A.+B*.+C.
			// AllowConcatResult is false at every node because C is distinct.
			OptimizerColumnName = (toParent ? "-" : "+") + relationName + (currentStepIsSingle ? "" : distinctRows ? "%" : "*") + "." + next.OptimizerColumnName;
			Next = next;
		}

		#endregion
	}
}
