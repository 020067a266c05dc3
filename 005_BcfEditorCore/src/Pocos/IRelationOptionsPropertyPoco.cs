using System;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object containing optional properties on tables or columns.
    /// </summary>
    public interface IRelationOptionsPropertyPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all tables and relations in the project. 
        /// </summary>
        Guid RelationOptionsPropertyId { get; set; }

        /// <summary>
        /// Gets or sets the parent data set id.
        /// </summary>
        Guid DataSetId { get; set; }

        /// <summary>
        /// Gets or sets the property name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the incomplete type as C# code.
        /// </summary>
        string IncompleteTypeCode { get; set; }

        /// <summary>
        /// Gets or sets the method for generating a default property or column value, possibly null
        /// or empty.
        /// </summary>
        string DefaultValueCode { get; set; }

        /// <summary>
        /// Gets or sets an optional summary text which will be used as the description in the grid.
        /// </summary>
        string Summary { get; set; }
    }
}
