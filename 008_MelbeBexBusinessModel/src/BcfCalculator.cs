using System;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Base of the calculated items of a table: functions (calculated columns) and rules.
    /// </summary>
    public abstract class BcfCalculator
    {
        internal BcfCalculator()
        {
        }

        /// <summary>
        /// Gets the table the calculator belongs to.
        /// </summary>
        public abstract BcfTable Table { get; }

        /// <summary>
        /// Gets whether the calculator is a rule (otherwise it is a function).
        /// </summary>
        public abstract bool IsRule { get; }

        /// <summary>
        /// Gets the parameters of the calculator.
        /// </summary>
        [NotNull]
        public BcfReadOnlyArrayList<BcfParameter> Parameters { get; internal set; } = BcfReadOnlyArrayList<BcfParameter>.Empty;

        /// <summary>
        /// Gets the tuple parameters of the calculator.
        /// </summary>
        [NotNull]
        public BcfReadOnlyArrayList<BcfTupleParameter> TupleParameters { get; internal set; } = BcfReadOnlyArrayList<BcfTupleParameter>.Empty;

        /// <summary>
        /// Gets whether the calculator is computed synchronously or asynchronously.
        /// </summary>
        public BcfAsyncOption AsyncOption { get; internal set; }

        /// <summary>
        /// The bucket of the execution plan the calculator is computed in; -1 means the bucket is
        /// taken from the cell of each row.
        /// </summary>
        internal int StaticPlanBucketIndex { get; set; } = -1;

        /// <summary>
        /// Index of the column whose cell observes the calculator's result.
        /// </summary>
        internal abstract int ObservingIndex { get; }

        internal abstract Action ComputeInternal(BcfRow row, bool parallel, BcfTransaction transaction);

        internal abstract int GetCalculationPlanBucketIndex(BcfRow row);

        internal abstract void ObservedChanged(BcfRow row, BcfTransaction transaction);

        internal NotificationSink ToObserving(BcfRow row) => new NotificationSink(this, row);
    }
}
