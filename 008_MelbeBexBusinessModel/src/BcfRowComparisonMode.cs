/*
 * Ways to compare rows: by primary key, row index, row id or object reference.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfRowComparisonMode
    {
        PrimaryKey,
        RowIndex,
        RowId,
        Reference
    }
}
