/*
 * Serializable record, contract T13, for one table options property with its id, DataSetId, name,
 * type and default value code strings, sequence and summary. Its members match
 * ColumnOptionsPropertyRowDataState, but the contract name T13 versus T11 keeps the two distinct
 * in stored data.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T13", Namespace = "Project")]
    internal sealed class TableOptionsPropertyRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid TableOptionsPropertyId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal string IncompleteTypeCode;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal string DefaultValueCode;
        /// <summary>
        /// A sequence of 0 is omitted on write and restored as 0.
        /// </summary>
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C11", EmitDefaultValue = false)]
        internal string Summary;
    }
}
