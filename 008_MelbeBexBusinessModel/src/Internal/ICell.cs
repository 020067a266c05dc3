/*
 * Shared contract letting different cell kinds be invalidated alike.
 */
namespace MelbeBex.BusinessModel.Internal
{
    internal interface ICell
    {
        void Invalidate();
    }
}
