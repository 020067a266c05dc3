/*
 * Undo/redo entry for one cell value change, whose old and new values of type T are stored
 * directly in the serializable state. Undo writes OldValue and Redo writes NewValue through the
 * shared Replace helper, addressed by the packed cell id. No live row or cell reference is kept,
 * so a deserialized item works without any lookup step and there is nothing to free on discard.
 */
using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
	/// <summary>
	/// Specialized undo/redo item for cell value changes.
	/// </summary>
	/// <typeparam name="T">Type of cell value.</typeparam>
	[ DebuggerDisplay( "ValueChanged State = {_state}" ) ]
	public sealed class BcfUndoRedoItemValueChanged<T> : IBcfUndoRedoItemValueChanged, IBcfUndoRedoItem, ICellUpdateItem, IDataUpdateItem
	{
		[ NotNull ]
		private readonly BcfUndoRedoItemValueChanged.IState<T> _state;

		/// <summary>
		/// A null state also fails the type pattern, so it gets ArgumentException as well.
		/// </summary>
		internal static BcfUndoRedoItemValueChanged<T> FromDeserializedState([ NotNull ]  object state)
		{
			if ( !( state is BcfUndoRedoItemValueChanged.IState<T> serializable ) )
				throw new ArgumentException( Sr.InvalidStateObject( typeof (BcfUndoRedoItemValueChanged.IState<T>).FullName, nameof (state) ), nameof( state ) );

			return new BcfUndoRedoItemValueChanged<T>( serializable );
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="state">Undo serializable state object.</param>
		public BcfUndoRedoItemValueChanged( [ NotNull ] BcfUndoRedoItemValueChanged.IState<T> state )
		{
			_state = state;
		}

		void IBcfUndoRedoItem.Undo( [ NotNull ] BcfTransaction transaction )
		{
			BcfUndoRedoItemValueChanged.Replace( _state.CellId, _state.OldValue, transaction );
		}

		void IBcfUndoRedoItem.Redo( [ NotNull ] BcfTransaction transaction )
		{
			BcfUndoRedoItemValueChanged.Replace( _state.CellId, _state.NewValue, transaction );
		}

		/// <summary>
		/// Empty, since the item holds no row or cell reference to release.
		/// </summary>
		void IBcfUndoRedoItem.OnDiscard( [ NotNull ] BcfDataSet dataSet, bool undone )
		{
		}

		/// <summary>
		/// Undo serialization is required.
		/// </summary>
		public bool ShouldSerialize  => true;

		public bool IsDataUpdate([JetBrains.Annotations.NotNull] BcfDataSet dataSet)
		{
			if (dataSet == null)
				throw new ArgumentNullException(nameof(dataSet));

            // The column id is taken from the packed cell id; the change counts as a data update
            // only when that column is persisted.
            var columnId = new BcfCellId(_state.CellId).ColumnId;
			var column = columnId.GetColumn(dataSet);
			return column.ShouldPersist;
		}

		public object GetState()  => _state;

		/// <summary>
		/// The <see cref="BcfCellId"/> of the associated cell.
		/// </summary>
		public BcfCellId  CellId => (BcfCellId)_state.CellId;

		BcfCell? ICellUpdateItem.GetCell( BcfDataSet dataSet) => CellId.TryGetCell( dataSet );

		DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ValueChanged;
	}
}
