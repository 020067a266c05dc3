/*
 * Serializable record, contract T6, for one validator attached to a TableId, with a sequence,
 * summary, AltFunction string, async option and Key string.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;
    using MelbeBex.BusinessModel;

    [DataContract(Name = "T6", Namespace = "Project")]
    internal sealed class ValidatorRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ValidatorId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid TableId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C6", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal string AltFunction;
        /// <summary>
        /// Enum value 0 is omitted on write and restored when absent.
        /// </summary>
        [DataMember(Name = "C13", EmitDefaultValue = false)]
        internal BcfAsyncOption AsyncOption;
        /// <summary>
        /// Key is stored as free text. Nothing here enforces uniqueness, so duplicate keys pass
        /// through serialization.
        /// </summary>
        [DataMember(Name = "C14", EmitDefaultValue = false)]
        internal string Key;
    }
}
