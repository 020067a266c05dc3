/*
 * Values for IDataUpdateItem.Kind, naming which kind of data change an item records.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
	internal enum DataUpdateKind
	{
		RowAdded,

		RowDeleted,

		ParentRowSet,

		ChildRowsChanged,

		ValueChanged
	}
}
