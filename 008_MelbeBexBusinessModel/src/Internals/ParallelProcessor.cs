/*
 * Runs one bucket of a calculation plan, splitting its sinks by each calculator's async option
 * into jobs started as tasks and jobs computed in place. Complete blocks on CompleteAsync, which
 * starts and awaits all task jobs, then computes the synchronous ones in plan order, then applies
 * the deferred actions the tasks returned. Finally it throws one BcfCalculationException gathering
 * every failure. A compute failure cancels the shared CurrentCancellationTokenSource so pending
 * work stops.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;
    using JetBrains.Annotations;

    [ExcludeFromCodeCoverage]
    internal class ParallelProcessor {
        /// <summary>
        /// Asynchronous jobs that are not CPU-bound add LongRunning, which hints the scheduler to
        /// give them their own thread instead of occupying a pool thread.
        /// </summary>
        private const TaskCreationOptions CpuBoundTaskCreationOptions = TaskCreationOptions.DenyChildAttach;

        private const TaskCreationOptions IoBoundTaskCreationOptions =
            TaskCreationOptions.LongRunning | TaskCreationOptions.DenyChildAttach;

        /// <summary>
        /// Shared by all instances; the token, creation options and scheduler are passed to each
        /// StartNew call.
        /// </summary>
        private static TaskFactory<CalculationTaskResult> _taskFactory = new TaskFactory<CalculationTaskResult>();

        private readonly LinkedList<NotificationSink> _planBucket;
        private readonly BcfParallelOptions _options;

        public ParallelProcessor(BcfParallelOptions options, LinkedList<NotificationSink> planBucket) {
            _options = options;
            _planBucket = planBucket;
        }

        public void Complete(BcfTransaction transaction) {
            LinkedList(out var asyList, out var synList);

            // The awaits below use ConfigureAwait(false), so their continuations do not need the
            // caller's synchronization context and this blocking Wait cannot deadlock on it.
            try {
                // Run the async method and wait for it synchronously.
                CompleteAsync(synList, asyList, transaction).Wait();
            }
            catch (AggregateException e) when (e.InnerExceptions.Count == 1 && e.InnerException is
                BcfCalculationException) {
                // Throw inner exception without wrapping it in an AggregateException
                throw e.InnerException;
            }
        }

        private async Task CompleteAsync(LinkedList<NotificationSink> synList,
            LinkedList<Tuple<NotificationSink, TaskCreationOptions>> asyList, BcfTransaction transaction) {
            List<Exception> exceptions = null;

            AsyncProcessingResult async = null;
            if (asyList.Count != 0) {
                async = await ProcessAsync(asyList, transaction).ConfigureAwait(false);
            }

            // Runs after all task jobs have finished, and once tasks were awaited it continues on
            // a pool thread rather than the caller's. A failure cancels the token, so the loop
            // stops before the next sink.
            foreach (var cell in synList) {
                if (_options.CurrentCancellationTokenSource.IsCancellationRequested) {
                    break;
                }

                try {
                    cell.Calculator.ComputeInternal(cell.Row, false, transaction);
                }
                catch (BcfException exception) {
                    _options.CurrentCancellationTokenSource.Cancel();
                    exceptions ??= new List<Exception>();
                    exceptions.Add(exception);
                }
            }

            // Actions are set only when no task failed, so one failed task keeps every successful
            // task's result from being applied; the actions run after the synchronous sinks.
            if (async?.Actions != null) {
                foreach (var action in async.Actions) {
                    action();
                }
            }

            if (async?.Errors != null) {
                if (exceptions == null) {
                    exceptions = new List<Exception>(async.Errors);
                }
                else {
                    exceptions.AddRange(async.Errors);
                }
            }

            // Any cancellation adds an OperationCanceledException; one synchronous failure
            // therefore yields that exception plus an OperationCanceledException inside the
            // aggregate.
            if (_options.CurrentCancellationTokenSource.IsCancellationRequested) {
                exceptions ??= new List<Exception>();
                exceptions.Add(new OperationCanceledException());
            }

            if (exceptions != null) {
                throw new BcfCalculationException(Sr.ExMsgCalculationErrorsOccurred(),
                    new AggregateException(exceptions.ToArray()));
            }
        }

        private void LinkedList(out LinkedList<Tuple<NotificationSink, TaskCreationOptions>> asyList,
            out LinkedList<NotificationSink> synList) {
            asyList = new LinkedList<Tuple<NotificationSink, TaskCreationOptions>>();
            synList = new LinkedList<NotificationSink>();

            // Order matters, therefore we copy the LinkedList.
            foreach (var sink in _planBucket) {
                // Each list keeps the plan order of the sinks routed to it; any option other than
                // Synchron and AsyncCpuBound is treated as IO-bound.
                var asyncOption = sink.Calculator.AsyncOption;
                switch (asyncOption) {
                    case BcfAsyncOption.Synchron:
                        synList.AddLast(sink);
                        break;
                    case BcfAsyncOption.AsyncCpuBound:
                        asyList.AddLast(new Tuple<NotificationSink, TaskCreationOptions>(sink,
                            CpuBoundTaskCreationOptions));
                        break;
                    default:
                        asyList.AddLast(new Tuple<NotificationSink, TaskCreationOptions>(sink,
                            IoBoundTaskCreationOptions));
                        break;
                }
            }
        }


        private async Task<AsyncProcessingResult> ProcessAsync(LinkedList<Tuple<NotificationSink, TaskCreationOptions>>
            jobs, BcfTransaction transaction) {
            Task<CalculationTaskResult>[] tasks = null;

            var parallelOptions = transaction.DataSet.ParallelOptions;
            var cancelToken = parallelOptions.CurrentCancellationTokenSource.Token;
            try {
                var scheduler = parallelOptions.Scheduler ?? TaskScheduler.Current;
                // Every job is started before anything is awaited, so the jobs run concurrently;
                // passing the token lets jobs that have not yet started be cancelled.
                tasks = jobs.Select(job => _taskFactory.StartNew(() => Compute(job.Item1, transaction), cancelToken,
                    job.Item2, scheduler)).ToArray();
                var results = await Task.WhenAll(tasks).ConfigureAwait(false);

                var errors = new LinkedList<Exception>();
                var actions = new LinkedList<Action>();
                // Each result holds either an exception or a deferred action; if any exception is
                // found, only the errors are returned and all actions are dropped.
                foreach (var result in results) {
                    if (result.Exception != null) {
                        errors.AddLast(result.Exception);
                    }
                    else if (result.Action != null) {
                        actions.AddLast(result.Action);
                    }
                }

                if (errors.Count != 0) {
                    return new AsyncProcessingResult(null, errors);
                }

                return new AsyncProcessingResult(actions, null);
            }
            catch (TaskCanceledException) when (cancelToken.IsCancellationRequested && tasks != null) {
                return new AsyncProcessingResult(null,
                    tasks.Where(t => !t.IsCanceled && t.Result.Exception != null).Select(t => t.Result.Exception));
            }
        }

        private static CalculationTaskResult Compute(NotificationSink cell, BcfTransaction transaction) {
            try {
                // The row is computed with true as the second argument, and the returned Action is
                // kept for CompleteAsync to run after the synchronous sinks.
                return new CalculationTaskResult(cell.Calculator.ComputeInternal(cell.Row, true, transaction),
                    null);
            }
            catch (BcfException ex) when (ex is BcfComputeFunctionException || ex is BcfComputeRuleException) {
                cell.Calculator.Table.DataSet.ParallelOptions.CurrentCancellationTokenSource.Cancel(false);
                return new CalculationTaskResult(null, ex);
            }
        }

        internal struct CalculationTaskResult {
            internal Action Action;

            internal BcfException Exception;

            public CalculationTaskResult(Action action, BcfException exception) {
                Action = action;
                Exception = exception;
            }
        }

        private class AsyncProcessingResult {
            internal readonly IEnumerable<Action> Actions;
            internal readonly IEnumerable<Exception> Errors;

            public AsyncProcessingResult(IEnumerable<Action> actions, IEnumerable<Exception> errors) {
                Actions = actions;
                Errors = errors;
            }
        }
    }
}
