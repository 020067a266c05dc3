using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    /// <summary>
    /// Event data holding two optional linked lists of row views, one added and one removed. Either
    /// may be null, and the constructor stores the given lists without copying them.
    /// </summary>
    internal class RowViewCollectionChangedEventArgs : EventArgs
    {
        [CanBeNull]
        internal readonly LinkedList<BcfRowView> Added;

        [CanBeNull]
        internal readonly LinkedList<BcfRowView> Removed;

        public RowViewCollectionChangedEventArgs([CanBeNull]LinkedList<BcfRowView> added, [CanBeNull]LinkedList<BcfRowView> removed)
        {
            this.Added = added;
            this.Removed = removed;
        }
    }
}
