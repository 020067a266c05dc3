using System;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>
    /// type constraint for a column (null allows set if type nullable)
    /// </summary>
    public interface IBcfColumnTypeConstraint
    {
        /// <summary>
        /// implements the type constraint; thows exception BcfTypeConstraintException if the vlaue is invalid via the current constraint
        /// </summary>
        /// <param name="value">value to check</param>
        /// <returns>true if value is of a valid type (false otherwise)</returns>
        bool IsValid(Object value);
    }
}
