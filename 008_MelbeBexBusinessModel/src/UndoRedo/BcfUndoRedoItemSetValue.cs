namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// transaction list item - only implementation
    /// </summary>
    public sealed class BcfUndoRedoItemSetValue : IBcfUndoRedoItem
    {
        private readonly BcfCell cellField;

        private readonly object newValueField;

        private readonly object oldValueField;

        /// <summary>
        /// Keeps the old value for undo and the new value for redo; the values are stored as given,
        /// with no conversion.
        /// </summary>
        internal BcfUndoRedoItemSetValue(BcfCell cell, object oldValue, object newValue)
        {
            cellField = cell;
            oldValueField = oldValue;
            this.newValueField = newValue;
        }

        /// <summary>
        /// gets the cell
        /// </summary>
        public BcfCell Cell
        {
            get { return this.cellField; }
        }

        /// <summary>
        /// gets the new value
        /// </summary>
        public object NewValue
        {
            get { return this.newValueField; }
        }

        /// <summary>
        /// gets the old value
        /// </summary>
        public object OldValue
        {
            get { return oldValueField; }
        }

        void IBcfUndoRedoItem.Undo()
        {
            // Replays the stored value through the cell's undo/redo path instead of a normal set.
            this.Cell.UndoRedoSetValue(this.OldValue);
        }

        void IBcfUndoRedoItem.Redo()
        {
            this.Cell.UndoRedoSetValue(this.NewValue);
        }
    }
}
