/*
 * Modes for micro transactions, read and set through IBcfTransactionFactory.MicroTransactionMode.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfMicroTransactionMode
    {
        Subtransaction,
        Rewind,
        Disabled
    }
}
