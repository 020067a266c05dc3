using System;
using JetBrains.Annotations;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object table definition.
    /// </summary>
    /// <remarks>
    /// Access path processed by same algorithm used by instance Access Path management.
    /// </remarks>
    public interface IValidatorParameterRelationStepPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all relation steps in the project.
        /// </summary>
        Guid ValidatorParameterRelationStepId { get; set; }

        /// <summary>
        /// Gets or sets the parent parameter id.
        /// </summary>
        Guid ParameterId { get; set; }

        /// <summary>
        /// Gets or sets the destination relation id. If null, parameter is defined on table end of
        /// an existing relation or not yet resolved.
        /// </summary>
        [CanBeNull]
        Guid? RelationId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if a cardinality 1 relation end should use the
        /// ToMany accessor. If set for a cardinality many relation end, has no effect.
        /// </summary>
        bool ToMany { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if DataTable.DistinctRow should be returned rather than
        /// the default which returns a DataTable containing all rows from the table end of the
        /// relation whose key column satisfies the condition in the calling row. Has no effect
        /// in constraints.
        /// </summary>
        bool DistinctRow { get; set; }
    }
}
