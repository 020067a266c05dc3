/*
 * Serializable record, contract T4, for one relation in a data set. It holds optional parent and
 * child table ids, delete and update rules, naming overrides with their modifiers, view property
 * switches and multiplicity constraints. Members use EmitDefaultValue false, so null, false, zero
 * and enum value 0 are left out of stored data.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;
    using MelbeBex.BusinessModel;

    [DataContract(Name = "T4", Namespace = "Project")]
    internal sealed class RelationRowDataState
    {
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid RelationId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C2", EmitDefaultValue = false)]
        internal string Name;
        /// <summary>
        /// Null means no table is set and is omitted. This type does not require ParentTableId or
        /// ChildTableId to be present.
        /// </summary>
        [DataMember(Name = "C3", EmitDefaultValue = false)]
        internal Guid? ParentTableId;
        [DataMember(Name = "C4", EmitDefaultValue = false)]
        internal Guid? ChildTableId;
        [DataMember(Name = "C5", EmitDefaultValue = false)]
        internal int IntSequence;
        /// <summary>
        /// Enum value 0 is the default for both rules, so it is not written and reads back as 0
        /// when absent.
        /// </summary>
        [DataMember(Name = "C7", EmitDefaultValue = false)]
        internal BcfRelationRule DeleteRule;
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal BcfRelationRule UpdateRule;
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C14", EmitDefaultValue = false)]
        internal string GetChildRowsMethodNameMan;
        /// <summary>
        /// Each Modifier field is stored independently of the name string next to it. A null name
        /// with a non-default modifier is kept as is.
        /// </summary>
        [DataMember(Name = "C16", EmitDefaultValue = false)]
        internal Modifier ChildRowsPropertyModifier;
        [DataMember(Name = "C18", EmitDefaultValue = false)]
        internal string AddChildRowsMethodNameMan;
        [DataMember(Name = "C20", EmitDefaultValue = false)]
        internal Modifier AddChildRowsMethodModifier;
        [DataMember(Name = "C22", EmitDefaultValue = false)]
        internal string ParentRowPropertyNameMan;
        [DataMember(Name = "C24", EmitDefaultValue = false)]
        internal Modifier ParentRowPropertyModifier;
        [DataMember(Name = "C28", EmitDefaultValue = false)]
        internal string RelationPropertyNameMan;
        [DataMember(Name = "C31", EmitDefaultValue = false)]
        internal string ParentRowViewPropertyNameMan;
        [DataMember(Name = "C34", EmitDefaultValue = false)]
        internal bool AddParentRowViewPropertyMan;
        [DataMember(Name = "C36", EmitDefaultValue = false)]
        internal bool ManageParentRowViewPropertyMan;
        [DataMember(Name = "C39", EmitDefaultValue = false)]
        internal string ChildViewPropertyNameMan;
        [DataMember(Name = "C42", EmitDefaultValue = false)]
        internal bool AddChildViewPropertyMan;
        [DataMember(Name = "C44", EmitDefaultValue = false)]
        internal bool ManageChildViewPropertyMan;
        [DataMember(Name = "C51", EmitDefaultValue = false)]
        internal bool HasParentEndNotNullConstraint;
        /// <summary>
        /// Nullable ints keep absent apart from zero. Null is omitted, but 0 is not the default for
        /// int? and is written, so a ChildEndMaxConstraint of 0 reads back as 0, not null.
        /// </summary>
        [DataMember(Name = "C52", EmitDefaultValue = false)]
        internal int? ChildEndMaxConstraint;
        [DataMember(Name = "C53", EmitDefaultValue = false)]
        internal int? ChildEndMinConstraint;
    }
}
