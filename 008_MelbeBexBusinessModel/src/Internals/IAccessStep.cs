/*
 * An access step reports whether it returns an array, and its linked parameter.
 */
namespace MelbeBex.BusinessModel.Internals
{
    internal interface IAccessStep
    {
        bool ReturnsArray { get; }
        BcfLinkedParameter  Parameter { get; }
    }
}
