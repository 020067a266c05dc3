using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel {
	/// <summary>
	/// Represents a one element in a left column of a child relation row.
	/// </summary>
	[DebuggerDisplay("{ChildRelation.Name} Count = {Count}")]
	[DebuggerTypeProxy(typeof(DebuggerProxy))]
	public abstract class BcfChildRelationCell : IBcfMutableEnumerable {
		[ExcludeFromCodeCoverage]
		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "It is used as DebuggerTypeProxy.")]
		private class DebuggerProxy {
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly BcfChildRelationCell _cell;

			public DebuggerProxy([NotNull] BcfChildRelationCell cell) {
				_cell = cell;
			}

			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			[NotNull]
			public List<BcfRow> ChildRows => _cell.Immutable.ToList();

			[NotNull]
			public string AsHtmlTable => HtmlTableRenderer.ToPage(_cell.AsList(), _cell.ChildRelation.ChildTable, $"{_cell.OwningRow.Table.Name}(RowId:{_cell.OwningRow.RowId}) ChildRows of {_cell.ChildRelation.Name}");
		}

		/// <summary>
		/// The version is incremented by modifications of ChildRows.
		/// </summary>
		private int _version;

		/// <summary>
		/// Used to emulate mutable list behaviors.
		/// </summary>
		[CanBeNull]
		private ImmutableList<BcfRow>.Builder _list;

		/// <summary>
		/// Normal row list.
		/// </summary>
		[CanBeNull]
		private ArrayBox<BcfRow> _current;

		/// <summary>
		/// Initializes a new instance of the <see cref="BcfChildRelationCell"/> class.
		/// </summary>
		/// <param name="relation">The configuration of the cell.</param>
		/// <param name="owningRow">The value of the <see cref="OwningRow"/> property.</param>
		internal BcfChildRelationCell([NotNull] BcfRelation relation, [NotNull] BcfRow owningRow) {
			ChildRelationIndex = relation.ToChildRelationIndex;
			OwningRow = owningRow;
		}

		/// <summary>
		/// Gets the value empty array corresponding to the complex type of the cell.
		/// </summary>
		[NotNull]
		internal abstract ArrayBox<BcfRow> EmptyArray {
			get;
		}

		/// <summary>
		/// Creates an immutable array containing the contents of the buffer.
		/// </summary>
		/// <param name="list">The source row list buffer.</param>
		/// <returns></returns>
		internal abstract ArrayBox<BcfRow> ArrayFromList([NotNull] ImmutableList<BcfRow>.Builder list);

		/// <summary>
		/// Gets the <see cref="BcfChildRelationId.ToChildRelationIndex"/> of the associated and <see cref="BcfRelation.ToChildRelations"/>.
		/// </summary>
		public short ChildRelationIndex {
			get;
		}

		/// <summary>
		/// Gets the associated relation data.
		/// </summary>
		[NotNull]
		public BcfRelation ChildRelation {
			get {
				var table = OwningRow.Table;
				Debug.Assert(table != null);
				return table.ToChildRelations[ChildRelationIndex];
			}
		}

		/// <summary>
		/// Gets the owning row.
		/// </summary>
		[NotNull]
		public BcfRow OwningRow {
			get;
		}

		/// <summary>
		/// Gets the current list as <see cref="IList{T}"/>.
		/// </summary>
		[NotNull]
		internal IList<BcfRow> AsList() {
			// Reads prefer the builder because, while it is non-null, _current may be stale or
			// null and the builder holds the latest edits.
			return _list ?? (IList<BcfRow>)Immutable;
		}

		/// <summary>
		/// Adds specified row.
		/// </summary>
		/// <param name="row">A row to be appended.</param>
		private void Add([NotNull] BcfRow row) {
			lock (this) {
				GetInnerList().Add(row);
				_version++;
				_current = null;
			}
		}

		private void Accept([NotNull] ImmutableList<BcfRow>.Builder list) {
			lock (this) {
				_list = list;
				_version++;
				_current = null;
			}
		}

		/// <summary>
		/// Rebuilds the order from row ids during undo and redo. The table is taken from the first
		/// current row, so this assumes the cell is not empty, which holds because an empty or
		/// unchanged order never records a sort.
		/// </summary>
		private void Accept([NotNull] int[] sequence) {
			lock (this) {
				// This forces the builder into existence so that _list[0] can be read even when
				// the cell is currently materialized.
				_list = GetInnerList();
				BcfTable table = _list[0].Table;
				Debug.Assert(table != null);
				var rows = new BcfRow[sequence.Length];
				for (int i = 0; i < sequence.Length; i++) {
					int rowId = sequence[i];
					rows[i] = table.GetRowFromId(rowId);
				}

				_list = ImmutableList.ToImmutableList(rows).ToBuilder();
				_version++;
				_current = null;
			}
		}

		/// <summary>
		/// Inserts the specified row at specified index (0-based).
		/// </summary>
		/// <param name="row">The row to be inserted. Not null.</param>
		/// <param name="rowIndex">The index of the row.</param>
		private void Insert([NotNull] BcfRow row, int rowIndex) {
			lock (this) {
				GetInnerList().Insert(rowIndex, row);
				_version++;
				_current = null;
			}
		}

		/// <summary>
		/// Removes the specified row.
		/// </summary>
		/// <param name="row">The row to be removed. Not null.</param>
		/// <returns>The index of the row in the list.</returns>
		private int Remove([NotNull] BcfRow row) {
			// IndexOf returns -1 for a row that is not present, and RemoveAt(-1) then throws.
			// Callers must make sure the row belongs to this cell first.
			lock (this) {
				ImmutableList<BcfRow>.Builder list = GetInnerList();
				int rowIndex = list.IndexOf(row);
				list.RemoveAt(rowIndex);
				_version++;
				_current = null;
				return rowIndex;
			}
		}

		/// <summary>
		/// Removes the row at specified index (0-based).
		/// </summary>
		/// <param name="index">The index of row.</param>
		private void RemoveAt(int index) {
			lock (this) {
				GetInnerList().RemoveAt(index);
				_version++;
				_current = null;
			}
		}

		/// <summary>
		/// Returns the positions of the given rows from highest to lowest. Removing them in that
		/// order keeps every earlier index valid; for example, removing positions 4 and then 1
		/// never shifts position 1. If some rows are not found, the trailing entries stay 0.
		/// </summary>
		internal int[] ToIndex([NotNull] ISet<BcfRow> rows) {
			var innerList = AsList();
			var index = new int[rows.Count];
			int k = 0;
			// Iterate from the tail because, in many cases, recently registered BcfRows are detached.
			for (int i = innerList.Count - 1; i >= 0; i--) {
				BcfRow row = innerList[i];
				if (rows.Contains(row)) {
					index[k] = i;
					k++;
					if (k == rows.Count) break;
				}
			}

			return index;
		}

		internal void AddChildRowUnchecked([NotNull] BcfRow relatedRow, [NotNull] BcfTransaction transaction) {
			Add(relatedRow);
			transaction.NotifyRelatedRowAdded(this, relatedRow);
		}

		internal void RedoAdd([NotNull] BcfRow relatedRow) {
			Add(relatedRow);
		}

		internal void RedoRemove(int index) {
			RemoveAt(index);
		}

		/// <summary>
		/// Undo of an add relies on the added row still being last. This holds only if undo runs in
		/// exact reverse order of the recorded changes.
		/// </summary>
		internal void UndoAdd() {
			RemoveAt(Count - 1);
		}

		internal void UndoRemove([NotNull] BcfRow relatedRow, int rowIndex) {
			Insert(relatedRow, rowIndex);
		}

		private void RemoveChildRowTransactionalWithStateCheck(BcfRow childRow, BcfRelation relation) {
			OwningRow.EnforceState(BcfRowState.Valid);
			RemoveChildRowTransactionalUnchecked(childRow, relation);
		}

		private void RemoveChildRowTransactionalUnchecked(BcfRow childRow, BcfRelation relation) {
			// A BcfUpdateException rolls the transaction back. Any other exception is reported as
			// failed without rollback, and the exception is rethrown in both cases.
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowRemoveIfRequired();
			try {
				var transaction = relation.DataSet.CurrentTransaction;
				RemoveCore(childRow, relation, transaction);
				// Only the outermost transaction materializes, so nested operations keep appending
				// to the same builder without rebuilding the array each time.
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
				transactionHelper.Commit();
			}
			catch (BcfUpdateException) {
				transactionHelper.Rollback();
				throw;
			}
			catch {
				transactionHelper.FailedNoRollback();
				throw;
			}
		}

		/// <summary>
		/// When rowIndex is -1 the row is looked up by reference; otherwise the caller's index is
		/// trusted and no check confirms that the row sits there. Falling below the minimum count
		/// is not rejected here: the cell is recorded as suspect, and EnforceConstraints checks it
		/// later.
		/// </summary>
		internal bool RemoveChildRowUnchecked3([NotNull] BcfRow relatedRow, bool updateRelatedRow, BcfRelation relation, BcfTransaction transaction, int rowIndex = -1) {
			if (rowIndex == -1) {
				rowIndex = Remove(relatedRow);
			} else {
				RemoveAt(rowIndex);
			}
			transaction.NotifyRelatedRowRemoved(this, relatedRow, rowIndex);
			if (Count < relation.ChildEndMinConstraint) {
				transaction.AddSuspectChildCell(this);
			}

			// Returns false when clearing the child's parent key could not be applied cleanly.
			// Callers turn that into NotifyHasSuspectKeys instead of failing.
			if (updateRelatedRow && !relatedRow.ParentRowCells.GetUnchecked(relation).SetParentRowWithKeyUpdateUnchecked3(null, false, relation, transaction)) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Clears the child's parent reference without the key update that RemoveChildRowUnchecked3
		/// performs, and does not record the cell as suspect.
		/// </summary>
		internal void RemoveChildRowWithoutKeyUpdate(int rowIndex, BcfTransaction transaction) {
			var relation = ChildRelation;
			var removingRow = AsList()[rowIndex];
			RemoveAt(rowIndex);
			transaction.NotifyRelatedRowRemoved(this, removingRow, rowIndex);
			removingRow.ParentRowCells.GetUnchecked(relation).SetParentRowUnchecked3(null, false, relation, transaction);
		}

		/// <summary>
		/// 親行セルが破棄されるタイミングで呼ばれる
		/// </summary>
		internal void Discard() {
			_list = null;
			_current = null;
		}

		/// <summary>
		/// Ensures the current cell satisfies the constraints of the relations.
		/// </summary>
		/// <exception cref="BcfRelationConstraintException">The current cell does not satisfy any constraints.</exception>
		internal void EnforceConstraints() {
			BcfRelation relation = ChildRelation;
			if (Count < relation.ChildEndMinConstraint) {
				throw new BcfRelationConstraintException(Sr.ExMsgRelationConstraintMinimumViolated(this), "ChildRowsMin", ChildRelation.Name, (int)OwningRow.RowIdInternal);
			}

			if (Count > relation.ChildEndMaxConstraint) {
				throw new BcfRelationConstraintException(Sr.ExMsgRelationConstraintMaximumViolated(this), "ChildRowsMax", ChildRelation.Name, (int)OwningRow.RowIdInternal);
			}

			EnsureMaterialized();
		}

		public BcfChildRelationCellId ChildRelationCellId => new BcfChildRelationCellId(new BcfChildRelationId(OwningRow.Table.Index, ChildRelationIndex), OwningRow.RowId);

		/// <summary>
		/// Lazily rebuilds the builder from the materialized array the first time an edit follows
		/// materialization. If _current is null the cell is empty, so an empty builder is started
		/// instead.
		/// </summary>
		private ImmutableList<BcfRow>.Builder GetInnerList() {
			if (_list == null) {
				_list = _current == null ? ImmutableList<BcfRow>.Empty.ToBuilder() : ImmutableList.ToImmutableList(_current).ToBuilder();
			}
			return _list;
		}

		/// <summary>
		/// Specified number of row linked with the current cell.
		/// </summary>
		public int Count => AsList().Count;

		internal void AddChildRowTransactionalWithStateCheck(BcfRow row, BcfRelation relation) {
			if (OwningRow.RowState != BcfRowState.Valid) {
				throw new InvalidOperationException(Sr.InvalidRowState(OwningRow.RowState, BcfRowState.Valid));
			}

			// A row already owned by this parent is a no-op, so it is never added twice or
			// recorded in the transaction.
			var parentRow = row.ParentRowCells[relation].ParentRow;
			if (ReferenceEquals(parentRow, OwningRow)) {
				return;
			}

			AddChildRowTransactionalUnchecked(row, relation);
		}

		private void AddChildRowTransactionalUnchecked(BcfRow row, BcfRelation relation) {
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowAddIfRequired();
			try {
				var transaction = relation.DataSet.CurrentTransaction;
				// The add happens through the child's parent cell. Setting its parent is expected
				// to call back into this cell to append the row, which is why no Add call appears
				// here.
				if (!row.ParentRowCells.GetUnchecked(relation).SetParentRowWithKeyUpdateUnchecked3(OwningRow, true, relation, transaction)) {
					transaction.NotifyHasSuspectKeys();
				}
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
				transactionHelper.Commit();
			}
			catch (BcfUpdateException) {
				transactionHelper.Rollback();
				throw;
			}
			catch {
				transactionHelper.FailedNoRollback();
				throw;
			}
		}

		/// <summary>
		/// Associates a row to the this column.
		/// </summary>
		/// <param name="row">The row to be added.</param>
		/// <exception cref="ArgumentNullException">The specified value is null.</exception>
		public void AddChildRow([NotNull] BcfRow row) {
			var relation = ChildRelation;
			relation.ValidateChildRowArgument(row);
			AddChildRowTransactionalWithStateCheck(row, relation);
		}

		/// <summary>
		/// Detaches an associated row from this column.
		/// </summary>
		/// <param name="row">The row to be removed.</param>
		/// <exception cref="ArgumentNullException">The specified value is null.</exception>
		/// <exception cref="InvalidOperationException">The current row is detached from the <see cref="BcfDataSet"/> now.</exception>
		/// <exception cref="ArgumentException">The specified row does not belong to this list.</exception>
		/// <exception cref="BcfRelationConstraintException">Removing the row violates the integrity of the data set.</exception>
		/// <exception cref="BcfTransactionAbortedException">Some data in the data set is broken.
		/// The operation in the main transaction has been rolled back and the data set revert to the state before the main transaction starts.
		/// 
		/// In this situation, the program sometimes have to exit
		/// because the state may equal to one before this exception occurred while the complete rollback or redo is not guaranteed.
		/// 
		/// In this version, the data set containing broken data which is caused from other objects are broken without any in-method checks.
		/// However, the use cases should be really limited.
		/// </exception>
		public void RemoveChildRow([NotNull] BcfRow row) {
			var relation = ChildRelation;
			if (row == null) {
				throw new ArgumentNullException(nameof(row));
			}

			if (!ReferenceEquals(row.ParentRowCells.GetUnchecked(relation).ParentRow, OwningRow)) {
				throw new ArgumentException(Sr.RowNotInChildRows());
			}

			RemoveChildRowTransactionalWithStateCheck(row, relation);
		}

		/// <summary>
		/// Removes all child rows and relation baseds on them.
		/// </summary>
		public void Clear() {
			OwningRow.EnforceState(BcfRowState.Valid);
			// An empty cell returns early so that no transaction is opened.
			if (!Immutable.Any()) return;
			var relation = ChildRelation;
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowRemoveIfRequired();
			Util.Execute(transactionHelper, () => {
				var transaction = relation.DataSet.CurrentTransaction;
				// The loop iterates the snapshot taken before the first removal, which stays
				// unchanged while the builder is edited.
				foreach (BcfRow row in Immutable) {
					RemoveCore(row, relation, transaction);
				}
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
			});
		}

		/// <summary>
		/// Removes the child rows which exist in <paramref name="rows"/>.
		/// </summary>
		/// <param name="rows">rows</param>
		/// <exception cref="ArgumentException"><paramref name="rows"/> contains a row not in this relation.</exception>
		/// <exception cref="BcfRelationConstraintException">Any relation constraint is violated.</exception>
		public void RemoveRange([NotNull] IEnumerable<BcfRow> rows) {
			if (rows == null) {
				throw new ArgumentNullException(nameof(rows));
			}

			OwningRow.EnforceState(BcfRowState.Valid);
			// A caller-supplied ISet is used as is, with whatever comparer it carries. Any other
			// sequence is deduplicated by reference, so a row listed twice is removed once.
			var hashSet = rows as ISet<BcfRow>
				?? new HashSet<BcfRow>(rows, ReferenceComparer<BcfRow>.Default);
			var relation = ChildRelation;
			foreach (BcfRow r in hashSet) {
				if (r == null) {
					throw new ArgumentException("At least one item in rows is null.", nameof(rows));
				}

				if (!ReferenceEquals(r.ParentRowCells.GetUnchecked(relation).ParentRow, OwningRow)) {
					throw new ArgumentException(Sr.RowNotInChildRows());
				}
			}

			if (hashSet.Count == 0) return;
			RemoveRangeCore(hashSet);
		}

		internal void RemoveRangeCore(ISet<BcfRow> rows) {
			if (rows.Count == 0) return;
			int[] removeAt = ToIndex(rows);
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowRemoveIfRequired();
			var relation = ChildRelation;
			Util.Execute(transactionHelper, () => {
				var transaction = relation.DataSet.CurrentTransaction;
				// Iterate from the tail because, in many cases, recently registered BcfRows are detached.
				var list = Immutable;
				foreach (int i in removeAt) {
					RemoveCore(list[i], relation, transaction, i);
				}
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
			});
		}

		[ExcludeFromCodeCoverage]
		private void RemoveCore([NotNull] BcfRow relatedRow, BcfRelation relation, BcfTransaction transaction, int rowIndex = -1) {
			if (!RemoveChildRowUnchecked3(relatedRow, true, relation, transaction, rowIndex)) {
				transaction.NotifyHasSuspectKeys();
			}
		}

		/// <summary>
		/// Appends the elements of <paramref name="rows"/>.
		/// </summary>
		/// <param name="rows">rows to add to the current collection.</param>
		/// <exception cref="BcfRelationConstraintException">Any relation constraints is violated.</exception>
		/// <exception cref="ArgumentException">Some rows has different type with <see cref="BcfRelation.ChildTable"/>.</exception>
		public void AddRange([NotNull] IEnumerable<BcfRow> rows) {
			if (rows == null) {
				throw new ArgumentNullException(nameof(rows));
			}

			var relation = ChildRelation;
			foreach (BcfRow r in rows) {
				relation.ValidateChildRowArgument(r);
			}

			// Rows already under this parent are dropped, so adding them again changes nothing.
			// Each element is validated before the filter reads its parent cell.
			BcfRow[] realRows = rows.Where(r => !ReferenceEquals(r.ParentRowCells[relation].ParentRow, OwningRow)).ToArray();
			if (realRows.Length == 0) {
				return;
			}

			AddRangeCore(realRows);
		}

		internal void AddRangeCore(IEnumerable<BcfRow> rows) {
			var relation = ChildRelation;
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowAddIfRequired();
			Util.Execute(transactionHelper, () => {
				var transaction = relation.DataSet.CurrentTransaction;
				foreach (BcfRow r in rows) {
					if (!r.ParentRowCells.GetUnchecked(relation).SetParentRowWithKeyUpdateUnchecked3(OwningRow, true, relation, transaction)) {
						transaction.NotifyHasSuspectKeys();
					}
				}
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
			});
		}

		[NotNull]
		public BcfReadOnlyArrayList<BcfRow> Immutable => Materialized;

		/// <summary>
		/// Reading this property materializes pending edits, so it changes internal state even
		/// though it looks like a plain getter.
		/// </summary>
		[NotNull]
		internal ArrayBox<BcfRow> Materialized {
			get {
				EnsureMaterialized();
				return _current ?? EmptyArray;
			}
		}

		/// <summary>
		/// The unlocked null check is a fast path. The second check inside the lock keeps two
		/// threads from both converting the same builder. An empty builder becomes a null _current,
		/// so Materialized falls back to EmptyArray rather than holding a zero-length array of its
		/// own.
		/// </summary>
		private void EnsureMaterialized() {
			if (_list == null) return;
			lock (this) {
				if (_list == null) return;
				_current = _list.Count == 0 ? null : ArrayFromList(_list);
				_list = null;
			}
		}

		int IBcfMutableEnumerable.Version => _version;

		/// <summary>
		/// True if the immutable list is materialized.
		/// </summary>
		internal bool IsMaterialized => _list == null;

		/// <summary>
		/// Determines the index of a specific item in the current array list.
		/// </summary>
		/// <param name="row">The item to be located.</param>
		/// <returns>The Index of specified row if it is in the collection, otherwise -1.</returns>
		/// <exception cref="ArgumentNullException">The specified value is null.</exception>
		public int IndexOf([NotNull] BcfRow row) {
			if (row == null) {
				throw new ArgumentNullException(nameof(row));
			}

			// A row from another table cannot be a child here, so -1 is returned without scanning.
			if (row.Table != ChildRelation.ChildTable) {
				return -1;
			}

			return Immutable.IndexOf(row);
		}

		[NotNull]
		public IEnumerable<BcfParentRelationCell> Counterparts {
			get {
				if (Immutable.Count == 0) return Enumerable.Empty<BcfParentRelationCell>();
				var relation = ChildRelation;
				return Immutable.Select(i => i.ParentRowCells.GetUnchecked(relation));
			}
		}

		public BcfListEnumerator<BcfRow> GetEnumerator() {
			return Immutable.GetEnumerator(this);
		}

		/// <summary>
		/// Returns an <see cref="IReadOnlyList{T}" /> of rows.
		/// </summary>
		[NotNull]
		public IReadOnlyList<BcfRow> ChildRows => (IReadOnlyList<BcfRow>)this;

		internal void UndoRedoSort(int[] sequence, BcfTransaction transaction) {
			Accept(sequence);
			InvalidateAfterSort(transaction);
		}

		private void InvalidateAfterSort(BcfTransaction transaction) {
			var childRow = AsList()[0];
			ChildRelation.InvalidateParentRelationSteps(childRow, transaction);
		}

		/// <summary>
		/// Sorts the elements in the entire <see cref="BcfChildRelationCell"/> using the specified comparer.
		/// </summary>
		/// <param name="comparison">
		/// The <see cref="Comparison{T}" /> to use when comparing elements.
		/// </param>
		/// <exception cref="ArgumentNullException">The specified value is null.</exception>
		public void Sort([NotNull] Comparison<BcfRow> comparison) {
			if (comparison == null) {
				throw new ArgumentNullException(nameof(comparison));
			}

			// The sort works on a copy made from the builder, so the current order stays untouched
			// until the transaction accepts the new one.
			SetChildRowsOrderTransactional(GetInnerList().ToImmutable().Sort(comparison));
		}

		/// <summary>
		/// Changes the order of child rows.
		/// </summary>
		/// <param name="childRowsOrdered">The rows to be set.</param>
		/// <remarks>Whether the order is or is not completely equal to the original is not tested.</remarks>
		public void SetChildRowOrder([NotNull] ImmutableList<BcfRow> childRowsOrdered) {
			if (childRowsOrdered == null) {
				throw new ArgumentNullException(nameof(childRowsOrdered));
			}

			// Requires the same count and the same members, so reordering can neither add nor drop
			// rows. The count check also catches duplicates that a set comparison alone would
			// miss, for example [a, a, b] against [a, b, b].
			if (childRowsOrdered.Count != Count || !Util.ToHashSet(GetInnerList()).SetEquals(childRowsOrdered)) {
				throw new ArgumentException("Specified rows is not a valid set", nameof(childRowsOrdered));
			}

			SetChildRowsOrderTransactional(childRowsOrdered);
		}

		internal void SetChildRowsOrderTransactional(ImmutableList<BcfRow> childRowsOrdered) {
			OwningRow.EnforceState(BcfRowState.Valid);
			var innerList = GetInnerList();
			// An order equal by reference to the current one records nothing, which also means an
			// empty cell never records a sort.
			if (innerList.SequenceEqual(childRowsOrdered, ReferenceComparer<BcfRow>.Default)) {
				return;
			}

			var relation = ChildRelation;
			ITransactionHelper transactionHelper = this.BeginTransactionForChildRowSortIfRequired();
			Util.Execute(transactionHelper, () => {
				var transaction = relation.DataSet.CurrentTransaction;
				AcceptOrderTransactional(childRowsOrdered, transaction);
				if (transactionHelper.IsMainTransaction()) EnsureMaterialized();
			});
		}

		private void AcceptOrderTransactional(ImmutableList<BcfRow> childRowsOrdered, BcfTransaction transaction) {
			// The row ids are captured before Accept replaces the builder, because undo needs the
			// previous order.
			var original = GetInnerList().Select(r => r.RowId).ToArray();
			Accept(childRowsOrdered.ToBuilder());
			transaction.NotifyRelatedRowsSort(this, original, childRowsOrdered.Select(r => r.RowId).ToArray());
			InvalidateAfterSort(transaction);
		}

		public bool ChildRowsEquals([NotNull] BcfChildRelationCell other, BcfChildRowsComparisonMode childRowsComparisonMode = BcfChildRowsComparisonMode.SequenceEquals, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey) {
			if (other == null) {
				throw new ArgumentNullException(nameof(other));
			}

			switch (childRowsComparisonMode) {
				case BcfChildRowsComparisonMode.SequenceEquals: {
						return SequenceEqual(other, rowComparisonMode);
					}
				case BcfChildRowsComparisonMode.SetEquals: {
						return SetEquals(other, rowComparisonMode);
					}
				default: {
						throw new ArgumentOutOfRangeException(nameof(childRowsComparisonMode), childRowsComparisonMode, null);
					}
			}
		}

		internal bool SetEquals([NotNull] BcfChildRelationCell other, BcfRowComparisonMode rowComparisonMode) {
			// Matching is greedy: each row takes the first equivalent row still left in the other
			// set, and that row is then removed so it cannot match twice.
			if (other.Count != Count) return false;
			// Rows in an unprecedented table cannot be created,
			// so I omit the test of the table.
			var otherRows = Util.ToHashSet(other.Immutable);
			foreach (BcfRow row in Immutable) {
				BcfRow otherRow = otherRows.FirstOrDefault(otherRow1 => otherRow1.IsAdequateRowInternal(row, rowComparisonMode));
				if (otherRow == null) return false;
				otherRows.Remove(otherRow);
			}
			return true;
		}

		public bool SetEquals([NotNull] IEnumerable<BcfRow> otherRows, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey) {
			if (otherRows == null) {
				throw new ArgumentNullException(nameof(otherRows));
			}

			if (otherRows is BcfChildRelationCell other) {
				return SetEquals(other, rowComparisonMode);
			}

			// The count shortcut applies only to non-generic ICollection. Other sequences are
			// fully enumerated.
			if (otherRows is ICollection c && c.Count != Count) {
				return false;
			}

			var table = ChildRelation.ChildTable;
			var otherSet = new HashSet<BcfRow>(ReferenceComparer<BcfRow>.Default);
			foreach (BcfRow otherRow in otherRows) {
				if (otherRow == null) {
					return false;
				}
				// The other rows are mapped to rows of this child table. A row with no equivalent
				// presumably adds null to the set, and then SetEquals fails because the cell holds
				// no nulls.
				otherSet.Add(table.TryFindAdequateRowInternal(otherRow, rowComparisonMode, -1));
			}

			return otherSet.SetEquals(Immutable);
		}

		internal bool SequenceEqual([NotNull] BcfChildRelationCell other, BcfRowComparisonMode rowComparisonMode) {
			if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey) {
				var table = ChildRelation.ChildTable;
				BcfTable.EnforcePrimaryKeyNotNull(table);
				// CAUTION:
				// If there who rows one is non-defaulted-key table,
				// there might be an error when comparing 'null' value and non 'null' value.
				BcfTable.EnforcePrimaryKeyColumnSchemaIsCompatible(table, other.ChildRelation.ChildTable);
			}

			// Rows in an unprecedented table cannot be created,
			// so I omit the test of the table.
			return SequenceEqualsInternal(other, rowComparisonMode);
		}

		internal bool SequenceEqualsInternal([NotNull] BcfChildRelationCell other, BcfRowComparisonMode rowComparisonMode) {
			BcfReadOnlyArrayList<BcfRow> rows = Immutable;
			BcfReadOnlyArrayList<BcfRow> otherRows = other.Immutable;
			if (otherRows.Count != rows.Count) {
				return false;
			}

			// Both counts are equal at this point, so indexing by other.Count stays inside rows as
			// well.
			for (int i = 0; i < other.Count; i++) {
				BcfRow otherChildRow = otherRows[i];
				BcfRow row = rows[i];
				if (!otherChildRow.IsAdequateRowInternal(row, rowComparisonMode)) return false;
			}

			return true;
		}

		public bool SequenceEqual([NotNull] IEnumerable<BcfRow> otherRows, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey) {
			if (otherRows is BcfChildRelationCell other) {
				return SequenceEqual(other, rowComparisonMode);
			}

			if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey) {
				BcfTable.EnforcePrimaryKeyNotNull(ChildRelation.ChildTable);
				// CAUTION:
				// If there who rows one is non-defaulted-key table,
				// there might be an error when comparing 'null' value and non 'null' value.
			}

			if (otherRows == null) {
				throw new ArgumentNullException(nameof(otherRows));
			}

			if (otherRows is IReadOnlyList<BcfRow> list && list.Count != Count) {
				return false;
			}

			if (otherRows is IReadOnlyCollection<BcfRow> c && c.Count != Count) {
				return false;
			}

			BcfReadOnlyArrayList<BcfRow> rows = Immutable;
			// The table set makes sure the primary-key schema check runs once per distinct table
			// of the other rows, not once per row.
			var preciouslyValidatedTables = rowComparisonMode == BcfRowComparisonMode.PrimaryKey ? new HashSet<BcfTable>(ReferenceComparer<BcfTable>.Default) : null;
			var enumerator = otherRows.GetEnumerator();
			foreach (BcfRow row in rows) {
				bool disposeAndReturnFalse;
				if (enumerator.MoveNext()) {
					BcfRow otherRow = enumerator.Current;
					if (otherRow == null) {
						disposeAndReturnFalse = true;
					} else {
						if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey && preciouslyValidatedTables.Add(otherRow.Table)) {
							BcfTable.EnforcePrimaryKeyColumnSchemaIsCompatible(row.Table, otherRow.Table);
						}

						disposeAndReturnFalse = !otherRow.IsAdequateRowInternal(row, rowComparisonMode);
					}
				} else {
					disposeAndReturnFalse = true;
				}

				if (disposeAndReturnFalse) {
					enumerator.Dispose();
					return false;
				}
			}

			// Returns true only if the other sequence ends exactly when this one does. Extra
			// trailing elements make the result false.
			bool finishedSuccessfully = !enumerator.MoveNext();
			enumerator.Dispose();
			return finishedSuccessfully;
		}
	}
}
