using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Exposes methods for storing, removing, and accessing <see cref="BcfTransaction"/>s that
    /// represent user actions and the information to undo and redo them.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public sealed class BcfUndoRepository
    {
        private readonly BcfDataSet _dataSet;
        /// <summary>
        /// Not readonly: InitFiles, InitMemory and Restore swap in a different store, dropping
        /// whatever the previous one held.
        /// </summary>
        private IBcfInternalUndoRepository _imp;

        #region Init

        internal BcfUndoRepository([NotNull] BcfDataSet dataSet)
        {
            _dataSet = dataSet;
            // Every repository starts memory-resident until files are set up or restored.
            _imp = new MemoryUndoRepository();
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never), ExcludeFromCodeCoverage]
        private string DebuggerDisplay
        {
            get
            {
                var builder = new StringBuilder();
                builder.Append(SerializesContent ? "FileUndo; " : "MemoryUndo; ");
                builder.Append(string.Format("UndoItems = {0}; ", UndoItemCount));
                builder.Append(string.Format("RedoItems = {0}; ", RedoItemCount));

                // MaxItems is left out for the file-backed store because it only applies to the
                // in-memory store.
                if (!SerializesContent)
                {
                    builder.Append(string.Format("MaxItems = {0}", MaxItems));
                }
                
                return builder.ToString();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Access to the list of undoable items.  
        /// </summary>
        [NotNull]
        public System.Collections.Generic.IEnumerable<IBcfTransactionInfo> UndoItems
        {
            get { return _imp.GetUndoInfo(); }
        }

        /// <summary>
        /// Access to the list of redoable items.  
        /// </summary>
        [NotNull]
        public System.Collections.Generic.IEnumerable<IBcfTransactionInfo> RedoItems
        {
            get { return _imp.GetRedoInfo(); }
        }

        /// <summary>
        /// Is the Undo information being serialized to the file-system?
        /// </summary>
        /// <remarks>
        /// If false, all information is memory-resident.  If true, the information is on the
        /// file-system.  In both cases, <see cref="UndoItemCount"/> and <see cref="RedoItemCount"/>
        /// can be used to determine the size of the Undo and Redo stacks, respectively.
        /// <see cref="MaxItems"/> only applies to the memory-only implementation.
        /// </remarks>
        /// <seealso cref="UndoItemCount"/>
        /// <seealso cref="RedoItemCount"/>
        /// <seealso cref="MaxItems"/>
        public bool SerializesContent
        {
            get { return _imp.SerializesContent; }
        }

        #endregion

        #region Push/Pop

        /// <summary>
        /// A real transaction is stored in full; any other transaction data only moves the undo
        /// offset, so the item count still tracks it.
        /// </summary>
        internal void PushUndo([NotNull] IBcfTransactionData transactionData)
        {
            var tx = transactionData as BcfTransaction;
            if (tx != null)
            {
                _imp.PushUndoTransaction(tx);
            }
            else
            {
                _imp.IncrementUndoOffset();
            }
        }

        /// <summary>
        /// Mirror of PushUndo: other transaction data moves the redo offset the other way instead
        /// of storing an entry.
        /// </summary>
        internal void PushRedo([NotNull] IBcfTransactionData transactionData)
        {
            var tx = transactionData as BcfTransaction;
            if (tx != null)
            {
                _imp.PushRedoTransaction(tx);
            }
            else
            {
                _imp.DecrementRedoOffset();
            }
        }

        internal IBcfTransactionData PopUndo()
        {
            return _imp.PopUndo();
        }

        internal IBcfTransactionData PopRedo()
        {
            return _imp.PopRedo();
        }

        #endregion

        #region Lifetime

        /// <summary>
        /// Remove all persisted state, reverting to reset the repository to it's initial state.
        /// </summary>
        /// <param name="reinitialize">
        /// If true, create a new persistence stream so that updates can be persisted.
        /// </param>
        public void Clear(bool reinitialize)
        {
            _imp.Clear(reinitialize);
        }

        internal void CloseFiles()
        {
            _imp.CloseFiles();
        }

        #endregion

        #region Info

        /// <summary>
        /// Are there any undoable actions?
        /// </summary>
        /// <seealso cref="BcfDataSet.PerformUndo"/>
        /// <seealso cref="UndoItemCount"/>
        public bool CanUndo()
        {
            // The count of valid undo entries decides this, for both the memory and the
            // file-backed stores.
            return _imp.UndoCount != 0;
        }

        /// <summary>
        /// Are there any redoable actions?
        /// </summary>
        /// <seealso cref="BcfDataSet.PerformRedo"/>
        /// <seealso cref="RedoItemCount"/>
        public bool CanRedo()
        {
            return _imp.RedoCount != 0;
        }

        /// <summary>
        /// Number of valid transactions in the undo buffer.
        /// </summary>
        public int UndoItemCount
        {
            get { return _imp.UndoCount; }
        }

        /// <summary>
        /// Number of valid transactions in the redo buffer.
        /// </summary>
        public int RedoItemCount
        {
            get { return _imp.RedoCount; }
        }

        /// <summary>
        /// The maximum number of items in the undo or redo buffers.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This only applies to the in-memory-only implementation.  Otherwise, this value has no
        /// effect and <see cref="UndoItemCount"/> and <see cref="RedoItemCount"/> can be used to
        /// determine the maximum number of items.
        /// </para>
        /// <para>
        /// This value cannot be lowered if there are valid items.  For example, if there are three
        /// items in the undo list, <see cref="MaxItems"/> cannot be set to a value lower than
        /// three.  Attempting to set a value less than three will result in <see
        /// cref="MaxItems"/> being 3.
        /// </para>
        /// </remarks>
        public int MaxItems
        {
            get { return _imp.MaxItems; }
            // The store decides how values below the current item count are handled; the remarks
            // say the value is raised to that count.
            set { _imp.MaxItems = value; }
        }

        internal void InitFiles(Stream indexFile, Stream dataFile, byte[] customHeader, bool includeInitialData)
        {
            // Replaces the current store with one built by the data set's serialization service
            // over the given streams.
            _imp = _dataSet.UndoSerializationService.CreateRepository(indexFile, dataFile, customHeader, includeInitialData);
        }

        internal void InitMemory()
        {
            _imp = new MemoryUndoRepository();
        }

        /// <summary>
        /// Returns the count the service reports, and the initial items read from the streams
        /// through the out parameter.
        /// </summary>
        internal int Restore(Stream indexFile, Stream dataFile,
                             out System.Collections.Generic.List<IBcfUndoRedoItem> initialItems)
        {
            int result;
            _imp = _dataSet.UndoSerializationService.OpenRepository(indexFile, dataFile, out initialItems, out result);
            return result;
        }

        /// <summary>
        /// Checks run null, seek, read, write in that order, so the first failing property is the
        /// one reported; all four are needed because the stores seek back, read and rewrite.
        /// </summary>
        internal static void EnforceStreamIsValid(Stream stream, string name)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(name);
            }

            if (!stream.CanSeek)
            {
                throw new ArgumentException(@"stream CanSeek is false", name);
            }

            if (!stream.CanRead)
            {
                throw new ArgumentException(@"stream CanRead is false", name);
            }

            if (!stream.CanWrite)
            {
                throw new ArgumentException(@"stream CanWrite is false", name);
            }
        }

        #endregion

        #region Support

        internal void ClearRedo()
        {
            _imp.ClearRedo();
        }

        /// <summary>
        /// Writes only the current offset, not the entries.
        /// </summary>
        internal void PersistIndex()
        {
            _imp.PersistOffset();
        }

        #endregion
    }
}
