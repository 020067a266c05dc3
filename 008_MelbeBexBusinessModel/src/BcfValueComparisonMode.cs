/*
 * Modes for comparing values: by value, by content or by object reference.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfValueComparisonMode
    {
        Value,
        Content,
        Reference
    }
}
