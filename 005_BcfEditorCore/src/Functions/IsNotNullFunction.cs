/*
 * Reports whether the reference input holds any object; a boxed value, even zero or false, counts
 * as present.
 */
#region

using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates 'true' is reference id not null
    /// </summary>
    internal sealed class IsNotNullFunction : BcfFunctionBase<bool>
    {
        public override bool CanExecuteParallel => false;

        /// <summary>
        /// Reference object
        /// </summary>
        [BcfMandatory]
        public object Reference { get; set; }

        public override bool Compute()
        {
            return this.Reference != null;
        }
    }
}
