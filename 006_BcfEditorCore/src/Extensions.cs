/*
 * Supplies the namespace prefix that the type register matches type, attribute and module names
 * against.
 */
namespace BcfEditor.Core
{
    public static class Extensions
    {
        public static string Cwns = "MelbeBex";
    }
}
