/*
 * Keeps the undo/redo stack in two streams through UndoStackStreams and tracks it with three
 * counters: _undoIndex is the top undoable slot (-1 when empty), _redoIndex the next redoable
 * slot, and _itemCount the number of stored slots. A pop moves one counter; the other moves only
 * through IncrementUndoOffset or DecrementRedoOffset.
 */
using System;
using System.Collections.Generic;
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;
using System.IO;
using System.Linq;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  internal class FileUndoRepository : IBcfInternalUndoRepository
  {
    private readonly BcfDataSet _dataSet;
    private readonly UndoStackStreams _streams;
    private int _undoIndex;
    private int _redoIndex;
    private int _itemCount;

    public FileUndoRepository(Stream indexFile, Stream dataFile, byte[] customHeader, bool enableFailSave, BcfDataSet dataSet) {
      _dataSet = dataSet;
      _streams = UndoStackStreams.Create (indexFile, dataFile, customHeader, enableFailSave, dataSet);
      _undoIndex = -1;
      _itemCount = 0;
      _redoIndex = 0;
    }

    public FileUndoRepository(Stream indexFile, Stream dataFile, BcfDataSet dataSet, out List<IBcfUndoRedoItem> initialData, out int currentIndex) {
      _dataSet = dataSet;
      _streams = UndoStackStreams.Create(indexFile, dataFile, dataSet, out _itemCount, out currentIndex, out initialData);
      // Opening starts with nothing to undo and every stored slot on the redo side (from slot 0
      // up to the loaded count); the stored current index goes back to the caller.
      _undoIndex = -1;
      _redoIndex = 0;
    }

    /// <summary>
    /// The getter always reports Int32.MaxValue, and assignments are discarded.
    /// </summary>
    public int MaxItems {
      get {
        return Int32.MaxValue;
      } set { /* ignored */ }
    }

    public int UndoCount {
      get { return _undoIndex + 1; }
    }

    public int RedoCount {
      get { return _itemCount - _redoIndex; }
    }

    public bool SerializesContent {
      get { return true; }
    }

    public IEnumerable<IBcfTransactionInfo> GetUndoInfo() {
      for (int idx = _undoIndex; idx >= 0; idx--) {
        yield return _streams.LoadTransactionInfo (idx);
      }
    }

    public IEnumerable<IBcfTransactionInfo> GetRedoInfo() {
      for (int idx = _redoIndex; idx < _itemCount; idx++) {
        yield return _streams.LoadTransactionInfo (idx);
      }
    }

    /// <summary>
    /// Writes at the slot above the undo top and cuts the stack there. For example, with three
    /// slots and _undoIndex 0, a push writes slot 1 and leaves _undoIndex 1, _itemCount 2 and
    /// RedoCount 0.
    /// </summary>
    public void PushUndoTransaction (BcfTransaction transaction) {
      var container = ((IBcfUndoStateService) transaction.DataSet.UndoSerializationService).CreateContainer ();
      container.AddRange(GetSerializableItems(transaction));
      _streams.PushUndo (transaction.Info, container, _undoIndex + 1);
      _undoIndex++;
      _itemCount = _undoIndex + 1;
      _redoIndex = _itemCount;
    }

    /// <summary>
    /// Stores each compensation item's state object rather than the item itself.
    /// </summary>
    private object[] GetSerializableItems(BcfTransaction transaction) {
      return transaction.CurrentCompensationItems ().Select (i => (object) i.GetState ()).ToArray ();
    }

    public void IncrementUndoOffset() {
      _undoIndex++;
    }

    /// <summary>
    /// Redo entries stay in the streams above _undoIndex and are reached by index, so this always
    /// throws.
    /// </summary>
    public void PushRedoTransaction (BcfTransaction transaction) {
      throw new InvalidOperationException ();
    }

    public void DecrementRedoOffset()
    {
      _redoIndex--;
    }

    /// <summary>
    /// _redoIndex is left alone, so RedoCount rises only after DecrementRedoOffset. With slots 0–2
    /// all undoable, PopUndo reads slot 2 and sets _undoIndex to 1; DecrementRedoOffset then makes
    /// _redoIndex 2 and RedoCount 1.
    /// </summary>
    public IBcfTransactionData PopUndo() {
      var data = _streams.LoadTransactionData(_undoIndex);
      _undoIndex--;
      return data;
    }

    /// <summary>
    /// Reads slot _redoIndex and moves it up; UndoCount follows only through IncrementUndoOffset.
    /// </summary>
    public IBcfTransactionData PopRedo() 
    {
      var data = _streams.LoadTransactionData (_redoIndex);
      _redoIndex++;
      return data;
    }

    public void Clear (bool reinitialize) {
      _streams.Clear (reinitialize, _dataSet);
      _undoIndex = -1;
      _redoIndex = 0;
      _itemCount = 0;
    }

    /// <summary>
    /// Drops redo entries by count only; the streams are not touched here.
    /// </summary>
    public void ClearRedo () {
      _redoIndex = _itemCount;
    }

    /// <summary>
    /// Only _undoIndex is written; _redoIndex and _itemCount stay in memory.
    /// </summary>
    public void PersistOffset () {
      _streams.WriteIndexCurrent (_undoIndex);
    }

    public void CloseFiles () {
      _streams.Close ();
    }
  }
}
