using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	/// <summary>
	/// A data set: the tables and relations built from a <see cref="BcfDataSetSetup"/>, with its
	/// transactions, calculations, faults and undo history.
	/// </summary>
	[DebuggerDisplay("Name = {Name}; Tables = {Tables.Count}")]
	public class BcfDataSet : IDisposable
	{
		[NotNull]
		private readonly TransactionStack _transactionStack = new TransactionStack();

		[NotNull]
		private readonly IReadOnlyDictionary<Type, object> _serializationSurrogateConverters;

		private int _lockCount;

		private Guid _acceptedDataStateId;

		#region Construction and lifetime

		/// <summary>
		/// Builds the data set from the setup. Tables are created by the table factory, so generated
		/// data sets get their typed tables.
		/// </summary>
		/// <param name="setup">The description of the tables, relations, functions and rules.</param>
		/// <param name="tableFactory">The factory of the typed tables, or null for untyped tables only.</param>
		public BcfDataSet([NotNull] BcfDataSetSetup setup, [CanBeNull] BcfTableFactory tableFactory)
		{
			if (setup == null)
				throw new ArgumentNullException(nameof(setup));
			tableFactory = tableFactory ?? new BcfTableFactory();

			// Validates the setup and returns the optimizer columns to add to its tables.
			var addOn = SetupOptimizer.Optimize(setup);

			Name = setup.Name;
			_serializationSurrogateConverters = new Dictionary<Type, object>(setup.SerializationSurrogateConverters);
			ParallelOptions = new BcfParallelOptions(setup.AsyncValueCalculationEnabled, setup.AsyncRuleCalculationEnabled);
			TransactionFactory = setup.GetTransactionFactory(this);
			UndoSerializationService = setup.GetUndoSerializationService(this);
			Faults = new BcfFaultCollection();
			UndoRepository = new BcfUndoRepository(this);

			var tableSetups = setup.Tables ?? new List<BcfTableSetup>();
			var tables = new BcfTable[tableSetups.Count];
			for (short i = 0; i < tables.Length; i++)
			{
				var tableSetup = tableSetups[i];
				var tableAddOn = addOn.Tables?.FirstOrDefault(t => t.Name == tableSetup.Name);
				tables[i] = tableFactory.CreateTable(new BcfTableBuilder(this, tableSetup, i, tableAddOn));
			}
			Tables = new BcfTableCollection(tables);
			Relations = DataSetRelationInitializer.InitRelations(this, setup);

			var linkRegister = new LinkRegister();
			DataSetCalculatorInitializer.InitCalculators(this, setup, addOn, linkRegister);
			// The observers are wired once all links are registered.
			foreach (var table in Tables)
				foreach (var column in table.Columns)
					column.MergeColumnSteps(linkRegister);
			foreach (var relation in Relations)
				relation.MergeRelationSteps(linkRegister);

			UndoRedoMode = UndoRedoMode.Collecting;
		}

		/// <summary>
		/// Builds a temporary copy of the schema of the original data set, without functions and
		/// rules and without rows. Key columns are always copied, other columns where the predicate
		/// holds.
		/// </summary>
		private BcfDataSet([NotNull] BcfDataSet original, [CanBeNull] Func<BcfColumn, bool> columnPredicate)
		{
			Name = original.Name;
			_serializationSurrogateConverters = original._serializationSurrogateConverters;
			ParallelOptions = new BcfParallelOptions(false, false);
			TransactionFactory = new DefaultTransactionFactory(this);
			Faults = new BcfFaultCollection();
			UndoRepository = new BcfUndoRepository(this);
			Tables = new BcfTableCollection(original.Tables.Select(t => t.CreateTempTable(this, columnPredicate)).ToArray());
			foreach (var table in Tables)
				table.InitPlanTemplate();
			Relations = DataSetRelationInitializer.CopyRelations(this, original);
			UndoRedoMode = UndoRedoMode.None;
		}

		/// <summary>
		/// Creates an empty copy of the schema of this data set that takes rows of this one through
		/// <see cref="Load"/>; it has no functions, rules or undo history.
		/// </summary>
		/// <param name="columnPredicate">Selects the columns to copy besides the key columns; null copies all.</param>
		[NotNull]
		public BcfDataSet CreateTempDataSet([CanBeNull] Func<BcfColumn, bool> columnPredicate = null)
		{
			EnforceNotDisposed();
			return new BcfDataSet(this, columnPredicate);
		}

		/// <summary>
		/// Gets the name of the data set.
		/// </summary>
		[CanBeNull]
		public string Name { get; }

		/// <summary>
		/// Gets whether the data set is disposed.
		/// </summary>
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// Raised when the data set is disposed.
		/// </summary>
		public event EventHandler Disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (IsDisposed)
				return;
			if (disposing)
			{
				_transactionStack.Discard();
				// A file history stays as it is, so that unsaved work can be restored from it.
				if (!UndoRepository.SerializesContent)
					UndoRepository.Clear(false);
			}
			IsDisposed = true;
			Disposed?.Invoke(this, EventArgs.Empty);
		}

		private void EnforceNotDisposed()
		{
			if (IsDisposed)
				throw new ObjectDisposedException(Name ?? nameof(BcfDataSet));
		}

		#endregion

		#region Schema

		/// <summary>
		/// Gets the tables, in the order of the setup.
		/// </summary>
		[NotNull]
		public BcfTableCollection Tables { get; }

		/// <summary>
		/// Gets the relations, in the order of the setup.
		/// </summary>
		[NotNull]
		public BcfRelationCollection Relations { get; }

		/// <summary>
		/// Gets the options of the parallel and asynchronous calculation.
		/// </summary>
		[NotNull]
		public BcfParallelOptions ParallelOptions { get; }

		/// <summary>
		/// Returns the converter of values of type T to their serializable surrogates, or null if the
		/// setup registers none.
		/// </summary>
		[CanBeNull]
		public BcfSurrogateConverter<T> GetSerializationSurrogateConverter<T>()
		{
			return _serializationSurrogateConverters.TryGetValue(typeof(T), out var converter) ? (BcfSurrogateConverter<T>)converter : null;
		}

		#endregion

		#region Transactions

		/// <summary>
		/// Gets the factory of the transactions, their builders and infos.
		/// </summary>
		[NotNull]
		public IBcfTransactionFactory TransactionFactory { get; }

		/// <summary>
		/// Gets the innermost running transaction, or null.
		/// </summary>
		[CanBeNull]
		public BcfTransaction CurrentTransaction => _transactionStack.Count == 0 ? null : _transactionStack.Peek();

		/// <summary>
		/// Begins a transaction, or a sub transaction of the current one.
		/// </summary>
		[NotNull]
		public BcfTransaction BeginTransaction()
		{
			return BeginTransaction((BcfTransactionBuilder)null);
		}

		/// <summary>
		/// Begins a transaction with the given name, or a sub transaction of the current one.
		/// </summary>
		/// <param name="name">The name of the transaction, shown in the undo history.</param>
		/// <param name="enforceConstraints">Whether constraints are checked on each change; null takes the factory's default.</param>
		[NotNull]
		public BcfTransaction BeginTransaction([CanBeNull] string name, bool? enforceConstraints)
		{
			return BeginTransaction(TransactionFactory.CreateTransactionBuilder(name, enforceConstraints));
		}

		/// <summary>
		/// Begins a transaction from the builder, or a sub transaction of the current one.
		/// </summary>
		/// <param name="builder">The builder; null takes the factory's default builder.</param>
		[NotNull]
		public BcfTransaction BeginTransaction([CanBeNull] BcfTransactionBuilder builder)
		{
			EnforceNotDisposed();
			builder = builder ?? TransactionFactory.CreateTransactionBuilder();
			var current = CurrentTransaction;
			if (current != null)
				return current.BeginSubTransaction(builder);

			builder.IsValidBuilder = true;
			Lock();
			try
			{
				var transaction = TransactionFactory.CreateTransaction(builder);
				PushTransaction(transaction);
				return transaction;
			}
			finally
			{
				Unlock();
			}
		}

		internal void PushTransaction([NotNull] BcfTransaction transaction)
		{
			var current = CurrentTransaction;
			if (current != null)
				current.IsCurrent = false;
			_transactionStack.Push(transaction);
			transaction.IsCurrent = true;
		}

		internal void PopTransaction()
		{
			_transactionStack.Peek().IsCurrent = false;
			_transactionStack.Pop();
			var current = CurrentTransaction;
			if (current != null)
				current.IsCurrent = true;
		}

		internal bool IsTransactionOnStack([NotNull] BcfTransaction transaction) => _transactionStack.Contains(transaction);

		/// <summary>
		/// Gets whether the data set is locked by a running commit, rollback, undo or redo.
		/// </summary>
		public bool Locked => _lockCount > 0;

		internal void Lock()
		{
			Interlocked.Increment(ref _lockCount);
		}

		internal void Unlock()
		{
			Interlocked.Decrement(ref _lockCount);
		}

		internal bool InRollback => UndoRedoMode == UndoRedoMode.Rollback;

		#endregion

		#region Events

		/// <summary>
		/// Raised after a transaction is committed, undone or redone, with the changed rows and cells.
		/// </summary>
		public event EventHandler<BcfDataChangedEventArgs> DataChanged;

		/// <summary>
		/// Gets whether <see cref="DataChanged"/> is being raised.
		/// </summary>
		public bool ReleasingDataChanged { get; private set; }

		internal bool HasDataChangedHandler => DataChanged != null;

		internal void ReleaseExternalEvents([CanBeNull] BcfChangeSet changeSet)
		{
			if (changeSet != null)
				OnDataChanged(new BcfDataChangedEventArgs(changeSet));
		}

		private void OnDataChanged(BcfDataChangedEventArgs e)
		{
			var handler = DataChanged;
			if (handler == null)
				return;
			ReleasingDataChanged = true;
			try
			{
				handler(this, e);
			}
			finally
			{
				ReleasingDataChanged = false;
			}
		}

		#endregion

		#region Calculation

		internal bool Calculating { get; private set; }

		internal bool CalculatingRules { get; private set; }

		[CanBeNull]
		internal ExecutionPlan ExecutionPlan { get; private set; }

		internal bool HasNonStaticPlanIndexColumns { get; set; }

		/// <summary>
		/// Computes the dirty functions, then, if asked, the dirty rules, so that rules see the new
		/// values.
		/// </summary>
		internal void ComputeInternal(bool computeRules, [NotNull] BcfTransaction transaction)
		{
			ComputePlan(false, transaction);
			transaction.CalculatingValuesCompleted();
			if (!computeRules)
				return;
			ComputePlan(true, transaction);
			transaction.CalculatingRulesCompleted();
		}

		private void ComputePlan(bool rules, BcfTransaction transaction)
		{
			var plan = ExecutionPlan.Create(transaction, rules);
			if (plan == null)
				return;
			ExecutionPlan = plan;
			Calculating = !rules;
			CalculatingRules = rules;
			try
			{
				// A cell's bucket lies above those of the cells computed from it, so the buckets are
				// computed from the highest down; cells made dirty meanwhile go to a lower bucket.
				var parallel = rules ? ParallelOptions.AsyncRuleCalculationEnabled : ParallelOptions.AsyncValueCalculationEnabled;
				for (var i = plan.Buckets.Length - 1; i >= 0; i--)
				{
					plan.CurrentIndex = i;
					var bucket = plan.Buckets[i];
					if (bucket == null)
						continue;
					// A copy is computed, since the bucket may grow while it is computed.
					bucket = new LinkedList<NotificationSink>(bucket);
					if (parallel)
						new ParallelProcessor(ParallelOptions, bucket).Complete(transaction);
					else
						CalculationHelper.ComputeBucket(bucket, transaction);
				}
			}
			finally
			{
				plan.Cleanup();
				ExecutionPlan = null;
				Calculating = false;
				CalculatingRules = false;
			}
		}

		/// <summary>
		/// Returns whether an exception thrown by a function or rule is wrapped with the calculated
		/// cell; exceptions of the framework itself pass unchanged.
		/// </summary>
		internal bool AllowHandleCalculationException([NotNull] Exception exception)
		{
			return !(exception is BcfException || exception is BcfCalculationException || exception is OutOfMemoryException || exception is ThreadAbortException);
		}

		#endregion

		#region Faults

		/// <summary>
		/// Gets the faults raised by the rules.
		/// </summary>
		[NotNull]
		public BcfFaultCollection Faults { get; }

		/// <summary>
		/// Fault items serve only rollbacks: they are left out of the undo history, and the rules are
		/// computed again after undo and redo.
		/// </summary>
		internal bool FaultItemsShouldPersist => false;

		/// <summary>
		/// Sets the result of a rule for a row: a fault, or null when the row passes.
		/// </summary>
		internal void UpdateFault(BcfFaultId faultId, [CanBeNull] BcfFault fault, [NotNull] BcfTransaction transaction)
		{
			Faults.TryGetValue(faultId, out var oldFault);
			if (fault == null)
			{
				if (oldFault == null)
					return;
				RemoveFaultInternal(oldFault);
				transaction.NotifyFaultRemoved(oldFault);
			}
			else if (oldFault == null)
			{
				AddFaultInternal(fault);
				transaction.NotifyFaultAdded(fault);
			}
			else if (!fault.Equals(oldFault) || !fault.TaggedCells.SequenceEqual(oldFault.TaggedCells))
			{
				UpdateFaultInternal(fault, oldFault);
				transaction.NotifyFaultUpdated(fault, oldFault);
			}
		}

		/// <summary>
		/// Removes the faults of the rules of the row's table for the row.
		/// </summary>
		internal void RemoveFaults([NotNull] BcfRow row, [NotNull] BcfTransaction transaction)
		{
			foreach (var rule in row.Table.Rules)
			{
				if (Faults.TryGetValue(rule.GetFaultId(row), out var fault))
				{
					RemoveFaultInternal(fault);
					transaction.NotifyFaultRemoved(fault);
				}
			}
		}

		internal void AddFaultInternal([NotNull] BcfFault fault)
		{
			Faults.InsertInfo(fault);
			foreach (var cell in fault.TaggedCells)
				cell.OwningRow.AddFaultTagInternal(cell, fault);
		}

		internal void RemoveFaultInternal([NotNull] BcfFault fault)
		{
			Faults.RemoveInfo(fault);
			foreach (var cell in fault.TaggedCells)
				cell.OwningRow.RemoveFaultTagInternal(cell, fault.FaultId);
		}

		internal void UpdateFaultInternal([NotNull] BcfFault fault, [NotNull] BcfFault oldFault)
		{
			foreach (var cell in oldFault.TaggedCells)
				cell.OwningRow.RemoveFaultTagInternal(cell, oldFault.FaultId);
			Faults.UpdateInfo(fault);
			foreach (var cell in fault.TaggedCells)
				cell.OwningRow.AddFaultTagInternal(cell, fault);
		}

		#endregion

		#region Undo and redo

		/// <summary>
		/// Gets the undo history.
		/// </summary>
		[NotNull]
		public BcfUndoRepository UndoRepository { get; }

		/// <summary>
		/// Gets the service that writes the undo history to files, or null if the setup has none.
		/// </summary>
		[CanBeNull]
		public BcfUndoSerializationService UndoSerializationService { get; }

		/// <summary>
		/// Gets whether undo items are made serializable, i.e. a file undo session runs.
		/// </summary>
		internal bool SerializesUndo => UndoRepository.SerializesContent;

		internal UndoRedoMode UndoRedoMode { get; set; }

		internal bool Undoing { get; set; }

		[CanBeNull]
		internal BcfTransaction UndoContext { get; set; }

		/// <summary>
		/// While a transaction is rolled back, the restored values need no recalculation.
		/// </summary>
		internal bool GetObservationDisabledByUndoRedoMode() => UndoRedoMode == UndoRedoMode.Rollback;

		/// <summary>
		/// Gets whether a file undo session runs (see <see cref="EnableFileUndoSession"/>).
		/// </summary>
		public bool IsUndoEnabled => UndoRedoMode != UndoRedoMode.None && SerializesUndo;

		/// <summary>
		/// Gets or sets the id of the current state of the persisted data; each committed change of
		/// it gets a new id, and undo and redo restore the former ones.
		/// </summary>
		public Guid CurrentDataStateId { get; set; }

		/// <summary>
		/// Gets whether the persisted data differs from the state of the last <see cref="AcceptChanges"/>.
		/// </summary>
		public bool HasChanges => CurrentDataStateId != _acceptedDataStateId;

		/// <summary>
		/// Takes the current state as the saved state and clears the undo history.
		/// </summary>
		public void AcceptChanges()
		{
			EnforceNotDisposed();
			UndoRepository.Clear(true);
			_acceptedDataStateId = CurrentDataStateId;
		}

		/// <summary>
		/// Removes all rows and faults; raises <see cref="DataChanged"/> with <see cref="BcfDataChangedEventArgs.Clear"/> set.
		/// </summary>
		public void Reset()
		{
			EnforceNotDisposed();
			_transactionStack.Discard();
			if (!UndoRepository.SerializesContent)
				UndoRepository.Clear(false);
			foreach (var table in Tables)
				table.ClearInternal();
			Faults.Clear();
			OnDataChanged(BcfDataChangedEventArgs.Cleared());
		}

		internal void UpdateCurrentStateIdAndAddCompensationItem([NotNull] BcfTransaction transaction)
		{
			// Only changes of persisted data make a new state.
			if (!transaction.CompensationContainsDataUpdate())
				return;
			var oldId = CurrentDataStateId;
			var newId = Guid.NewGuid();
			CurrentDataStateId = newId;
			transaction.CompensationItems.Add(SerializesUndo
				? UndoSerializationService.CreateStateIdItem(oldId, newId)
				: new BcfUndoRedoItemStateId(new StateIdState(oldId, newId)));
		}

		private sealed class StateIdState : BcfUndoRedoItemStateId.IState
		{
			public StateIdState(Guid oldId, Guid newId)
			{
				OldId = oldId;
				NewId = newId;
			}

			public Guid OldId { get; }

			public Guid NewId { get; }
		}

		public bool CanUndo() => UndoRepository.CanUndo();

		public bool CanRedo() => UndoRepository.CanRedo();

		/// <summary>
		/// Undoes the given number of transactions, the newest first; returns how many were undone.
		/// </summary>
		public int Undo(int transactionCount = 1) => DataSetUndoRedoService.Undo(this, transactionCount);

		/// <summary>
		/// Redoes the given number of transactions; returns how many were redone.
		/// </summary>
		public int Redo(int transactionCount = 1) => DataSetUndoRedoService.Redo(this, transactionCount);

		protected internal virtual void OnBeginUndo([NotNull] IReadOnlyList<IBcfTransactionData> transactions)
		{
		}

		protected internal virtual void OnEndUndo([NotNull] IReadOnlyList<IBcfTransactionData> transactions)
		{
		}

		protected internal virtual void OnBeginRedo([NotNull] IReadOnlyList<IBcfTransactionData> transactions)
		{
		}

		protected internal virtual void OnEndRedo([NotNull] IReadOnlyList<IBcfTransactionData> transactions)
		{
		}

		/// <summary>
		/// Writes the undo history from now on to the index and data streams; the current rows are
		/// written first as the initial state.
		/// </summary>
		/// <param name="indexFile">The index stream: readable, writable and seekable.</param>
		/// <param name="dataFile">The data stream: readable, writable and seekable.</param>
		/// <param name="customHeader">Bytes the caller keeps in the index header.</param>
		public void EnableFileUndoSession([NotNull] Stream indexFile, [NotNull] Stream dataFile, [CanBeNull] byte[] customHeader)
		{
			PrepareFileUndo(indexFile, dataFile);
			UndoRepository.Clear(false);
			UndoRepository.InitFiles(indexFile, dataFile, customHeader ?? new byte[0], true);
			UndoRedoMode = UndoRedoMode.Collecting;
		}

		/// <summary>
		/// Reopens an undo history written by <see cref="EnableFileUndoSession"/> in an empty data set:
		/// the initial state is loaded, and the transactions are ready to be redone.
		/// </summary>
		/// <returns>The index of the current transaction stored in the history.</returns>
		public int RestoreUndoRepository([NotNull] Stream indexFile, [NotNull] Stream dataFile)
		{
			PrepareFileUndo(indexFile, dataFile);
			UndoRepository.Clear(false);
			var recentIndex = UndoRepository.Restore(indexFile, dataFile, out var initialItems);
			UndoRedoMode = UndoRedoMode.Collecting;
			if (initialItems.Count != 0)
				DataSetUndoRedoService.RestoreInitialState(this, initialItems);
			return recentIndex;
		}

		private void PrepareFileUndo(Stream indexFile, Stream dataFile)
		{
			EnforceNotDisposed();
			BcfUndoRepository.EnforceStreamIsValid(indexFile, nameof(indexFile));
			BcfUndoRepository.EnforceStreamIsValid(dataFile, nameof(dataFile));
			if (UndoSerializationService == null)
				throw new InvalidOperationException("The data set setup creates no undo serialization service.");
			if (CurrentTransaction != null)
				throw ExceptionBuilder.CannotUndoRedoTransactionInProcess();
		}

		/// <summary>
		/// Stops collecting undo items and drops the history.
		/// </summary>
		/// <param name="closeFiles">Closes the streams of a file undo session.</param>
		public virtual void DisableUndo(bool closeFiles = false)
		{
			if (closeFiles)
				UndoRepository.CloseFiles();
			else if (!UndoRepository.SerializesContent)
				UndoRepository.Clear(false);
			UndoRepository.InitMemory();
			UndoRedoMode = UndoRedoMode.None;
		}

		internal IBcfUndoRedoItem CreateSerializableItemRelatedRowAdded([NotNull] BcfChildRelationCell cell, [NotNull] BcfRow relatedRow)
		{
			return UndoSerializationService.CreateChildRowAddedItem(cell.ChildRelationCellId, relatedRow.RowId);
		}

		internal IBcfUndoRedoItem CreateSerializableItemRelatedRowSet([NotNull] BcfParentRelationCell cell, [CanBeNull] BcfRow oldRelatedRow, [CanBeNull] BcfRow newRelatedRow)
		{
			return UndoSerializationService.CreateParentRowSetItem(cell.ParentRelationCellId,
				oldRelatedRow?.RowIdInternal ?? RowId.UninitializedValue, newRelatedRow?.RowIdInternal ?? RowId.UninitializedValue);
		}

		internal IBcfUndoRedoItem CreateSerializableItemRelatedRowsSort([NotNull] BcfChildRelationCell cell, [NotNull] int[] oldSequence, [NotNull] int[] newSequence)
		{
			return UndoSerializationService.CreateChildRowsSortItem(cell.ChildRelationCellId, oldSequence, newSequence);
		}

		internal IBcfUndoRedoItem CreateSerializableItemTableSort([NotNull] BcfTable table, [NotNull] int[] oldSequence, [NotNull] int[] newSequence)
		{
			return UndoSerializationService.CreateTableSortItem(table.Index, oldSequence, newSequence);
		}

		#endregion

		#region Load

		/// <summary>
		/// Loads rows of another data set (e.g. a temporary one) into the tables of the same name;
		/// returns each source row with the row it was loaded into.
		/// </summary>
		[NotNull]
		public ImmutableDictionary<BcfRow, BcfRow> Load([NotNull] IEnumerable<BcfRow> distinctSourceRows, BcfRowMergeOption mergeOption = BcfRowMergeOption.Merge, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, Func<BcfColumn, bool> columnPredicate = null, bool pragmaticNull = false)
		{
			if (distinctSourceRows == null)
				throw new ArgumentNullException(nameof(distinctSourceRows));
			EnforceNotDisposed();
			var sourceRowsByTables = distinctSourceRows.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default);
			var result = ImmutableDictionary.CreateBuilder<BcfRow, BcfRow>();
			Util.ExecuteLoad(this.BeginTransactionForLoadRowIfRequired(), () =>
			{
				foreach (var group in sourceRowsByTables)
				{
					var table = Tables[group.Key.Name];
					var loaded = table.LoadRowsFromRowsInternal(mergeOption, rowComparisonMode, columnPredicate, group.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default), pragmaticNull);
					result.AddRange(loaded);
				}
			});
			return result.ToImmutable();
		}

		#endregion

		public override string ToString() => Name ?? base.ToString();
	}
}
