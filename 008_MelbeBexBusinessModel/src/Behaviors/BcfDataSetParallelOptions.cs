/*
 * Holds the data set's settings for parallel calculation and validation: two switches, an optional
 * TaskScheduler, and the current CancellationTokenSource, whose changes are announced through
 * CurrentCancellationTokenSourceChanged.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace MelbeBex.BusinessModel.Behaviors
{
    public class BcfDataSetParallelOptions : BcfDataSetBehaviorItemBase
    {

        public bool ParallelCalculationEnabled { get; set; }

        public bool ParallelValidationEnabled { get; set; }


        public TaskScheduler Scheduler { get; set; }


        private CancellationTokenSource currentCancellationTokenSourceField;

        public event EventHandler<EventArgs> CurrentCancellationTokenSourceChanged;

        protected virtual void OnCurrentCancellationTokenSourceChanged()
        {
            CurrentCancellationTokenSourceChanged?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// 中断要求のソースを取得または設定します。
        /// </summary>
        public CancellationTokenSource CurrentCancellationTokenSource
        {
            get { return currentCancellationTokenSourceField; }
            // Only code in this assembly can swap the source, and every assignment raises the
            // change event, even one that stores the same or a null value.
            internal set
            {
                currentCancellationTokenSourceField = value;
                OnCurrentCancellationTokenSourceChanged();
            }
        }


        /// <summary>
        /// Replaces the source when there is none or the current one has been cancelled; a source
        /// that is still live is kept.
        /// </summary>
        internal void ReNewCanceledSource()
        {

            var t = CurrentCancellationTokenSource;
            if (t == null || t.Token.IsCancellationRequested)
            {
                // The new source is assigned, and the event raised, before the old one is
                // disposed, so handlers run while the old source is not yet disposed.
                CurrentCancellationTokenSource = new CancellationTokenSource();
                t?.Dispose();
            }
        }

    }
}
