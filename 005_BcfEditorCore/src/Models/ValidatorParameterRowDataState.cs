/*
 * Serializable record, contract T7, for one parameter of a validator, keyed by
 * ValidatorParameterId under a ValidatorId. It holds a name, sequence, value string, optional
 * source column, TagCells flag, access path, summary and two code strings.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T7", Namespace = "Project")]
    internal sealed class ValidatorParameterRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ValidatorParameterId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid ValidatorId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C6", EmitDefaultValue = false)]
        internal string ValueString;
        /// <summary>
        /// Guid.Empty inside the nullable is not the default, so it is still written.
        /// </summary>
        [DataMember(Name = "C7", EmitDefaultValue = false)]
        internal Guid? SourceColumnId;
        [DataMember(Name = "C9", EmitDefaultValue = false)]
        internal bool TagCells;
        /// <summary>
        /// Member Names differ from ParameterRowDataState; for example, AccessPathMan is C10 here
        /// but C9 there, so data does not carry across by member name.
        /// </summary>
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal string AccessPathMan;
        [DataMember(Name = "C11", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C24", EmitDefaultValue = false)]
        internal string ParameterTypeManCode;
        [DataMember(Name = "C25", EmitDefaultValue = false)]
        internal string FunctionCsCode;
    }
}
