/*
 * Undo/redo entry for a row added to a table, with the row values kept in a TRowUndoData object
 * inside the serializable state. A freshly recorded item holds the live row. A deserialized item
 * starts without one and resolves it on first use: undo looks the row up by id in its table, and
 * redo rebuilds it through the table's generic undo serialization service. The row reference is
 * then cached until OnDiscard clears it, so later undo/redo steps reuse the same row object.
 */
using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// Row-added undo/redo item with struct data.
    /// </summary>
    /// <typeparam name="TRowUndoData">Row type used for data and serialization.</typeparam>
    [ DebuggerDisplay( "RowAdded State = {State}" ) ]
    public sealed class BcfUndoRedoItemRowAdded<TRowUndoData> : IBcfUndoRedoItem, IRowAddedItem, IDataUpdateItem
        where TRowUndoData : new()
    {
        /// <summary>
        /// Live row. It is null for an item made from deserialized state until Undo or Redo fills
        /// it, and null again after discard.
        /// </summary>
        [ CanBeNull ]
        private BcfRow? _row;

        /// <summary>
        /// Rejects null and any state that does not implement the generic added-row state for this
        /// TRowUndoData, so a mismatched row data type fails here with ArgumentException.
        /// </summary>
        internal static BcfUndoRedoItemRowAdded<TRowUndoData> FromDeserializedState([ NotNull ] object state)
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );

            if ( !( state is BcfUndoRedoItemRowAdded.IState<TRowUndoData> typedState ) )
                throw new ArgumentException( Sr.InvalidStateObject( typeof (BcfUndoRedoItemRowAdded.IState<TRowUndoData>).FullName, nameof (state) ), nameof( state ) );

            return new BcfUndoRedoItemRowAdded<TRowUndoData>( typedState );
        }

        /// <summary>
        /// Creates a new object.
        /// </summary>
        /// <param name="state">Serializable state object.</param>
        /// <param name="row">Row reference.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="state"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="row"/> is <see langword="null"/>.
        /// </exception>
        public BcfUndoRedoItemRowAdded([ NotNull ] BcfUndoRedoItemRowAdded.IState<TRowUndoData> state,
                                       [ NotNull ] BcfRow row)
            : this( state )
        {
            if ( row == null )
                throw new ArgumentNullException( nameof( row ) );

            _row = row;
        }

        private BcfUndoRedoItemRowAdded( [ NotNull ] BcfUndoRedoItemRowAdded.IState<TRowUndoData> state )
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );

            State = state;
        }

        public object GetState() => State;

        private BcfUndoRedoItemRowAdded.IState<TRowUndoData>  State { get; }

        [ NotNull ]
        private BcfRow GetRowReference( [ NotNull ] BcfDataSet dataSet )
        {
            if ( dataSet == null )
                throw new ArgumentNullException( nameof( dataSet ) );

            // Finds the added row by the table index and row id stored in the state; Undo relies
            // on the row still being in the table.
            return dataSet.Tables[ State.TableIndex ].GetRowFromId( State.RowId );
        }

        [ NotNull ]
        private BcfRow RestoreRow( [ NotNull ] BcfDataSet dataSet )
        {
            Debug.Assert( dataSet != null );

	        var table = dataSet.Tables[ State.TableIndex ];
	        // The cast requires the table's service to be the generic one with this same
	        // TRowUndoData; any other service type throws InvalidCastException.
	        var serializer = (BcfTableUndoSerializationService<TRowUndoData>) table.UndoSerializationService;
            // Rebuilds the row under its former id, converted from the stored int, and fills it
            // from State.RowData.
            return serializer.RestoreRow(table, RowId.FromInt32(State.RowId), State.RowData);
        }

        void IBcfUndoRedoItem.Undo( [ NotNull ] BcfDataSet dataSet )
        {
            if ( dataSet == null )
                throw new ArgumentNullException( nameof( dataSet ) );

            // Undo needs a row that is still in the table, so a deserialized item looks it up by
            // id.
            if ( _row == null )
                _row = GetRowReference( dataSet );

            _row.UndoAdd();
        }

        void IBcfUndoRedoItem.Redo( [ NotNull ] BcfDataSet dataSet )
        {
            if ( dataSet == null )
                throw new ArgumentNullException( nameof( dataSet ) );

            // Redo after a deserialized undo finds no row in the table, so the row is rebuilt from
            // the state.
            if ( _row == null )
                _row = RestoreRow( dataSet );

            _row.RedoAdd();
        }

        void IBcfUndoRedoItem.OnDiscard( BcfDataSet dataSet, bool undone )
        {
            // Only an undone add leaves a row outside the table, so only then is it discarded; in
            // either case the reference is dropped.
            if ( undone )
                _row?.Discard(false);

            _row = null;
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            // Uses the live row's table when one is held, otherwise the table at the state's
            // index; the add counts as a data update only for a persisted table.
            var table = _row?.Table ?? dataSet.Tables[State.TableIndex];
            if (table == null)
                return true;
            return table.ShouldPersist;
        }

        BcfRow IRowAddedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowAdded;
    }
}
