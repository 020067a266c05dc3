/*
 * Gives one shared zero-length array per element type, for reuse.
 */
namespace BcfEditor.Core
{
    public class EmptyArray<TElement>
    {
        public static TElement[] Default = new TElement[0];
    }
}
