/*
 * Serializable record holding the settings for one data set, keyed by DataSetId. It stores output
 * file paths and namespaces, base class names, switches for which code to generate, name format
 * strings, project names, undo options and a DTO name suffix. It is written as contract T0 in
 * namespace Project, and each member's short Name, from C0 to C116, is what appears in stored
 * data. Because EmitDefaultValue is false throughout, null strings and arrays, false switches and
 * an empty Guid are omitted. A reader therefore cannot tell an omitted member from one that was
 * never set.
 */
namespace BcfEditor.Core.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name and namespace together identify this type in stored data, so changing
    /// either stops existing data from matching this class.
    /// </summary>
    [DataContract(Name = "T0", Namespace = "Project")]
    internal sealed class DataSetRowDataState
    {
        /// <summary>
        /// Guid.Empty is the default and is omitted, so a record without an id is written without
        /// C0.
        /// </summary>
        [DataMember(Name = "C0", EmitDefaultValue = false)]
        internal Guid DataSetId;
        [DataMember(Name = "C1", EmitDefaultValue = false)]
        internal string Name;
        /// <summary>
        /// Each path and namespace string is written only when non-null. An empty string is not the
        /// default and is written as an empty element.
        /// </summary>
        [DataMember(Name = "C6", EmitDefaultValue = false)]
        internal string DataSetCodeFilePath;
        [DataMember(Name = "C7", EmitDefaultValue = false)]
        internal string DataSetNamespace;
        [DataMember(Name = "C8", EmitDefaultValue = false)]
        internal string DataSetSetupCodeFilePath;
        [DataMember(Name = "C9", EmitDefaultValue = false)]
        internal string DataSetSetupNamespace;
        [DataMember(Name = "C10", EmitDefaultValue = false)]
        internal string FormsViewManagerCodeFilePath;
        [DataMember(Name = "C11", EmitDefaultValue = false)]
        internal string FormsViewManagerNamespace;
        [DataMember(Name = "C12", EmitDefaultValue = false)]
        internal string PocoCodeFilePath;
        [DataMember(Name = "C13", EmitDefaultValue = false)]
        internal string PocoNamespace;
        [DataMember(Name = "C14", EmitDefaultValue = false)]
        internal string DataSetBaseClassName;
        [DataMember(Name = "C17", EmitDefaultValue = false)]
        internal string TableBaseClassName;
        [DataMember(Name = "C20", EmitDefaultValue = false)]
        internal string RowBaseClassName;
        /// <summary>
        /// Bool switches are written only when true; false and absent read back the same.
        /// </summary>
        [DataMember(Name = "C23", EmitDefaultValue = false)]
        internal bool ValidateCsClassNames;
        [DataMember(Name = "C24", EmitDefaultValue = false)]
        internal bool ValidateVbClassNames;
        [DataMember(Name = "C25", EmitDefaultValue = false)]
        internal string WpfViewManagerNamespace;
        [DataMember(Name = "C26", EmitDefaultValue = false)]
        internal string FormsRowViewBaseClassName;
        [DataMember(Name = "C27", EmitDefaultValue = false)]
        internal string FormsTableViewBaseClassName;
        [DataMember(Name = "C28", EmitDefaultValue = false)]
        internal string FormsViewManagerBaseClassName;
        [DataMember(Name = "C29", EmitDefaultValue = false)]
        internal string WpfViewManagerCodeFilePath;
        [DataMember(Name = "C30", EmitDefaultValue = false)]
        internal string WpfViewManagerBaseClassName;
        [DataMember(Name = "C31", EmitDefaultValue = false)]
        internal string WpfRowViewBaseClassName;
        [DataMember(Name = "C32", EmitDefaultValue = false)]
        internal string WpfTableViewBaseClassName;
        [DataMember(Name = "C33", EmitDefaultValue = false)]
        internal bool GeneratePoco;
        [DataMember(Name = "C34", EmitDefaultValue = false)]
        internal bool CheckPocoIsSerializable;
        [DataMember(Name = "C35", EmitDefaultValue = false)]
        internal bool GenerateDataSetSetupComments;
        [DataMember(Name = "C36", EmitDefaultValue = false)]
        internal bool GenerateTypedDataSet;
        [DataMember(Name = "C37", EmitDefaultValue = false)]
        internal bool GenerateTypedDataSetCtor;
        [DataMember(Name = "C38", EmitDefaultValue = false)]
        internal bool GenerateTypedDataSetComments;
        [DataMember(Name = "C39", EmitDefaultValue = false)]
        internal bool GenerateFormsViewManager;
        [DataMember(Name = "C40", EmitDefaultValue = false)]
        internal bool GenerateWpfViewManager;
        [DataMember(Name = "C42", EmitDefaultValue = false)]
        internal bool GenerateFormsViewManagerComments;
        [DataMember(Name = "C43", EmitDefaultValue = false)]
        internal bool GenerateWpfViewManagerComments;
        /// <summary>
        /// Format strings are stored verbatim. Nothing in this type checks their placeholders, so a
        /// malformed format passes through serialization unchanged.
        /// </summary>
        [DataMember(Name = "C44", EmitDefaultValue = false)]
        internal string ObjectModelCollectionClassNameFormat;
        [DataMember(Name = "C45", EmitDefaultValue = false)]
        internal string ObjectModelItemClassNameFormat;
        [DataMember(Name = "C46", EmitDefaultValue = false)]
        internal string ObjectModelCollectionPropertyNameFormat;
        [DataMember(Name = "C47", EmitDefaultValue = false)]
        internal string ViewModelCollectionClassNameFormat;
        [DataMember(Name = "C48", EmitDefaultValue = false)]
        internal string ColumnPropertyNameFormat;
        [DataMember(Name = "C49", EmitDefaultValue = false)]
        internal string ViewModelItemClassNameFormat;
        [DataMember(Name = "C50", EmitDefaultValue = false)]
        internal string ViewModelCollectionPropertyNameFormat;
        [DataMember(Name = "C52", EmitDefaultValue = false)]
        internal string GetChildRowsMethodNameFormat;
        [DataMember(Name = "C53", EmitDefaultValue = false)]
        internal string AddChildRowsMethodNameFormat;
        [DataMember(Name = "C54", EmitDefaultValue = false)]
        internal string ParentRowPropertyNameFormat;
        /// <summary>
        /// Class names are plain strings here. The two Validate switches above are only stored by
        /// this type, not applied to these names.
        /// </summary>
        [DataMember(Name = "C55", EmitDefaultValue = false)]
        internal string DataSetClassName;
        [DataMember(Name = "C56", EmitDefaultValue = false)]
        internal string DataSetSetupClassName;
        [DataMember(Name = "C57", EmitDefaultValue = false)]
        internal string ViewManagerClassName;
        [DataMember(Name = "C63", EmitDefaultValue = false)]
        internal string RelationPropertyNameFormat;
        [DataMember(Name = "C64", EmitDefaultValue = false)]
        internal string Summary;
        [DataMember(Name = "C65", EmitDefaultValue = false)]
        internal string CoreProject;
        /// <summary>
        /// A null array is omitted. An empty array is not the default and is written as an empty
        /// element, so the two stay distinguishable after a round trip.
        /// </summary>
        [DataMember(Name = "C67", EmitDefaultValue = false)]
        internal string[] Namespaces;
        [DataMember(Name = "C69", EmitDefaultValue = false)]
        internal bool DataSetTypesSameAsCore;
        [DataMember(Name = "C70", EmitDefaultValue = false)]
        internal string DataSetProject;
        [DataMember(Name = "C73", EmitDefaultValue = false)]
        internal bool FormsTypesSameAsDataSet;
        [DataMember(Name = "C74", EmitDefaultValue = false)]
        internal string FormsProject;
        [DataMember(Name = "C77", EmitDefaultValue = false)]
        internal bool WpfTypesSameAsDataSet;
        [DataMember(Name = "C78", EmitDefaultValue = false)]
        internal string WpfProject;
        [DataMember(Name = "C81", EmitDefaultValue = false)]
        internal string ParentRowViewPropertyNameFormat;
        [DataMember(Name = "C82", EmitDefaultValue = false)]
        internal string ChildViewPropertyNameFormat;
        /// <summary>
        /// Both undo settings are independent flags here, and this type enforces no dependency
        /// between SupportUndoPersistence and AllowPartialUndo.
        /// </summary>
        [DataMember(Name = "C93", EmitDefaultValue = false)]
        internal bool SupportUndoPersistence;
        [DataMember(Name = "C94", EmitDefaultValue = false)]
        internal bool AllowPartialUndo;
        [DataMember(Name = "C98", EmitDefaultValue = false)]
        internal string FaultMessageBaseTypeCode;
        /// <summary>
        /// With no Order set, DataContractSerializer writes members in ordinal order of their Name
        /// values. C116 therefore falls between C11 and C12 rather than last.
        /// </summary>
        [DataMember(Name = "C116", EmitDefaultValue = false)]
        internal string DtoNameSuffix;
    }
}
