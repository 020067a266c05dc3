/*
 * Serializable record, contract T9, with the same fields as ParameterRelationStepRowDataState
 * apart from its own id name. The contract name T9 versus T8 keeps stored instances of the two
 * distinct.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T9", Namespace = "Project")]
    internal sealed class ValidatorParameterRelationStepRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ValidatorParameterRelationStepId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid ParameterId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal Guid RelationId;
        /// <summary>
        /// ToMany and DistinctRow are left out of stored data when false.
        /// </summary>
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal bool ToMany;
        [DataMember(Name = "C4", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal bool DistinctRow;
    }
}
