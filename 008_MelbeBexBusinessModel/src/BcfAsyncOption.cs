/*
 * Byte-sized choice between synchronous execution and CPU-bound or I/O-bound asynchronous
 * execution.
 */
namespace MelbeBex.BusinessModel
{
    public enum BcfAsyncOption : byte
    {
        Synchron,
        AsyncCpuBound,
        AsyncIoBound
    }
}
