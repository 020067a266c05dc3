namespace MelbeBex.BusinessModel.UndoRedo
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using Internals;
    using JetBrains.Annotations;

    /// <summary>
    /// The undo/redo items of a transaction in the order they were collected. Items collected since
    /// the last <see cref="Flush"/> form the current section, which a micro transaction can rewind.
    /// </summary>
    [DebuggerDisplay("Count = {Count}; Undone = {Undone}")]
    public sealed class BcfUndoRedoCollection : IEnumerable<IBcfUndoRedoItem>
    {
        [NotNull]
        private readonly TempCollection<IBcfUndoRedoItem> _items = new TempCollection<IBcfUndoRedoItem>();

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public int Count => _items.Count;

        /// <summary>
        /// Gets whether the items are undone, i.e. the last of <see cref="UndoItems"/> and
        /// <see cref="RedoItems"/> to run was UndoItems.
        /// </summary>
        public bool Undone { get; private set; }

        internal void SetUndone(bool undone)
        {
            Undone = undone;
        }

        internal void Add([NotNull] IBcfUndoRedoItem item)
        {
            _items.Add(item);
        }

        internal void AddRange([NotNull] IEnumerable<IBcfUndoRedoItem> items)
        {
            _items.AddRange(items);
        }

        internal void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Closes the current section; items added later form a new one.
        /// </summary>
        internal void Flush()
        {
            _items.Flush();
        }

        /// <summary>
        /// Returns true if no item was added since the last <see cref="Flush"/>.
        /// </summary>
        internal bool IsUnchanged() => _items.IsUnchanged();

        /// <summary>
        /// Removes the items of the current section and returns them.
        /// </summary>
        [NotNull]
        internal IEnumerable<IBcfUndoRedoItem> Split()
        {
            return _items.Truncate()?.ToArray() ?? Enumerable.Empty<IBcfUndoRedoItem>();
        }

        /// <summary>
        /// Moves the items of another collection to the end of this one.
        /// </summary>
        internal void StealContent([NotNull] BcfUndoRedoCollection other)
        {
            _items.StealContent(other._items);
        }

        /// <summary>
        /// Undoes all items, last first.
        /// </summary>
        internal void UndoItems([NotNull] BcfTransaction transaction)
        {
            foreach (var item in _items.Reverse().ToArray())
                item.Undo(transaction);
            Undone = true;
        }

        /// <summary>
        /// Redoes all items, first first.
        /// </summary>
        internal void RedoItems([NotNull] BcfTransaction transaction)
        {
            foreach (var item in _items.ToArray())
                item.Redo(transaction);
            Undone = false;
        }

        /// <summary>
        /// Undoes the items of the current section, last first, discards and removes them.
        /// </summary>
        internal void RewindCurrent([NotNull] BcfTransaction transaction)
        {
            var current = Split().ToArray();
            for (var i = current.Length - 1; i >= 0; i--)
                current[i].Undo(transaction);
            foreach (var item in current)
                item.OnDiscard(transaction.DataSet, true);
        }

        /// <summary>
        /// Tells each item that it is discarded.
        /// </summary>
        internal void DiscardItems([NotNull] BcfDataSet dataSet)
        {
            foreach (var item in _items)
                item.OnDiscard(dataSet, Undone);
        }

        /// <summary>
        /// Returns the items in the order they were collected.
        /// </summary>
        [NotNull]
        public IEnumerable<IBcfUndoRedoItem> AsEnumerable() => _items;

        /// <inheritdoc />
        public IEnumerator<IBcfUndoRedoItem> GetEnumerator() => ((IEnumerable<IBcfUndoRedoItem>)_items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
