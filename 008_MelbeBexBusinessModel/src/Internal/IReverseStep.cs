/*
 * Appends the cells for a given row to the caller's targets list.
 */
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Internal
{
    internal interface IReverseStep
    {
        void AddTargets(BcfRow row, List<ICell> targets);
    }
}
