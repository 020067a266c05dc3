/*
 * Builds undo items and their serializable state objects for a BcfDataSet, and hands file-backed
 * repositories to the base service. The constructor fills a table that maps each state type to the
 * factory that rebuilds an item from a deserialized state, and it sets up serializers for the item
 * container and the transaction info. The Create… methods pair each change with a new state
 * object. CreateContainer supplies the list that FileUndoRepository fills with those states.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  public sealed class BcfUndoSerializationService<TItemContainer> : BcfUndoSerializationService, IBcfUndoStateService
    where TItemContainer : List<object>, new() {
    /// <summary>
    /// The mapper table is built inside the base-constructor call because it is an argument to it;
    /// compress is passed straight to the base.
    /// </summary>
    public BcfUndoSerializationService([NotNull] BcfDataSet dataSet, bool compress)
      : base(dataSet, AddDefaultStateMappers (new Dictionary<Type, Func<object, BcfDataSet, IBcfUndoRedoItem>>()), compress) {
      UndoItemsSerializer = new DataContractSerializer (typeof(TItemContainer));
      TransactionInfoSerializer = new DataContractSerializer (typeof(BcfTransactionInfo));
    }

    /// <summary>
    /// Registers nine state types, one per item kind; indexer assignment overwrites rather than
    /// throws, so an existing entry for any of these types is replaced.
    /// </summary>
    private static IDictionary<Type, Func<object, BcfDataSet, IBcfUndoRedoItem>> AddDefaultStateMappers (
      IDictionary<Type, Func<object, BcfDataSet, IBcfUndoRedoItem>> undoItemStateMapper)
    {
      undoItemStateMapper[typeof(BcfChildRowAddedState)] = BcfUndoRedoItemChildRowAdded.FromDeserializedState;
      undoItemStateMapper[typeof(BcfChildRowRemovedState)] = BcfUndoRedoItemChildRowRemoved.FromDeserializedState;
      undoItemStateMapper[typeof(BcfChildRowsSortState)] = BcfUndoRedoItemChildRowsSort.FromDeserializedState;
      undoItemStateMapper[typeof(BcfTableSortState)] = BcfUndoRedoItemTableSort.FromDeserializedState;
      undoItemStateMapper[typeof(BcfParentRowSetState)] = BcfUndoRedoItemParentRowSet.FromDeserializedState;
      undoItemStateMapper[typeof(BcfStateIdState)] = BcfUndoRedoItemStateId.FromDeserializedState;
      undoItemStateMapper[typeof(BcfRowAddedState)] = BcfUndoRedoItemRowAdded.FromDeserializedState;
      undoItemStateMapper[typeof(BcfRowDeletedState)] = BcfUndoRedoItemRowDeleted.FromDeserializedState;
      // Plain and surrogate value changes share BcfValueChangedState, so states made by
      // CreateValueChangedItem3 are rebuilt through this same BcfUndoRedoItemValueChanged factory.
      undoItemStateMapper[typeof(BcfValueChangedState)] = BcfUndoRedoItemValueChanged.FromDeserializedState;
      return undoItemStateMapper;
    }

    /// <summary>
    /// Creates the exact TItemContainer type, matching the root type UndoItemsSerializer was built
    /// for, while callers see it as List&lt;object&gt;.
    /// </summary>
    [JetBrains.Annotations.NotNull]
    public List<object> CreateContainer()
    {
      return Activator.CreateInstance<TItemContainer>();
    }

    /// <summary>
    /// A new repository starts fresh index and data streams with the custom header;
    /// includeInitialData is passed on as FileUndoRepository's enableFailSave argument.
    /// </summary>
    protected override IBcfInternalUndoRepository CreateRepository(Stream indexFile, Stream dataFile, byte[] customHeader, bool includeInitialData)
    {
      return new FileUndoRepository (indexFile, dataFile, customHeader, includeInitialData, DataSet);
    }

    /// <summary>
    /// The stored items and current index come back through the out parameters, straight from
    /// FileUndoRepository's opening constructor.
    /// </summary>
    protected override IBcfInternalUndoRepository OpenRepository (Stream indexFile, Stream dataFile, out List<IBcfUndoRedoItem> initialItems, out int recentIndex)
    {
      return new FileUndoRepository(indexFile, dataFile, DataSet, out initialItems, out recentIndex);
    }

    protected override BcfUndoRedoItemChildRowAdded CreateChildRowAddedItem (long childCellId, int relatedRowId)
    {
      return new BcfUndoRedoItemChildRowAdded (new BcfChildRowAddedState (childCellId, relatedRowId));
    }

    protected override BcfUndoRedoItemChildRowsSort CreateChildRowsSortItem (long childCellId, int[] oldSequence,
                                                                             int[] newSequence)
    {
      return new BcfUndoRedoItemChildRowsSort (new BcfChildRowsSortState (childCellId, oldSequence, newSequence));
    }

    protected override BcfUndoRedoItemTableSort CreateTableSortItem (short tableIndex, int[] oldSequence, int[] newSequence)
    {
      return new BcfUndoRedoItemTableSort (new BcfTableSortState (tableIndex, oldSequence, newSequence));
    }

    /// <summary>
    /// The cell id is cast to long for storage, and both values go into the state, so they are what
    /// gets serialized.
    /// </summary>
    protected override IBcfUndoRedoItemValueChanged CreateValueChangedItem (BcfCellId cellId, Object oldValue, Object newValue)
    {
      return new BcfUndoRedoItemValueChanged (new BcfValueChangedState ((long) cellId, oldValue, newValue));
    }

    /// <summary>
    /// Only the surrogates go into the serialized state; the live old and new values are held by
    /// the BcfUndoRedoItemValueChanged2 item itself.
    /// </summary>
    protected override IBcfUndoRedoItemValueChanged CreateValueChangedItem3(BcfCellId cellId, Object oldValue, Object newValue, Object oldSurrogate, Object newSurrogate) {
      return new BcfUndoRedoItemValueChanged2(new BcfValueChangedState((long) cellId, oldSurrogate, newSurrogate), oldValue, newValue);
    }

    protected override BcfUndoRedoItemParentRowSet CreateParentRowSetItem (long parentCellId, int oldRelatedRowId, int newRelatedRowId)
    {
      return new BcfUndoRedoItemParentRowSet (new BcfParentRowSetState (parentCellId, oldRelatedRowId, newRelatedRowId));
    }

    protected override BcfUndoRedoItemChildRowRemoved CreateChildRowRemovedItem(long childCellId, int relatedRowId, int rowIndex)
    {
      return new BcfUndoRedoItemChildRowRemoved(new BcfChildRowRemovedState(childCellId, relatedRowId, rowIndex));
    }

    protected override BcfUndoRedoItemStateId CreateStateIdItem (Guid oldId, Guid newId)
    {
      return new BcfUndoRedoItemStateId (new BcfStateIdState (oldId, newId));
    }

    /// <summary>
    /// Row items also carry the live BcfRow beside a state that holds only values, table index and
    /// row id.
    /// </summary>
    protected override IBcfUndoRedoItem CreateRowAddedItem (BcfRow row, object[] values, short tableIndex, int rowId)
    {
      return new BcfUndoRedoItemRowAdded (new BcfRowAddedState (values, tableIndex, rowId), row);
    }

    protected override IBcfUndoRedoItem CreateRowDeletedItem (BcfRow row, object[] values, short tableIndex, int rowId, int rowIndex)
    {
      return new BcfUndoRedoItemRowDeleted (new BcfRowDeletedState (values, tableIndex, rowId, rowIndex), row);
    }

    /// <summary>
    /// Both serializers are settable, so callers can replace either one after the constructor has
    /// set it.
    /// </summary>
    public DataContractSerializer UndoItemsSerializer { get; set; }
    public DataContractSerializer TransactionInfoSerializer { get; set; }

    /// <summary>
    /// This explicit implementation is reachable only through IBcfUndoStateService, and it calls
    /// the base RestoreItem directly.
    /// </summary>
    IBcfUndoRedoItem IBcfUndoStateService.RestoreItem (object stateObject)
    {
      return base.RestoreItem (stateObject);
    }
  }
}
