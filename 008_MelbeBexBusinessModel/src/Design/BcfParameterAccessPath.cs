using System;
using System.Linq;

using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents an access-path from a (owning) <see cref="BcfRow" /> to a related or unrelated <see cref="BcfCell" />.
    /// </summary>
    public sealed class BcfParameterAccessPath {
        /// <summary>
        /// Stays null when no steps are given, so callers must go through RelationStepCount, which
        /// treats null as 0.
        /// </summary>
        private readonly BcfReadOnlyArrayList<BcfRelationStep> _relationSteps;

        /// <summary>Creates a new instance.
        /// </summary>
        public BcfParameterAccessPath(string sourceColumnName, params BcfRelationStep[] relationSteps)
        {
            SourceColumnName = sourceColumnName;
            // A null or empty array both leave _relationSteps null. The array is wrapped, not
            // copied, so later changes by the caller show through.
            if (relationSteps != null && relationSteps.Length > 0) {
                _relationSteps = BcfReadOnlyArrayList<BcfRelationStep>.Wrap(relationSteps);
                // Each step is checked to have been given a relation, so an uninitialized step
                // fails here with its index instead of failing later.
                for (int i=0; i < relationSteps.Length; i++) {
                    var rs = relationSteps[i];
                    if (rs.RelationName == null) {
                        throw new ArgumentException(string.Format("Uninitialized RelationStep at index {0}", i), nameof(relationSteps));
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the name of the source-<see cref="BcfColumn" />.
        /// </summary>
        [CanBeNull]
        public string SourceColumnName { get; }

        /// <summary>
        ///     Gets the <see cref="BcfRelationStep" />s from the owning-<see cref="BcfTable" /> to the source-table.
        ///     <para>Or <c>null</c> or empty if the current row is the owning-<see cref="BcfRow" />.</para>
        /// </summary>
        [CanBeNull]
        public BcfReadOnlyArrayList<BcfRelationStep> RelationSteps => _relationSteps;

        /// <summary>
        ///     Gets the number of <see cref="BcfRelationStep" />s from the owning-<see cref="BcfTable" /> to the source-table. Or <c>0</c> if <see cref="RelationSteps" /> is <c>null</c>.
        /// </summary>
        public int RelationStepCount => _relationSteps?.Count ?? 0;

        /// <summary>
        ///     Returnes a <see cref="string" /> representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string relations = _relationSteps == null ? "" : string.Join(".", _relationSteps.Select(rs => rs.ToString()));
            // The dot is added only when there are both steps and a column name. For example,
            // Parent.Amount, or just Amount when there are no steps.
            string delim = (_relationSteps?.Count ?? 0) == 0 ? "" : string.IsNullOrEmpty(SourceColumnName) ? "" : ".";
            return relations + delim + SourceColumnName;
        }

        /// <summary>
        /// Names the rest of the path from stepIndex onward. RelationSteps is null when there are
        /// no steps, and then Skip throws, so the path must have steps.
        /// </summary>
        internal string GetOptimizerColumnName(int stepIndex)
        {
            return string.Join(".", RelationSteps.Skip(stepIndex).Select(c => c.ToString()));
        }
    }
}
