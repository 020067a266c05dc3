/*
 * Serializable record, contract T1, for one table in a data set. It holds the table's name,
 * sequence, summary, three Add switches and six optional class or property name overrides.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "T1", Namespace = "Project")]
    internal sealed class TableRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid TableId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal int IntSequence;
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal string Summary;
        /// <summary>
        /// The Add switches are stored only when true, so a table read from data lacking C9, C10 or
        /// C12 gets false for each.
        /// </summary>
        [DataMember(Name = "C9", EmitDefaultValue = false)]
        internal bool AddTableMan;
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal bool AddViewMan;
        [DataMember(Name = "C12", EmitDefaultValue = false)]
        internal bool AddPocoMan;
        /// <summary>
        /// Null override names are omitted on write. An empty string is written and reads back
        /// empty, not null.
        /// </summary>
        [DataMember(Name = "C14", EmitDefaultValue = false)]
        internal string ObjectModelCollectionClassNameMan;
        [DataMember(Name = "C17", EmitDefaultValue = false)]
        internal string ObjectModelItemClassNameMan;
        [DataMember(Name = "C20", EmitDefaultValue = false)]
        internal string ViewModelCollectionClassNameMan;
        [DataMember(Name = "C23", EmitDefaultValue = false)]
        internal string ViewModelItemClassNameMan;
        [DataMember(Name = "C26", EmitDefaultValue = false)]
        internal string ObjectModelCollectionPropertyNameMan;
        [DataMember(Name = "C29", EmitDefaultValue = false)]
        internal string ViewModelCollectionPropertyNameMan;
    }
}
