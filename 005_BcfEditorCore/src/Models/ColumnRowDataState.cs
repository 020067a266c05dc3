/*
 * Serializable record for one column, keyed by ColumnId and tied to a TableId. It carries the
 * name, property type name, nullability and key flags, generation switches, an async option and
 * several C# code snippets held as strings. DataContractSerializer writes it as contract T2. Every
 * member sets EmitDefaultValue to false, so a Guid.Empty id, a false flag, a zero sequence, a null
 * string or enum value 0 is left out of the output and reads back as that same default.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;
    using MelbeBex.BusinessModel;

    [DataContract(Name = "T2", Namespace = "Project")]
    internal sealed class ColumnRowDataState
    {
        /// <summary>
        /// Only the Name values C0, C1 and so on appear in serialized data. Renaming a field keeps
        /// existing data readable, but changing a Name leaves that member unread from existing
        /// data.
        /// </summary>
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid ColumnId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid TableId;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C4", EmitDefaultValue = false)]
        internal string PropertyTypeName;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal bool AllowNull;
        [DataMember(Name = "C6", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C11", EmitDefaultValue = false)]
        internal bool IsPrimaryKey;
        [DataMember(Name = "C13", EmitDefaultValue = false)]
        internal bool IsReadOnlyMan;
        [DataMember(Name = "C14", EmitDefaultValue = false)]
        internal bool AddRowProperty;
        [DataMember(Name = "C15", EmitDefaultValue = false)]
        internal bool AddRowViewProperty;
        [DataMember(Name = "C17", EmitDefaultValue = false)]
        internal bool ManageViewPropertyMan;
        [DataMember(Name = "C18", EmitDefaultValue = false)]
        internal bool AddPoco;
        [DataMember(Name = "C26", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C31", EmitDefaultValue = false)]
        internal string ColumnPropertyNameMan;
        [DataMember(Name = "C37", EmitDefaultValue = false)]
        internal bool IncludeInUndoMan;
        [DataMember(Name = "C39", EmitDefaultValue = false)]
        internal string AltFunction;
        /// <summary>
        /// Enum value 0 is the default here, so it is not written and is restored as 0 when the
        /// member is absent.
        /// </summary>
        [DataMember(Name = "C42", EmitDefaultValue = false)]
        internal BcfAsyncOption AsyncOption;
        [DataMember(Name = "C43", EmitDefaultValue = false)]
        internal string DefaultValueCodeMan;
        /// <summary>
        /// The code-snippet strings from here down are opaque text to this type, and nothing here
        /// parses or checks them. An empty string is not the default, so unlike null it is still
        /// written.
        /// </summary>
        [DataMember(Name = "C45", EmitDefaultValue = false)]
        internal string ConverterCsCode;
        [DataMember(Name = "C47", EmitDefaultValue = false)]
        internal string FormatterCsCode;
        [DataMember(Name = "C49", EmitDefaultValue = false)]
        internal string SetterCsCode;
        [DataMember(Name = "C51", EmitDefaultValue = false)]
        internal string DiscardCsCode;
        [DataMember(Name = "C53", EmitDefaultValue = false)]
        internal string TypeConstraintCsCode;
        [DataMember(Name = "C55", EmitDefaultValue = false)]
        internal string EqualityComparerCsCode;
        [DataMember(Name = "C57", EmitDefaultValue = false)]
        internal string SequenceCsCode;
    }
}
