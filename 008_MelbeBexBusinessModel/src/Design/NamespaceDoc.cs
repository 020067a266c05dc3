/*
 * Holds only an empty internal class with no members, declared in this namespace.
 */
namespace MelbeBex.BusinessModel.Design
{
    class NamespaceDoc
    {
    }
}
