/*
 * Passes a value through, substituting DefaultValue whenever the input equals default of T. For
 * reference types that means null. For value types the zero value also counts, so an int Reference
 * of 0 with DefaultValue 5 yields 5.
 */
#region

using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Copies incoming reference unchanged
    /// </summary>
    public class RefFunction<T> : BcfFunctionBase<T>
    {
        public override bool CanExecuteParallel => false;

        /// <summary>
        /// Reference object or value type
        /// </summary>
        [BcfMandatory]
        public T Reference { get; set; }
        /// <summary>
        /// Assigned, if Input is null reference or null value
        /// </summary>
        [BcfProperty]
        public T DefaultValue { get; set; }
        
        public override T Compute()
        {
            if( object.Equals(this.Reference,default(T)) )
            {
                return this.DefaultValue;
            }

            return this.Reference;
        }
    }
}
