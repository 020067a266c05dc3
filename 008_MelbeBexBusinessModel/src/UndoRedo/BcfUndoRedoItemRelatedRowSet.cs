/*
 * Undo/redo record for one related-row reference. It keeps the cell together with the row it
 * pointed to before and after the change. Undo passes the old row to UndoSetRelatedRow and Redo
 * passes the new row to RedoSetRelatedRow. The item only stores references; the cell's own methods
 * apply the change.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// transaction list item - only implementation
    /// </summary>
    public sealed class BcfUndoRedoItemRelatedRowSet : IBcfUndoRedoItem
    {
        private readonly BcfRelatedRowCell cellField;

        private readonly BcfRow newRelatedRowField;
        private readonly BcfRow oldRelatedRowField;

        internal BcfUndoRedoItemRelatedRowSet(BcfRelatedRowCell cell, BcfRow oldRelatedRow, BcfRow newRelatedRow)
        {
            cellField = cell;
            oldRelatedRowField = oldRelatedRow;
            this.newRelatedRowField = newRelatedRow;
        }

        /// <summary>
        /// gets the cell
        /// </summary>
        public BcfRelatedRowCell Cell
        {
            get { return this.cellField; }
        }

        /// <summary>
        /// gets the new value
        /// </summary>
        public BcfRow NewRelatedRow
        {
            get { return newRelatedRowField; }
        }

        /// <summary>
        /// gets the old value
        /// </summary>
        public BcfRow OldRelatedRow
        {
            get { return oldRelatedRowField; }
        }

        void IBcfUndoRedoItem.Undo()
        {
            // Undo and redo call separate cell methods rather than one shared setter.
            this.Cell.UndoSetRelatedRow(this.OldRelatedRow);
        }
        void IBcfUndoRedoItem.Redo()
        {
            this.Cell.RedoSetRelatedRow(this.NewRelatedRow);
        }
    }
}
