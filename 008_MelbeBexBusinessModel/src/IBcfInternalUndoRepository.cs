/*
 * Contract for storing undo and redo history. Transactions are pushed in and later popped as
 * IBcfTransactionData. Entries can be counted and listed as info, and MaxItems caps the number
 * kept. Offsets are adjusted and persisted, and the history can be cleared, with or without
 * reinitializing.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel
{
    public interface IBcfInternalUndoRepository
	{
		int MaxItems { get; set; }

        int UndoCount { get; }
		
        int RedoCount { get; }

		bool SerializesContent { get; }

        [NotNull]
        IEnumerable<IBcfTransactionInfo> GetUndoInfo();

        [NotNull]
        IEnumerable<IBcfTransactionInfo> GetRedoInfo();

        void PushUndoTransaction([NotNull] BcfTransaction transaction);

        void IncrementUndoOffset();

        void PushRedoTransaction([NotNull] BcfTransaction transaction);

        void DecrementRedoOffset();

        IBcfTransactionData PopUndo();

        IBcfTransactionData PopRedo();

		void Clear(bool reinitialize);

        void ClearRedo();
        
        void PersistOffset();

        void CloseFiles();
	}
}
