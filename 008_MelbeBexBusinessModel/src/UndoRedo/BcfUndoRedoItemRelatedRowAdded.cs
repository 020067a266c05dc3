namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// transaction list item - only implementation
    /// </summary>
    public sealed class BcfUndoRedoItemRelatedRowAdded : IBcfUndoRedoItem
    {
        private readonly BcfRelatedRowsCell cellField;

        private readonly BcfRow relatedRowField;

        internal BcfUndoRedoItemRelatedRowAdded(BcfRelatedRowsCell cell, BcfRow relatedRow)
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
        /// gets the row that was added
        /// </summary>
        public BcfRow RelatedRow
        {
            get { return this.relatedRowField; }
        }

        void IBcfUndoRedoItem.Undo()
        {
            // Undo removes the row again; redo adds the same instance back.
            this.Cell.UndoRedoRemove(this.RelatedRow);
        }

        void IBcfUndoRedoItem.Redo()
        {
            this.Cell.UndoRedoAdd(this.RelatedRow);
        }
    }
}
