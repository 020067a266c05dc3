using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// This class represents an existing row in a table in a BC.Framework data set.
	/// </summary>
	[DebuggerDisplay("Table={Table.Name}; RowId={RowId}; State={RowState}; HashCode={GetHashCode()}")]
	[DebuggerTypeProxy(typeof(DebuggerProxy))]
	public class BcfRow
	{
		[ExcludeFromCodeCoverage]
		private class DebuggerProxy
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly BcfRow _row;

			public DebuggerProxy(BcfRow row)
			{
				_row = row;
			}

			public List<BcfCell> Cells => _row.Cells.ToList();

			public BcfTable Table => _row.Table;

			public List<BcfParentRelationCell> ParentRowCells => _row.ParentRowCells.ToList();

			public List<BcfChildRelationCell> ChildRowCells => _row.ChildRowsCells.ToList();

			public Dictionary<BcfColumn, IEnumerable<BcfFault>> FaultTags =>
				_row.GetFaultColumnDictionary().ToDictionary(e => e.Key, e => e.Value);
		}

		/// <summary>
		/// Bits 0-2 hold the BcfRowState, so every state value must fit in three bits (0 to 7); the
		/// next two bits are independent flags.
		/// </summary>
		private const int BcfRowStateMask = 0b111;
		private const int IsAliveMask = 0b1000;
		private const int ValueConstraintsCheckedMask = 0b10000;

		private static readonly IReadOnlyDictionary<BcfColumn, IEnumerable<BcfFault>> EmptyTagCollection =
			System.Collections.Immutable.ImmutableDictionary<BcfColumn, IEnumerable<BcfFault>>.Empty;

		private int _flags;
		[CanBeNull] private Dictionary<FaultTagAddress, BcfFault> _faultTags;

		internal RowId RowIdInternal;
		private int[] _cellPlanBucketIndex;

		/// <summary>
		/// Initializes an new instance of the <see cref="BcfRow"/> class.
		/// </summary>
		/// <param name="builder">The <see cref="BcfRowBuilder"/>instance this row is build from.</param>
		protected internal BcfRow([NotNull] BcfRowBuilder builder)
		{
			if (builder == null)
				throw new ArgumentNullException(nameof(builder));

			RowIdInternal = builder.RowId;
			Table = builder.Table;
			// Only the alive bit is set, which leaves the state bits at zero and the constraint
			// flag clear; this relies on BcfRowState.Created having the value zero, and on
			// EnforceValueConstraints running the checks later.
			_flags = IsAliveMask; // Rows are alive by default and their value constraints may have to be check on AddToTable
			Cells = BcfCellCollection.FromRow(this);
			ChildRowsCells = BcfChildRelationCellCollection.FromRow(this);
			ParentRowCells = BcfParentRelationCellCollection.FromRow(this);
			if (builder.InitializeDefaultValues)
			{
				if (builder.Values == null)
				{
					InitDefaultValues(builder);
				}
				else
				{
					// The given values are applied in column index order; an array longer than the
					// cell collection fails on the indexer, and a shorter one leaves the trailing
					// cells untouched.
					LoadDefaultValues(builder.Values);
				}

				// Default values are taken to meet the value constraints, so AddToTable skips the
				// check for rows built this way. Rows built without InitializeDefaultValues keep
				// the flag clear and are checked on add.
				ValueConstraintsChecked = true;
			}
		}

		private void LoadDefaultValues(object[] values)
		{
			for (var columnIndex = 0; columnIndex < values.Length; columnIndex++)
			{
				Cells[columnIndex].SetDefaultObjectInternal(values[columnIndex]);
			}
		}

		/// <summary>
		/// Loads raw values by position through the given transaction and runs no value constraint
		/// checks; callers must supply values in column index order.
		/// </summary>
		internal void LoadValuesUnchecked(object[] values, BcfTransaction transaction)
		{
			for (var columnIndex = 0; columnIndex < values.Length; columnIndex++)
			{
				Cells[columnIndex].LoadValueObject(values[columnIndex], transaction);
			}
		}

		private void InitDefaultValues(BcfRowBuilder builder)
		{
			foreach (var column in Table.Columns)
			{
				var cell = Cells.GetUnchecked(column);
				// With no name map, every cell takes its next sequence value or its column
				// default; with a map, named columns take the mapped value and the rest fall back
				// to the same rule.
				if (builder.DefaultValues == null)
				{
					cell.SetNextFromSequenceOrDefaultValue();
				}
				else
				{
					object defaultValueSet;
					if (builder.DefaultValues.TryGetValue(column.Name, out defaultValueSet))
						cell.SetDefaultObjectInternal(defaultValueSet);
					else
						cell.SetNextFromSequenceOrDefaultValue();
				}
			}
		}

		#region Tables

		/// <summary>
		/// Gets the associated <see cref="BcfTable"/>.
		/// </summary>
		[NotNull]
		public BcfTable Table { get; }

		#endregion

		#region Faults

		/// <summary>
		/// Tags are keyed by column index and fault id, so adding the same fault to the same cell
		/// again replaces the earlier entry rather than duplicating it. The dictionary is created
		/// lazily on the first tag.
		/// </summary>
		internal void AddFaultTagInternal(BcfCell cell, BcfFault fault)
		{
			var key = new FaultTagAddress(cell.ColumnIndex, fault.FaultId);
			if (_faultTags == null)
				_faultTags = new Dictionary<FaultTagAddress, BcfFault>();

			_faultTags[key] = fault;
		}

		/// <summary>
		/// Assumes at least one tag was added before; with no tags ever added the dictionary is
		/// null and this throws.
		/// </summary>
		internal void RemoveFaultTagInternal(BcfCell cell, BcfFaultId faultId)
		{
			var key = new FaultTagAddress(cell.ColumnIndex, faultId);
			_faultTags.Remove(key);
		}

		/// <summary>
		/// Also assumes the dictionary exists; unlike AddFaultTagInternal it does not create it.
		/// </summary>
		internal void UpdateFaultTagInternal(BcfCell cell, BcfFault fault)
		{
			var key = new FaultTagAddress(cell.ColumnIndex, fault.FaultId);
			_faultTags[key] = fault;
		}

		/// <summary>
		/// Gets a sequence of BcfFault objects that relate to the value of the specified column in this row.
		/// </summary>
		/// <param name="columnName">Column identifier.</param>
		/// <returns>A sequence of BcfFault objects.</returns>
		[NotNull]
		public IEnumerable<BcfFault> GetFaults([NotNull] string columnName)
		{
			return GetFaultsInternal(Table.ValidateColumnNameArgument(columnName).Index);
		}

		/// <summary>
		/// Gets a sequence of BcfFault objects that relate to the value of the specified column in this row.
		/// </summary>
		/// <param name="columnIndex">Column identifier.</param>
		/// <returns>A sequence of BcfFault objects.</returns>
		[NotNull]
		public IEnumerable<BcfFault> GetFaults(int columnIndex)
		{
			return GetFaultsInternal(columnIndex);
		}

		/// <summary>
		/// Gets a sequence of BcfFault objects that relate to the value of the specified column in this row.
		/// </summary>
		/// <param name="column">Column identifier.</param>
		/// <returns>A sequence of BcfFault objects.</returns>
		[NotNull]
		public IEnumerable<BcfFault> GetFaults([NotNull] BcfColumn column)
		{
			Table.ValidateColumnArgument(column);
			return GetFaultsInternal(column.Index);
		}

		internal IEnumerable<BcfFault> GetFaultsInternal(int columnIndex)
		{
			if (_faultTags == null)
			{
				return Enumerable.Empty<BcfFault>();
			}

			// Filters the whole tag dictionary lazily, so the result reflects tags added or
			// removed before it is enumerated.
			return _faultTags.Where(kvp => kvp.Key.TaggedCellColumnIndex == columnIndex).Select(kvp => kvp.Value);
		}

		/// <summary>
		/// Gets the sequence of the <see cref="BcfFault"/> instances that are tagged to any column constraints.
		/// </summary>
		[NotNull]
		public IEnumerable<BcfFault> CellFaults =>
			_faultTags == null ? Enumerable.Empty<BcfFault>() : _faultTags.Values.Distinct();

		/// <summary>
		/// Gets the sequence of BcfCell instances that have associated been BcfFault instances that are tagged to cell values.
		/// </summary>
		public IEnumerable<BcfCell> CellWithFaults => _faultTags == null ? Enumerable.Empty<BcfCell>() : _faultTags.Keys.Select(k => k.TaggedCellColumnIndex).Distinct().Select(i => Cells[i]);

		/// <summary>
		/// Gets a read-only dictionary that contains the sequences of associated <see cref="BcfFault"/> instances by <see cref="BcfColumn"/>s.
		/// </summary>
		/// <remarks>
		/// Note: Is does not include fault instances that are associated to data set, table, or row constraints.
		/// </remarks>
		[NotNull]
		public IReadOnlyDictionary<BcfColumn, IEnumerable<BcfFault>> GetFaultColumnDictionary()
		{
			// An empty dictionary can remain after all tags were removed, so both null and zero
			// count return the shared empty instance.
			if (_faultTags == null || _faultTags.Count == 0)
			{
				return EmptyTagCollection;
			}

			// ReSharper disable once PossibleNullReferenceException
			return _faultTags.ToLookup(kvp => kvp.Key.TaggedCellColumnIndex).Where(kvp => kvp.Any()).ToDictionary(g => Table.Columns[(int)g.Key], g => g.Select(e => e.Value), ReferenceComparer<BcfColumn>.Default);
		}

		#endregion

		#region Row state

		/// <summary>
		/// Gets the table row state of this row.
		/// </summary>
		public BcfRowState RowState
		{
			[DebuggerStepThrough]
			get => (BcfRowState)(_flags & BcfRowStateMask);
			// Clears the three state bits before OR-ing in the new value, which keeps IsAlive and
			// the constraint flag intact; a value above 7 would spill into them.
			private set => _flags = (_flags & ~BcfRowStateMask) | (int)value;
		}

		/// <summary>
		/// Gets a value indicating if the row has not been marked as discarded.
		/// </summary>
		public bool IsAlive
		{
			get => GetFlag(IsAliveMask);
			private set => SetFlag(value, IsAliveMask);
		}

		/// <summary>
		/// Gets a value indicating if the value constraints of this row has been checked.
		/// </summary>
		private bool ValueConstraintsChecked
		{
			get => GetFlag(ValueConstraintsCheckedMask);
			set => SetFlag(value, ValueConstraintsCheckedMask);
		}

		private void SetFlag(bool value, int mask)
		{
			if (value)
			{
				_flags |= mask;
			}
			else
			{
				_flags &= ~mask;
			}
		}

		private bool GetFlag(int mask)
		{
			return ((_flags & mask) != 0);
		}

		#endregion

		#region RowId

		/// <summary>
		/// Gets the identifier value that uniquely identifies this row within its <see cref="Table"/>.
		/// </summary>
		public int RowId => (int)RowIdInternal;

		#endregion

		#region Row add and delete

		/// <summary>
		/// The order matters: the row enters the row list and becomes Valid before it is indexed
		/// and registered, so index code sees a live row. The return value is false when the key
		/// index reports a problem with this row's keys.
		/// </summary>
		private bool CreatedToValid3(BcfTransaction transaction)
		{
			EnforceState(BcfRowState.Created);

			Table.Rows.Add(this);
			RowState = BcfRowState.Valid;
			var added = AddToIndex3();
			Table.Register(this);
			transaction.NotifyRowAdded(this);
			return added;
		}

		internal void ValidToDeleting()
		{
			EnforceState(BcfRowState.Valid);

			// Remove the row from any indexes that may reference it, such as the primary 
			// key index of its table and indexes of its child relations.
			RemoveFromIndex();

			RowState = BcfRowState.Deleting;
		}

		internal void ValidToDeleted()
		{
			EnforceState(BcfRowState.Valid);
			RowState = BcfRowState.Deleted;
		}

		/// <summary>
		/// Used when a delete is abandoned, to put a row back in the indexes that ValidToDeleting
		/// removed it from.
		/// </summary>
		private void DeletingToValid()
		{
			EnforceState(BcfRowState.Deleting);
			RowState = BcfRowState.Valid;
			AddToIndex3();
		}

		/// <summary>
		/// The row must already be out of the indexes (see ValidToDeleting); here it leaves the row
		/// list by position and then the id registry, and the transaction is told the index it had.
		/// </summary>
		private void DeletingToDeleted(int rowIndex, BcfTransaction transaction)
		{
			EnforceState(BcfRowState.Deleting);
			RowState = BcfRowState.Deleted;
			Table.Rows.Remove(rowIndex);
			transaction.NotifyRowDeleted(this, rowIndex);
			Table.Unregister(RowIdInternal);
		}

		/// <summary>
		/// Assumes the added row is still the last one in the row list, because it removes the
		/// entry at Count - 1 without checking identity. Faults are dropped before the state check
		/// so the undo context records them.
		/// </summary>
		internal void UndoAdd(BcfTransaction transaction)
		{
			this.PrepareUndoContextForRemoveRow(transaction);

			EnforceState(BcfRowState.Valid);
			Table.Rows.Remove(Table.Rows.Count - 1);
			RemoveFromIndex();
			RowState = BcfRowState.UndoneAdded;

			Table.Unregister(RowIdInternal);
		}

		/// <summary>
		/// Only undo contexts are affected: the ids of this row's tagged faults are marked dirty so
		/// observers are told, and then the faults themselves are removed.
		/// </summary>
		private void PrepareUndoContextForRemoveRow([NotNull] BcfTransaction undoContext)
		{
			if (undoContext.IsUndoContext)
			{
				if (!undoContext.ObservationDisabled2 && _faultTags != null)
				{
					foreach (var faultTag in _faultTags)
					{
						undoContext.AddDirtyFaultId(NotificationSink.FromFaultId(Table.DataSet, faultTag.Value.FaultId));
					}
				}

				if (Table.Rules.Count != 0)
					Table.DataSet.RemoveFaults(this, undoContext);
			}
		}

		internal void RedoAdd(BcfTransaction transaction, bool reNew)
		{
			EnforceState(BcfRowState.UndoneAdded, BcfRowState.Created);

			// The id sequence is moved past this row's id first, so rows created later cannot get
			// an id that collides with the one brought back.
			Table.AdjustRowIdSequence(this.RowIdInternal);
			Table.Rows.Add(this);
			Table.AcceptSequenceItems(this);
			RowState = BcfRowState.Valid;

			// A key conflict does not stop the redo; it is passed to the transaction as suspect
			// keys to be dealt with later.
			if (!AddToIndex3())
				transaction.NotifyHasSuspectKeys();

			Table.Register(this);

			// Skipped during rollback, where computed values are restored rather than recomputed.
			if (reNew && !transaction.DataSet.InRollback)
				ReNew();

			InvalidateContent(false, transaction);
		}

		/// <summary>
		/// Clears the dirty flag on cells of function columns; the loop runs only when the table
		/// has computed columns at all.
		/// </summary>
		private void ReNew()
		{
			if (Table.ComputedColumns != null)
			{
				foreach (var column in Table.Columns)
				{
					var cell = Cells.GetUnchecked(column);
					if (column.HasFunction)
					{
						cell.ResetIsDirty();
					}
				}
			}
		}

		/// <summary>
		/// Reinserts the row at its former position so the row order matches what it was before the
		/// delete.
		/// </summary>
		internal void UndoDelete(int rowIndex, BcfTransaction transaction, bool reNew)
		{
			EnforceState(BcfRowState.Deleted, BcfRowState.Created);

			Table.Rows.Insert(this, rowIndex);
			RowState = BcfRowState.Valid;

			if (!AddToIndex3())
				transaction.NotifyHasSuspectKeys();

			Table.Register(this);

			if (reNew && !transaction.DataSet.InRollback)
				ReNew();

			InvalidateContent(false, transaction);
		}

		internal void RedoDelete(int rowIndex, BcfTransaction transaction)
		{
			EnforceState(BcfRowState.Valid);

			// Faults are removed while the row is still Valid, before it leaves the row list and
			// indexes.
			this.PrepareUndoContextForRemoveRow(transaction);

			Table.Rows.Remove(rowIndex);
			RemoveFromIndex();
			Table.Unregister(RowIdInternal);
			RowState = BcfRowState.Deleted;
		}

		private bool AddToIndex3()
		{
			return Table.KeyIndexes.AddRow3(this);
		}

		private void RemoveFromIndex()
		{
			Table.KeyIndexes.RemoveRow(this);
		}

		internal void EnforceState(BcfRowState expectedState)
		{
			if (RowState != expectedState)
				throw new InvalidOperationException(Sr.InvalidRowState(RowState, expectedState));
		}

		/// <summary>
		/// Accepts either of two states, as undo and redo may find a row either returned or freshly
		/// created.
		/// </summary>
		[ExcludeFromCodeCoverage] // This method will only be used in BC.Framework itself
		internal void EnforceState(BcfRowState expectedState1, BcfRowState expectedState2)
		{
			if (RowState != expectedState1 && RowState != expectedState2)
				throw new InvalidOperationException(Sr.InvalidRowState(RowState, expectedState1, expectedState2));
		}

		#endregion

		#region Row cells

		[NotNull]
		public BcfCellCollection Cells { get; }

		#endregion

		#region Cell values

		/// <summary>
		/// Gets or sets the column value in this <see cref="BcfRow"/>.
		/// </summary>
		[CanBeNull]
		public object this[[NotNull] BcfColumn column]
		{
			get => GetValueObject(column);
			set => SetValueObject(column, value);
		}

		/// <summary>
		/// Gets the object value of the specified column in this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="column">The <see cref="BcfColumn"/> whose value to get.</param>
		/// <returns>The column value in the specified <see cref="BcfColumn"/>.</returns>
		[CanBeNull]
		public object GetValueObject([NotNull] BcfColumn column)
		{
			Table.ValidateColumnArgument(column);
			return Cells.GetUnchecked(column).GetValueObject();
		}

		[NotNull]
		public BcfCell<T> GetCell<T>([NotNull] BcfColumn<T> column)
		{
			Table.ValidateColumnArgument(column);
			return Cells.GetUnchecked(column);
		}

		[NotNull]
		public BcfCell GetCell([NotNull] BcfColumn column)
		{
			Table.ValidateColumnArgument(column);
			return Cells.GetUnchecked(column);
		}

		[NotNull]
		public BcfCell GetCell([NotNull] string columnName)
		{
			var column = Table.ValidateColumnNameArgument(columnName);
			return Cells.GetUnchecked(column);
		}

		[CanBeNull]
		public T GetValue<T>([NotNull] BcfColumn<T> column)
		{
			Table.ValidateColumnArgument(column);
			return BcfColumnExtensions.GetValueUnchecked(column, this);
		}

		public T? GetNullable<T>([NotNull] BcfColumn column) where T : struct
		{
			Table.ValidateColumnArgument(column);
			var cell = Cells.GetUnchecked(column);
			// Works for both T and T? columns; any other column type makes the cast throw
			// InvalidCastException.
			return column.ValueType == typeof(T?) ? ((BcfCell<T?>)cell).Value : ((BcfCell<T>)cell).Value;
		}

		public T? GetNullable<T>([NotNull] string columnName) where T : struct
		{
			var column = Table.ValidateColumnNameArgument(columnName);
			return GetNullable<T>(column);
		}

		public void SetNullable<T>([NotNull] BcfColumn column, T? value) where T : struct
		{
			Table.ValidateColumnArgument(column);
			var cell = Cells.GetUnchecked(column);
			if (column.ValueType == typeof(T?))
				((BcfCell<T?>)cell).Value = value;
			else if (value.HasValue)
				((BcfCell<T>)cell).Value = value.Value;
			else
				cell.SetDefaultValue();
		}

		public void SetNullable<T>([NotNull] string columnName, T? value) where T : struct
		{
			var column = Table.ValidateColumnNameArgument(columnName);
			SetNullable(column, value);
		}

		/// <summary>
		/// Sets the column value in this <see cref="BcfRow"/>.
		/// </summary>
		/// <typeparam name="T">The type of the column value.</typeparam>
		/// <param name="column">The <see cref="BcfColumn"/> whose value to set.</param>
		/// <param name="value">The column value.</param>
		[NotNull]
		public BcfRow SetValue<T>([NotNull] BcfColumn<T> column, T value)
		{
			Table.ValidateColumnArgument(column);
			// Goes through the transactional setter, which also checks the row state, rather than
			// writing to the cell directly.
			CellValueToken.FromRawValue(new CellToken<T>(column, this), value, true, true).SetValueTransactionalWithStateCheck();
			return this;
		}

		/// <summary>
		/// Sets the object value of the specified column in this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="column">The <see cref="BcfColumn"/> whose value to set.</param>
		/// <param name="value">The column value.</param>
		/// <returns>This instance of the <see cref="BcfRow"/>.</returns>
		[NotNull]
		public BcfRow SetValueObject([NotNull] BcfColumn column, object value)
		{
			Table.ValidateColumnArgument(column);
			Cells.GetUnchecked(column).SetValueObject(value);
			return this;
		}

		/// <summary>
		/// Gets or sets the column value of this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="columnName">The name of the column whose value to get.</param>
		[CanBeNull]
		public object this[[NotNull] string columnName]
		{
			get => GetValueObject(columnName);
			set => SetValueObject(columnName, value);
		}

		/// <summary>
		/// Gets the column value of the specified column in this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="columnName">The name of the column whose value to get.</param>
		/// <returns>The column value in the specified <see cref="BcfColumn"/>.</returns>
		[CanBeNull]
		public object GetValueObject([NotNull] string columnName)
		{
			var column = Table.ValidateColumnNameArgument(columnName);
			return Cells.GetUnchecked(column).GetValueObject();
		}

		/// <summary>
		/// Sets the column value of the specified column in this <see cref="BcfRow"/> from string.
		/// </summary>
		/// <param name="columnName">The name of the column of the cell in this <see cref="BcfRow"/> to set the value.</param>
		/// <param name="value">The given value will be converted to the valid data type of the specified cell in this <see cref="BcfRow"/> and then saved in cell.</param>
		/// <returns>This instance of the <see cref="BcfRow"/>.</returns>
		/// <exception cref="FormatException">The value cannot be parsed.</exception>
		[NotNull]
		public BcfRow SetValueObject([NotNull] string columnName, [CanBeNull] object value)
		{
			var column = Table.ValidateColumnNameArgument(columnName);
			// Takes the cell by index after the name has been resolved to a column.
			this.Cells[column.Index].SetValueObject(value);
			return this;
		}

		/// <summary>
		/// Gets or sets the column value of this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="columnIndex">The index of the column whose value to get.</param>
		[CanBeNull]
		public object this[int columnIndex]
		{
			[DebuggerStepThrough]
			get => GetValueObject(columnIndex);
			set => SetValueObject(columnIndex, value);
		}

		/// <summary>
		/// Gets the column value of the specified column in this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="columnIndex">The index of the column whose value to get.</param>
		/// <returns>The column value in the specified <see cref="BcfColumn"/>.</returns>
		[CanBeNull]
		public object GetValueObject(int columnIndex)
		{
			return Cells[columnIndex].GetValueObject();
		}

		/// <summary>
		/// Sets the column value of the specified column in this <see cref="BcfRow"/> from string.
		/// </summary>
		/// <param name="columnIndex">The index of the column of the cell in this <see cref="BcfRow"/> to set the value.</param>
		/// <param name="value">The given value will be converted to the valid data type of the specified cell in this <see cref="BcfRow"/> and then saved in cell.</param>
		/// <returns>This instance of the <see cref="BcfRow"/>.</returns>
		/// <exception cref="FormatException">The value cannot be parsed.</exception>
		[NotNull]
		public BcfRow SetValueObject(int columnIndex, [CanBeNull] object value)
		{
			Cells[columnIndex].SetValueObject(value);
			return this;
		}

		#endregion

		#region Relations

		#region Child

		/// <summary>
		/// Gets a sequence of the child relation cells of this row.
		/// </summary>
		[NotNull]
		public BcfChildRelationCellCollection ChildRowsCells { get; }

		/// <summary>
		/// Gets all child rows in the specified child relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="childRelation">The <see cref="BcfRelation"/> that relates the <see cref="BcfRow"/> to the child rows.</param>
		/// <returns>The child rows of the <see cref="BcfRow"/> as a <see cref="BcfChildRelationCell"/>.</returns>
		[NotNull]
		public BcfChildRelationCell GetChildRows([NotNull] BcfRelation childRelation)
		{
			Table.ValidateChildRelationArgument(childRelation);
			return ChildRowsCells.GetUnchecked(childRelation);
		}

		/// <summary>
		/// Gets all child rows in the specified child relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="childRelationName">
		/// The name of the <see cref="BcfRelation"/> that defines the constraints for relating the
		/// child rows to this <see cref="BcfRow"/>.
		/// </param>
		/// <returns>The child rows of the <see cref="BcfRow"/> as a <see cref="BcfChildRelationCell"/>.</returns>
		[NotNull]
		public BcfChildRelationCell GetChildRows([NotNull] string childRelationName)
		{
			return ChildRowsCells.GetUnchecked(Table.ValidateChildRelationNameArgument(childRelationName));
		}

		/// <summary>
		/// Adds the given child <see cref="BcfRow"/> to the parent lookup collection of this cell.
		/// </summary>
		/// <param name="childRelation">The <see cref="BcfRelation"/> instance that define the child relation to this row.</param>
		/// <param name="row">The row to add.</param>
		public void AddChildRow([NotNull] BcfRelation childRelation, [NotNull] BcfRow row)
		{
			Table.ValidateChildRelationArgument(childRelation);
			childRelation.ValidateChildRowArgument(row);
			ChildRowsCells.GetUnchecked(childRelation).AddChildRowTransactionalWithStateCheck(row, childRelation);
		}

		/// <summary>
		/// Adds the given child <see cref="BcfRow"/> to the parent lookup collection of this cell.
		/// </summary>
		/// <param name="childRelationName">
		/// The name of the child relation to this row. This can be any of the relations in <see cref="BcfTable.ToChildRelations"/>.
		/// </param>
		/// <param name="row">The row to add.</param>
		public void AddChildRow([NotNull] string childRelationName, [NotNull] BcfRow row)
		{
			var childRelation = Table.ValidateChildRelationNameArgument(childRelationName);
			childRelation.ValidateChildRowArgument(row);
			ChildRowsCells.GetUnchecked(childRelation).AddChildRowTransactionalWithStateCheck(row, childRelation);
		}

		#endregion

		#region Parent

		/// <summary>
		/// Gets a sequence of the parent relation cells of this row.
		/// </summary>
		[NotNull]
		public BcfParentRelationCellCollection ParentRowCells { get; }

		/// <summary>
		/// Gets the parent row specified parent relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="parentRelation">The <see cref="BcfRelation"/> that relates the <see cref="BcfRow"/> to the parent row.</param>
		/// <returns>The parent row of the <see cref="BcfRow"/>.</returns>
		[CanBeNull]
		public BcfRow GetParentRow([NotNull] BcfRelation parentRelation)
		{
			Table.ValidateParentRelationArgument(parentRelation);
			return ParentRowCells.GetUnchecked(parentRelation).ParentRow;
		}

		/// <summary>
		/// Sets the parent row of the specified parent relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="parentRelation">The <see cref="BcfRelation"/> that relates the <see cref="BcfRow"/> to the parent row.</param>
		/// <param name="row">The row to set.</param>
		[NotNull]
		public BcfRow SetParentRow([NotNull] BcfRelation parentRelation, [CanBeNull] BcfRow row)
		{
			Table.ValidateParentRelationArgument(parentRelation);
			if (row != null)
				parentRelation.ValidateParentRowArgument(row);

			ParentRowCells.GetUnchecked(parentRelation).SetParentRowTransactionalWithStateCheck(row);
			return this;
		}

		internal static void ValidateRowArgument(BcfRowState rowState, BcfRowState requiredState)
		{
			if (rowState != requiredState)
				throw new ArgumentException(Sr.RowArgumentInvalidRowState(rowState, requiredState));
		}

		/// <summary>
		/// Gets the parent row of the specified parent relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="parentRelationName">
		/// The name of the <see cref="BcfRelation"/> that defines the constraints for relating the
		/// parent row to this <see cref="BcfRow"/>.
		/// </param>
		/// <returns>The parent row associated with this <see cref="BcfRow"/>.</returns>
		[CanBeNull]
		public BcfRow GetParentRow([NotNull] string parentRelationName)
		{
			var relation = Table.ValidateParentRelationNameArgument(parentRelationName);
			return ParentRowCells.GetUnchecked(relation).ParentRow;
		}

		/// <summary>
		/// Sets the parent row of the specified parent relation to the <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="parentRelationName">
		/// The name of the <see cref="BcfRelation"/> that defines the constraints for relating the parent row to this <see cref="BcfRow"/>.
		/// </param>
		/// <param name="row">The parent row. Use <c>null</c> for nothing.</param>
		/// <returns>This row instance.</returns>
		[NotNull]
		public BcfRow SetParentRow([NotNull] string parentRelationName, [CanBeNull] BcfRow row)
		{
			var relation = Table.ValidateParentRelationNameArgument(parentRelationName);

			if (row != null)
				relation.ValidateParentRowArgument(row);

			ParentRowCells.GetUnchecked(relation).SetParentRowTransactionalWithStateCheck(row);
			return this;
		}

		#endregion

		#endregion

		#region AddToTable & Delete

		public void AddToTable()
		{
			EnforceState(BcfRowState.Created);
			AddToTableInternal();
		}

		/// <summary>
		/// Checks the value constraints of the row columns.
		/// </summary>
		internal void EnforceValueConstraints()
		{
			// Runs once per row; after a successful check the flag skips later calls. If a
			// constraint throws, the flag stays clear.
			if (!ValueConstraintsChecked)
			{
				var valueConstraintColumns = Table.ValueConstraintColumns;
				if (valueConstraintColumns != null)
				{
					foreach (var index in valueConstraintColumns)
					{
						Cells[index].EnforceValueConstraint();
					}
				}

				ValueConstraintsChecked = true;
			}
		}

		internal void AddToTableInternal()
		{
			// The constraints are checked before any transaction starts or state changes, so a
			// failure here leaves the row as Created.
			EnforceValueConstraints(); // this may throw - no state changed at this point

			var transactionHelper = this.BeginTransactionForRowAddIfRequired();
			try
			{
				// We use currentTransaction in multiple operations in this method. We the value of DataSet.CurrentTransaction property in a local 
				// variable to make sure that the same transaction object is used in all operations even teh result of subsequent calls to 
				// DataSet.CurrentTransaction are different. This may happen when a GotFaulted event handler of a rule assigned to the row or to 
				// the table triggers transaction change by calling Commit or Rollback in the event handler.
				var currentTransaction = Table.DataSet.CurrentTransaction;
				// The transaction is kept in a local because a GotFaulted handler can commit or
				// roll back and change DataSet.CurrentTransaction partway through.
				var keyCheckOK = CreatedToValid3(currentTransaction);
				if (!keyCheckOK)
					currentTransaction.NotifyHasSuspectKeys();

				// With all set to true, every computed column is marked dirty, including those
				// that are kept in undo.
				InvalidateContent(true, currentTransaction);

				// Parent links are set before children are attached to this row, so both sides of
				// every relation are current before the sequence items are accepted.
				UpdateChildRelationsOnRowAdded3(currentTransaction);
				UpdateParentRelationsOnRowAdded3(currentTransaction);

				// Sequence values are accepted only after the add has succeeded; the commit comes
				// last.
				Table.AcceptSequenceItems(this);
				transactionHelper.Commit();
			}
			catch (BcfUpdateException)
			{
				transactionHelper.Rollback();
				throw;
			}
			catch
			{
				transactionHelper.FailedNoRollback();
				throw;
			}
		}

		private void InvalidateContent(bool all, BcfTransaction transaction)
		{
			if (!transaction.ObservationDisabled2)
			{
				// When the transaction will recalculate every value anyway, no single cell needs
				// to be marked.
				if (!transaction.RecalculateAllValues)
				{
					var columnIndexesForUpdate = Table.ComputedColumns;
					if (columnIndexesForUpdate != null)
					{
						foreach (var index in columnIndexesForUpdate)
						{
							// assigned values does not have to be recalculated but computed values do
							var column = Table.Columns[index];
							// On a partial invalidation, columns kept in undo keep their restored
							// values and only the others are recomputed.
							if (all || !column.IncludeInUndo)
								Cells.GetUnchecked(column).SetIsDirty(transaction);
						}
					}
				}

				// Each rule of the table is queued for this row unless the transaction already
				// re-evaluates every rule.
				if (!transaction.RecalculateAllRules)
				{
					foreach (var rule in Table.Rules)
					{
						transaction.AddDirtyFaultId(new NotificationSink(rule, this));
					}
				}
			}
		}

		/// <summary>
		/// Despite the name, this walks the relations in which this row is the child and finds its
		/// parent by key values.
		/// </summary>
		private void UpdateChildRelationsOnRowAdded3(BcfTransaction transaction)
		{
			if (Table.ToParentRelations.Count != 0)
			{
				foreach (var childRelation in Table.ToParentRelations)
				{
					if (childRelation.ChildKeyColumns.Count != 0)
					{
						var parentRow = RelationKeySetter.SelectParentRow(childRelation, this, null);
						ParentRowCells[childRelation].SetParentRowUnchecked3(parentRow, true, childRelation, transaction);
					}

					// A parent end that must not be null is queued for a later check, as no parent
					// may exist yet.
					if (childRelation.HasParentEndNotNullConstraint)
					{
						transaction.AddSuspectParentCell(ParentRowCells.GetUnchecked(childRelation));
					}
				}
			}
		}

		/// <summary>
		/// Walks the relations in which this row is the parent and attaches existing child rows
		/// whose key values match it.
		/// </summary>
		private void UpdateParentRelationsOnRowAdded3(BcfTransaction transaction)
		{
			if (Table.ToChildRelations.Count != 0)
			{
				foreach (var parentRelation in Table.ToChildRelations)
				{
					if (parentRelation.ChildKeyColumns.Count != 0)
					{
						var childRows = RelationKeySetter.SelectChildRows(parentRelation, this);
						foreach (var childRow in childRows)
							childRow.ParentRowCells[parentRelation].SetParentRowUnchecked3(this, true, parentRelation, transaction);
					}

					// A minimum child count is only checked later, since the new row usually has
					// no children yet.
					if (parentRelation.ChildEndMinConstraint != 0)
					{
						transaction.AddSuspectChildCell(ChildRowsCells.GetUnchecked(parentRelation));
					}
				}
			}
		}

		/// <summary>
		/// Deletes this <see cref="BcfRow"/> from the table.
		/// </summary>
		public virtual void Delete()
		{
			// Deleting a row that is already deleted does nothing; any state other than Valid
			// throws.
			if (RowState == BcfRowState.Deleted)
			{
				return;
			}

			EnforceState(BcfRowState.Valid);

			// Collects this row and all rows reached through cascading deletes; compared by
			// reference so rows with equal values stay distinct.
			var rowsForDeleteCascade = new HashSet<BcfRow>(ReferenceComparer<BcfRow>.Default);
			var transactionHelper = this.BeginTransactionForRowDeleteIfRequired();
			try
			{
				RowHelper.GetChildRowsForDeleteCascade(new[] { this }, rowsForDeleteCascade);

				var currentTransaction = Table.DataSet.CurrentTransaction;
				var keyCheckOK = DeleteCore3(rowsForDeleteCascade, currentTransaction);
				if (!keyCheckOK)
					currentTransaction.NotifyHasSuspectKeys();

				transactionHelper.Commit();
			}
			catch (BcfUpdateException)
			{
				// Rows that reached Deleting are brought back to Valid and reindexed before the
				// transaction is rolled back or abandoned.
				RestoreDeletingRowState(rowsForDeleteCascade);
				transactionHelper.Rollback();
				throw;
			}
			catch (Exception)
			{
				RestoreDeletingRowState(rowsForDeleteCascade);
				transactionHelper.FailedNoRollback();
				throw;
			}
		}

		/// <summary>
		/// Groups the deleting rows by the parent child cell that holds them. One row is removed by
		/// key; when every row of the cell is deleted, it is emptied by index from the end;
		/// otherwise only the listed indexes are removed.
		/// </summary>
		private static bool PrepareParentRowsForDelete3(HashSet<BcfRow> deletingRows, BcfTransaction transaction)
		{
			var unsetIndices = deletingRows.SelectMany(r => r.Table.ToParentRelations.Select(rel =>
			{
				var pc = r.ParentRowCells.GetUnchecked(rel);
				return new {DeletingRow = r, ChildCell = pc.ParentRow?.ChildRowsCells.GetUnchecked(rel)};
			})).Where(c => c.ChildCell != null).ToLookup(c => c.ChildCell, ReferenceComparer<BcfChildRelationCell>.Default);

			var result = true;
			foreach (var childCellGrp in unsetIndices)
			{
				var uniqueRows = Util.ToHashSet(childCellGrp.Select(c => c.DeletingRow));
				if (uniqueRows.Count == 1)
				{
					result &= childCellGrp.Key.RemoveChildRowUnchecked3(childCellGrp.First().DeletingRow, true, childCellGrp.Key.ChildRelation, transaction);
				}
				else if (uniqueRows.Count == childCellGrp.Key.Count)
				{
					// Removing from the last index down keeps the lower indexes valid, e.g. with 3
					// rows, indexes 2, 1, 0 are removed in turn.
					for (var i = uniqueRows.Count - 1; i >= 0; i--)
					{
						// Since all rows are removed so we can remove the child rows from the bucket by index regardless of the row order.
						childCellGrp.Key.RemoveChildRowWithoutKeyUpdate(i, transaction);
					}
				}
				else
				{
					// Takes the indexes as ToIndex returns them and removes them in that order;
					// the method also returns true when the cell reports no key problem on
					// removal.
					var indexes = childCellGrp.Key.ToIndex(uniqueRows);
					foreach (var index in indexes)
					{
						childCellGrp.Key.RemoveChildRowWithoutKeyUpdate(index, transaction);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Deletes rows from the table. All tables in the data set are searched for and the cascade, set null and other 
		/// computed values that reference the underlying source rows are updated accordingly.
		/// </summary>
		/// <param name="rows">The rows to delete.</param>
		/// <remarks>
		/// Rows in a BC.Framework dataset cannot be deleted until all checks for dependencies in foreign key relations have been made. 
		/// As a result, it is more efficient to delete in batches as a single operation, rather than calling the Delete methods of 
		/// the individual rows.
		/// </remarks>
		public static void DeleteRows([NotNull] IEnumerable<BcfRow> rows)
		{
			if (rows == null) throw new ArgumentNullException(nameof(rows));
			// Rows already deleted are skipped and repeats are removed; all remaining rows must
			// belong to one data set, as a transaction spans a single one.
			var validRows = rows.Where(r => r.RowState != BcfRowState.Deleted).Distinct().ToLookup(r => r.Table.DataSet, ReferenceComparer<BcfDataSet>.Default);
			if (validRows.Count == 0) return;
			if (validRows.Count != 1) throw new ArgumentException("can not delete rows of different datasets in one transaction");
			var dsRows = validRows.First();
			foreach (var row in dsRows)
			{
				// Every row is checked before any transaction starts, so a wrong state aborts with
				// nothing changed.
				row.EnforceState(BcfRowState.Valid);
			}

			var rowsForDeleteCascade = new HashSet<BcfRow>(ReferenceComparer<BcfRow>.Default);
			var transactionHelper = dsRows.First().BeginTransactionForRowDeleteIfRequired();
			try
			{
				RowHelper.GetChildRowsForDeleteCascade(dsRows, rowsForDeleteCascade);

				var currentTransaction = dsRows.Key.CurrentTransaction;
				var keyCheckOK = DeleteCore3(rowsForDeleteCascade, currentTransaction);
				if (!keyCheckOK)
					currentTransaction.NotifyHasSuspectKeys();

				transactionHelper.Commit();
			}
			catch (BcfUpdateException)
			{
				RestoreDeletingRowState(rowsForDeleteCascade);
				transactionHelper.Rollback();
				throw;
			}
			catch (Exception)
			{
				RestoreDeletingRowState(rowsForDeleteCascade);
				transactionHelper.FailedNoRollback();
				throw;
			}
		}

		private static bool DeleteCore3(HashSet<BcfRow> deleteAndDeleteCascadeRows, BcfTransaction transaction)
		{
			// Order matters: the child cells are updated first, then set-default and set-null keys
			// are written, then the rows are unlinked from their parents, and only then removed
			// physically.
			var foreignKeyCells = RowHelper.GetChildRowsCells(deleteAndDeleteCascadeRows);

			var setForCells = GetChildRowsCellSetForDelete(foreignKeyCells);

			var result = true;

			RowHelper.UpdateChildRowsCells3(foreignKeyCells, transaction);
			if (setForCells.Length != 0)
				result &= RelationKeySetter.UpdateKeyCells3(setForCells, transaction);

			result &= PrepareParentRowsForDelete3(deleteAndDeleteCascadeRows, transaction);

			foreach (var token in OptimizeDeleteOrder(deleteAndDeleteCascadeRows))
			{
				token.Row.DeleteUnchecked(token.Index, transaction);
			}

			return result;
		}

		private static CellUpdateDependencySet[] GetChildRowsCellSetForDelete(ChildRowsCellSet foreignKeyCells)
		{
			// For set default, each key column takes its next sequence value or its default; for
			// set null, each takes null. The sets are built as deleting, so the child keys follow
			// the relation's delete rule rather than its update rule.
			return foreignKeyCells.SetDefault.SelectMany(childRowsCell =>
				childRowsCell.ChildRelation.ParentKeyColumns.Select(col => new CellUpdateDependencySet(childRowsCell.OwningRow.Cells.GetUnchecked(col), BcfRelationRule.SetDefault, col.GetNextFromSequenceOrDefaultValueObject(), true)))
					.Concat(foreignKeyCells.SetNull.SelectMany(childRowsCell => childRowsCell.ChildRelation.ParentKeyColumns.Select(col => new CellUpdateDependencySet(childRowsCell.OwningRow.Cells.GetUnchecked(col), BcfRelationRule.SetNull, null, true)))).ToArray();
		}

		private static IEnumerable<RowToken> OptimizeDeleteOrder(HashSet<BcfRow> rowsInDataSet)
		{
			// Within each table, rows are removed from the highest index down, so the indexes of
			// rows still waiting stay valid.
			return rowsInDataSet.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default).SelectMany(g => g.Key.Rows.OrderedByIndexDesc(g));
		}

		/// <summary>
		/// Only rows still in Deleting are restored; rows that already reached Deleted stay as they
		/// are.
		/// </summary>
		private static void RestoreDeletingRowState(HashSet<BcfRow> rowsForDeleteCascade)
		{
			foreach (var row in rowsForDeleteCascade)
			{
				if (row.RowState == BcfRowState.Deleting)
				{
					row.DeletingToValid();
				}
			}
		}

		/// <summary>
		/// Physically deletes this row.
		/// </summary>
		/// <param name="rowIndex">The index of this row in its table.</param>
		/// <param name="transaction">The current transaction.</param>
		private void DeleteUnchecked(int rowIndex, BcfTransaction transaction)
		{
			// Faults are removed while the row is still in its table, before the state becomes
			// Deleted.
			if (Table.Rules.Count != 0)
				Table.DataSet.RemoveFaults(this, transaction);

			DeletingToDeleted(rowIndex, transaction);
		}

		#endregion

		#region Discard

		/// <summary>
		/// Called when the row is removed from its table and must not be used any more.
		/// </summary>
		/// <param name="clear">Clears the fault tags of this row.</param>
		internal void Discard(bool clear = false)
		{
			// Fault tags are cleared only when asked; otherwise they stay readable after the
			// discard.
			if (clear)
			{
				_faultTags = null;
			}

			// The derived class hook runs while the row is still alive and its relation cells
			// still hold data.
			OnDiscard();
			IsAlive = false;
			DiscardCleanupValues();
			ChildRowsCells.Discard();
			ParentRowCells.Discard();
		}

		private void DiscardCleanupValues()
		{
			var cleanupColumns = Table.CleanupColumns;
			if (Table.HasCleanupColumns)
			{
				foreach (var columnIndex in cleanupColumns)
				{
					var cell = Cells[columnIndex];
					// Only non-null values are handed to their column for cleanup.
					if (!cell.IsValueNull())
						cell.Column.DiscardValue(this);
				}
			}
		}

		/// <summary>
		/// Allows derived classes to cleanup before the row is removed from its table. This method is only called when Discard
		/// is called explicitly.
		/// </summary>
		protected virtual void OnDiscard()
		{
		}

		#endregion

		#region Plan

		/// <summary>
		/// Assumes the per-row array already exists; it is created by GetPlanBucketIndex and
		/// cleared by ResetPlan.
		/// </summary>
		internal void SetPlanBucketIndex(short columnIndex, int value)
		{
			_cellPlanBucketIndex[columnIndex] = value;
		}

		internal void ResetPlan()
		{
			_cellPlanBucketIndex = null;
		}

		internal int GetPlanBucketIndex(short columnIndex)
		{
			// Tables without non-static plan columns share the table template; otherwise each row
			// copies it on first use and then keeps its own values.
			if (Table.HasNonStaticPlanIndexColumns)
			{
				if (_cellPlanBucketIndex == null)
				{
					_cellPlanBucketIndex = new int[Table.PlanBucketIndexTemplate.Length];
					Array.Copy(Table.PlanBucketIndexTemplate, 0, _cellPlanBucketIndex, 0, _cellPlanBucketIndex.Length);
				}

				return _cellPlanBucketIndex[columnIndex];
			}

			return Table.PlanBucketIndexTemplate[columnIndex];
		}

		#endregion

		#region Load and copy

		/// <summary>
		/// Gets an object array that contains the items of this <see cref="BcfRow"/>.
		/// </summary>
		/// <returns>Items of this <see cref="BcfRow"/>.</returns>
		public object[] ToItemArray()
		{
			return Table.Columns.Defined.Select(GetValueObject).ToArray();
		}

		/// <summary>
		/// Gets a dictionary of <see cref="BcfColumn"/> of this <see cref="BcfRow"/>.
		/// </summary>
		/// <param name="columnPredicate">A function that returns <c>true</c> if the column should be included in the collection.</param>
		/// <returns>Dictionary of the items stored in this <see cref="BcfRow"/>.</returns>
		[NotNull]
		public Dictionary<string, object> ToItemDictionary(Func<BcfColumn, bool> columnPredicate = null)
		{
			var columns = columnPredicate == null ? Table.Columns.Defined : Table.Columns.Defined.Where(columnPredicate);
			return columns.ToDictionary(c => c.Name, GetValueObject);
		}

		internal void LoadDataInternal(BcfRow sourceRow, Func<BcfColumn, bool> predicate2, bool pragmaticNull)
		{
			var sourceColumns = predicate2 == null ? Table.Columns.Defined : Table.Columns.Defined.Where(predicate2);
			LoadDataInternal(sourceRow, sourceColumns, pragmaticNull);
		}

		internal void LoadDataInternal(BcfRow sourceRow, IEnumerable<BcfColumn> columns, bool pragmaticNull)
		{
			// A Created row of the same table takes the fast column copy; other rows of the same
			// table load cell by cell, and rows of another table match columns by name and skip
			// columns the source lacks.
			if (ReferenceEquals(sourceRow.Table, this.Table) && RowState == BcfRowState.Created)
			{
				foreach (var column in columns)
				{
					column.CheapCopy(sourceRow, this);
				}
			}
			else if (ReferenceEquals(sourceRow.Table, this.Table))
			{
				foreach (var column in columns)
				{
					Cells.GetUnchecked(column).LoadFromCellInternal(sourceRow.Cells.GetUnchecked(column), pragmaticNull);
				}
			}
			else
			{
				foreach (var column in columns)
				{
					if (sourceRow.Cells.TryGetCell(column.Name, out BcfCell sourceCell))
					{
						Cells.GetUnchecked(column).LoadFromCellInternal(sourceCell, pragmaticNull);
					}
				}
			}
		}

		/// <summary>
		/// Loads a <see cref="BcfRow"/> with data from another row object.
		/// </summary>
		/// <param name="sourceRow">A source <see cref="BcfRow"/>.</param>
		/// <param name="columnPredicate">A function that returns <c>true</c> if the column of the source row should be loaded.</param>
		/// <param name="pragmaticNull">Ignores null-value constraints on columns and null references to a BCF object.</param>
		public void Load([NotNull] BcfRow sourceRow, Func<BcfColumn, bool> columnPredicate = null, bool pragmaticNull = false)
		{
			if (sourceRow == null) throw new ArgumentNullException(nameof(sourceRow));

			Util.ExecuteLoad(Table.DataSet.BeginTransactionForLoadRowIfRequired(), () => LoadDataInternal(sourceRow, columnPredicate, pragmaticNull));
		}

		#endregion

		#region Diff

		/// <summary>
		/// Compares this row to the specified row and returns the columns of this row that are different in the 
		/// specified row.
		/// </summary>
		/// <param name="otherRow">The row to compare with this row instance.</param>
		/// <param name="columnPredicate">A function that returns <c>true</c> if the column should be compared.</param>
		/// <param name="comparisonMode">The cell comparison mode to use for comparing the values.</param>
		/// <param name="format">Use the string representation of cell values.</param>
		/// <param name="pragmaticNull">Considers null and empty MultipleValue text equivalent for non-nullable columns.</param>
		/// <returns>
		/// A sequence of the cells in this row that are different in the <paramref name="otherRow"/> row.
		/// </returns>
		[NotNull]
		public IEnumerable<BcfCell> DiffCells([NotNull] BcfRow otherRow, Func<BcfColumn, bool> columnPredicate = null, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true, bool pragmaticNull = false)
		{
			if (otherRow == null) throw new ArgumentNullException(nameof(otherRow));
			var columns = columnPredicate == null ? Table.Columns.Defined : Table.Columns.Defined.Where(columnPredicate);
			return DiffCellsInternal(otherRow, columns, comparisonMode, format, pragmaticNull);
		}

		internal IEnumerable<BcfCell> DiffCellsInternal(BcfRow otherRow, IEnumerable<BcfColumn> columns, BcfValueComparisonMode comparisonMode, bool format, bool pragmaticNull)
		{
			// For the same table, values are compared without the format option; across tables,
			// columns are matched by name and those missing in the other row are skipped. Cells
			// are yielded lazily.
			if (ReferenceEquals(otherRow.Table, this.Table))
			{
				foreach (var column in columns)
				{
					var sourceCell = Cells.GetUnchecked(column);
					if (!sourceCell.IsValueEquivalentInternal(otherRow.Cells.GetUnchecked(column), comparisonMode, false, pragmaticNull))
						yield return sourceCell;
				}
			}
			else
			{
				foreach (var column in columns)
				{
					if (otherRow.Cells.TryGetCell(column.Name, out BcfCell otherCell))
					{
						var sourceCell = Cells.GetUnchecked(column);
						if (!sourceCell.IsValueEquivalentInternal(otherCell, comparisonMode, format, pragmaticNull))
							yield return sourceCell;
					}
				}
			}
		}

		internal object[] GetUndoItemArray()
		{
			return Table.Columns.Defined.Select(c =>
			{
				// Columns not kept in undo give null at their position so the array stays aligned
				// with the defined columns.
				if (!c.IncludeInUndo)
					return null;

				return c.HasSurrogateConverter ? Cells.GetUnchecked(c).GetSurrogateFromValue() : Cells.GetUnchecked(c).GetValueObject();
			}).ToArray();
		}

		#endregion

		#region Keys and indexes

		internal KeyValue GetPrimaryKeyValue()
		{
			return new KeyValue(Table.PrimaryKey.KeyIndex.Columns, this);
		}

		/// <summary>
		/// Compares this row to the specified row and returns the parent relations of this row that are different in the 
		/// specified row. The comparison is made by the relation key columns.
		/// </summary>
		/// <param name="otherRow">The row to compare with this row instance.</param>
		/// <param name="rowComparisonMode">The comparison mode to decide if the relatet rows are deemed same.</param>
		/// <param name="relationPredicate">A function that returns <c>true</c> if the relation should be compared.</param>
		/// <returns>
		/// A sequence of the parent relation cells of this row that are different in the <paramref name="otherRow"/> row.
		/// </returns>
		[NotNull]
		public IEnumerable<BcfParentRelationCell> DiffParentRelationCells([NotNull] BcfRow otherRow, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, Func<BcfRelation, bool> relationPredicate = null)
		{
			if (otherRow == null) throw new ArgumentNullException(nameof(otherRow));

			var otherTable = otherRow.Table;
			var selectedToParentRelations = ReferenceEquals(Table, otherTable) ? Table.ToParentRelations : Table.ToParentRelations.Where(r => otherTable.ToParentRelations.Contains(r.Name));
			if (relationPredicate != null)
			{
				selectedToParentRelations = selectedToParentRelations.Where(relationPredicate);
			}

			return DiffParentRelationCellsInternal(otherRow, rowComparisonMode, selectedToParentRelations);
		}

		internal IEnumerable<BcfParentRelationCell> DiffParentRelationCellsInternal(BcfRow otherRow, BcfRowComparisonMode rowComparisonMode, IEnumerable<BcfRelation> toParentRelations)
		{
			foreach (var toParentRelation in toParentRelations)
			{
				var cell = ParentRowCells.GetUnchecked(toParentRelation);

				var parentRow = cell.ParentRow;
				var otherParentRow = otherRow.ParentRowCells[toParentRelation.Name].ParentRow;

				// The same parent, or null on both sides, counts as equal; null on one side only
				// counts as a difference.
				if (ReferenceEquals(parentRow, otherParentRow))
					continue;

				if (parentRow == null || 
					otherParentRow == null || 
					!otherParentRow.IsAdequateRow(parentRow, rowComparisonMode)
					)
					yield return cell;
			}
		}

		/// <summary>
		/// Compares this row to the specified row and returns the child relations of this row that are different in the 
		/// specified row. The comparison is made by the relation key columns.
		/// </summary>
		/// <param name="otherRow">The row to compare with this row instance.</param>
		/// <param name="childRowsComparisonMode">The comparison mode to decide if the child row sets are deemed same.</param>
		/// <param name="rowComparisonMode">The comparison mode to to decide if the related rows are deemed same when 
		/// <paramref name="childRowsComparisonMode"/> is <see cref="BcfChildRowsComparisonMode.SequenceEquals"/> </param>
		/// <param name="relationPredicate">A function that returns <c>true</c> if the relation should be compared.</param>
		/// <returns>
		/// A sequence of the child relation cells of this row that are different in the <paramref name="otherRow"/> row.
		/// </returns>
		public IEnumerable<BcfChildRelationCell> DiffChildRelationCells([NotNull] BcfRow otherRow, BcfChildRowsComparisonMode childRowsComparisonMode = BcfChildRowsComparisonMode.SequenceEquals, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, Func<BcfRelation, bool> relationPredicate = null)
		{
			if (otherRow == null) throw new ArgumentNullException(nameof(otherRow));
			var otherTable = otherRow.Table;
			var selectedToChildRelations = ReferenceEquals(Table, otherTable) ? Table.ToChildRelations : Table.ToChildRelations.Where(r => otherTable.ToChildRelations.Contains(r.Name));

			if (relationPredicate != null)
			{
				selectedToChildRelations = selectedToChildRelations.Where(relationPredicate);
			}

			return DiffChildRelationCellsInternal(otherRow, rowComparisonMode, childRowsComparisonMode, selectedToChildRelations);
		}

		internal IEnumerable<BcfChildRelationCell> DiffChildRelationCellsInternal(BcfRow otherRow, BcfRowComparisonMode rowComparisonMode, BcfChildRowsComparisonMode childRowsComparisonMode, IEnumerable<BcfRelation> toChildRelations)
		{
			foreach (var toChildRelation in toChildRelations)
			{
				var currentCell = ChildRowsCells.GetUnchecked(toChildRelation);
				var otherCell = otherRow.ChildRowsCells[toChildRelation.Name];

				// A difference in count is reported without comparing the rows; empty cells on
				// both sides count as equal.
				if (currentCell.Count != otherCell.Count)
					yield return currentCell;
				else if (currentCell.Count != 0 && !currentCell.ChildRowsEquals(otherCell, childRowsComparisonMode, rowComparisonMode))
					yield return currentCell;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the specified row is adequate to this row in this row's table.
		/// </summary>
		/// <param name="otherRow">Other row to be checked.</param>
		/// <param name="rowComparisonMode">The comparison mode to decide if the rows are deemed same.</param>
		/// <returns>
		/// <c>true</c> if the specified row is adequate row in this row's table; otherwise, <c>false</c>.
		/// </returns>
		public bool IsAdequateRow([NotNull] BcfRow otherRow, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey)
		{
			if (otherRow == null) throw new ArgumentNullException(nameof(otherRow));

			if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey)
			{
				// In primary key mode, the table must have a key and the key columns of both
				// tables must match in schema before values are compared.
				BcfTable.EnforcePrimaryKeyNotNull(Table);
				BcfTable.EnforcePrimaryKeyColumnSchemaIsCompatible(Table, otherRow.Table);
			}

			return IsAdequateRowInternal(otherRow, rowComparisonMode);
		}

		/// <summary>
		/// Gets a value indicating whether this row is adequate to the specified row in the specified row's table.
		/// </summary>
		/// <param name="otherRow">Other row to be checked.</param>
		/// <param name="rowComparisonMode">The comparison mode to decide if the rows are deemed same.</param>
		/// <returns>
		/// <c>true</c> if this row is adequate row in the specified row's table; otherwise, <c>false</c>.
		/// </returns>
		public bool IsAdequateRowOf([NotNull] BcfRow otherRow, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey)
		{
			if (otherRow == null) throw new ArgumentNullException(nameof(otherRow));

			if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey)
			{
				BcfTable.EnforcePrimaryKeyNotNull(otherRow.Table);
				BcfTable.EnforcePrimaryKeyColumnSchemaIsCompatible(otherRow.Table, Table);
			}

			return otherRow.IsAdequateRowInternal(this, rowComparisonMode);
		}

		internal bool IsAdequateRowInternal([NotNull] BcfRow otherRow, BcfRowComparisonMode rowComparisonMode)
		{
			switch (rowComparisonMode)
			{
				case BcfRowComparisonMode.PrimaryKey:
					var otherPrimaryKey = this.Table.GetAdequatePrimaryKeyFromOtherRow(otherRow);
					return GetPrimaryKeyValue().Equals(otherPrimaryKey);

				case BcfRowComparisonMode.RowIndex:
					// Compares by position: this row must be at the same index in its table as the
					// other row is in its own. An index past the end of this table gives false.
					var index = otherRow.Table.IndexOf(otherRow);
					if (index >= Table.Rows.Count)
						return false;

					return ReferenceEquals(this, Table[index]);

				case BcfRowComparisonMode.RowId:
					// Looks up the other row's id in this table, which only matches if this very
					// instance carries that id.
					return ReferenceEquals(this, Table.TryGetRowFromId(otherRow.RowIdInternal));

				case BcfRowComparisonMode.Reference:
					return ReferenceEquals(this, otherRow);

				default:
					throw new ArgumentOutOfRangeException(nameof(rowComparisonMode), rowComparisonMode, null);
			}
		}

		#endregion

		#region visitor

		internal void Accept(BcfDataSetVisitorBase visitor)
		{
			visitor.VisitRow(this);
		}

		internal TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
		{
			return visitor.VisitRow(this, arg);
		}

		#endregion
	}
}
