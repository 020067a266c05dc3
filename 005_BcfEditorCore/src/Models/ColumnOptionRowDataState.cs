/*
 * Serializable record, contract T12, linking a ColumnId and a ColumnOptionsPropertyId with a
 * ValueCode string, stored as members C0 to C2.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T12", Namespace = "Project")]
    internal sealed class ColumnOptionRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ColumnId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid ColumnOptionsPropertyId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string ValueCode;
    }
}
