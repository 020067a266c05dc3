namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// identifies how the collection of validator results has changed
    /// </summary>
    public enum BcfValidatorResultCollectionChangeAction
    {
        /// <summary>
        /// a validator result has been insert
        /// </summary>
        Insert,

        /// <summary>
        /// a validator result has been removed
        /// </summary>
        Remove,

        /// <summary>
        /// a validator result has been updated
        /// </summary>
        Update,
    }
}
