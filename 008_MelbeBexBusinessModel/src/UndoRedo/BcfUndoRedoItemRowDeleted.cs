using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// The serializable undo/redo item of a row deleted from a table; the state holds the row values
    /// and its former position.
    /// </summary>
    [ DebuggerDisplay( "RowDeleted State = {State}" ) ]
    public sealed class BcfUndoRedoItemRowDeleted : IBcfUndoRedoItem, IRowDeletedItem, IDataUpdateItem
    {
        public interface IState
        {
            object[] Values { get; }

            short TableIndex { get; }

            int RowId { get; }

            int RowIndex { get; }
        }

        /// <summary>
        /// The state of a deleted row whose values are kept in an object of the table's own row data type.
        /// </summary>
        public interface IState<out TRowUndoData>
        {
            TRowUndoData RowData { get; }

            short TableIndex { get; }

            int RowId { get; }

            int RowIndex { get; }
        }

        [ CanBeNull ]
        private BcfRow _row;

        public static BcfUndoRedoItemRowDeleted FromDeserializedState([ NotNull ] object state, [ NotNull ] BcfDataSet dataSet)
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );
            if ( dataSet == null )
                throw new ArgumentNullException( nameof( dataSet ) );
            if ( !( state is IState typedState ) )
                throw new ArgumentException( Sr.InvalidStateObject( typeof (IState).FullName, nameof (state) ), nameof( state ) );
            return new BcfUndoRedoItemRowDeleted( typedState );
        }

        public BcfUndoRedoItemRowDeleted([ NotNull ] IState state, [ NotNull ] BcfRow row)
            : this( state )
        {
            _row = row ?? throw new ArgumentNullException( nameof( row ) );
        }

        private BcfUndoRedoItemRowDeleted([ NotNull ] IState state)
        {
            State = state ?? throw new ArgumentNullException( nameof( state ) );
        }

        public object GetState() => State;

        private IState State { get; }

        void IBcfUndoRedoItem.Undo( [ NotNull ] BcfTransaction transaction )
        {
            if ( transaction == null )
                throw new ArgumentNullException( nameof( transaction ) );
            // A deserialized item has no row any more, so it is rebuilt from the state.
            if ( _row == null )
                _row = BcfUndoRedoItemRowAdded.RestoreRow( transaction.DataSet, State.TableIndex, State.RowId, State.Values );
            _row.UndoDelete( State.RowIndex, transaction, true );
        }

        void IBcfUndoRedoItem.Redo( [ NotNull ] BcfTransaction transaction )
        {
            if ( transaction == null )
                throw new ArgumentNullException( nameof( transaction ) );
            if ( _row == null )
                _row = transaction.DataSet.Tables[ State.TableIndex ].GetRowFromId( State.RowId );
            _row.RedoDelete( State.RowIndex, transaction );
        }

        void IBcfUndoRedoItem.OnDiscard( BcfDataSet dataSet, bool undone )
        {
            // A delete that was not undone leaves a row outside the table.
            if ( !undone )
                _row?.Discard( false );
            _row = null;
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var table = _row?.Table ?? dataSet.Tables[State.TableIndex];
            return table.ShouldPersist;
        }

        BcfRow IRowDeletedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowDeleted;
    }
}
