using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <summary>
    /// The serializable undo/redo item of a row added to a table; the state holds the row values.
    /// </summary>
    [ DebuggerDisplay( "RowAdded State = {State}" ) ]
    public sealed class BcfUndoRedoItemRowAdded : IBcfUndoRedoItem, IRowAddedItem, IDataUpdateItem
    {
        public interface IState
        {
            object[] Values { get; }

            short TableIndex { get; }

            int RowId { get; }
        }

        /// <summary>
        /// The state of an added row whose values are kept in an object of the table's own row data type.
        /// </summary>
        public interface IState<out TRowUndoData>
        {
            TRowUndoData RowData { get; }

            short TableIndex { get; }

            int RowId { get; }
        }

        [ CanBeNull ]
        private BcfRow _row;

        public static BcfUndoRedoItemRowAdded FromDeserializedState([ NotNull ] object state, [ NotNull ] BcfDataSet dataSet)
        {
            if ( state == null )
                throw new ArgumentNullException( nameof( state ) );
            if ( dataSet == null )
                throw new ArgumentNullException( nameof( dataSet ) );
            if ( !( state is IState typedState ) )
                throw new ArgumentException( Sr.InvalidStateObject( typeof (IState).FullName, nameof (state) ), nameof( state ) );
            return new BcfUndoRedoItemRowAdded( typedState );
        }

        public BcfUndoRedoItemRowAdded([ NotNull ] IState state, [ NotNull ] BcfRow row)
            : this( state )
        {
            _row = row ?? throw new ArgumentNullException( nameof( row ) );
        }

        private BcfUndoRedoItemRowAdded([ NotNull ] IState state)
        {
            State = state ?? throw new ArgumentNullException( nameof( state ) );
        }

        public object GetState() => State;

        private IState State { get; }

        /// <summary>
        /// Builds the row again under its former id from the values of the undo state, in the order
        /// of the defined columns. Columns left out of undo get their default value.
        /// </summary>
        [ NotNull ]
        internal static BcfRow RestoreRow([ NotNull ] BcfDataSet dataSet, short tableIndex, int rowId, [ NotNull ] object[] values)
        {
            var table = dataSet.Tables[ tableIndex ];
            var row = table.CreateRowInternal( new BcfRowBuilder( table, null, null, Internals.RowId.FromInt32( rowId ), false ) );
            var columns = table.Columns.Defined;
            for ( var i = 0; i < columns.Count; i++ )
            {
                var column = columns[ i ];
                var cell = row.Cells[ column.Index ];
                if ( !column.IncludeInUndo )
                    cell.SetDefaultValue();
                else if ( column.HasSurrogateConverter )
                    cell.SetValueFromSurrogate( values[ i ] );
                else
                    cell.SetValueObject( values[ i ] );
            }
            row.EnforceValueConstraints();
            return row;
        }

        void IBcfUndoRedoItem.Undo( [ NotNull ] BcfTransaction transaction )
        {
            if ( transaction == null )
                throw new ArgumentNullException( nameof( transaction ) );
            // A deserialized item has no row reference yet, so the added row is looked up by its id.
            if ( _row == null )
                _row = transaction.DataSet.Tables[ State.TableIndex ].GetRowFromId( State.RowId );
            _row.UndoAdd( transaction );
        }

        void IBcfUndoRedoItem.Redo( [ NotNull ] BcfTransaction transaction )
        {
            if ( transaction == null )
                throw new ArgumentNullException( nameof( transaction ) );
            // After a deserialized undo the added row no longer exists, so it is rebuilt from the state.
            if ( _row == null )
                _row = RestoreRow( transaction.DataSet, State.TableIndex, State.RowId, State.Values );
            _row.RedoAdd( transaction, true );
        }

        void IBcfUndoRedoItem.OnDiscard( BcfDataSet dataSet, bool undone )
        {
            // Only an undone add holds a row that is no longer in the table.
            if ( undone )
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

        BcfRow IRowAddedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowAdded;
    }
}
