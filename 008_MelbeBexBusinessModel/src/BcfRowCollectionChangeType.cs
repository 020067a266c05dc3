namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// identifies how the row collection has changed
    /// </summary>
    public enum BcfRowCollectionChangeType
    {
        /// <summary>
        /// a row has been added to the collection
        /// </summary>
        Add,
        /// <summary>
        /// a row has been removed from the collection
        /// </summary>
        Remove
    }
}
