/*
 * Descriptive data for a transaction; here only a settable name.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    public interface IBcfTransactionInfo
	{
		string Name { get; set; }
	}
}
