/*
 * Path step exposing its parent relation step and array-returning flag.
 */
namespace MelbeBex.BusinessModel.Internal
{
    internal interface IAccessStep
    {
        RelationStep ParentRelationStep { get; }
        bool ReturnsArray { get; }
    }
}
