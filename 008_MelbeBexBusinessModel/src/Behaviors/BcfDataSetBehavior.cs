/*
 * Resolves a data set's behavior items into typed slots when the behavior is built. Each slot is
 * filled by GetUniqueBehaviorItem, given the item type, a required flag and a name used in its
 * messages. The transaction factory, table factory and the five behavior factories are looked up
 * with true. The undo repository, state id behavior, diagnostics and parallel options are looked
 * up with false and may be absent. The table factory is locked as soon as it is taken, which
 * freezes its table constructors. The static GetDataSetBehaviorFactory works on a setup, before
 * any behavior exists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
    /// <summary>Represents the behavior of a <see cref="BcfDataSet">data set type</see>.</summary>
    public class BcfDataSetBehavior : BcfBehavior<BcfDataSetBehaviorItemBase>
    {
        /// <summary>
        /// Locked in the constructor. Table constructors must be registered on this instance before
        /// a behavior is built from it.
        /// </summary>
        private readonly BcfDataSetTableFactory tableFactoryField;
        private readonly BcfDataSetTransactionFactory transactionFactoryField;
        /// <summary>
        /// Looked up with false, so a data set may have no undo repository.
        /// </summary>
        private readonly IBcfDataSetUndoRepository undoRepositoryField;
        private readonly BcfDataSetTableBehaviorFactory tableBehaviorFactoryField;
        private readonly BcfDataSetColumnBehaviorFactory columnBehaviorFactoryField;
        private readonly BcfDataSetValidatorBehaviorFactory validatorBehaviorFactoryField;
        private readonly BcfDataSetParameterBehaviorFactory parameterBehaviorFactoryField;
        private readonly BcfDataSetRelationBehaviorFactory relationBehaviorFactoryField;
        /// <summary>
        /// This item and the two after it are optional lookups, like the undo repository.
        /// </summary>
        private readonly BcfDataSetStateIdBehavior stateIdItemField;
        private readonly BcfDataSetDiagnostics diagnosticsField;
        private readonly BcfDataSetParallelOptions parallelOptionsField;

        /// <summary>Initializes a new instance of this class with the specified behavior items.</summary>
        /// <remarks>
        /// The specified collection of behavior items is usually created by evaluating
        /// <see cref="BcfDataSetSetup.BehaviorItems">behavior items</see>.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="behaviorItems"/> is <b>null</b>.
        /// </exception>
        protected internal BcfDataSetBehavior(IEnumerable<BcfDataSetBehaviorItemBase> behaviorItems)
            : base(behaviorItems)
        {
            // All eleven lookups are made here, in a fixed order. The transaction factory is
            // resolved before the table factory that is then locked.
            transactionFactoryField = this.GetUniqueBehaviorItem<BcfDataSetTransactionFactory>(true, "transaction factory");
            undoRepositoryField = this.GetUniqueBehaviorItem<IBcfDataSetUndoRepository>(false, "undo repository");
            tableFactoryField = this.GetUniqueBehaviorItem<BcfDataSetTableFactory>(true, "table factory");
            // LockInstance sets a flag that makes any later Register call on this factory throw,
            // so the name-to-constructor map stays fixed from here on.
            tableFactoryField.LockInstance();
            tableBehaviorFactoryField = this.GetUniqueBehaviorItem<BcfDataSetTableBehaviorFactory>(true, "table behavior factory");
            columnBehaviorFactoryField = this.GetUniqueBehaviorItem<BcfDataSetColumnBehaviorFactory>(true, "column behavior factory");
            validatorBehaviorFactoryField = this.GetUniqueBehaviorItem<BcfDataSetValidatorBehaviorFactory>(true, "validator behavior factory");
            parameterBehaviorFactoryField = this.GetUniqueBehaviorItem<BcfDataSetParameterBehaviorFactory>(true, "parameter behavior factory");
            relationBehaviorFactoryField = this.GetUniqueBehaviorItem<BcfDataSetRelationBehaviorFactory>(true, "relation behavior factory");
            stateIdItemField = this.GetUniqueBehaviorItem<BcfDataSetStateIdBehavior>(false, "state id behavior");
            diagnosticsField = this.GetUniqueBehaviorItem<BcfDataSetDiagnostics>(false, "diagnostic behavior");
            parallelOptionsField = this.GetUniqueBehaviorItem<BcfDataSetParallelOptions>(false, "parallel behavior");
        }

        /// <summary>
        /// Static, because it reads the setup's items before a BcfDataSetBehavior exists. A null
        /// setup throws ArgumentNullException.
        /// </summary>
        internal static BcfDataSetDataSetBehaviorFactory GetDataSetBehaviorFactory(Design.BcfDataSetSetup dataSetSetup)
        {
            if (dataSetSetup == null)
            {
                throw new ArgumentNullException("dataSetSetup");
            }
            // Unlike the other lookups, this one does not require a unique item. With several
            // matching items the first is used, and with none a new default factory is created on
            // each call.
            var item = dataSetSetup.BehaviorItems.OfType<BcfDataSetDataSetBehaviorFactory>().FirstOrDefault();
            return item ?? new BcfDataSetDataSetBehaviorFactory();
        }

        public BcfDataSetTransactionFactory TransactionFactory
        {
            get { return transactionFactoryField; }
        }

        public IBcfDataSetUndoRepository UndoRepository
        {
            get { return undoRepositoryField; }
        }

        public BcfDataSetTableFactory TableFactory
        {
            get { return tableFactoryField; }
        }

        public BcfDataSetTableBehaviorFactory TableBehaviorFactory
        {
            get { return tableBehaviorFactoryField; }
        }

        public BcfDataSetColumnBehaviorFactory ColumnBehaviorFactory
        {
            get { return columnBehaviorFactoryField; }
        }

        public BcfDataSetValidatorBehaviorFactory ValidatorBehaviorFactory
        {
            get { return validatorBehaviorFactoryField; }
        }

        public BcfDataSetParameterBehaviorFactory ParameterBehaviorFactory
        {
            get { return parameterBehaviorFactoryField; }
        }

        public BcfDataSetRelationBehaviorFactory RelationBehaviorFactory
        {
            get { return relationBehaviorFactoryField; }
        }

        /// <summary>
        /// This property and the two after it may return an absent item, because they were looked
        /// up with false.
        /// </summary>
        public BcfDataSetStateIdBehavior StateIdItem
        {
            get { return stateIdItemField; }
        }

        public BcfDataSetDiagnostics Diagnostics
        {
            get { return diagnosticsField; }
        }

        public BcfDataSetParallelOptions ParallelOptions
        {
            get { return parallelOptionsField; }
        }
    }
}
