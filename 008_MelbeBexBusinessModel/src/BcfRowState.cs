/*
 * States a row can hold, including an undone add and a deletion in progress.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfRowState
    {
        Created,
        Valid,
        UndoneAdded,
        Deleting,
        Deleted
    }
}
