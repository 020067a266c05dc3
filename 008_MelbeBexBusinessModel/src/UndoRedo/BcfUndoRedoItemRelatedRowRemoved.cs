namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// transaction list item - only implementation
    /// </summary>
    public sealed class BcfUndoRedoItemRelatedRowRemoved : IBcfUndoRedoItem
    {
        private readonly BcfRelatedRowsCell cellField;

        private readonly BcfRow relatedRowField;

        /// <summary>
        /// Records one row removed from a related-rows cell; undo and redo mirror the added item.
        /// </summary>
        internal BcfUndoRedoItemRelatedRowRemoved(BcfRelatedRowsCell cell, BcfRow relatedRow)
        {
            cellField = cell;
            relatedRowField = relatedRow;
        }

        /// <summary>
        /// gets the cell
        /// </summary>
        public BcfRelatedRowsCell Cell
        {
            get { return this.cellField; }
        }

        /// <summary>
        /// gets the row that was removed
        /// </summary>
        public BcfRow RelatedRow
        {
            get { return this.relatedRowField; }
        }

        void IBcfUndoRedoItem.Undo()
        {
            // Undo restores the removed row, redo removes it again.
            this.Cell.UndoRedoAdd(this.RelatedRow);
        }

        void IBcfUndoRedoItem.Redo()
        {
            this.Cell.UndoRedoRemove(this.RelatedRow);
        }
    }
}
