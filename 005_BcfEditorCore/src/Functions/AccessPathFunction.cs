/*
 * Builds the access path text for a column unless a non-empty manual path overrides it. The
 * relation steps are ordered by position. Each step becomes a direction prefix, the relation name
 * looked up by id and a row suffix. The steps and the target column name are then joined with
 * dots.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Builds an access path from relation ids and target column.
    /// Please note, the relation steps of the access path are sorted by
    /// the RelationStepPositions.
    /// </summary>
    internal sealed class AccessPathFunction : BcfFunctionBase<string>
    {
        [BcfMandatory]
        public string AccessPathMan { get; set; }
        /// <summary>
        /// Relation path from source to target
        /// </summary>
        [BcfMandatory]
        public Guid[] RelationStepRelationIds { get; set; }

        /// <summary>
        /// Entry i is the sort position of step i. This array and the two flag arrays are indexed
        /// in parallel with RelationStepRelationIds and must be at least as long.
        /// </summary>
        [BcfMandatory]
        public int[] RelationStepPosition { get; set; }

        [BcfMandatory]
        public bool[] RelationStepToMany { get; set; }

        [BcfMandatory]
        public bool[] RelationStepDistinctRow { get; set; }

        /// <summary>
        /// All relations in this access path
        /// </summary>
        [BcfMandatory]
        public Guid[] RelationIds { get; set; }
        /// <summary>
        /// Names of Relations in this access path
        /// </summary>
        [BcfMandatory]
        public string[] RelationNames { get; set; }
        /// <summary>
        /// Name of the target column
        /// </summary>
        [BcfMandatory]
        public string TargetColumnName { get; set; }


        public override string Compute()
        {
            // Manual override?
            if( !string.IsNullOrEmpty( this.AccessPathMan ) )
            {
                // Done
                return this.AccessPathMan;
            }
            // Non empty relation step path?
            if( RelationStepRelationIds != null )
            {// Yes
                // Convert sorted relations to relation names together with target column name
                var relationStepTupels = RelationStepRelationIds
                    .Select( (t, i) => new { Pos = this.RelationStepPosition[i], RelId = t, ToMany = this.RelationStepToMany[i], Distinct = this.RelationStepDistinctRow[i] } )
                    .OrderBy( (t) => t.Pos ).ToArray();

                // Each step is written as "+" if to-many or "-" otherwise, then the name at the
                // id's index in RelationIds, then "%" if distinct or "*" otherwise. For example,
                // steps [r1, r2] at positions [2, 1], with to-many [true, false], distinct [false,
                // true], names ["Orders", "Customer"] and target "Name", give
                // "-Customer%.+Orders*.Name". A step id missing from RelationIds makes IndexOf
                // return -1, and the name lookup then throws.
                IEnumerable<string> relationTargetColumnPath = relationStepTupels.Select( r => (r.ToMany ? "+" : "-") + RelationNames[Array.IndexOf( this.RelationIds, r.RelId )] + (r.Distinct ? "%" : "*") )
                    .Concat( Enumerable.Repeat( TargetColumnName, 1 ) );

                // Done
                return string.Join( ".", relationTargetColumnPath );
            }
            // Else no path, access column directly
            else
            {
                // Only a null step array reaches this branch; an empty array takes the branch
                // above and also yields just the target column name.
                return TargetColumnName;
            }
        }
    }

}
