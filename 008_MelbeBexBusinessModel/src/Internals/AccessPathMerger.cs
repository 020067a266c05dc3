namespace MelbeBex.BusinessModel.Internals
{
   using System.Collections.Generic;

   using JetBrains.Annotations;

   /// <summary>
   /// Merges several relation step arrays to produce an Access Path Tree for
   /// reverse lookups or for working with several BCF parameters together such as in a .NET event handler.
   /// </summary>
   internal static class AccessPathMerger
   {
      /// <summary>
      /// Builds the reverse relation tree from a list of relation steps.
      /// </summary>
      /// <param name="relationStepList">The relation steps to merge.</param>
      /// <returns>The root of the reverse relation tree.</returns>
      [CanBeNull]
      internal static ReverseRelationStep BuildReverseTree([NotNull] LinkedList<RelationStepBase> relationStepList)
      {
         // Initialize the root of the reverse relation reverse tree
         ReverseRelationStep root = CreateReverseRelationStep(null, relationStepList.First.Value);

         // Each entry is walked from the shared root, so entries with a common path prefix share
         // nodes and branch only where they differ.
         foreach (RelationStepBase relationSteps in relationStepList)
         {
            // The calculator owning the parameter becomes the target recorded at the end of this
            // path.
            BcfCalculator targetCalculator = relationSteps.Parameter.Calculator;
            ReverseRelationStep current = root;
            foreach (RelationStepBase reverseStep in relationSteps)
            {
               ReverseRelationStep rightStep = null;
               for (int i = 0; i < current.NextSteps.Count; i++)
               {
                  ReverseRelationStep existingStep = current.NextSteps[i];
                  // A node matches when it has the same relation and a direction opposite to the
                  // forward step, which is the reverse of that step.
                  if (existingStep.Relation == reverseStep.Relation && existingStep.ToMany == !reverseStep.ToMany)
                  {
                     rightStep = existingStep;
                     break;
                  }
               }

               if (rightStep == null)
               {
                  // A new node is added under the current one when no reverse node matches yet.
                  rightStep = CreateReverseRelationStep(current, reverseStep);
               }

               current = rightStep;
            }

            // Despite its name, this flag is true while the calculator is not yet recorded and
            // turns false on a duplicate.
            bool targetStepFound = true;
            // ReSharper disable once ForCanBeConvertedToForeach we require direct indexing
            for (int i = 0; i < current.TargetSteps.Count; i++)
            {
               if (current.TargetSteps[i] == targetCalculator)
               {
                  targetStepFound = false;
                  break;
               }
            }

            if (targetStepFound)
            {
               // Each calculator is recorded at most once per node, so repeated paths to one
               // calculator add no duplicate targets.
               current.AddTarget(targetCalculator);
            }
         }

         return root;
      }

      /// <summary>
      /// Creates the reverse relation step.
      /// </summary>
      /// <param name="parentReverseStep">The parent reverse step.</param>
      /// <param name="relationStep">The relationStep.</param>
      /// <returns>A strongly-typed RelationStep object.</returns>
      [NotNull]
      private static ReverseRelationStep CreateReverseRelationStep([CanBeNull] ReverseRelationStep parentReverseStep,
         [NotNull] RelationStepBase relationStep)
      {
         // The new step reverses the direction of the forward step: a to-many forward step becomes
         // a to-one reverse step.
         ReverseRelationStep relationStepBase = new ReverseRelationStep(relationStep.Relation, !relationStep.ToMany);
         if (parentReverseStep != null)
         {
            // The root has no parent and is not added under any node.
            parentReverseStep.AddNext(relationStepBase);
         }
         return relationStepBase;
      }
   }
}
