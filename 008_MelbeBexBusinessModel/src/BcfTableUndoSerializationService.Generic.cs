using System;
using System.Diagnostics.CodeAnalysis;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// Serialization service for tables using structs (rather than boxes) for undo
    /// data.
	/// </summary>
	/// <typeparam name="TRowUndoData">Struct type to store row data.</typeparam>
	public sealed class BcfTableUndoSerializationService<TRowUndoData> : BcfTableUndoSerializationService
		where TRowUndoData : new()
	{
		/// <summary>
		/// Copies data from a row into undo data that is passed by reference, so a struct is filled
		/// in place.
		/// </summary>
		public delegate void CopyToStateObject(BcfRow row, ref TRowUndoData rowUndoData);

		[JetBrains.Annotations.NotNull]
		private readonly CopyToStateObject _copyToStateObject;
		[JetBrains.Annotations.NotNull]
		private readonly Action<TRowUndoData, BcfRow> _copyToRow;

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="copyToStateObject">Copies data from row to undo data.</param>
		/// <param name="copyToRow">Copies data from state object to row.</param>
		public BcfTableUndoSerializationService([JetBrains.Annotations.NotNull] CopyToStateObject copyToStateObject,
												[JetBrains.Annotations.NotNull] Action<TRowUndoData, BcfRow> copyToRow)
		{
			if (copyToStateObject == null)
				throw new ArgumentNullException(nameof(copyToStateObject));
			if (copyToRow == null)
				throw new ArgumentNullException(nameof(copyToRow));

			_copyToStateObject = copyToStateObject;
			_copyToRow = copyToRow;
		}

		internal override IBcfUndoRedoItem? Added([JetBrains.Annotations.NotNull] BcfRow row)
		{
			var rowUndoData = new TRowUndoData();
			_copyToStateObject(row, ref rowUndoData);

			// The row id is narrowed to int because the undo state stores it as Int32; the Redo
			// and Undo paths turn it back with RowId.FromInt32.
			return row.Table.DataSet.UndoSerializationService.CreateRowAddedItem(row, rowUndoData, row.Table.Index, (int)row.RowIdInternal);
		}
		internal override IBcfUndoRedoItem? Deleted([JetBrains.Annotations.NotNull] BcfRow row, int rowIndex)
		{
			if (row == null)
				throw new ArgumentNullException(nameof(row));

			// The snapshot is taken before the row is removed, so the delete item keeps the values
			// the row had at this moment.
			var rowUndoData = new TRowUndoData();
			_copyToStateObject(row, ref rowUndoData);

			// rowIndex is the row's position before the delete; undo uses it to put the row back
			// in the same place.
			return row.Table.DataSet.UndoSerializationService.CreateRowDeletedItem(row, rowUndoData, row.Table.Index, (int)row.RowIdInternal, rowIndex);
		}

		internal override IBcfUndoRedoItem RestoreAddedItem(object state)
			=> BcfUndoRedoItemRowAdded<TRowUndoData>.FromDeserializedState(state);
		internal override IBcfUndoRedoItem RestoreDeletedItem(object state)
			=> BcfUndoRedoItemRowDeleted<TRowUndoData>.FromDeserializedState(state);

		internal BcfRow RestoreRow(BcfTable table,
                             RowId rowId,
			                 TRowUndoData dataState)
		{
			// This rebuilds the row under its original id, so later items that refer to that id
			// still find it.
			var row = table.CreateRowInternal(new BcfRowBuilder(table, null, null, rowId, false));

			// Columns that are left out of undo have no data in the snapshot, so they get their
			// default value rather than whatever the new row was built with.
			foreach (var column in table.Columns.Array)
				if (!column.IncludeInUndo)
					row.Cells[column].SetDefaultValue();
			_copyToRow(dataState, row);

			// This runs after the copy, so values from the snapshot are clamped to the current
			// column constraints.
			row.EnforceValueConstraints();
			return row;
		}
	}
}
