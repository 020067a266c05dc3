/*
 * Undo/redo entry for a cell value change whose serializable state holds surrogates rather than T
 * values. Values of T are cached in fields with matching initialized flags. An item built from
 * live values has both flags set. A deserialized item converts a surrogate with the data set's
 * surrogate converter only when that value is first needed. Each Undo or Redo stores the value
 * returned by Replace as the value for the opposite direction, so later steps skip conversion.
 * OnDiscard hands both values and both flags to the shared Discard helper.
 */
using System;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
	/// <summary>
	/// Undo/redo item for cell value changes with surrogates.
	/// </summary>
	/// <typeparam name="T">Cell value type.</typeparam>
	/// <typeparam name="TSurrogate">Surrogate type for serialization.</typeparam>
	[ DebuggerDisplay( "ValueChanged Surrogate State = {_state}" ) ]
	public sealed class BcfUndoRedoItemValueChanged<T, TSurrogate> : IBcfUndoRedoItemValueChanged, IBcfUndoRedoItem, ICellUpdateItem, IDataUpdateItem
	{
		[ NotNull ]
		private readonly BcfUndoRedoItemValueChanged.IState<TSurrogate> _state;
		[ CanBeNull ]
		private T _oldValue;
		[ CanBeNull ]
		private T _newValue;
		/// <summary>
		/// The flags are needed because a default T cannot be told apart from a value that was
		/// never set.
		/// </summary>
		private bool _oldValueInitialized;
		private bool  _newValueInitialized;

        internal static BcfUndoRedoItemValueChanged<T, TSurrogate> FromDeserializedState([ NotNull ] object state)
		{
            if (!(state is BcfUndoRedoItemValueChanged.IState<TSurrogate> surrogateState))
				throw new ArgumentException( Sr.InvalidStateObject( typeof (BcfUndoRedoItemValueChanged.IState<TSurrogate>).FullName, nameof (state) ), nameof( state ) );

			return new BcfUndoRedoItemValueChanged<T, TSurrogate>( surrogateState );
		}

        /// <summary>
        /// Used for deserialized state: both flags stay false, so values come from the surrogates
        /// on first use.
        /// </summary>
        private BcfUndoRedoItemValueChanged( [ NotNull ]  BcfUndoRedoItemValueChanged.IState<TSurrogate>  state )
        {
            _state = state;
        }

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="state">Undo serializable state object.</param>
		/// <param name="oldValue">Replaced value.</param>
		/// <param name="newValue">Replacement value.</param>
		public BcfUndoRedoItemValueChanged(	[ NotNull ] BcfUndoRedoItemValueChanged.IState<TSurrogate> state, [ CanBeNull ] T oldValue, [ CanBeNull ] T newValue )
			: this( state )
		{
			_oldValue = oldValue;
            _newValue = newValue;
			// Live values are known, so neither direction ever needs the converter.
			_newValueInitialized = true;
			_oldValueInitialized = true;
		}

		private static BcfSurrogateConverter<T, TSurrogate> ValidateConverter( [ NotNull ] BcfSurrogateConverter<T, TSurrogate> converter )
		{
			if ( converter == null )
				throw new ArgumentNullException( nameof( converter ) );

			return converter;
		}

		void IBcfUndoRedoItem.Undo( [ NotNull ] BcfTransaction transaction )
		{
			var dataSet = transaction?.DataSet;
			// Example: on a deserialized item, the first Undo converts _state.OldValue; the value
			// Replace returns becomes _newValue, so the next Redo reuses it without conversion.
			var oldValue = _oldValueInitialized
					               ? _oldValue
					               : RecreateOldValueFromState( dataSet );

			_newValue = BcfUndoRedoItemValueChanged.Replace( _state.CellId, oldValue, transaction );
			_newValueInitialized = true;
		}

		void IBcfUndoRedoItem.Redo( [ NotNull ] BcfTransaction transaction )
		{
			var dataSet = transaction?.DataSet;
			// Mirrors Undo: the cached new value is used when set, otherwise NewValue is converted
			// from the surrogate state, and the value Replace returns becomes the cached old
			// value.
			var newValue = _newValueInitialized
					               ? _newValue
					               : RecreateNewValueFromState( dataSet );

			_oldValue = BcfUndoRedoItemValueChanged.Replace( _state.CellId, newValue, transaction );
			_oldValueInitialized = true;
		}

		void IBcfUndoRedoItem.OnDiscard( [ NotNull ] BcfDataSet dataSet, bool undone )
		{
			// Passes both flags with the values, so the helper knows which values are real.
			OnDiscard( dataSet, _state.CellId, undone, _newValueInitialized, _oldValueInitialized, _newValue, _oldValue );
		}

		private T RecreateNewValueFromState( BcfDataSet dataSet )
		{
			return ConvertToValue( dataSet, _state.NewValue );
		}

		private T RecreateOldValueFromState( BcfDataSet dataSet )
		{
			return ConvertToValue( dataSet, _state.OldValue );
		}

		private static T ConvertToValue( BcfDataSet dataSet, TSurrogate item )
		{
			// The cast requires the data set's converter for T to use TSurrogate; a converter for
			// another surrogate type throws InvalidCastException.
			var converter = ( BcfSurrogateConverter<T, TSurrogate> ) dataSet.GetSerializationSurrogateConverter<T>();

			return converter.ConvertToValue( item );
		}

        private static void OnDiscard( BcfDataSet dataSet, long cellId, bool undone, bool newValueInitialized, bool oldValueInitialized,
                                       T newValue, T oldValue )
        {
            BcfUndoRedoItemValueChanged.Discard<T>( dataSet, cellId, undone, newValueInitialized, oldValueInitialized, newValue, oldValue );
        }

        /// <summary>
        /// Undo serialization is required.
        /// </summary>
        public bool ShouldSerialize  => true;

        public bool IsDataUpdate([JetBrains.Annotations.NotNull] BcfDataSet dataSet)
		{
			if (dataSet == null)
				throw new ArgumentNullException(nameof(dataSet));

            // Persistence is decided per column, found from the column id held inside the cell id.
            var cellId = new BcfCellId(_state.CellId);
            var column = cellId.ColumnId.GetColumn(dataSet);
			return column.ShouldPersist;
		}

		public object GetState()  => _state;

		/// <summary>
		/// The <see cref="BcfCellId"/> of the associated cell.
		/// </summary>
		public BcfCellId CellId => (BcfCellId)_state.CellId;

		BcfCell? ICellUpdateItem.GetCell( BcfDataSet dataSet) => CellId.TryGetCell( dataSet );

		DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ValueChanged;
    }
}
