using System;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object type information for a type outside the project directly
    /// supported by BusinessModel.
    /// </summary>
    public interface ITypeInfoPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all tables and colums in the project. 
        /// </summary>
        Guid TypeInfoId { get; set; }

        /// <summary>
        /// Gets or sets the parent data set id.
        /// </summary>
        Guid DataSetId { get; set; }

        /// <summary>
        /// Gets or sets the type the assembly containing the data set.
        /// </summary>
        string TypeCsCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the undo POCO for the assembly containing the data set can serialize
        /// this type with DataContractSerializer.
        /// </summary>
        bool CanSerializeMan { get; set; }

        /// <summary>
        /// Gets or sets csharp code creating a converter to the undo POCO surrogate type for this type, may be null
        /// or empty if the type is serializable.
        /// </summary>
        [CanBeNull]
        string CreateSurrogateConverterCsCode{ get; set; }
    }
}
