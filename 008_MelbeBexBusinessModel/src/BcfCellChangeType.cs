namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// cell value changes
    /// </summary>
    public enum BcfCellChangeType
    {
        /// <summary>
        /// value of a cell has changed
        /// </summary>
        ValueChanged,

        /// <summary>
        /// validation tags have changed
        /// </summary>
        ValidationTagsChanged
    }
}
