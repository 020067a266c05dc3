/*
 * Actions that BcfRelationSetup.UpdateRule and DeleteRule select for a relation.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfRelationRule
    {
        NoAction,
        Cascade,
        SetNull,
        SetDefault
    }
}
