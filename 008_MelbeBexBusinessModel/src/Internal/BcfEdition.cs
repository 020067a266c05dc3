/*
 * Declares an internal class that holds one empty nested class.
 */
namespace MelbeBex.BusinessModel.Internal
{
    internal class BcfEdition
    {
        internal class C1
        {
        }
    }
}
