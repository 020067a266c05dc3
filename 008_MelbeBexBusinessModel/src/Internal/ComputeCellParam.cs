/*
 * Pairs a cell with a flag for whether it is calculated in parallel; both fields are fixed once
 * the object is constructed.
 */
using System.Threading.Tasks;

namespace MelbeBex.BusinessModel.Internal
{
    /// <summary>
    /// 並行して計算するセルに関する情報が含まれます。
    /// </summary>
    internal sealed class ComputeCellParam
    {
        internal readonly BcfCell Cell;
        internal readonly bool Parallel;

        internal ComputeCellParam(BcfCell cell, bool parallel)
        {
            Cell = cell;
            Parallel = parallel;
        }

    }


}
