/*
 * Serializable record, contract T10, for one type entry in a data set. It holds a sequence, the
 * type as C# code text, a serializability flag and converter code text.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T10", Namespace = "Project")]
    internal sealed class TypeInfoRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid TypeInfoId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal string TypeCsCode;
        /// <summary>
        /// False is omitted, so a stored record without C8 reads CanSerializeMan as false.
        /// </summary>
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal bool CanSerializeMan;
        [DataMember(Name = "C9", EmitDefaultValue = false)]
        internal string CreateSurrogateConverterCsCode;
    }
}
