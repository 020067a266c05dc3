/*
 * Internal views of undo items that change data, each reporting its DataUpdateKind. Row-added and
 * row-deleted items return a non-null row. Parent-relation, child-relation and cell items resolve
 * their cell against a given data set, and the result may be null.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    internal interface IDataUpdateItem
    {
        DataUpdateKind Kind { get; }
    }

    internal interface IRowAddedItem : IDataUpdateItem
    {
        [NotNull]
        BcfRow GetRow();
    }

    internal interface IRowDeletedItem : IDataUpdateItem
    {
        [NotNull]
        BcfRow GetRow();
    }

    internal interface IParentRowSetItem : IDataUpdateItem
    {
        [CanBeNull]
        BcfParentRelationCell GetCell(BcfDataSet dataSet);
    }

    internal interface IChildRowsChangedItem : IDataUpdateItem
    {
        [CanBeNull]
        BcfChildRelationCell GetCell(BcfDataSet dataSet);
    }

    internal interface ICellUpdateItem : IDataUpdateItem
    {
        [CanBeNull]
        BcfCell GetCell(BcfDataSet dataSet);
    }

}
