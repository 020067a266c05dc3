using System;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object relation definition.
    /// </summary>
    public interface IRelationColumnPoco
    {
        /// <summary>
        /// Gets or sets the id of data set scope which must be unique across all objects
        /// in the data set.
        /// </summary>
        Guid RelationColumnId { get; set; }

        /// <summary>
        /// Gets or sets the parent relation id.
        /// </summary>
        Guid RelationId { get; set; }

        /// <summary>
        /// Gets or sets the parent column id. Null indicates the parent table will be used as the
        /// column in the parent constraint.
        /// </summary>
        Guid? ParentColumnId { get; set; }

        /// <summary>
        /// Gets or sets the child column id. Null indicates the child table will be used as the
        /// column in the child constraint.
        /// </summary>
        Guid? ChildColumnId { get; set; }
    }
}
