/*
 * Serializable record, contract T5, pairing an optional ParentColumnId and ChildColumnId under a
 * RelationId, ordered by IntSequence.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T5", Namespace = "Project")]
    internal sealed class RelationColumnRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid RelationColumnId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid RelationId;
        /// <summary>
        /// Null ids are omitted, but a Guid.Empty value inside the nullable is still written.
        /// </summary>
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal Guid? ParentColumnId;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal Guid? ChildColumnId;
        [DataMember(Name = "C4", EmitDefaultValue = false)]
        internal int IntSequence;
    }
}
