/*
 * Keeps undo and redo history as two in-memory lists used as stacks, with the last element on top:
 * pushes append, pops take from the end, and the Info enumerators walk from newest to oldest.
 * MaxItems bounds both lists by discarding the oldest transactions, and transactions that leave
 * through trimming or clearing are discarded, while popped ones are handed back. The offset and
 * file members either do nothing or throw NotSupportedException, and SerializesContent reports
 * false.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using MelbeBex.BusinessModel.UndoRedo;
    using JetBrains.Annotations;

    /// <summary>
    /// Implementation of IBcfInternalUndoRepository using memory.
    /// </summary>
    internal class MemoryUndoRepository : IBcfInternalUndoRepository {
        [NotNull]
        private readonly Collection<BcfTransaction> _redoStack;

        private Int32 _maxItems = 100;

        [NotNull]
        private readonly Collection<BcfTransaction> _undoStack;

        public MemoryUndoRepository() {
            _undoStack = new Collection<BcfTransaction>();
            _redoStack = new Collection<BcfTransaction>();
        }

        public Int32 MaxItems {
            get => _maxItems;
            // Lowering the limit trims both stacks at once; with 120 undo entries and a new value
            // of 100, the 20 oldest are discarded.
            set {
                _maxItems = value;
                TrimUndo();
                TrimRedo();
            }
        }

        public Int32 UndoCount => _undoStack.Count;
        public Int32 RedoCount => _redoStack.Count;

        public Boolean SerializesContent => false;

        public IEnumerable<IBcfTransactionInfo> GetUndoInfo() {
            for (var i = _undoStack.Count - 1; i >= 0; i--) {
                yield return _undoStack[i].Info;
            }
        }

        public IEnumerable<IBcfTransactionInfo> GetRedoInfo() {
            for (var i = _redoStack.Count - 1; i >= 0; i--) {
                yield return _redoStack[i].Info;
            }
        }

        public void PushUndoTransaction(BcfTransaction transaction) {
            _undoStack.Add(transaction);
            TrimUndo();
        }

        [ExcludeFromCodeCoverage]
        public void IncrementUndoOffset() {
            throw new NotSupportedException();
        }

        public void PushRedoTransaction(BcfTransaction transaction) {
            _redoStack.Add(transaction);
        }

        [ExcludeFromCodeCoverage]
        public void DecrementRedoOffset() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the newest entry without discarding it; on an empty stack the index is -1 and
        /// the Collection indexer throws.
        /// </summary>
        public IBcfTransactionData PopUndo() {
            var lastIndex = _undoStack.Count - 1;
            var transaction = _undoStack[lastIndex];
            _undoStack.RemoveAt(lastIndex);
            return transaction;
        }

        public IBcfTransactionData PopRedo() {
            var lastIndex = _redoStack.Count - 1;
            var transaction = _redoStack[lastIndex];
            _redoStack.RemoveAt(lastIndex);
            return transaction;
        }

        /// <summary>
        /// Redo is cleared before undo, and every transaction in both is discarded.
        /// </summary>
        public void Clear(Boolean reinitialize) {
            ClearRedo();
            ClearUndo();
        }

        public void ClearUndo() {
            foreach (var item in _undoStack) {
                item.Discard(true);
            }

            _undoStack.Clear();
        }

        public void ClearRedo() {
            foreach (var item in _redoStack) {
                item.Discard(true);
            }

            _redoStack.Clear();
        }

        public void PersistOffset() {
        }

        /// <summary>
        /// Removes from index 0, the oldest entry, calling Discard(true) on each one before it
        /// leaves the list.
        /// </summary>
        private void TrimUndo() {
            while (_undoStack.Count > MaxItems) {
                _undoStack[0].Discard(true);
                _undoStack.RemoveAt(0);
            }
        }

        private void TrimRedo() {
            while (_redoStack.Count > MaxItems) {
                _redoStack[0].Discard(true);
                _redoStack.RemoveAt(0);
            }
        }

        public void CloseFiles() {
        }
    }
}
