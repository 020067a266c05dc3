using System;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// The identity of a model element and name of the element
    /// </summary>
    public interface IBcfModelObject
    {
        /// <summary>
        /// gets the name of the model elemnt
        /// </summary>
        String Name { get; }
    }
}
