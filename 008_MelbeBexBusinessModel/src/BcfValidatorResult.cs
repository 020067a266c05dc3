/*
 * Pairs a validator's output for one row with the distinct cells that fed tagging parameters; both
 * are fixed at construction.
 */
using System.Collections;
using System.Collections.Generic;

#nullable enable

// ReSharper disable ConvertToAutoProperty
namespace MelbeBex.BusinessModel
{
    public sealed class BcfValidatorResult
    {
        private readonly BcfCell[] cellsTaggedField;
        private readonly BcfValidatorCellContent cellContentField;

        internal BcfValidatorResult(BcfValidatorCellContent cellContent, BcfCell[] cellsTagged)
        {
            this.cellContentField = cellContent;
            this.cellsTaggedField = cellsTagged;
        }

        public BcfValidatorCellContent CellContent => this.cellContentField;

        internal BcfCell[] CellsTagged => this.cellsTaggedField;
        
        /// <summary>
        /// Returns the stored array itself typed as IEnumerable, not a copy.
        /// </summary>
        public IEnumerable<BcfCell> GetCellsTagged()
        {
            return CellsTagged;
        }
    }
}
