/*
 * Carries the cell and the kind of change for a cell-change event. Both values are fixed at
 * construction, and only code inside this assembly can create an instance.
 */
using System;
using System.Diagnostics;

namespace MelbeBex.BusinessModel
{
    public class BcfCellChangedEventArgs : EventArgs
    {
        private readonly BcfCell cellField;
        private readonly BcfCellChangeType changeTypeField;

        /// <summary>
        /// The values are stored without checks, so a null cell is returned as is by Cell.
        /// </summary>
        [DebuggerStepThrough]
        internal BcfCellChangedEventArgs(BcfCell cell, BcfCellChangeType changeType)
        {
            cellField = cell;
            changeTypeField = changeType;
        }

        public BcfCell Cell
        {
            [DebuggerStepThrough]
            get { return cellField; }
        }

        public BcfCellChangeType ChangeType
        {
            get { return changeTypeField; }
        }
    }
}
