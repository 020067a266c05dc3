/*
 * Serializable record, contract T8, that ties a ParameterRelationStepId to a ParameterId and a
 * RelationId. It adds ToMany and DistinctRow flags and an IntSequence, and false flags and a zero
 * sequence are omitted when written.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T8", Namespace = "Project")]
    internal sealed class ParameterRelationStepRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ParameterRelationStepId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid ParameterId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal Guid RelationId;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal bool ToMany;
        [DataMember(Name = "C4", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal bool DistinctRow;
    }
}
