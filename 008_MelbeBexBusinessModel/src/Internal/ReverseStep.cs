/*
 * Maps a row to one dependent cell: the row's cell in the column of a BcfFunctionBase, or else a
 * new BcfValidatorCell for the row and validator.
 */
using System.Collections.Generic;

namespace MelbeBex.BusinessModel.Internal
{
    internal sealed class ReverseStep : IReverseStep
    {
        internal readonly BcfFunctionBaseInternal FunctionBase;
        public ReverseStep(BcfFunctionBaseInternal functionBase)
        {
            FunctionBase = functionBase;
        }

        public void AddTargets(BcfRow row, List<ICell> targets)
        {
            targets.Add(ToTarget(row));
        }

        public ICell ToTarget(BcfRow row)
        {
            var f = FunctionBase as BcfFunctionBase;
            if (f != null)
            {
                return row[f.Column.Index];
            }
            // Anything that is not a BcfFunctionBase is cast to BcfValidatorBase, so any other
            // subtype throws InvalidCastException.
            var v = (BcfValidatorBase)FunctionBase;
            return new BcfValidatorCell(row, v);
        }
    }
}
