/*
 * Operation that caused a transaction to be created; Unknown is the zero default.
 */
namespace MelbeBex.BusinessModel
{
	public enum BcfTransactionCreationReason
	{
		Unknown,
		AddRow,
		DeleteRow,
		CellUpdate,
		SetParentRow,
		AddChildRow,
		RemoveChildRow
	}
}
