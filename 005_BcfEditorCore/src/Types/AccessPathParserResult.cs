using System;
using System.Collections.Generic;
using BcfEditor.Core.Models;

namespace BcfEditor.Core.Types {
    /// <summary>
    /// What AccessPathParser.Parse found for one access path: either an Error, or the column at its
    /// end, the table reached and the relation steps taken from the root table.
    /// </summary>
    public class AccessPathParserResult {
        public string Error { get; set; }
        public ColumnRow Column { get; set; }
        public TableRow Table { get; set; }
        public TableRow RootTable { get; set; }
        /// <summary>A child step occurred: the path reaches many rows.</summary>
        public bool ToMany { get; set; }
        /// <summary>No parent step after a to-many step can reach the same row twice.</summary>
        public bool NaturalDistinct { get; set; }
        public List<AccessPathRelationStep> RelationSteps { get; set; }

        public bool HasError => !string.IsNullOrEmpty(Error);

        public int RelationStepCount => RelationSteps?.Count ?? 0;

        public Guid? GetColumnId() => Column?.ColumnId;

        public Guid? GetTableId() => Table?.TableId;

        /// <summary>
        /// True when the steps, walked in order, lead back to the row they start from: a step over
        /// a relation followed by the step back over the same relation (+R then -R, or -R then +R)
        /// cancels out, and nothing is left. An empty list, or steps that do not cancel out, give
        /// false.
        /// </summary>
        public static bool IsCircularAccess(List<AccessPathRelationStep> relationSteps) {
            if (relationSteps == null || relationSteps.Count == 0) {
                return false;
            }

            var open = new Stack<AccessPathRelationStep>();
            foreach (var step in relationSteps) {
                if (open.Count > 0 && open.Peek().Relation == step.Relation && open.Peek().ToMany != step.ToMany) {
                    open.Pop();
                } else {
                    open.Push(step);
                }
            }

            return open.Count == 0;
        }
    }
}
