/*
 * Chooses whether child rows are compared as ordered sequences or as sets.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfChildRowsComparisonMode
    {
        SequenceEquals,
        SetEquals
    }
}
