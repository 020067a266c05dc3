/*
 * Records one reordering of a child relation cell's rows as an undo/redo item. The constructor
 * keeps the row sequence from before the sort and the one after it. Undo or Redo hands the
 * matching sequence, along with the active transaction, back to the cell's UndoRedoSort.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoChildRowsSort RelationCell = {_cell} ChildRow = {_childRow}")]
    public sealed class BcfMemoryUndoRedoItemChildRowsSort : IBcfUndoRedoItem
    {
        private readonly BcfChildRelationCell _cell;
        /// <summary>
        /// The constructor stores these arrays as given, without copying them, so the caller should
        /// not change them afterwards.
        /// </summary>
        private readonly int[] _oldChildRowsSequence;
        private readonly int[] _newChildRowsSequence;

        internal BcfMemoryUndoRedoItemChildRowsSort([NotNull] BcfChildRelationCell parent, [NotNull] int[] oldChildRowsSequence,
                                                    [NotNull] int[] newChildRowsSequence)
        {
            _cell = parent;
            _oldChildRowsSequence = oldChildRowsSequence;
            _newChildRowsSequence = newChildRowsSequence;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _cell.UndoRedoSort(_oldChildRowsSequence, transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _cell.UndoRedoSort(_newChildRowsSequence, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize { get { return true; } }
        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            // Returns false, so a reorder of child rows does not count as a data update.
            return false;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            throw new NotSupportedException();
        }

    }
}
