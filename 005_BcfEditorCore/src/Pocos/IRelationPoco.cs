using System;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object relation definition.
    /// </summary>
    public interface IRelationPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all relations in a data set.
        /// </summary>
        Guid RelationId { get; set; }

        /// <summary>
        /// Gets or sets a data set id.
        /// </summary>
        Guid DataSetId { get; set; }

        /// <summary>
        /// Gets or sets the name of the relation.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent table id.
        /// </summary>
        [CanBeNull]
        Guid? ParentTableId { get; set; }

        /// <summary>
        /// Gets or sets the child table id. CalculatedColumns are not allowed in relations.
        /// </summary>
        [CanBeNull]
        Guid? ChildTableId { get; set; }

        /// <summary>
        /// Gets or sets the rule to apply when a parent end row in a relation is deleted.
        /// </summary>
        BcfRelationRule DeleteRule { get; set; }

        /// <summary>
        /// Gets or sets the rule to apply when a parent key column value in a relation is updated.
        /// </summary>
        BcfRelationRule UpdateRule { get; set; }

        /// <summary>
        /// Gets or sets the summary text to added to the summaries of the relation setter accessors.
        /// </summary>
        string Summary { get; set; }

        /// <summary>
        /// Gets or sets name of the method used to get the child rows of a parent, possibly null
        /// or empty.
        /// </summary>
        string GetChildRowsMethodNameMan { get; set; }

        /// <summary>
        /// Gets or sets the access modifier for the generated child rows member; OmitMember leaves
        /// the member out.
        /// </summary>
        Modifier ChildRowsPropertyModifier { get; set; }


        /// <summary>
        /// Gets or sets the name of the method used to add children rows of a parent possibly null
        /// or empty.
        /// </summary>
        string AddChildRowsMethodNameMan { get; set; }

        /// <summary>
        /// Gets or sets the access modifier for the generated add child rows method; OmitMember
        /// leaves the method out.
        /// </summary>
        Modifier AddChildRowsMethodModifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the property used to get the parent row of a child, possibly null
        /// or empty.
        /// </summary>
        string ParentRowPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets the access modifier for the generated parent row property; OmitMember
        /// leaves the property out.
        /// </summary>
        Modifier ParentRowPropertyModifier { get; set; }

        /// <summary>
        /// Gets or sets the name of the property used to set the relation between a parent and
        /// child row, possibly null or empty.
        /// </summary>
        string RelationPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets name of the property used to get the parent row of a child, possibly null
        /// or empty.
        /// </summary>
        string ParentRowViewPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates a parent row view property should be generated,
        /// possibly null or empty.
        /// </summary>
        bool AddParentRowViewPropertyMan { get; set; }

        /// <summary>
        /// Gets or sets a value which might be used to eliminate the parent row view property and
        /// field to save resources.
        /// </summary>
        bool ManageParentRowViewPropertyMan { get; set; }

        /// <summary>
        /// Gets or sets name of the method used to get the child row view of a parent, possibly
        /// null or empty.
        /// </summary>
        string ChildViewPropertyNameMan { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates a parent row view property should be generated,
        /// possibly null or empty.
        /// </summary>
        bool AddChildViewPropertyMan { get; set; }

        /// <summary>
        /// Gets or sets a value which allows a child view property to be disabled, possibly
        /// null or empty.
        /// </summary>
        bool ManageChildViewPropertyMan { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parent end of the relation has a not null
        /// constraint.
        /// </summary>
        bool HasParentEndNotNullConstraint { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of rows on the child end row per parent end row.
        /// </summary>
        [CanBeNull]
        int? ChildEndMaxConstraint { get; set; }

        /// <summary>
        /// Gets or sets the minimum number of rows on the child end row per parent end row.
        /// </summary>
        [CanBeNull]
        int? ChildEndMinConstraint { get; set; }
    }
}
