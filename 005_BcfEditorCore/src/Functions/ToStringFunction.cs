/*
 * Turns the input object into text with ToString and passes a null input through as null without
 * calling anything on it.
 */
#region

using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Converts an object to its string representation
    /// </summary>
    internal sealed class ToStringFunction : BcfFunctionBase<string>
    {
        public override bool CanExecuteParallel => false;

        /// <summary>
        /// Object
        /// </summary>
        [BcfMandatory]
        public object Object { get; set; }

        public override string Compute()
        {
            if( this.Object == null )
            {
                return null;
            }
            return this.Object.ToString();
        }
    }
}
