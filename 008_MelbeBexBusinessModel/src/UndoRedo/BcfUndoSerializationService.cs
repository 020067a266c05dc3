/*
 * Holds the data set and a registry that turns deserialized state objects back into undo items. It
 * also declares the factory methods a concrete subclass implements to create each kind of item and
 * its repository. RestoreItem looks up the exact runtime type of a state object in the registry
 * and calls the registered function with the data set. CreateInitialStateItems builds state
 * objects that describe the current data as if every row and parent link had just been added.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using JetBrains.Annotations;

    public abstract class BcfUndoSerializationService
    {
        /// <summary>
        /// Maps an exact runtime state type to a function that rebuilds the item. The caller's
        /// dictionary is stored by reference, so registrations write into it.
        /// </summary>
        private readonly IDictionary<Type, Func<object, BcfDataSet, IBcfUndoRedoItem>> _undoItemStateMapper;

        [ExcludeFromCodeCoverage]
        protected BcfUndoSerializationService([NotNull] BcfDataSet dataSet, [NotNull] IDictionary<Type, Func<object, BcfDataSet, IBcfUndoRedoItem>> undoItemStateMapper, bool compress)
        {
            DataSet = dataSet ?? throw new ArgumentNullException(nameof(dataSet));
            _undoItemStateMapper = undoItemStateMapper ?? throw new ArgumentNullException(nameof(undoItemStateMapper));
            Compress = compress;
        }

        /// <summary>
        /// Stored as given; nothing in this class reads it.
        /// </summary>
        public bool Compress { get; }

        [NotNull]
        public BcfDataSet DataSet { get; }

        [NotNull]
        protected internal abstract IBcfInternalUndoRepository CreateRepository([NotNull] Stream indexFile, [NotNull] Stream dataFile, [NotNull] byte[] customHeader, bool includeInitialData);

        /// <summary>
        /// Returns the repository, plus the initial items and recentIndex through out parameters.
        /// </summary>
        protected internal abstract IBcfInternalUndoRepository OpenRepository([NotNull] Stream indexFile, [NotNull] Stream dataFile, [NotNull] out List<IBcfUndoRedoItem> initialItems, out int recentIndex);

        [NotNull]
        protected internal abstract BcfUndoRedoItemChildRowAdded CreateChildRowAddedItem(long childCellId, int relatedRowId);

        [NotNull]
        protected internal abstract BcfUndoRedoItemChildRowsSort CreateChildRowsSortItem(long childCellId, int[] oldSequence, int[] newSequence);

        [NotNull]
        protected internal abstract BcfUndoRedoItemTableSort CreateTableSortItem(short tableIndex, int[] oldSequence, int[] newSequence);

        [NotNull]
        protected internal abstract IBcfUndoRedoItemValueChanged CreateValueChangedItem(BcfCellId cellId, object oldValue, object newValue);

        /// <summary>
        /// Takes surrogates for both values in addition to the value objects themselves.
        /// </summary>
        [NotNull]
        protected internal abstract IBcfUndoRedoItemValueChanged CreateValueChangedItem3(BcfCellId cellId, object oldValue, object newValue, object oldSurrogate, object newSurrogate);

        [NotNull]
        protected internal abstract BcfUndoRedoItemParentRowSet CreateParentRowSetItem(long parentCellId, int oldRelatedRowId, int newRelatedRowId);

        [NotNull]
        protected internal abstract BcfUndoRedoItemChildRowRemoved CreateChildRowRemovedItem(long childCellId, int relatedRowId, int rowIndex);

        [NotNull]
        protected internal abstract BcfUndoRedoItemStateId CreateStateIdItem(Guid oldStateId, Guid newStateId);

        protected internal abstract IBcfUndoRedoItem CreateRowAddedItem(BcfRow row, object[] values, short tableIndex, int rowId);

        protected internal abstract IBcfUndoRedoItem CreateRowDeletedItem(BcfRow row, object[] values, short tableIndex, int rowId, int rowIndex);

        public object[] CreateInitialStateItems()
        {
            var ret = new List<object>();
            // Row items for every table come first, so replaying in order creates each row before
            // any link refers to it.
            foreach (var t in DataSet.Tables)
                ret.AddRange(t.Rows.Immutable.Select(r => CreateRowAddedItem(r).GetState()));
            foreach (var t in DataSet.Tables)
                foreach (var re in t.ToParentRelations)
                    foreach (var cr in t.Rows.Immutable)
                    {
                        // Each relation is visited from the child side; rows without a parent in
                        // this relation add nothing.
                        var pr = cr.ParentRowCells.GetUnchecked(re).ParentRow;
                        if (pr == null)
                            continue;
                        // Each parent link yields two items: the child's parent cell set from null
                        // to the parent row, then the child added to the parent's child-rows cell
                        // for the same relation. Example: child c with parent p gives a set item
                        // for c, then an added item for p.
                        ret.Add(DataSet.CreateSerializableItemRelatedRowSet(cr.ParentRowCells.GetUnchecked(re), null, pr).GetState());
                        ret.Add(DataSet.CreateSerializableItemRelatedRowAdded(pr.ChildRowsCells.GetUnchecked(re), cr).GetState());
                    }
            return ret.ToArray();
        }

        [NotNull]
        public IBcfUndoRedoItem RestoreItem([NotNull] object stateObject)
        {
            if (stateObject == null)
                throw new ArgumentNullException(nameof(stateObject));
            // Matching uses GetType, so a subclass of a registered type is not found unless it is
            // registered itself.
            if (_undoItemStateMapper.TryGetValue(stateObject.GetType(), out var f))
                return f(stateObject, DataSet);
            // An unregistered type throws InvalidOperationException.
            throw new InvalidOperationException(Internals.Sr.RestoreUndoItemTypeNotRegistered(stateObject.GetType().FullName));
        }

        public void RegisterStateMapper([NotNull] Type serializableType, [NotNull] Func<object, BcfDataSet, IBcfUndoRedoItem> fromDeserializedState)
        {
            if (serializableType == null)
                throw new ArgumentNullException(nameof(serializableType));

            // Replaces any existing mapper for the same type.
            _undoItemStateMapper[serializableType] = fromDeserializedState ?? throw new ArgumentNullException(nameof(fromDeserializedState));
        }

        internal IBcfUndoRedoItem CreateRowAddedItem(BcfRow row)
        {
            // Captures the row's values through GetUndoItemArray together with its table index and
            // row id. The deleted variant below also passes the row's position.
            var values = row.GetUndoItemArray();
            return CreateRowAddedItem(row, values, row.Table.Index, row.RowId);
        }

        internal IBcfUndoRedoItem CreateRowDeletedItem(BcfRow row, int rowIndex)
        {
            var values = row.GetUndoItemArray();
            return CreateRowDeletedItem(row, values, row.Table.Index, row.RowId, rowIndex);
        }
    }
}
