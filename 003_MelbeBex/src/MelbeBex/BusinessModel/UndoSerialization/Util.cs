/*
 * Holds the XML namespace for serialized undo data, also listed first among UndoStackStreams'
 * prefixes.
 */
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel.UndoSerialization
{
    internal static class Util
    {
        public const string BcfNs = @"http://schema.example/2016/03/Bcf/Undo";
    }
}
