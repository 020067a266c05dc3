/*
 * Undo/redo entry for a row deleted from a table, keeping the row values as TRowUndoData together
 * with the row's former position. It works as the added-row item in reverse. Undo rebuilds a
 * missing row through the table's generic undo serialization service and reinserts it at
 * State.RowIndex. Redo looks the row up by id and deletes it again. The row reference is cached
 * between steps and cleared by OnDiscard.
 */
using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
	/// <summary>
	/// Row-deleted undo/redo item with struct data.
	/// </summary>
	/// <typeparam name="TRowUndoData">Row type used for data and serialization.</typeparam>
    [ DebuggerDisplay( "RowDeleted State = {State}" ) ]
    public sealed class BcfUndoRedoItemRowDeleted<TRowUndoData> : IBcfUndoRedoItem, IRowDeletedItem, IDataUpdateItem
        where TRowUndoData : new()
    {
        /// <summary>
        /// Live row. It is null after deserialization until the first Undo or Redo, and again after
        /// discard.
        /// </summary>
        [ CanBeNull ]
        private  BcfRow _row;

        /// <summary>
        /// Accepts only the generic deleted-row state for this TRowUndoData; null fails with
        /// ArgumentNullException, and any other type fails with ArgumentException.
        /// </summary>
        internal static BcfUndoRedoItemRowDeleted<TRowUndoData> FromDeserializedState([ NotNull ] object state)
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );

            if ( !( state is BcfUndoRedoItemRowDeleted.IState<TRowUndoData> typedState ) )
                throw new ArgumentException( Sr.InvalidStateObject( typeof (BcfUndoRedoItemRowDeleted.IState<TRowUndoData>).FullName, nameof (state) ), nameof( state ) );

            return new BcfUndoRedoItemRowDeleted<TRowUndoData>( typedState );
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
		public BcfUndoRedoItemRowDeleted([ NotNull ] BcfUndoRedoItemRowDeleted.IState<TRowUndoData> state,
                                       [ NotNull ] BcfRow row)
            : this( state )
        {
            if ( row == null )
                throw new ArgumentNullException( nameof( row ) );

            _row = row;
        }

        private BcfUndoRedoItemRowDeleted(  [ NotNull ]  BcfUndoRedoItemRowDeleted.IState<TRowUndoData> state )
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );

            State = state;
        }

        public object GetState() => State;

        private BcfUndoRedoItemRowDeleted.IState<TRowUndoData>  State { get; }

        [ NotNull ]
        private BcfRow GetRowReference(BcfDataSet dataSet)
        {
            // Valid only while the row is in the table, which holds when Redo follows an undo that
            // put the row back.
            return dataSet.Tables[State.TableIndex].GetRowFromId(State.RowId);
        }

        [ NotNull ]
        private BcfRow RestoreRow( BcfDataSet dataSet )
        {
	        var table = dataSet.Tables[State.TableIndex];
	        // The cast requires the table's undo serialization service to use this same
	        // TRowUndoData, or it throws InvalidCastException.
	        var serializer = (BcfTableUndoSerializationService<TRowUndoData>) table.UndoSerializationService;
            return serializer.RestoreRow(table, RowId.FromInt32(State.RowId), State.RowData);
        }

	    void IBcfUndoRedoItem.Undo(BcfDataSet dataSet)
        {
            // A deserialized item has no row because the row was deleted, so it is rebuilt from
            // State.RowData under its former id.
            if ( _row == null )
                _row = RestoreRow( dataSet );

            // RowIndex puts the row back at the position it had before deletion.
            _row.UndoDelete( State.RowIndex );
        }

        void IBcfUndoRedoItem.Redo(BcfDataSet dataSet)
        {
            // Redo follows an undo that reinserted the row, so the row can be found by its id.
            if ( _row == null )
                _row = GetRowReference( dataSet );

            _row.RedoDelete( State.RowIndex );
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
            // A delete that was not undone leaves a row outside the table, so that row is
            // discarded; an undone delete is back in the table, and only the reference is dropped.
            if ( !undone )
                _row?.Discard(false);

            _row = null;
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            // Prefers the live row's table, otherwise uses the table at the state's index; the
            // result follows that table's persistence setting.
            var table = _row?.Table ?? dataSet.Tables[State.TableIndex];
            if (table == null)
                return true;
            return table.ShouldPersist;
        }

        BcfRow? IRowDeletedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowDeleted;
    }
}
