namespace MelbeBex.ViewModel.Internals
{
    /// <summary>
    /// The kinds of list change that <see cref="ListChangedEventArgs"/> reports.
    /// </summary>
    internal enum ListChangedType
    {
        Reset,
        ItemAdded,
        ItemDeleted
    }
}
