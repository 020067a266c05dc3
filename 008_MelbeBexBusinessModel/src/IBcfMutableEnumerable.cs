/*
 * Exposes an int Version for a mutable sequence of items.
 */
namespace MelbeBex.BusinessModel
{
    public interface IBcfMutableEnumerable
    {
	    int Version { get; }
    }
}
