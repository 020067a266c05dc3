/*
 * Event data for one list change: the kind of change, the new index, and an old index that is -1
 * when the caller leaves it out.
 */
using System;

namespace MelbeBex.ViewModel.Internals
{
    internal class ListChangedEventArgs : EventArgs
    {
        public ListChangedEventArgs(ListChangedType listChangedType, int newIndex, int oldIndex = -1)
        {
            this.ListChangedType = listChangedType;
            this.NewIndex = newIndex;
            this.OldIndex = oldIndex;
        }

        public ListChangedType ListChangedType { get; }
        public int NewIndex { get; }
        public int OldIndex { get; }
    }
}
