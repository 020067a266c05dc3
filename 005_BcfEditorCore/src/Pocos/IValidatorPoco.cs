using System;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Pocos
{
    /// <summary>
    /// Bcf Editor serializable data transfer object table definition.
    /// </summary>
    public interface IValidatorPoco
    {
        /// <summary>
        /// Gets or sets the validator id which must be unique across all tables and colums in the
        /// data set.
        /// </summary>
        Guid ValidatorId { get; set; }

        /// <summary>
        /// Gets or sets the parent table id.
        /// </summary>
        Guid TableId { get; set; }

        /// <summary>
        /// Gets or sets an optional summary text which will be used as the
        /// description for the add row constraints to the table in the Forms view manager.
        /// </summary>
        string Summary { get; set; }

        /// <summary>
        /// Gets or sets an optional function used to compute the value for an alternate parameter.
        /// </summary>
        string AltFunction { get; set; }

        /// <summary>
        /// Gets or sets an optional flag indicating the value of the alternate parameter is not 
        /// required to be available synchonously.
        /// </summary>
        BcfAsyncOption AsyncOption { get; set; }

        /// <summary>
        /// Gets or sets an expression for generating the concatenation of parameters and identifying
        /// tagged cells.
        /// </summary>
        string Key { get; set; }

        /// <summary>
        /// Gets or sets the C# property name of the validator in the constraint class for  
        /// the table values used by the table view manager file.
        /// </summary>
        string RulePropertyNameMan { get; set; }
    }
}
