namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using JetBrains.Annotations;

    /// <summary>
    /// A transaction of the undo history that is read back from its stored items.
    /// </summary>
    public class BcfTransactionData : IBcfTransactionData
    {
        public BcfTransactionData([CanBeNull] IBcfTransactionInfo info, [NotNull] IEnumerable<IBcfUndoRedoItem> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            Info = info;
            Items = items.ToArray();
        }

        public IBcfTransactionInfo Info { get; }

        public IEnumerable<IBcfUndoRedoItem> Items { get; }
    }
}
