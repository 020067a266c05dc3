/*
 * Records one reordering of a table's rows as an undo/redo item. The old and new row sequences are
 * kept from the constructor, and Undo or Redo passes the matching one to the table's
 * Rows.UndoRedoSort. Unlike the child-row sort item, this one does not pass the transaction on.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoChildRowAdded RelationCell = {_cell} ChildRow = {_childRow}")]
    public sealed class BcfMemoryUndoRedoItemTableSort : IBcfUndoRedoItem
    {
        private readonly BcfTable _table;
        private readonly int[] _oldSequence;
        private readonly int[] _newSequence;

        internal BcfMemoryUndoRedoItemTableSort([NotNull] BcfTable table, [NotNull] int[] oldSequence,
                                                [NotNull] int[] newSequence)
        {
            _table = table;
            _oldSequence = oldSequence;
            _newSequence = newSequence;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _table.Rows.UndoRedoSort(_oldSequence);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _table.Rows.UndoRedoSort(_newSequence);
        }

        /// <summary>
        /// Nothing held here needs releasing when the item is dropped, whether it was undone or
        /// not.
        /// </summary>
        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize { get { return true; } }

        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            return false;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // This item offers no state object, so any call throws.
            throw new NotSupportedException();
        }
    }
}
