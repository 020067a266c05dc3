using JetBrains.Annotations;
using System.Threading;
using System.Threading.Tasks;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Provides the options for parallel/simultaneous processing via the <see cref="BcfDataSet.ParallelOptions"/> object that configure the thread scheduler and the means for
    /// allowing cancellation of calculations.
    /// </summary>
    public class BcfParallelOptions
    {
        /// <summary>
        /// Created lazily by the getter, so a null here means no one has asked for a token yet.
        /// </summary>
        [CanBeNull]
        private CancellationTokenSource _currentCancellationTokenSource;

        internal BcfParallelOptions(bool asyncValueCalculation, bool asyncRuleCalculation)
        {
            AsyncValueCalculationEnabled = asyncValueCalculation;
            AsyncRuleCalculationEnabled = asyncRuleCalculation;
        }

        /// <summary>
        /// Gets or sets a value indicating whether asynchronous value column calculation is enabled. Can be set via <see cref="BcfDataSet.EnableAsyncCalculation"/>.
        /// </summary>
        public bool AsyncValueCalculationEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether asynchronous rule calculation is enabled. Can be set via <see cref="BcfDataSet.EnableAsyncCalculation"/>.
        /// </summary>
        public bool AsyncRuleCalculationEnabled { get; set; }

        /// <summary>
        /// Gets or sets the task scheduler that is used for parallel processing. Normally not needed. Can be null.
        /// </summary>
        [CanBeNull]
        public TaskScheduler Scheduler { get; set; }

        /// <summary>
        /// Gets or sets an instance of <see cref="CancellationTokenSource"/> used to signal the abort of input validation,
        /// calculation or parallel processing. Calculation jobs already started (running) cannot be aborted once started,
        /// and are still allowed to finish. After cancellation a new CancellationTokenSource is created when needed.
        /// </summary>
        [NotNull]
        public CancellationTokenSource CurrentCancellationTokenSource
        {
            get
            {
                // Hands back the same source until it is cancelled and renewed, so every
                // calculation started in between shares one token.
                return _currentCancellationTokenSource ?? (_currentCancellationTokenSource = new CancellationTokenSource());
            }

            private set
            {
                _currentCancellationTokenSource = value;
            }
        }

        /// <summary>
        /// A source stays in use until it is cancelled. Afterwards it is replaced, so new work is
        /// not cancelled from the start, while running work keeps the old token.
        /// </summary>
        internal void ReNewCancellationTokenSource()
        {
            if (CurrentCancellationTokenSource.IsCancellationRequested)
            {
                CurrentCancellationTokenSource = new CancellationTokenSource();
            }
        }
    }
}
