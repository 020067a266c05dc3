/*
 * Serializable record, contract T11, for one column options property: its id, a DataSetId, a name,
 * type and default value code strings, a sequence and a summary.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T11", Namespace = "Project")]
    internal sealed class ColumnOptionsPropertyRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ColumnOptionsPropertyId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal string IncompleteTypeCode;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal string DefaultValueCode;
        /// <summary>
        /// An IntSequence of 0 is left out on write and reads back as 0, so the value survives the
        /// round trip.
        /// </summary>
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C11", EmitDefaultValue = false)]
        internal string Summary;
    }
}
