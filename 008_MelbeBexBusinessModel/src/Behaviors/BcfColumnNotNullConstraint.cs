namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Disallows <b>null</b> values for a column.</summary>
    public sealed class BcfColumnNotNullConstraint : BcfColumnBehaviorItemBase, IBcfColumnTypeConstraint
    {
        /// <summary>
        /// Accepts every value except null.
        /// </summary>
        public bool IsValid(object value)
        {
            return value != null;
        }
    }
}
