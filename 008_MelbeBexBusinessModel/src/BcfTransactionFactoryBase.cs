using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Allows reuse of <see cref="BcfTransactionBuilder"/> instances to speed up the process of
    /// making repeated changes by skipping any validation of the builder.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The <see cref="EnforceConstraints"/>, <see cref="MicroTransactionMode"/>, and <see
    /// cref="TriggersEnabled"/> properties are used to create new <see cref="BcfTransactionBuilder"/>s.
    /// </para>
    /// </remarks>
    [DebuggerDisplay("EnforceConstraints = {EnforceConstraints, nq}; MicroTransactionMode = {MicroTransactionMode,nq}; TriggersEnabled = {TriggersEnabled,nq}")]
    public abstract class BcfTransactionFactoryBase<TTransaction, TTransactionInfo, TTransactionBuilder> : IBcfTransactionFactory
        where TTransaction: BcfTransaction
        where TTransactionInfo: UndoRedo.IBcfTransactionInfo, new()
        where TTransactionBuilder: BcfTransactionBuilder, new()
    {
        /// <summary>
        /// Uses the builder's layout and masks so the factory defaults line up bit for bit with
        /// BcfTransactionBuilder, starting with the same defaults.
        /// </summary>
        private int _flags = BcfTransactionBuilder.DefaultMask;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataSet">The data set used to create the factory.</param>
        /// <exception cref="ArgumentNullException">dataSet is null.</exception>
        protected BcfTransactionFactoryBase([NotNull] BcfDataSet dataSet)
        {
            // The data set is required because every new builder reads its running transaction for
            // defaults.
            DataSet = dataSet ?? throw new ArgumentNullException(nameof(dataSet));
        }

        /// <summary>
        /// The BcfDataSet used to create the factory.
        /// </summary>
        public BcfDataSet DataSet { get; }

        /// <summary>
        /// Does the BcfTransaction support isolation of Transactions, where a column value in a
        /// parent row cannot change while a child row is in this transaction.
        /// </summary>
        public bool EnforceConstraints
        {
            get { return GetFlag(BcfTransactionBuilder.EnforceConstraintsMask); }
            set { SetFlag(value, BcfTransactionBuilder.EnforceConstraintsMask); }
        }

        /// <summary>
        /// Micro-transaction mode.
        /// </summary>
        public BcfMicroTransactionMode MicroTransactionMode
        {
            // Decodes with the same two-bit mask as the builder; the mode is stored as a number,
            // not as a flag.
            get { return (BcfMicroTransactionMode) (_flags & BcfTransactionBuilder.MicroTransactionMask); }
            // Clears the mode bits before storing the new mode, so earlier modes do not combine
            // with it.
            set { _flags = (_flags & ~BcfTransactionBuilder.MicroTransactionMask) | (int) value; }
        }

        /// <summary>
        /// Do triggers need to run for updates inside the transaction?
        /// </summary>
        public bool TriggersEnabled
        {
            get { return GetFlag(BcfTransactionBuilder.TriggersEnabledMask); }
            set { SetFlag(value, BcfTransactionBuilder.TriggersEnabledMask); }
        }

        /// <summary>
        /// Create a BcfTransaction instance.
        /// </summary>
        /// <param name="transactionBuilder">Transaction data.</param>
        /// <returns>A BcfTransaction.</returns>
        [NotNull]
        protected abstract TTransaction CreateTransaction([NotNull] BcfTransactionBuilder transactionBuilder);

        /// <summary>
        /// Factory method to create a BcfTransactionInfo instance.
        /// </summary>
        /// <returns>A BcfTransactionInfo instance.</returns>
        [NotNull]
        private static TTransactionInfo CreateTransactionInfoObject()
        {
            return new TTransactionInfo();
        }

        /// <summary>
        /// Create a TTransactionBuilder with default property values.
        /// </summary>
        /// <param name="name">Explicit name, optional.</param>
        /// <param name="enforceConstraints">Explicit value, optional.</param>
        /// <returns>A TTransactionBuilder instance.</returns>
        [NotNull]
        public virtual TTransactionBuilder CreateTransactionBuilder(
            string name = null, bool? enforceConstraints = null)
        {
            // A fresh builder starts with BcfTransactionBuilder's own defaults; the lines below
            // override each option in turn.
            var transactionBuilder = new TTransactionBuilder();
            // A running transaction, if any, supplies defaults so a nested transaction keeps the
            // settings of the one it runs inside.
            var parentTransaction = DataSet.CurrentTransaction;

            // Null leaves Name unset so CreateTransactionName can build a name from the reason
            // later.
            if (name != null)
            {
                transactionBuilder.Name = name;
            }

            // Precedence: an explicit argument, then the running transaction, then this factory's
            // setting.
            transactionBuilder.EnforceConstraints =
                enforceConstraints
                ?? parentTransaction?.EnforceConstraints
                ?? EnforceConstraints;
            // Mode and triggers take no argument here, so they come only from the running
            // transaction or, with none, from the factory.
            transactionBuilder.MicroTransactionMode = parentTransaction?.MicroTransactionMode
                                                      ?? MicroTransactionMode;
            transactionBuilder.TriggersEnabled = parentTransaction?.TriggersEnabled
                                                 ?? TriggersEnabled;

            return transactionBuilder;
        }

        /// <summary>
        /// The explicit interface members forward to the typed members so callers using
        /// IBcfTransactionFactory get the same behaviour, including overrides.
        /// </summary>
        BcfTransaction IBcfTransactionFactory.CreateTransaction(BcfTransactionBuilder builder)
        {
            return CreateTransaction(builder);
        }

        UndoRedo.IBcfTransactionInfo IBcfTransactionFactory.CreateTransactionInfoObject()
        {
            return CreateTransactionInfoObject();
        }

        BcfTransactionBuilder IBcfTransactionFactory.CreateTransactionBuilder(string name,
                                                                              bool? enforceConstraints)
        {
            return CreateTransactionBuilder(name, enforceConstraints);
        }

        string IBcfTransactionFactory.CreateTransactionName(BcfTransactionBuilder builder)
        {
            return CreateTransactionName(builder);
        }

        /// <summary>
        /// Returns the name in <see cref="BcfTransactionBuilder.Name"/> property of <paramref name="builder"/>,
        /// if it is non-null and not empty; otherwise, an automatic name is created, based on the
        /// <see cref="BcfTransactionBuilder.Reason"/> property of <paramref name="builder"/> and
        /// the updated object.
        /// </summary>
        /// <remarks>
        /// This method allows clients to determine what name would be assigned to a transaction
        /// described by a <see cref="BcfTransactionBuilder"/>.  This would main be used to display
        /// the value in UI text, like a menu item.
        /// </remarks>
        /// <param name="builder">A BcfTransactionBuilder that will be used to create the BcfTransaction.</param>
        /// <exception cref="ArgumentNullException">builder is null.</exception>
        [NotNull]
        public virtual string CreateTransactionName([NotNull] BcfTransactionBuilder builder)
        {
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            // An empty name counts as missing, so a builder with Name "" still gets an automatic
            // name.
            if (!String.IsNullOrEmpty(builder.Name))
            {
                return builder.Name;
            }

            // Each reason names its object only when the matching property is set; a missing
            // object or an unlisted reason falls through to "unknown". For example AddRow on a
            // table named Order gives "Add Order".
            switch (builder.Reason)
            {
                case BcfTransactionCreationReason.AddRow:
                    if (builder.Row != null)
                    {
                        return String.Format("Add {0}", builder.Row.Table.Name);
                    }
                    break;

                case BcfTransactionCreationReason.DeleteRow:
                    if (builder.Row != null)
                    {
                        return String.Format("Delete {0}", builder.Row.Table.Name);
                    }
                    break;

                case BcfTransactionCreationReason.CellUpdate:
                    if (builder.UpdateCell != null)
                    {
                        return String.Format("Update {0} ({1})", builder.UpdateCell.OwningRow.Table.Name,
                                             builder.UpdateCell.Column.Name);
                    }
                    break;

                case BcfTransactionCreationReason.SetParentRow:
                    if (builder.UpdateRelatedRowCell != null)
                    {
                        return String.Format("Set Parent Row ({0})", builder.UpdateRelatedRowCell.ParentRelation.Name);
                    }
                    break;

                case BcfTransactionCreationReason.AddChildRow:
                    if (builder.UpdateRelatedRowsCell != null)
                    {
                        return String.Format("Add Child Row ({0})", builder.UpdateRelatedRowsCell.ChildRelation.Name);
                    }
                    break;

                case BcfTransactionCreationReason.RemoveChildRow:
                    if (builder.UpdateRelatedRowsCell != null)
                    {
                        return String.Format("Remove Child Row ({0})", builder.UpdateRelatedRowsCell.ChildRelation.Name);
                    }
                    break;
            }

            // Reached for a null related object or any reason without a case, so the result is
            // never null.
            return "unknown";
        }

        private void SetFlag(bool value, int mask)
        {
            if (value)
            {
                _flags |= mask;
                return;
            }

            _flags &= ~mask;
        }

        private bool GetFlag(int mask)
        {
            return (_flags & mask) != 0;
        }
    }
}
