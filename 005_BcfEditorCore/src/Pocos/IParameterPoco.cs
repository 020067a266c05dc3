using System;
using JetBrains.Annotations;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object parameter definition.
    /// </summary>
    public interface IParameterPoco
    {
        /// <summary>
        /// Gets or sets an id which must be unique across all tables and parameters in the project.
        /// </summary>
        Guid ParameterId { get; set; }

        /// <summary>
        /// Gets or sets the parent column id.
        /// </summary>
        Guid ColumnId { get; set; }

        /// <summary>
        /// Gets or sets the parameter name, which may be parsed by the business model.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the literal value assigned to the parameter.
        /// </summary>
        string ValueString { get; set; }

        /// <summary>
        /// Gets or sets the column from which the parameter gets the value.
        /// </summary>
        [CanBeNull]
        Guid? SourceColumnId { get; set; }

        /// <summary>
        /// Gets or sets the manually entered access path of the parameter.
        /// </summary>
        string AccessPathMan { get; set; }

        /// <summary>
        /// Gets or sets an optional summary text which will be included in the validator's
        /// contract summary.
        /// </summary>
        string Summary { get; set; }

        /// <summary>
        /// Gets or sets a value which indicates the parameter should not be linked to the
        /// destination with a bidirectional relation. These parameters are created by setting the
        /// access path code in the destination table's parameter section.
        /// </summary>
        bool SuppressAvoidableCircularReferenceValidation { get; set; }

        /// <summary>
        /// Gets or sets the C# code used to generate the parameter type. Should be one of the core
        /// parameter buit ins, any BcfParameter or its data set specific decendant.
        /// </summary>
        string ParameterTypeManCode { get; set; }

        /// <summary>
        /// Gets or sets an optional function used to compute a value for this parameter.
        /// </summary>
        string FunctionCsCode { get; set; }
    }
}
