/*
 * Serializable record, contract T3, for one parameter attached to a ColumnId. It holds a name,
 * sequence, value string, optional source column, access path, summary, a validation-suppression
 * flag and two code strings.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T3", Namespace = "Project")]
    internal sealed class ParameterRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ParameterId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid ColumnId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C6", EmitDefaultValue = false)]
        internal string ValueString;
        /// <summary>
        /// Because this field is nullable, only null is omitted. A SourceColumnId set to Guid.Empty
        /// is not the default for Guid?, so it is written out.
        /// </summary>
        [DataMember(Name = "C7", EmitDefaultValue = false)]
        internal Guid? SourceColumnId;
        [DataMember(Name = "C9", EmitDefaultValue = false)]
        internal string AccessPathMan;
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C12", EmitDefaultValue = false)]
        internal bool SuppressAvoidableCircularReferenceValidation;
        /// <summary>
        /// Both code strings are stored as text without checking, and null is omitted.
        /// </summary>
        [DataMember(Name = "C24", EmitDefaultValue = false)]
        internal string ParameterTypeManCode;
        [DataMember(Name = "C25", EmitDefaultValue = false)]
        internal string FunctionCsCode;
    }
}
