/*
 * Records every change made through a dataset inside one level of a nested transaction stack, so
 * the changes can be committed upward or undone. For each change it keeps a compensation item, the
 * computed cells and rule addresses that became dirty, and the relation cells whose constraints
 * are now in doubt. All state bits live in one integer. A subtransaction starts from copies of its
 * parent's dirty and suspect lists and, on commit, hands its items and lists back to the parent.
 * The root commit checks constraints, computes, publishes a change set and may push itself onto
 * the undo repository; rollback undoes the items. Compute, SetEnforceConstraints,
 * BeginSubTransaction and Commit work only while the transaction is current.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;
// ReSharper disable PreferConcreteValueOverInterface
#endregion

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// A BCF transaction allows to group individual changes. A client should use it whenever multiple modifications
    /// are performed in unison, so that the observable state changes from one consistent state to another
    /// consistent state. Transactions are nestable and must be committed in correct order.
    /// You can end transactions using the <see cref="Commit"/> or <see cref="Rollback"/> methods.
    /// When a transaction is rolled back, the changes collected in it are undone.
    /// If the client is not able to commit a transaction all the way to the root, the client must reset the
    /// dataset, either with a new <see cref="BcfDataSet"/> object, or through the <see cref="BcfDataSet.Reset"/> method.
    /// </summary>
    [DebuggerDisplay("Name = {" + nameof(Info) + "?." + nameof(MelbeBex.BusinessModel.UndoRedo.IBcfTransactionInfo.Name) + "} ItemCount = {" + nameof(CompensationItems) + "?.Count ?? 0}")]
    [DebuggerTypeProxy(typeof(DebuggerProxy))]
    public class BcfTransaction : IBcfTransactionData
    {
        #region members

        #region Flags

        /// <summary>
        /// The two low bits hold the BcfMicroTransactionMode value, so enum values must stay within
        /// 0 to 3. The setter ORs the raw value in without masking it, so a larger value would
        /// change the higher flag bits.
        /// </summary>
        private const int MicroTransactionMask = 0x0003; // Bit 1, 2   (1,2)
        private const int IsRolledBackMask = 0x0004;     // Bit 3   (4)
        private const int IsCurrentMask = 0x0008;        // Bit 4   (8)
        private const int IsCommittedMask = 0x0010;      // Bit 5   (16)
        private const int IsAliveMask = 0x0020;          // Bit 6   (32)
        private const int EnforceConstraintsMask = 0x0040; // Bit 7   (64)
        private const int HasSuspectKeysMask = 0x0080;   // Bit 8   (128)
        private const int RecalculateAllValuesMask = 0x0100;  // Bit 9   (256)
        private const int RecalculateAllRulesMask = 0x0200;  // Bit 10  (512)
        private const int InRewindMicroTransactionMask = 0x0400;  // Bit 11  (1024)
        private const int MustRollbackMask = 0x0800;    // Bit 12  (2048)
        private const int TriggersEnabledMask = 0x1000; // Bit 13  (4096)
        /// <summary>
        /// Set whenever a suspect cell or suspect keys are recorded. EnforceConstraintsInternal
        /// clears it only after every pending check has passed, and until then it lets that method
        /// skip all work when nothing is pending.
        /// </summary>
        private const int NeedEnforceConstraintsMask = 0x2000; // Bit 14 (4096*2)
        private const int IsUndoContextMask = 0x4000; // Bit 15 (4096*2*2)

        /// <summary>
        /// Holds every state bit defined above. For example, a live, current transaction that
        /// enforces constraints and has triggers enabled holds 0x20 | 0x08 | 0x40 | 0x1000 =
        /// 0x1068.
        /// </summary>
        private int _flags;
        #endregion

        /// <summary>
        /// Undo items collected in this transaction. It is null after Discard, and after a
        /// subtransaction commit has moved the items into its parent's collection.
        /// </summary>
        [CanBeNull]
        internal BcfUndoRedoCollection CompensationItems { get; private set; }
        /// <summary>
        /// The transaction that was current on the dataset when this one was constructed. It is
        /// null for a root transaction and after Discard, and IsSubTransaction is derived from it.
        /// </summary>
        [CanBeNull]
        private BcfTransaction ParentTransaction { get; set; }
        /// <summary>
        /// Computed-function cells that are waiting for computation. It is ignored while
        /// RecalculateAllValues is set, because every function cell is recomputed then.
        /// </summary>
        [CanBeNull]
        internal TempCollection<NotificationSink> DirtyValueCells { get; private set; }
        /// <summary>
        /// Parent-relation cells whose row must be checked for a foreign key with no matching
        /// parent row.
        /// </summary>
        [CanBeNull]
        private TempCollection<BcfParentRelationCell> SuspectForeignKeyCells { get; set; }
        /// <summary>
        /// Parent-relation cells that lost their parent row while their relation forbids a null
        /// parent.
        /// </summary>
        [CanBeNull]
        private TempCollection<BcfParentRelationCell> SuspectParentRowCells { get; set; }
        /// <summary>
        /// Child-relation cells whose child count went above the relation's maximum.
        /// </summary>
        [CanBeNull]
        private TempCollection<BcfChildRelationCell> SuspectChildRowsCells { get; set; }
        /// <summary>
        /// Rule and row addresses whose faults must be re-evaluated. AddDirtyFaultId skips them in
        /// dumb mode.
        /// </summary>
        [CanBeNull]
        internal RewindableHashSet<NotificationSink> DirtyFaultIds { get; private set; }

        /// <summary>
        /// Items split off the compensation list because they are not kept for undo.
        /// DiscardUndoExcludedItems calls OnDiscard on them after the root commit.
        /// </summary>
        [CanBeNull]
        private IEnumerable<IBcfUndoRedoItem> _undoExcludedItemsToDiscard;

        #endregion members

        /// <exclude/>
        protected internal BcfTransaction([NotNull] BcfDataSet dataSet, [NotNull] BcfTransactionBuilder builder)
        {
            // Only the builder is checked here, because the null check on dataSet is folded into
            // the assignment on the next line.
            if (builder == null) throw new ArgumentNullException(nameof(builder));
            this.DataSet = dataSet ?? throw new ArgumentNullException(nameof(dataSet));
            // BeginSubTransaction sets IsValidBuilder just before the factory call, and it is
            // cleared again right away. A builder therefore yields a transaction only once, and
            // only when the call goes through that path.
            if (!builder.IsValidBuilder)
                throw new InvalidOperationException("Do not directly call the constructor. Use BcfDataSet.BeginTransaction() or BcfTransaction.BeginSubTransaction().");
            builder.IsValidBuilder = false;

            this.IsAlive = true;
            this.EnforceConstraints = builder.EnforceConstraints;
            this.MicroTransactionMode = builder.MicroTransactionMode;
            this.TriggersEnabled = builder.TriggersEnabled;

            // This is read before the dataset pushes the new transaction, so the current
            // transaction at this point is the parent. Moving the push ahead of construction would
            // make a transaction its own parent.
            BcfTransaction parentTransaction = dataSet.CurrentTransaction;
            if (parentTransaction != null)
            {
                this.ParentTransaction = parentTransaction;
                // The child starts from copies of the parent's dirty and suspect lists. It gets
                // its own empty compensation list, because its items are only moved to the parent
                // on commit.
                this.SetLists(parentTransaction);
                this.SetRecalculateAllRules(parentTransaction.RecalculateAllRules);
                // A subtransaction without a name gets no Info object, so Name returns null until
                // a name is assigned.
                this.SetRecalculateAllValues(parentTransaction.RecalculateAllValues);
                // note: do not copy the micro transaction state as this belongs to the parent of the created one.

                this._flags |= parentTransaction._flags & (HasSuspectKeysMask | NeedEnforceConstraintsMask);
                // note: do not copy the EnforceConstraints state.
                if (!string.IsNullOrEmpty(builder.Name))
                {
                    // new name, create info object
                    this.Info = this.DataSet.TransactionFactory.CreateTransactionInfoObject();
                    this.Info.Name = this.DataSet.TransactionFactory.CreateTransactionName(builder);
                }
            }
            else
            {
                // A root transaction always gets fresh empty lists and an Info object, with a name
                // made from the builder.
                this.SetLists();
                this.Info = this.DataSet.TransactionFactory.CreateTransactionInfoObject();
                this.Info.Name = this.DataSet.TransactionFactory.CreateTransactionName(builder);
            }
        }

        /// <summary>
        /// Builds one merged transaction for the undo/redo stack out of several stored
        /// transactions. It skips the builder check and never becomes current.
        /// </summary>
        internal BcfTransaction(List<IBcfTransactionData> transactions, BcfDataSet dataSet, bool isUndone)
        {
            this.IsAlive = true;
            this.DataSet = dataSet;
            this.SetLists();
            // When the items are not undone and there are several transactions, the list is
            // reversed. For example, A, B, C yields the items of C, then B, then A, while a single
            // transaction or an undone list keeps the given order.
            IEnumerable<IBcfTransactionData> orderedTransactions = isUndone || transactions.Count == 1
                ? transactions
                : Enumerable.Reverse(transactions);
            this.CompensationItems.AddRange(orderedTransactions.SelectMany(t => t.Items));
            this.CompensationItems.SetUndone(isUndone);
            // The name data is taken from the first transaction given. First throws
            // InvalidOperationException on an empty list.
            this.Info = transactions.First().Info;
            this.MicroTransactionMode = BcfMicroTransactionMode.Disabled;
            this.EnforceConstraints = false;
            // IsUndoContext makes NotifyValueChanged record swapped items while the dataset is
            // undoing.
            this.SetFlag(value: true, IsUndoContextMask);
        }

        /// <summary>
        /// Gives a root or merged transaction empty lists of every kind.
        /// </summary>
        private void SetLists()
        {
            this.CompensationItems = new BcfUndoRedoCollection();
            this.DirtyValueCells = new TempCollection<NotificationSink>();
            this.DirtyFaultIds = new RewindableHashSet<NotificationSink>();
            this.SuspectParentRowCells = new TempCollection<BcfParentRelationCell>();
            this.SuspectChildRowsCells = new TempCollection<BcfChildRelationCell>();
            this.SuspectForeignKeyCells = new TempCollection<BcfParentRelationCell>();
        }

        private void SetLists(BcfTransaction parent)
        {
            // The parent's compensation collection is flushed before the child starts collecting
            // items of its own.
            parent.CompensationItems.Flush();
            this.CompensationItems = new BcfUndoRedoCollection();
            // Each list is constructed from the parent's list. RestoreDirtyCellState later
            // compares the child's list against the parent's with GetDiff.
            this.DirtyValueCells = new TempCollection<NotificationSink>(parent.DirtyValueCells);
            this.DirtyFaultIds = new RewindableHashSet<NotificationSink>(parent.DirtyFaultIds);
            this.SuspectParentRowCells = new TempCollection<BcfParentRelationCell>(parent.SuspectParentRowCells);
            this.SuspectChildRowsCells = new TempCollection<BcfChildRelationCell>(parent.SuspectChildRowsCells);
            this.SuspectForeignKeyCells = new TempCollection<BcfParentRelationCell>(parent.SuspectForeignKeyCells);
        }

        public BcfMicroTransactionMode MicroTransactionMode
        {
            // The two low flag bits are read as the mode. For example, flags 0x006A give 0x006A &
            // 3 = 2.
            get => (BcfMicroTransactionMode)(this._flags & MicroTransactionMask);
            // The old mode bits are cleared first, then the new value is ORed in. Writing mode 2
            // into 0x0069 gives 0x0068 | 2 = 0x006A.
            set => this._flags = this._flags & ~MicroTransactionMask | (int)value;
        }

        /// <summary>
        /// Ends the transaction's life. The lists are set to null, but all flags except IsAlive are
        /// kept, so IsCommitted and IsRolledBack stay readable. After this call ItemCount returns
        /// 0, and Items throws InvalidOperationException.
        /// </summary>
        internal void Discard(bool discardItems)
        {
            this.OnDiscard();
            if (discardItems)
                this.CompensationItems.DiscardItems(this.DataSet);
            this._undoExcludedItemsToDiscard = null;
            this.ParentTransaction = null;
            this.DirtyFaultIds = null;
            this.DirtyValueCells = null;
            this.SuspectParentRowCells = null;
            this.SuspectChildRowsCells = null;
            this.SuspectForeignKeyCells = null;
            this.CompensationItems = null;
            this.IsAlive = false;
        }

        /// <summary>
        /// Hook that runs before any list is set to null, so an override can still read the
        /// transaction's state.
        /// </summary>
        protected virtual void OnDiscard()
        {
        }

        /// <summary>
        /// Returns the BCF dataset for which the transaction is running
        /// </summary>
        [PublicAPI]
        [NotNull]
        public BcfDataSet DataSet { get; }

        /// <summary>
        /// Called once computation has finished. It empties the dirty cell list and ends the
        /// recalculate-all state for values.
        /// </summary>
        internal void CalculatingValuesCompleted()
        {
            this.DirtyValueCells.Clear();
            this.SetRecalculateAllValues(false);
        }

        /// <summary>
        /// Counterpart of CalculatingValuesCompleted for rules. It empties the fault addresses and
        /// clears RecalculateAllRules.
        /// </summary>
        internal void CalculatingRulesCompleted()
        {
            this.DirtyFaultIds.Clear();
            this.SetRecalculateAllRules(false);
        }
        /// <summary>
        /// <para>Returns an indication of whether a computation is needed.</para><para> True means
        /// a BcfTransaction.Compute has to be run, false means, no more computation is needed.</para><para>
        /// Example:</para><para>BcfDataSet ds = new BcfDataSet(...)</para><para>...</para><para>BcfTransaction
        /// CurTransaction = ds.BeginTransaction();</para><para>CurTransaction.Compute();</para><para>CurTransaction.HasDirtyItems
        /// is false</para><para>BcfRow NewRow = ds.Tables[0].AddRow(...) //adds a new row with calculated fields</para>
        /// <para>CurTransaction.HasDirtyItems is true</para><para>CurTransaction.Compute();
        /// //calculated fields are evaluated</para><para>CurTransaction.HasDirtyItems is false</para>
        /// </summary>
        [PublicAPI]
        public bool HasDirtyItems => this.IsAlive && this.IsCurrent && this.ShouldCompute(computeRules: true);

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the rule state counts only when computeRules is
        /// true. For example, with no dirty values and three dirty fault ids, the result is false
        /// for computeRules false and true for computeRules true.
        /// </summary>
        internal bool ShouldCompute(bool computeRules) => this.RecalculateAllValues || !this.DirtyValueCells.IsEmpty || computeRules && (this.RecalculateAllRules || this.DirtyFaultIds.Count != 0);

        internal IEnumerable<NotificationSink> GetDirtyValueCells()
        {
            // In dumb mode the whole set is generated lazily: one sink for each function column of
            // each table with computed columns, times each row. Two function columns over 50 rows
            // yield 100 sinks.
            return this.RecalculateAllValues
                ? this.DataSet.Tables
                    .Where(t => t.HasComputedColumns).SelectMany(t => t.Columns.Where(c => c.HasFunction)
                    .SelectMany(c => t.Rows.Immutable.Select(r => new NotificationSink(c.Function, r))))
                : this.DirtyValueCells.AsEnumerable();
        }

        internal IEnumerable<NotificationSink> GetDirtyFaultIds()
        {
            // In dumb mode every rule of every table is paired with every row of that table.
            // Otherwise the recorded dirty addresses are used.
            return this.RecalculateAllRules
                ? this.DataSet.Tables.SelectMany(t => t.Rules.SelectMany(v => t.Rows.Immutable
                    .Select(r => new NotificationSink(v, r))))
                : this.DirtyFaultIds.List.AsEnumerable();
        }

         ///<exclude />
        [PublicAPI]
        public BcfTransaction Compute(bool computeRules = true)
        {
            // Only the current transaction may compute. A parent that has an active child is
            // rejected.
            if (!this.IsCurrent)
                throw ExceptionBuilder.TransactionNotCurrent();

            // Constraints are checked before computation under the same lock, so a constraint
            // exception stops the call before any computation runs. The lock is released in every
            // case.
            this.DataSet.Lock();
            try
            {
                this.EnforceConstraintsInternal();
                this.DataSet.ComputeInternal(computeRules, transaction: this);
            }
            finally
            {
                this.DataSet.Unlock();
            }
            return this;
        }

        /// <summary>
        /// Runs the pending constraint checks in a fixed order: unique keys in all tables, child
        /// counts, non-null parents, then foreign keys. Rows that are not in the Valid state are
        /// skipped.
        /// </summary>
        internal void EnforceConstraintsInternal()
        {
            if (!this.NeedEnforceConstraints)
                return;

            // Suspect keys are not tracked per row, so every table re-checks its unique
            // constraints.
            if (this.HasSuspectKeys)
            {
                foreach (BcfTable table in this.DataSet.Tables)
                    table.EnforceUniqueConstraints();
                this.ResetHasSuspectKeys();
            }

            if (!this.SuspectChildRowsCells.IsEmpty)
            {
                foreach (BcfChildRelationCell childRowsCell in this.SuspectChildRowsCells)
                {
                    if (childRowsCell.OwningRow.RowState == BcfRowState.Valid)
                        childRowsCell.EnforceConstraints();
                }

                // Each list is cleared only after its loop has completed. If a check throws, that
                // list, the lists after it and NeedEnforceConstraints all stay set, so a later
                // call checks them again.
                this.SuspectChildRowsCells.Clear();
            }

            if (!this.SuspectParentRowCells.IsEmpty)
            {
                foreach (BcfParentRelationCell parentRowCell in this.SuspectParentRowCells)
                {
                    if (parentRowCell.OwningRow.RowState == BcfRowState.Valid)
                        parentRowCell.EnforceConstraints();
                }
                this.SuspectParentRowCells.Clear();
            }

            if (!this.SuspectForeignKeyCells.IsEmpty)
            {
                // Compares by reference, so a cell instance recorded several times is checked
                // once.
                HashSet<BcfParentRelationCell> checkedCells = new HashSet<BcfParentRelationCell>(ReferenceComparer<BcfParentRelationCell>.Default);

                foreach (BcfParentRelationCell parentRowCell in this.SuspectForeignKeyCells)
                {
                    // Only valid rows that currently have no parent row can break the foreign key.
                    // Because of short-circuiting, a repeated cell fails the Add and is skipped.
                    if (parentRowCell.OwningRow.RowState == BcfRowState.Valid && parentRowCell.ParentRow == null 
                        && checkedCells.Add(parentRowCell))
                    {
                        BcfRelation relation = parentRowCell.ParentRelation;
                        // If the relation's child key index holds a non-null key for the row even
                        // though no parent row is linked, the exception reports the relation name
                        // and the row id.
                        if (relation.ChildKeyIndex.ContainsKeyNotNull(parentRowCell.OwningRow))
                            throw new BcfForeignKeyConstraintException(Sr.ExMsgForeignKeyConstraint(relation, parentRowCell.OwningRow),
                                relation.Name, (int)parentRowCell.OwningRow.RowIdInternal);
                    }
                }
                this.SuspectForeignKeyCells.Clear();
            }

            // This is reached only when all four passes finished without throwing.
            this.SetFlag(value: false, NeedEnforceConstraintsMask);
        }

        /// <exclude />
        [PublicAPI]
        public BcfTransaction SetEnforceConstraints(bool enforce)
        {
            // The setting can only change on the current transaction.
            if (!this.IsCurrent)
                throw ExceptionBuilder.TransactionNotCurrent();

            if (enforce)
            {
                // Turning enforcement on first runs every pending check, so the flag is set only
                // after those checks pass. Turning it off clears the flag and leaves the pending
                // lists in place for a later check.
                if (!this.EnforceConstraints)
                {
                    this.EnforceConstraintsInternal();
                    this.EnforceConstraints = true;
                }
            }
            else
                this.EnforceConstraints = false;

            return this;
        }

        [NotNull]
        public BcfTransaction BeginSubTransaction(string name = null, bool? enforceConstraints = null)
        {
            // Shortcut that lets the dataset's transaction factory make the builder from a name
            // and an optional enforcement setting.
            return this.BeginSubTransaction(this.DataSet.TransactionFactory.CreateTransactionBuilder(name, enforceConstraints));
        }

       /// <exclude />
        [PublicAPI]
        [NotNull]
        public virtual BcfTransaction BeginSubTransaction([NotNull] BcfTransactionBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            // A transaction can only start a child while it is current, which keeps the stack
            // strictly nested.
            if (!this.IsCurrent)
                throw ExceptionBuilder.TransactionNotCurrent();

            this.EnforceTransactionIsValid();

            // When the child will enforce constraints but this transaction does not, pending
            // checks run now. The child then starts from a checked state, which Commit relies on.
            if (builder.EnforceConstraints && !this.EnforceConstraints)
                this.EnforceConstraintsInternal();

            // Lets the constructor accept this builder, and only once, because the constructor
            // clears the flag again.
            builder.IsValidBuilder = true;

            this.DataSet.Lock();
            try
            {
                // The factory constructs the transaction while this one is still current, so it
                // becomes the parent. PushTransaction then makes the child current.
                BcfTransaction newTransaction = this.DataSet.TransactionFactory.CreateTransaction(builder);
                this.DataSet.PushTransaction(newTransaction);
                return newTransaction;
            }
            finally
            {
                this.DataSet.Unlock();
            }
        }

        /// <exclude />
        public BcfTransaction Commit()
        {
            // double commit currently mapped to NOP
            if (this.IsCommitted)
                return this;

            // Only the top transaction can commit. A transaction that has an active child must
            // wait until that child ends.
            if (!this.IsCurrent)
                throw ExceptionBuilder.TransactionNotCurrent();

            // MustRollback is set by Failed after a failed micro transaction, and once set it
            // blocks every commit.
            if (this.MustRollback)
                throw new InvalidOperationException("Transaction caused an invalid state and must rollback. See: BcfTransaction.MustRollback");

            // An OnCommit override may roll the transaction back. That case is detected below, and
            // the commit then ends quietly.
            this.OnCommit();

            if (this.IsRolledBack) // Event handler could dispose the transaction
                return this;

            this.DataSet.Lock();
            try
            {
                // The root runs all pending checks and a full computation including rules. A
                // subtransaction does not compute, because its dirty lists pass to the parent, and
                // it checks constraints only when the parent enforces them.
                if (!this.IsSubTransaction)
                {
                    // Hybrid transactions are not supported. BeginSubTransaction ensures that
                    // EnforceConstraintsInternal has been called on subtransaction start if needed.
                    this.EnforceConstraintsInternal();
                    this.DataSet.ComputeInternal(computeRules: true, transaction: this);
                }
                else
                {
                    if (this.ParentTransaction.EnforceConstraints) // run constraint checks on children commit, if parent needs it.
                        this.EnforceConstraintsInternal();
                }

                // The transaction is popped before its data moves on. If the root path fails, the
                // catch block pushes it back.
                this.DataSet.PopTransaction();
                // The collecting mode is read once here and then drives both the undo push and the
                // final discard.
                bool collectInUndoRedoStack = this.DataSet.UndoRedoMode == UndoRedoMode.Collecting;

                if (this.ParentTransaction != null)
                {
                    // In a subtransaction the hook runs before the items move to the parent, while
                    // this transaction still owns them.
                    this.OnBeforeCommitComplete();
                    // The child's items move into the parent's collection, and the child's
                    // reference is cleared so Discard cannot touch them.
                    this.ParentTransaction.CompensationItems.StealContent(this.CompensationItems);
                    this.CompensationItems = null;
                    // The parent's values are replaced, not merged. This works because the child's
                    // lists and recalculate flags started as copies of the parent's, so they
                    // already include the parent's earlier state.
                    this.ParentTransaction.RecalculateAllValues = this.RecalculateAllValues;
                    this.ParentTransaction.DirtyValueCells = this.DirtyValueCells;
                    this.DirtyValueCells = null;
                    this.ParentTransaction.RecalculateAllRules = this.RecalculateAllRules;
                    this.ParentTransaction.DirtyFaultIds = this.DirtyFaultIds;
                    this.DirtyFaultIds = null;
                    this.ParentTransaction.SuspectParentRowCells = this.SuspectParentRowCells;
                    this.SuspectParentRowCells = null;
                    this.ParentTransaction.SuspectChildRowsCells = this.SuspectChildRowsCells;
                    this.SuspectChildRowsCells = null;
                    this.ParentTransaction.SuspectForeignKeyCells = this.SuspectForeignKeyCells;
                    this.SuspectForeignKeyCells = null;
                    // copy flag "HasSuspectKeys"
                    this.ParentTransaction._flags |= this._flags & (HasSuspectKeysMask | NeedEnforceConstraintsMask);
                    // Setting IsCommitted calls OnCommitComplete before the transaction is
                    // discarded.
                    this.IsCommitted = true;
                    this.Discard(discardItems: false);
                }
                else
                {
                    // Only the root commit reaches the dataset's state id and compensation
                    // bookkeeping.
                    this.DataSet.UpdateCurrentStateIdAndAddCompensationItem(this);
                    // A change set is built only when a data-changed handler exists, so without
                    // one ReleaseExternalEvents receives null.
                    BcfChangeSet changeSet = this.DataSet.HasDataChangedHandler ? this.CreateChangeSetInternal(reverse: false) : null;
                    bool skipUndoPush = false;
                    try
                    {
                        this.DataSet.ReleaseExternalEvents(changeSet);
                        this.OnBeforeCommitComplete();
                        if (collectInUndoRedoStack)
                        {
                            // Items whose ShouldSerialize is false are moved out of the
                            // compensation list so they stay off the undo stack.
                            this.SeparateUndoExcludedItems();
                            // When every item was excluded, nothing is pushed, so the undo stack
                            // gets no empty entries.
                            skipUndoPush = this.CompensationItems.Count == 0;
                            if (!skipUndoPush)
                            {
                                this.DataSet.UndoRepository.PushUndo(this);
                                // A new change on the undo stack makes the redo entries unusable,
                                // so they are cleared.
                                this.DataSet.UndoRepository.ClearRedo();
                            }
                        }
                        // This runs whether or not the dataset is collecting. When no separation
                        // has run, the list is null and the call does nothing.
                        this.DiscardUndoExcludedItems(undone: false);
                    }
                    catch (Exception)
                    {
                        // The transaction is pushed back without setting IsCommitted, so the
                        // caller can still roll the changes back after the exception.
                        this.DataSet.PushTransaction(this); // Re-activate transaction to ensure, that changes can be rolled back.
                        throw;
                    }
                    this.IsCommitted = true;
                    // The transaction and its items survive only when it was pushed as an
                    // in-memory undo entry. In every other case, including a serializing dataset,
                    // the items are discarded here.
                    if (!collectInUndoRedoStack || this.DataSet.SerializesUndo || skipUndoPush)
                        this.Discard(discardItems: true);
                }
            }
            finally
            {
                this.DataSet.Unlock();
            }
            return this;
        }

        /// <summary>
        /// Only a committed or rolled-back transaction is rejected, and it gets the same exception
        /// as a non-current one. A transaction with an active child may still be asked.
        /// </summary>
        public BcfChangeSet CreateChangeSet(bool parentTransactionsInclusive = false)
        {
            if (this.IsCommitted || this.IsRolledBack)
                throw ExceptionBuilder.TransactionNotCurrent();
            if (parentTransactionsInclusive)
            {
                // AddFirst while walking up the parents puts the root first. Calling this on
                // grandchild G of child C of root R gives R, C, G, so the items appear in
                // collection order.
                var pt = new LinkedList<BcfTransaction>();
                BcfTransaction transaction = this;
                do
                {
                    pt.AddFirst(transaction);
                    transaction = transaction.ParentTransaction;
                } while (transaction != null);
                return this.CreateChangeSetInternal(
                    pt.SelectMany(t => t.CompensationItems.AsEnumerable()), reverse: false);
            }
            return this.CreateChangeSetInternal(reverse: false);
        }

        internal BcfChangeSet CreateChangeSetInternal(bool reverse)
        {
            return this.CreateChangeSetInternal(this.CompensationItems.AsEnumerable(), reverse);
        }

        private BcfChangeSet CreateChangeSetInternal(IEnumerable<IBcfUndoRedoItem> items, bool reverse)
        {
            // Only data update items count, grouped by kind. A kind with no items gives a null
            // group, and that group falls back to an empty sequence.
            var updates = items.OfType<IDataUpdateItem>().ToLookup(i => i.Kind);

            var addedRows =
                updates.FirstOrDefault(g => g.Key == DataUpdateKind.RowAdded)?.Cast<IRowAddedItem>()
                    .Select(l => l.GetRow()) ?? Enumerable.Empty<BcfRow>();

            var deletedRows =
                updates.FirstOrDefault(g => g.Key == DataUpdateKind.RowDeleted)?.Cast<IRowDeletedItem>()
                    .Select(l => l.GetRow()) ?? Enumerable.Empty<BcfRow>();

            // reverse swaps the meaning of added and deleted for the undo direction. Rows that
            // appear on both sides cancel out. For example, adding 5, deleting 5 and adding 7
            // gives added {7} and deleted {}, or with reverse, added {} and deleted {7}.
            ImmutableHashSet<BcfRow> addedAndDeleted = ImmutableHashSet.CreateRange(reverse ? deletedRows : addedRows)
                .Intersect(ImmutableHashSet.CreateRange(reverse ? addedRows : deletedRows));

            ImmutableHashSet<BcfRow> addedRowsClean = ImmutableHashSet.CreateRange(reverse ? deletedRows : addedRows)
                .Except(addedAndDeleted);

            ImmutableHashSet<BcfRow> deletedRowsClean = ImmutableHashSet.CreateRange(reverse ? addedRows : deletedRows)
                .Except(addedAndDeleted);

            // Cells that cannot be resolved, cells of rows that are not valid, cells of newly
            // added rows (the row itself is reported) and cells of undefined columns are left out.
            IEnumerable<BcfCell> changedValueCells =
                updates.FirstOrDefault(g => g.Key == DataUpdateKind.ValueChanged)?.Cast<ICellUpdateItem>()
                    .Select(i => i.GetCell(this.DataSet))
                    .Where(c => c != null && c.OwningRow.RowState == BcfRowState.Valid 
                    && !addedRowsClean.Contains(c.OwningRow) && c.Column.IsDefined) 
                ?? Enumerable.Empty<BcfCell>();

            // Relation cells whose row was both added and deleted are dropped, and the relation
            // cells of every cleanly deleted row are added as changes.
            IEnumerable<BcfChildRelationCell> changedChildRowsCells =
                updates.FirstOrDefault(g => g.Key == DataUpdateKind.ChildRowsChanged)?.Cast<IChildRowsChangedItem>()
                    .Select(i => i.GetCell(this.DataSet))
                    .Where(c => c != null && !addedAndDeleted.Contains(c.OwningRow)) 
                ?? Enumerable.Empty<BcfChildRelationCell>();

            // artificial changes from row add/delete
            changedChildRowsCells = changedChildRowsCells.Concat(deletedRowsClean.SelectMany(d => d.ChildRowsCells));

            IEnumerable<BcfParentRelationCell> changedParentRowsCells =
                updates.FirstOrDefault(g => g.Key == DataUpdateKind.ParentRowSet)?.Cast<IParentRowSetItem>()
                    .Select(i => i.GetCell(this.DataSet))
                    .Where(c => c != null && !addedAndDeleted.Contains(c.OwningRow)) 
                ?? Enumerable.Empty<BcfParentRelationCell>();

            // artificial changes from row add/delete
            changedParentRowsCells = changedParentRowsCells.Concat(deletedRowsClean.SelectMany(d => d.ParentRowCells));

            // The reference comparers make each cell instance appear once, even when several items
            // touch it.
            return new BcfChangeSet(addedRowsClean, deletedRowsClean,
                changedValueCells.ToImmutableHashSet(ReferenceComparer<BcfCell>.Default),
                changedParentRowsCells.ToImmutableHashSet(ReferenceComparer<BcfParentRelationCell>.Default),
                changedChildRowsCells.ToImmutableHashSet(ReferenceComparer<BcfChildRelationCell>.Default));
        }

        private void SeparateUndoExcludedItems()
        {
            // A lookup is used because either group may be missing, and it keeps the source order
            // within each group.
            var undoExcludedItems = this.CompensationItems.AsEnumerable().ToLookup(i => i.ShouldSerialize);
            var separate = undoExcludedItems.FirstOrDefault(l => !l.Key);
            var dontSeparate = undoExcludedItems.FirstOrDefault(l => l.Key);
            this.SeparateItems(separate, dontSeparate);
        }

        private void SeparateItems(IEnumerable<IBcfUndoRedoItem> separate, IEnumerable<IBcfUndoRedoItem> dontSeparate)
        {
            this._undoExcludedItemsToDiscard = separate;
            // The list is cleared and refilled with only the serializable items, in their original
            // order.
            this.CompensationItems.Clear();
            if (dontSeparate != null)
                this.CompensationItems.AddRange(dontSeparate);
        }

        internal void SeparateUndoExcludedItemsPartial()
        {
            // An unchanged collection has nothing to split, and an earlier separation stays as it
            // is.
            if (this.CompensationItems.IsUnchanged())
                return;
            // Whatever the collection's Split returns is what the root commit later discards.
            this._undoExcludedItemsToDiscard = this.CompensationItems.Split();
        }

        /// <summary>
        /// The undone argument is passed on so that each excluded item knows the direction it ended
        /// in.
        /// </summary>
        internal void DiscardUndoExcludedItems(bool undone)
        {
            if (this._undoExcludedItemsToDiscard != null)
                foreach (IBcfUndoRedoItem item in this._undoExcludedItemsToDiscard)
                    item.OnDiscard(this.DataSet, undone);
        }

        /// <summary>
        /// Runs before the lock is taken and before any check, computation or stack change, and it
        /// may roll the transaction back.
        /// </summary>
        protected virtual void OnCommit()
        {
        }
        /// <summary>
        /// For a subtransaction this runs before the hand-off to the parent. For the root it runs
        /// after ReleaseExternalEvents.
        /// </summary>
        protected virtual void OnBeforeCommitComplete()
        {
        }
        /// <summary>
        /// Called from the IsCommitted setter, so it runs right where the commit is recorded.
        /// </summary>
        protected virtual void OnCommitComplete()
        {
        }

        /// <exclude />
        [PublicAPI]
        public BcfTransaction Rollback()
        {
            // A repeated rollback does nothing, but a committed transaction can no longer be
            // rolled back.
            if (this.IsRolledBack) // Already rolled back is a NOP
                return this;

            if (this.IsCommitted)
                throw new InvalidOperationException("Can not rollback - transaction is already committed");

            if (!this.IsCurrent)
            {
                // A transaction lower on the stack can be rolled back. Every transaction above it
                // is rolled back first, from the top down, until this one is current again.
                if(this.DataSet.IsTransactionOnStack(this))
                {
                    // Rollback child transactions first
                    while (!this.IsCurrent)
                    {
                        this.DataSet.CurrentTransaction.Rollback();
                    }
                }
                else
                {
                    // A transaction that is not on the stack cannot be rolled back here.
                    throw ExceptionBuilder.TransactionNotCurrent();
                }
            }

            this.DataSet.Lock();
            try
            {
                // Each child rollback above took and released the lock on its own, so only this
                // transaction's own rollback runs under this lock.
                this.RollbackInternal();
            }
            finally
            {
                this.DataSet.Unlock();
            }
            return this;
        }

        protected virtual void OnRollback()
        {
        }

        protected virtual void OnRollbackComplete()
        {
        }

        /// <summary>
        /// Resets the dirty flags that this transaction set, so they are as they were before it
        /// started.
        /// </summary>
        private void RestoreDirtyCellState()
        {
            if (this.ParentTransaction == null)
            {
                // A root clears the dirty flag on every cell it recorded.
                foreach (NotificationSink cell in this.DirtyValueCells)
                    cell.ResetIsDirty();
            }
            else
            {
                IEnumerable<NotificationSink> restoreDirtyFlag;
                // A subtransaction compares its list with its parent's. Cells found only here lose
                // their dirty flag, and the cells GetDiff returns through restoreDirtyFlag have
                // their flag set again.
                foreach (NotificationSink cell in this.DirtyValueCells.GetDiff(this.ParentTransaction.DirtyValueCells, out restoreDirtyFlag))
                {
                    cell.ResetIsDirty();
                }
                if (restoreDirtyFlag != null)
                {
                    foreach (NotificationSink cell in restoreDirtyFlag)
                        cell.ResetIsDirty(set: true);
                }
            }
        }

        /// <summary>
        /// This method has been split from Rollback as using the undo/redo stack also need to perform
        /// most of the Rollback, excluding for example the removal of the transaction from the BcfDataSet
        /// transaction stack.
        /// </summary>
        internal void RollbackInternal()
        {
            // The hook runs before anything is undone.
            this.OnRollback();

            var previousMode = this.DataSet.UndoRedoMode;
            // The mode is switched to Rollback while the items are undone and restored in finally,
            // even if undoing throws. When UndoItems throws, the transaction stays on the stack
            // and is not marked as rolled back.
            this.DataSet.UndoRedoMode = UndoRedoMode.Rollback;
            try
            {
                this.CompensationItems.UndoItems(this);

                // The items are discarded here, which is why Discard is later called with false.
                this.CompensationItems.DiscardItems(this.DataSet);

                this.RestoreDirtyCellState();

                // The transaction leaves the stack only after its changes have been undone.
                this.DataSet.PopTransaction();
                this.IsRolledBack = true;
                this.OnRollbackComplete();
                this.Discard(discardItems: false);
            }
            finally
            {
                this.DataSet.UndoRedoMode = previousMode;
            }
        }

        /// <summary>
        /// Reverses a merged undo/redo transaction: an undone collection is redone, and otherwise
        /// it is undone. Unlike RollbackInternal it neither pops the stack nor discards the
        /// transaction.
        /// </summary>
        internal void RollbackUndoRedoInternal()
        {
            this.OnRollback();

            var previousMode = this.DataSet.UndoRedoMode;
            this.DataSet.UndoRedoMode = UndoRedoMode.Rollback;
            try
            {
                if (this.CompensationItems.Undone)
                    this.CompensationItems.RedoItems(this);
                else
                    this.CompensationItems.UndoItems(this);

                // With serialized undo, each item gets OnDiscard along with the collection's
                // Undone state at that point.
                if (this.DataSet.SerializesUndo)
                    foreach (IBcfUndoRedoItem item in this.CompensationItems.AsEnumerable())
                        item.OnDiscard(this.DataSet, this.CompensationItems.Undone);

                this.RestoreDirtyCellState();

                this.IsRolledBack = true;
                this.OnRollbackComplete();
            }
            finally
            {
                this.DataSet.UndoRedoMode = previousMode;
            }
        }

        /// <summary>
        /// Lets derived transactions add items of their own, after the same validity check that the
        /// data-changing members go through.
        /// </summary>
        protected void Add([NotNull] IBcfUndoRedoItem item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            this.EnforceTransactionIsValid();
            this.CompensationItems.Add(item);
        }

        [NotNull]
        public IBcfUndoRedoItem[] CurrentCompensationItems() => ((IBcfTransactionData)this).Items.ToArray();

        /// <summary>
        /// A discarded transaction reports 0 instead of throwing.
        /// </summary>
        public int ItemCount => this.CompensationItems?.Count ?? 0;

        public bool IsRolledBack
        {
            get => this.GetFlag(IsRolledBackMask);
            private set => this.SetFlag(value, IsRolledBackMask);
        }

        /// <summary>
        /// A mask may carry several bits. NotifyHasSuspectKeys sets 0x0080 | 0x2000 = 0x2080 in one
        /// call.
        /// </summary>
        private void SetFlag(bool value, int mask)
        {
            if (value)
                this._flags |= mask;
            else
                this._flags &= ~mask;
        }

        private bool NeedEnforceConstraints => this.GetFlag(NeedEnforceConstraintsMask);

        internal bool IsUndoContext => this.GetFlag(IsUndoContextMask);

        /// <summary>
        /// This is true when any bit of the mask is set, which matters only for masks with several
        /// bits.
        /// </summary>
        private bool GetFlag(int mask) => (this._flags & mask) != 0;

        public bool IsCurrent
        {
            get => this.GetFlag(IsCurrentMask);
            // This type only reads the flag, and the setter is open to the rest of the assembly.
            internal set => this.SetFlag(value, IsCurrentMask);
        }

        public bool IsCommitted
        {
            get => this.GetFlag(IsCommittedMask);
            private set
            {
                // The bit is set before OnCommitComplete runs, so the hook already sees
                // IsCommitted as true.
                this.SetFlag(value, IsCommittedMask);
                if (value)
                    this.OnCommitComplete();
            }
        }

        /// <summary>
        /// This is true only while the parent link exists. Discard clears it, so a finished
        /// subtransaction reports false.
        /// </summary>
        public bool IsSubTransaction => this.ParentTransaction != null;

        ///<exclude />
        public bool IsAlive
        {
            get => this.GetFlag(IsAliveMask);
            private set => this.SetFlag(value, IsAliveMask);
        }

        /// <exclude />
        public bool EnforceConstraints
        {
            get => this.GetFlag(EnforceConstraintsMask);
            private set => this.SetFlag(value, EnforceConstraintsMask);
        }

        internal bool HasSuspectKeys => this.GetFlag(HasSuspectKeysMask);

        internal void NotifyHasSuspectKeys()
        {
            // Suspect keys also mark constraints as needing enforcement, so
            // EnforceConstraintsInternal does not skip them.
            this.SetFlag(value: true, HasSuspectKeysMask | NeedEnforceConstraintsMask);
        }

        internal void ResetHasSuspectKeys()
        {
            // Only the key bit is cleared. NeedEnforceConstraints stays set until every pass of
            // EnforceConstraintsInternal has finished.
            this.SetFlag(value: false, HasSuspectKeysMask);
        }

        internal bool InRewindMicroTransaction
        {
            // True from CreateSnapshotAndEnableCollectsCompensation until RestoreSnapshot,
            // CommitSnapshot or Failed.
            get => this.GetFlag(InRewindMicroTransactionMask);
            private set => this.SetFlag(value, InRewindMicroTransactionMask);
        }

        public bool MustRollback { get => this.GetFlag(MustRollbackMask);
            // Once set, Commit throws, so only Rollback can end the transaction.
            internal set => this.SetFlag(value, MustRollbackMask);
        }

        public bool TriggersEnabled
        {
            get => this.GetFlag(TriggersEnabledMask);
            set => this.SetFlag(value, TriggersEnabledMask);
        }

        /// <summary>
        /// Switches to full recalculation of values and rules. The dirty lists stay as they are.
        /// </summary>
        public virtual BcfTransaction EnterDumbMode()
        {
            this.EnforceTransactionIsValid();            
            this.SetDumbMode();
            return this;
        }

        /// <summary>
        /// Accepts the present values of computed cells as their results. Dirty flags and the list
        /// are cleared, but cells whose function column is not defined stay dirty.
        /// </summary>
        public virtual BcfTransaction AcceptValuesAsResults()
        {
            this.EnforceTransactionIsValid();
            this.DataSet.Lock();
            try
            {                
                // keep dirty cells of functions whose column is not defined
                NotificationSink[] columns = this.GetDirtyValueCells().Where(c => !((BcfFunction)c.Calculator).Column.IsDefined).ToArray();

                this.RecalculateAllValues = false;

                // remove dirty flags
                if (this.DirtyValueCells != null)
                {
                    foreach (NotificationSink cell in this.DirtyValueCells)
                        cell.ResetIsDirty();
                    this.DirtyValueCells.Clear();
                }

                // The kept cells get their dirty flag back and return to the cleared list.
                foreach (NotificationSink cell in columns)
                    cell.ResetIsDirty(set: true);
                this.DirtyValueCells.AddRange(columns);
            }
            finally
            {
                this.DataSet.Unlock();
            }
            return this;
        }

        /// <summary>
        /// True if both values and rules are to be recalculated completely, as set by SetDumbMode
        /// </summary>
        internal bool ObservationDisabled => this.RecalculateAllValues && this.RecalculateAllRules;

        public bool RecalculateAllValues { get => this.GetFlag(RecalculateAllValuesMask);
            private set => this.SetRecalculateAllValues(value);
        }

        private void SetRecalculateAllValues(bool value)
        {
            this.SetFlag(value, RecalculateAllValuesMask);
        }

        internal void SetDumbMode()
        {
            // Both bits are set in one step, which is what ObservationDisabled checks for.
            this._flags |= RecalculateAllValuesMask | RecalculateAllRulesMask;
        }

        public bool RecalculateAllRules { get => this.GetFlag(RecalculateAllRulesMask);
            private set => this.SetRecalculateAllRules(value);
        }

        private void SetRecalculateAllRules(bool value)
        {
            this.SetFlag(value, RecalculateAllRulesMask);
        }

        internal void AddDirtyValueCell(NotificationSink cell)
        {
            // No check for duplicates happens here.
            this.DirtyValueCells.Add(cell);
        }

        internal void AddSuspectChildCell(BcfChildRelationCell childRowsCell)
        {
            this.SuspectChildRowsCells.Add(childRowsCell);
            // Every suspect cell also raises NeedEnforceConstraints, so the next enforcement pass
            // runs.
            this.SetFlag(value: true, NeedEnforceConstraintsMask);
        }

        internal void AddSuspectParentCell(BcfParentRelationCell parentRowCell)
        {
            this.SuspectParentRowCells.Add(parentRowCell);
            this.SetFlag(value: true, NeedEnforceConstraintsMask);
        }

        internal void AddSuspectForeignKeyCell(BcfParentRelationCell parentRowCell)
        {
            this.SuspectForeignKeyCells.Add(parentRowCell);
            this.SetFlag(value: true, NeedEnforceConstraintsMask);
        }

        public IBcfTransactionInfo Info { get; set; }

        /// <summary>
        /// The setter creates Info on demand, because a subtransaction created without a name has
        /// none.
        /// </summary>
        public string Name
        {
            get => this.Info?.Name;
            set
            {
                if (this.Info == null)
                    this.Info = this.DataSet.TransactionFactory.CreateTransactionInfoObject();
                this.Info.Name = value;
            }
        }

        /// <summary>
        /// Explicit implementation of the interface member. It throws instead of returning null
        /// once the transaction has been discarded.
        /// </summary>
        IEnumerable<IBcfUndoRedoItem> IBcfTransactionData.Items => this.CompensationItems?.AsEnumerable() ?? throw new InvalidOperationException("Transaction is discarded.");

        internal void CreateSnapshotAndEnableCollectsCompensation()
        {
            // Each list is flushed here, and RestoreSnapshot truncates the same lists to return to
            // this point.
            this.CompensationItems.Flush();
            this.DirtyValueCells.Flush();
            this.DirtyFaultIds.Flush();
            this.SuspectParentRowCells.Flush();
            this.SuspectChildRowsCells.Flush();
            this.SuspectForeignKeyCells.Flush();
            // This flag marks that a micro-transaction snapshot is open.
            this.InRewindMicroTransaction = true;
        }

        internal void RestoreSnapshot()
        {
            var previousMode = this.DataSet.UndoRedoMode;
            try
            {
                this.DataSet.UndoRedoMode = UndoRedoMode.Rollback;
                // Compensation items are rewound in Rollback mode, and the previous mode is
                // restored in finally.
                this.CompensationItems.RewindCurrent(this);
            }
            finally
            {
                this.DataSet.UndoRedoMode = previousMode;
            }
            this.DirtyFaultIds.Truncate();
            // The cells that Truncate returns lose their dirty flag. Fault ids are truncated
            // without any flag handling.
            var cells = this.DirtyValueCells.Truncate();
            if (cells != null)
            {
                foreach (NotificationSink cell in cells)
                    cell.ResetIsDirty();
            }
            this.SuspectParentRowCells.Truncate();
            this.SuspectChildRowsCells.Truncate();
            this.SuspectForeignKeyCells.Truncate();
            // After the rewind, pending checks run again if this transaction enforces constraints.
            if (this.EnforceConstraints)
                this.EnforceConstraintsInternal();
            this.InRewindMicroTransaction = false;
        }

        /// <summary>
        /// Closes the snapshot and forces a rollback, because the state is left as it was after the
        /// failure.
        /// </summary>
        internal void Failed()
        {
            this.InRewindMicroTransaction = false;
            this.MustRollback = true;
        }
        /// <summary>
        /// Keeps the changes since the snapshot and runs the pending checks if constraints are
        /// enforced.
        /// </summary>
        internal void CommitSnapshot()
        {
            if (this.EnforceConstraints)
                this.EnforceConstraintsInternal();
            this.InRewindMicroTransaction = false;
        }

        /// <summary>
        /// True if any collected item is a data update for this dataset.
        /// </summary>
        internal bool CompensationContainsDataUpdate() => this.CompensationItems.Any(i => i.IsDataUpdate(this.DataSet));

        private void AddUndoItem(IBcfUndoRedoItem item) => this.CompensationItems.Add(item);

        internal void NotifyValueChanged<T>(CellValueToken<T> cvt, T oldValue)
        {
            // Serialized undo for included columns stores a generic item, or a surrogate-converted
            // item when the column has a converter.
            if (this.DataSet.SerializesUndo && cvt.Column.IncludeInUndo)
            {
                if (!cvt.Column.HasSurrogateConverter)
                    this.CollectGenericValueChangedItem(cvt.Cell, oldValue, cvt.ProposedValue);
                else
                    this.DataSet.GetSerializationSurrogateConverter<T>().CollectSubstitutedValueChangedItem(cvt, oldValue, this);
            }
            else
            {
                // In an undo context, while the dataset is undoing, the memory item is recorded
                // with old and new values swapped.
                if (this.IsUndoContext && this.DataSet.Undoing)
                    this.CollectReverseMemoryValueChangedItem(cvt, oldValue);
                else
                    this.CollectMemoryValueChangedItem(cvt, oldValue);
            }
        }

        internal void CollectMemoryValueChangedItem<T>(CellValueToken<T> cvt, T oldValue)
        {
            this.AddUndoItem(new BcfMemoryUndoRedoItemValueChanged<T>(cvt, oldValue));
        }

        internal void CollectReverseMemoryValueChangedItem<T>(CellValueToken<T> cvt, T oldValue)
        {
            // redo: new value set is original value, and undo will set it back to the old/original "new" value
            this.AddUndoItem(new BcfMemoryUndoRedoItemValueChanged<T>(cvt.CopyToken(oldValue), cvt.ProposedValue));
        }

        internal void CollectGenericValueChangedItem(BcfCell cell, object oldValue, object newValue)
        {
            this.AddUndoItem(this.CreateGenericValueChangedItem(cell, oldValue, newValue));
        }

        private IBcfUndoRedoItemValueChanged CreateGenericValueChangedItem(BcfCell cell, object oldValue, object newValue)
        {
            return this.DataSet.UndoSerializationService.CreateValueChangedItem(cell.CellId, oldValue, newValue);
        }

        /// <summary>
        /// Used when the column's values are undone through a surrogate converter.
        /// </summary>
        internal void CollectSubstitutedValueChangedItem<T, TSurrogate>(CellValueToken<T> cvt, T oldValue, BcfSurrogateConverter<T, TSurrogate> converter)
        {
            this.AddUndoItem(this.CreateItemValueChanged(cvt, oldValue, converter));
        }

        private IBcfUndoRedoItemValueChanged CreateItemValueChanged<T, TSurrogate>(CellValueToken<T> cvt, T oldValue, BcfSurrogateConverter<T, TSurrogate> converter)
        {
            // Both raw values and their surrogates are handed to the serialization service.
            return this.DataSet.UndoSerializationService.CreateValueChangedItem3(
                cvt.Cell.CellId, oldValue, cvt.ProposedValue, converter.GetSurrogateFromValue(oldValue), converter.GetSurrogateFromValue(cvt.ProposedValue));
        }

        /// <summary>
        /// With serialized undo the item comes from the undo serialization service. Otherwise an
        /// in-memory item that holds the row is used.
        /// </summary>
        internal void NotifyRowAdded(BcfRow row)
        {
            if (this.DataSet.SerializesUndo)
                this.AddUndoItem(this.DataSet.UndoSerializationService.CreateRowAddedItem(row));
            else
                this.AddUndoItem(new BcfMemoryUndoRedoItemRowAdded(row));
        }

        internal void NotifyRowDeleted(BcfRow row, int rowIndex)
        {
            if (this.DataSet.SerializesUndo)
                this.AddUndoItem(this.DataSet.UndoSerializationService.CreateRowDeletedItem(row, rowIndex));
            else
                this.AddUndoItem(new BcfMemoryUndoRedoItemRowDeleted(row, rowIndex));
        }

        internal void NotifyRelatedRowAdded(BcfChildRelationCell cell, BcfRow relatedRow)
        {
            // The row is already counted when this runs. With a maximum of 2, a count of 3 marks
            // the cell suspect, and it is checked at the next enforcement, not here.
            if (cell.Count > cell.ChildRelation.ChildEndMaxConstraint)
                this.AddSuspectChildCell(cell);
            this.AddUndoItem(this.CreateItemRelatedRowAdded(cell, relatedRow));
        }

        internal void NotifyRelatedRowsSort(BcfChildRelationCell cell, int[] oldSequence, int[] newSequence)
        {
            // Sorting is recorded with both the old and the new order, so either one can be
            // restored.
            this.AddUndoItem(!this.DataSet.SerializesUndo
                    ? new BcfMemoryUndoRedoItemChildRowsSort(cell, oldSequence, newSequence)
                    : (IBcfUndoRedoItem)this.DataSet.CreateSerializableItemRelatedRowsSort(cell, oldSequence, newSequence));
        }

        internal void NotifyTableSort(BcfTable table, int[] oldSequence, int[] newSequence)
        {
            this.AddUndoItem(!this.DataSet.SerializesUndo
                    ? new BcfMemoryUndoRedoItemTableSort(table, oldSequence, newSequence)
                    : (IBcfUndoRedoItem)this.DataSet.CreateSerializableItemTableSort(table, oldSequence, newSequence));
        }

        private IBcfUndoRedoItem CreateItemRelatedRowAdded(BcfChildRelationCell cell, BcfRow relatedRow)
        {
            return this.DataSet.SerializesUndo
                ? this.DataSet.CreateSerializableItemRelatedRowAdded(cell, relatedRow)
                : (IBcfUndoRedoItem)new BcfMemoryUndoRedoItemChildRowAdded(cell, relatedRow);
        }

        internal void NotifyRelatedRowRemoved(BcfChildRelationCell cell, BcfRow relatedRow, int rowIndex)
        {
            this.AddUndoItem(this.CreateItemRelatedRowRemoved(cell, relatedRow, rowIndex));
        }

        private IBcfUndoRedoItem CreateItemRelatedRowRemoved(BcfChildRelationCell cell, BcfRow relatedRow, int rowIndex)
        {
            // Serialized items store ids and indexes. Memory items store the cell and the row.
            return this.DataSet.SerializesUndo
                ? this.DataSet.UndoSerializationService.CreateChildRowRemovedItem(cell.ChildRelationCellId, (int)relatedRow.RowIdInternal, rowIndex)
                : (IBcfUndoRedoItem)new BcfMemoryUndoRedoItemChildRowRemoved(cell, relatedRow, rowIndex);
        }

        internal void NotifyRelatedRowSet(BcfParentRelationCell cell, BcfRow oldRelatedRow, BcfRow newRelatedRow)
        {
            // Only clearing a parent that must not be null is suspect, and the check waits for the
            // next enforcement.
            if (newRelatedRow == null && cell.ParentRelation.HasParentEndNotNullConstraint) // Parent should not be null - could break a constraint
                this.AddSuspectParentCell(cell);
            this.AddUndoItem(this.CreateItemRelatedRowSet(cell, oldRelatedRow, newRelatedRow));
        }

        private IBcfUndoRedoItem CreateItemRelatedRowSet(BcfParentRelationCell cell, BcfRow oldRelatedRow, BcfRow newRelatedRow)
        {
            return this.DataSet.SerializesUndo
                ? this.DataSet.CreateSerializableItemRelatedRowSet(cell, oldRelatedRow, newRelatedRow)
                : (IBcfUndoRedoItem)new BcfMemoryUndoRedoItemParentRowSet(cell, oldRelatedRow, newRelatedRow);
        }

        internal void NotifyFaultAdded(BcfFault fault)
        {
            // Fault items are always memory items, whether or not the dataset serializes undo.
            this.AddUndoItem(new BcfMemoryUndoRedoItemFaultAdded(fault));
        }

        internal void NotifyFaultRemoved(BcfFault oldFault)
        {
            this.AddUndoItem(new BcfMemoryUndoRedoItemFaultRemoved(oldFault));
        }

        internal void NotifyFaultUpdated([NotNull] BcfFault fault, [NotNull] BcfFault oldFault)
        {
            this.AddUndoItem(new BcfMemoryUndoRedoItemFaultUpdated(fault, oldFault));
        }

        internal void AddDirtyCell(NotificationSink cell)
        {
            // While the dataset is calculating, the cell also goes into the running execution plan
            // so the current computation picks it up.
            if (this.DataSet.Calculating)
                this.DataSet.ExecutionPlan.AddValueCell(cell);
            this.AddDirtyValueCell(cell);
        }

        internal void AddDirtyFaultId(NotificationSink address)
        {
            // In dumb mode every rule is re-evaluated anyway, so the address is not recorded.
            if (!this.RecalculateAllRules)
            {
                if (this.DataSet.CalculatingRules)
                {
                    // During rule calculation, only addresses that are new to the set are added to
                    // the plan, so a duplicate is never scheduled twice.
                    if (this.DirtyFaultIds.Add(address))
                        this.DataSet.ExecutionPlan.AddFaultId(address);
                }
                else
                    this.DirtyFaultIds.Add(address);
            }
        }

        /// <summary>
        /// Gets the dirty cells of optimizer columns.
        /// </summary>
        internal ImmutableList<NotificationSink> DirtyOptimizerCells =>
            this.GetDirtyValueCells().Where(c => c.GetValueCell().Column.IsOptimizerColumn).ToImmutableList();

        /// <summary>
        /// Brings the given cells up to date: if any of them is outdated, the dirty functions are
        /// computed, and the dirty rules as well when rules are given.
        /// </summary>
        internal void ComputePartial([NotNull] IEnumerable<BcfCell> cells, [CanBeNull] IEnumerable<BcfRule> rules)
        {
            // This returns early only when no cell is outdated and no rules are given. With rules
            // present it always computes, and rules are computed only when a rules argument is
            // given.
            if (cells.AnyOutdated(false) == false && rules == null)
                return;
            this.DataSet.Lock();
            try
            {
                this.DataSet.ComputeInternal(rules != null, this);
            }
            finally
            {
                this.DataSet.Unlock();
            }
        }

        /// <summary>
        /// Observation also counts as disabled when the dataset's undo/redo mode says so.
        /// </summary>
        internal bool ObservationDisabled2 => this.ObservationDisabled || this.DataSet.GetObservationDisabledByUndoRedoMode();

        /// <summary>
        /// Shows the transaction's name, state, items and dataset in the debugger.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class DebuggerProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly BcfTransaction _transaction;

            public DebuggerProxy(BcfTransaction transaction)
            {
                this._transaction = transaction;
            }

            public string Name => this._transaction.Name ?? "Unknown";

            public string State
            {
                get
                {
                    // States are checked in order, so a current transaction is reported as Current
                    // before any other state is considered.
                    if (this._transaction.IsCurrent)
                        return "Current";
                    if (this._transaction.IsCommitted)
                        return "Committed " + (this._transaction.IsAlive ? "Alive" : "Discarded");
                    if (this._transaction.IsRolledBack)
                        return "RolledBack " + (this._transaction.IsAlive ? "Alive" : "Discarded");
                    // Reports Active when this transaction is not current and its parent is the
                    // dataset's current transaction.
                    if (this._transaction.ParentTransaction != null && this._transaction.DataSet.CurrentTransaction == this._transaction.ParentTransaction)
                        return "Active";
                    if (this._transaction.DataSet.IsTransactionOnStack(this._transaction))
                        return "On Stack (child transaction is active)";

                    return "unknown";
                }
            }

            public BcfUndoRedoCollection Items => this._transaction.CompensationItems;

            public BcfDataSet DataSet => this._transaction.DataSet;
        }
    }
}
