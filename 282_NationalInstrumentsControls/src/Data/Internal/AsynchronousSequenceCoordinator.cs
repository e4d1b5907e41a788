/*
 * Runs one pipeline step either inline or on a dedicated background thread, chosen by an
 * AsynchronousConfiguration read from input 0 of each data set, and then runs the remaining
 * sequence steps on the dispatcher thread. In synchronous mode Invoke runs the asyncable step and
 * the base steps directly. In asynchronous mode Invoke queues a WorkItem; the Worker thread takes
 * items from the queue, refreshes their render size and data mapper clone history, and runs the
 * asyncable step. It then dispatches ResumeInvoke, which runs the base steps and the data set's
 * resume action. Switching back to synchronous cancels the worker, and a task continuation drains
 * any queued items on the dispatcher thread, one per dispatch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
    internal sealed class AsynchronousSequenceCoordinator : SequenceCoordinator
    {
        /// <summary>
        /// One input and no outputs; it carries the configuration value, and AggregateContracts
        /// groups it with the asyncable step's contracts.
        /// </summary>
        private static readonly PipelineContractCollection ConfigurationContract = PipelineContractCollection.ForSingleContract(new PipelineContract(1, 0), false);
        /// <summary>
        /// Built from the CopyBuffer&lt;double&gt; template so that CopyValue can get the
        /// CopyBuffer&lt;TData&gt; instance matching a buffer's runtime DataType.
        /// </summary>
        private static readonly IGenericMaker<Func<IBuffer, bool, IBuffer>> _copyBufferMaker = GenericMemberUtility.CreateMethodMaker<IBuffer, bool, IBuffer>(() => CopyBuffer<double>(null, false));
        /// <summary>
        /// Number of ObjectDisposedException failures on the worker after which inputs are copied
        /// before publishing; twice this number forces a full copy.
        /// </summary>
        private const int AsyncPublishFailureLimit = 3;

        /// <summary>
        /// Input 0 is the configuration and inputs 1 through N are the data sources, republished to
        /// outputs 0 through N-1 by ExtractConfiguration.
        /// </summary>
        private readonly PipelineContractCollection _extractContract;
        /// <summary>
        /// Runs ResumeInvoke on the dispatcher at Send priority; if the dispatch is aborted,
        /// OnResumeInvokeAborted abandons the item's data.
        /// </summary>
        private readonly Dispatchable.Action<WorkItem> _resumeInvoke;
        private readonly Dispatchable.Action _drainWorkQueue;
        private readonly IPipelineStep _asyncableStep;
        private readonly Dispatcher _dispatcher;
        private readonly string _logCategory;

        /// <summary>
        /// Incremented on the worker thread when the asyncable step throws ObjectDisposedException,
        /// read in ExtractConfiguration, and reset to zero on each mode change.
        /// </summary>
        private int _asyncPublishFailureCount;
        /// <summary>
        /// Non-null while the worker task is running or until its continuation has run; this, not
        /// _configuration, decides whether Invoke is treated as asynchronous.
        /// </summary>
        private Task _backgroundTask;
        /// <summary>
        /// Stays non-null after cancellation until DrainWorkQueue empties its queue, so Invoke
        /// keeps queuing items during that period.
        /// </summary>
        private Worker _worker;

        public AsynchronousSequenceCoordinator(string name, NationalInstruments.Controls.Internal.IDataProcessor dataProcessor, IPipelineStep asyncableStep, IEnumerable<IPipelineStep> steps)
            : this(name, dataProcessor.LogCategory, dataProcessor.Dispatcher, asyncableStep, steps)
        {
        }
        /// <summary>
        /// Written on the dispatcher thread with Volatile.Write and read by the worker thread with
        /// Volatile.Read, so each batch the worker takes uses the latest settings.
        /// </summary>
        private AsynchronousConfiguration _configuration = AsynchronousConfiguration.Synchronous;
        public AsynchronousSequenceCoordinator(string name, string logCategory, Dispatcher dispatcher, IPipelineStep asyncableStep, IEnumerable<IPipelineStep> steps)
            : base(name, steps)
        {
            _dispatcher = dispatcher;
            _logCategory = logCategory ?? name;
            _asyncableStep = asyncableStep;

            Action<WorkItem> resumeInvoke = ResumeInvoke;
            _resumeInvoke = Dispatchable.CreateAction(Dispatchable.ToDispatchTarget(this, dispatcher), resumeInvoke, DispatcherPriority.Send);
            _resumeInvoke.InvokeAborted += OnResumeInvokeAborted;

            _drainWorkQueue = Dispatchable.CreateAction(Dispatchable.ToDispatchTarget(this, dispatcher), DrainWorkQueue, DispatcherPriority.Normal);

            // N, the asyncable step's input count; the extract contract takes N+1 inputs because
            // the configuration comes first.
            int dataSourceCount = _asyncableStep.Contracts.Summary.InputCount;

            _extractContract = PipelineContractCollection.ForSingleContract(new PipelineContract(1 + dataSourceCount, dataSourceCount), false);
        }

        protected override string GetDisplayName(string name)
        {
            return name + " Asynchronous Sequence";
        }

        protected override PipelineContractCollection AggregateContracts(IEnumerable<PipelineContractCollection> contracts)
        {
            // The configuration contract and the asyncable step form one group that comes before
            // the other steps' contracts, matching the order in which Invoke consumes inputs.
            IEnumerable<PipelineContractCollection> all = PipelineContractCollection.ForGroup(new[] { ConfigurationContract, _asyncableStep.Contracts }).MakeEnumerable().Concat(contracts);
            return base.AggregateContracts(all);
        }

        public override void Invoke(PipelineDataSet data)
        {
            using (data.BeginExtractSubsetSequence())
            {
                // The configuration is extracted and applied first, so the branch below already
                // sees any worker created or cancelled by this call.
                PerformAsyncTransition(data.Id, ExtractConfiguration(data));
                if (_worker == null)
                {
                    // In the synchronous path, the asyncable step runs only when the data set can
                    // supply a subset matching its contracts.
                    PipelineDataSet? sourceData = data.ExtractSubset(_asyncableStep.Contracts);
                    if (sourceData.HasValue)
                    {
                        _asyncableStep.Invoke(sourceData.Value);
                    }

                    base.Invoke(data);
                    return;
                }

                Action resume;
                // The resume action returned here is held in the WorkItem and runs in ResumeInvoke
                // after the base steps, on the dispatcher thread.
                PipelineDataSet asyncData = data.ExtractAsynchronously(out resume);
                _worker.UpdateQueue(new WorkItem(asyncData, resume, _configuration.QueueBehavior));
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Called via SafeDispose.")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // While the worker task is still running, the asyncable step is not disposed here;
                // the task continuation later calls DrainWorkQueue, which sees IsDisposed and
                // disposes it on the dispatcher thread.
                if (_backgroundTask != null)
                {
                    _backgroundTask = null;
                }
                else
                {
                    DisposeAsyncableStep();
                }

                // Disposing the worker completes its queue, cancels it and abandons any items
                // still queued.
                FrameworkExtensions.SafeDispose(ref _worker);
            }
            base.Dispose(disposing);
        }

        public void Disconnect()
        {
            // Has no effect in synchronous mode; otherwise it switches to synchronous with id 0,
            // which is used only in the log message.
            if (_backgroundTask != null)
            {
                Log.Info(_logCategory, "Disconnecting background data processing.");
                PerformAsyncTransition(0, AsynchronousConfiguration.Synchronous);
            }
        }

        internal override SequenceCoordinator ApplyTimer(LazyLocalMap<string, Stopwatch> timerManager)
        {
            // A null timer manager means no timing, so the same instance is returned instead of a
            // copy.
            if (timerManager == null)
            {
                return this;
            }

            IPipelineStep newAsyncStep = GetTimedStep(timerManager, _asyncableStep);
            IEnumerable<IPipelineStep> newSteps = this.Steps.Select(step => GetTimedStep(timerManager, step));

            // Builds a new coordinator that wraps each step with a timer and shares this one's
            // dispatcher and log category; the original is left unchanged.
            return new AsynchronousSequenceCoordinator("⏱ " + this.Name, _logCategory, _dispatcher, newAsyncStep, newSteps);
        }

        private void DisposeAsyncableStep()
        {
            (_asyncableStep as IDisposable).SafeDispose();
        }

        private static IBuffer CopyBuffer<TData>(Buffer<TData> buffer, bool force)
        {
            Buffer<TData> copy;
            // A forced copy goes through MakeWritable and then MakeReadable; otherwise the buffer
            // is made nonvolatile and a readable view of it is returned.
            if (force)
            {
                copy = buffer.MakeWritable().MakeReadable();
            }
            else
            {
                buffer.MakeNonvolatile();
                copy = buffer.GetReadable();
            }
            return copy;
        }

        private static object CopyValue(object value, bool forceCopy)
        {
            // Only IBuffer values are copied; any other value is returned unchanged.
            if (!(value is IBuffer buffer))
            {
                return value;
            }
            return _copyBufferMaker.Make(buffer.DataType).Invoke(buffer, forceCopy);
        }

        private void PerformAsyncTransition(ulong id, AsynchronousConfiguration configuration)
        {
            Volatile.Write(ref _configuration, configuration);

            bool isAsynchronous = _backgroundTask != null;
            // When the requested mode already matches the current mode, only the stored
            // configuration changes.
            if (configuration.IsAsynchronous == isAsynchronous)
            {
                return;
            }

            // Each mode change resets the failure count, so copying is enabled again only after
            // three new failures.
            _asyncPublishFailureCount = 0;

            // Stopping only cancels the worker; the continuation attached below then drains what
            // is left on the queue.
            if (_backgroundTask != null)
            {
                Log.Info(_logCategory, "[#{0}] Stopping background data processing.", id);
                _worker.Cancel();
                return;
            }

            // A worker that is still non-null is left over from a cancellation whose queue is not
            // yet drained, so it is restarted with its queue as it is.
            if (_worker == null)
            {
                Log.Info(_logCategory, "[#{0}] Starting background data processing.", id);
                _worker = new Worker(this);
            }
            else
            {
                Log.Info(_logCategory, "[#{0}] Resuming background data processing.", id);
            }

            // TaskScheduler.FromCurrentSynchronizationContext makes the continuation run on the
            // calling thread's context, so this must be called on the dispatcher thread. The
            // continuation runs whether the task completes, faults or is cancelled.
            _backgroundTask = _worker.Start().ContinueWith(BeginDrainWorkQueue, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BeginDrainWorkQueue(Task task)
        {
            // A fault comes from an exception that DispatchWork rethrew; it is logged here rather
            // than observed anywhere else.
            if (task.IsFaulted)
            {
                Log.Error(_logCategory, task.Exception);
            }
            _backgroundTask = null;
            DrainWorkQueue();
        }

        private void DrainWorkQueue()
        {
            Worker worker = _worker;
            // Draining waits until the background task has finished. Once the coordinator is
            // disposed and the worker is gone, this is where the asyncable step gets disposed.
            if (worker == null || _backgroundTask != null)
            {
                if (this.IsDisposed)
                {
                    DisposeAsyncableStep();
                }
                return;
            }

            worker.DebugNotActive("Queue should not be drained from active worker.");

            WorkItem nextWorkItem;
            // When the queue was empty, or this item was the last one, the worker is released; a
            // dequeued item is still processed below. Otherwise the next item is scheduled at
            // Normal priority, so other dispatcher work can run between items.
            if (!worker.TryDequeue(out nextWorkItem) || worker.Count == 0)
            {
                Log.Info(_logCategory, "Background data processing stopped.");
                _worker = null;
            }
            else
            {
                _drainWorkQueue.Dispatch();
            }

            if (nextWorkItem != null)
            {
                PipelineDataSet data = nextWorkItem.Data;
                // A fresh visited set is used because this item is processed on its own, outside
                // the worker's loop.
                worker.UpdateContext(data, new HashSet<ICloneableDataMapper>());
                _asyncableStep.Invoke(data);
                // Called directly rather than dispatched, because this code already runs on the
                // dispatcher thread.
                ResumeInvoke(nextWorkItem);
            }
        }
        private void OnResumeInvokeAborted(object sender, EventArgs e)
        {
            // The abort arguments hold the WorkItem that was passed to Dispatch as their first
            // element.
            PipelineDataSet data = ((object[])e.AssertType<Dispatchable.AbortEventArgs>().GetArgs())[0].AssertType<WorkItem>().Data;
            Log.Verbose(_logCategory, "[#{0}] Abandoning {1}", data.Id, data);

            if (!data.IsDisposed)
            {
                data.AbandonAndDispose(null);
            }
        }

        private void ResumeInvoke(WorkItem item)
        {
            PipelineDataSet data = item.Data;
            Action resume = item.Resume;

            Log.Verbose(_logCategory, "[#{0}] Continuing {1}", data.Id, data);

            // Data that was abandoned on the worker, for example after an ObjectDisposedException,
            // skips the remaining steps, but its resume action still runs.
            if (!data.IsDisposed)
            {
                base.Invoke(data);
            }

            resume.Invoke();
        }

        private AsynchronousConfiguration ExtractConfiguration(PipelineDataSet data)
        {
            // An assertion fails when the data set cannot supply all N+1 inputs.
            PipelineDataSet sourceData = data.ExtractSubset(_extractContract).AssertValue("Step called with no input data.");

            // A missing or wrong-typed configuration value means synchronous mode.
            AsynchronousConfiguration configuration = data.Extract(0) as AsynchronousConfiguration ?? AsynchronousConfiguration.Synchronous;

            // With the limit at 3, failure counts 0 to 2 publish the sources unchanged, counts 3
            // to 5 copy them with CopyBuffer's non-forced path, and 6 or more force a full copy.
            bool copyData = _asyncPublishFailureCount >= AsyncPublishFailureLimit;
            bool forceCopy = _asyncPublishFailureCount >= AsyncPublishFailureLimit * 2;

            int dataSourceCount = sourceData.InputCount;
            List<IBuffer> disposeBuffers = copyData ? new List<IBuffer>(dataSourceCount) : null;
            // The loop starts at 1 to skip the configuration; with N = 2, InputCount is 3, so
            // inputs 1 and 2 are published to outputs 0 and 1.
            for (int i = 1; i < dataSourceCount; i++)
            {
                object source = sourceData.Extract(i);
                object value;
                if (copyData)
                {
                    disposeBuffers.Add(source as IBuffer);
                    value = CopyValue(source, forceCopy);
                } 
                else
                {
                    value = source;
                }
                sourceData.Publish(i - 1, value);
            }

            if (copyData)
            {
                // The extracted source buffers are disposed once their copies have been published;
                // non-buffer values add null entries to this list.
                BufferLifetimeOperations.BuffersOnly.DisposeAllBuffers(disposeBuffers);
            }

            return configuration;
        }

        /// <summary>
        /// Holds one asynchronously extracted data set, its resume action and the queue behavior
        /// from the configuration in effect when it was queued.
        /// </summary>
        private sealed class WorkItem : IAsynchronousWorkItem
        {
            public WorkItem(PipelineDataSet data, Action resume, AsynchronousQueueBehavior queueBehavior)
            {
                this.Data = data;
                this.Resume = resume;
                this.QueueBehavior = queueBehavior;
            }

            public PipelineDataSet Data { get; }
            public Action Resume { get; }
            public AsynchronousQueueBehavior QueueBehavior { get; }
        }

        /// <summary>
        /// Owns the queue of pending items and the background thread loop. It refers to its
        /// coordinator only through a WeakReference, so the thread does not keep the coordinator
        /// alive; DispatchWork disposes the worker once the coordinator has been collected.
        /// </summary>
        private sealed class Worker : IDisposable
        {
            /// <summary>
            /// The worker thread waits this long, 10 seconds, for the next item; if none arrives,
            /// the loop ends and the task completes.
            /// </summary>
            private const int QueueTimeoutInMilliseconds = 10 * 1000;

            /// <summary>
            /// Per source mapper, a history of data mapper clones with the newest at index 0, kept
            /// across items by UpdateContext.
            /// </summary>
            private readonly LazyLocalMap<ICloneableDataMapper, List<IDataMapperClone>> _dataMapperClones;
            private readonly BlockingCollection<WorkItem> _queue = new BlockingCollection<WorkItem>();
            private readonly WeakReference _parent;
            private volatile CancellationTokenSource _cancellation;

            public Worker(AsynchronousSequenceCoordinator parent)
            {
                _dataMapperClones = new LazyLocalMap<ICloneableDataMapper, List<IDataMapperClone>>(_ => new List<IDataMapperClone>());
                _parent = new WeakReference(parent);
            }

            public int Count => _queue.Count;
            /// <summary>
            /// Returns null once the coordinator has been garbage collected.
            /// </summary>
            private AsynchronousSequenceCoordinator Parent => _parent.Target.AssertTypeOrNull<AsynchronousSequenceCoordinator>();

            public void DebugNotActive(string message)
            {
            }

            public Task Start()
            {
                DebugNotActive("Starting multiple background tasks for same worker instance.");
                VerifyCancellationTokenSource();

                using (ExecutionContext.SuppressFlow())
                {
                    // SuppressFlow keeps the caller's execution context off the new thread. The
                    // token is passed both as the state argument and as the cancellation token,
                    // and LongRunning asks for a dedicated thread.
                    return Task.Factory.StartNew(this.BeginDispatchWork, _cancellation.Token, _cancellation.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                }
            }

            private void BeginDispatchWork(object state)
            {
                CancellationToken cancellationToken = (CancellationToken)state;
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // Read before work starts, so the step's thread-bound resources can be released on
                // this thread in the finally block even if the parent is collected during the
                // loop.
                IThreadAwareDisposable parentStep = Parent?._asyncableStep as IThreadAwareDisposable;

                try
                {
                    this.DispatchWork(cancellationToken);
                }
                finally
                {
                    if (parentStep != null)
                    {
                        parentStep.DisposeOnCurrentThread();
                    }
                }
            }

            public void Cancel()
            {
                if (_cancellation != null)
                {
                    _cancellation.Cancel();
                    // The field is set to null so that a later Start creates a new source; Dispose
                    // still disposes the old one because the using statement captured it on entry.
                    _cancellation = null;
                }
            }

            private void VerifyCancellationTokenSource()
            {
                if (_cancellation == null)
                {
                    _cancellation = new CancellationTokenSource();
                }
            }

            [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
            public void Dispose()
            {
                using (_cancellation)
                using (_queue)
                {
                    // CompleteAdding is called before the drain so that no new items can enter;
                    // each remaining item is abandoned rather than processed.
                    _queue.CompleteAdding();
                    this.Cancel();

                    WorkItem workItem;
                    while (TryDequeue(out workItem))
                    {
                        workItem.Data.AbandonAndDispose(null);
                    }
                }
            }

            public void UpdateQueue(WorkItem item)
            {
                // How the item enters the queue is decided by the item's own queue behavior, not
                // by the worker.
                item.QueueBehavior.UpdateQueue<WorkItem>(_queue, item);
            }

            public void UpdateContext(PipelineDataSet data, ISet<ICloneableDataMapper> visited)
            {
                // Uses the render area size of the newest pending item, so older data is processed
                // at the size the newest data expects.
                Nullable<Size> canvasSizeInPixels = GetLatestRenderAreaSize();
                UpdateContext(data, canvasSizeInPixels, visited, _dataMapperClones);
            }

            public bool TryDequeue(out WorkItem item)
            {
                return this.TryDequeue(out item, 0, CancellationToken.None);
            }

            private bool TryDequeue(out WorkItem item, int millisecondsTimeout, CancellationToken cancellationToken)
            {
                try
                {
                    // A timeout, cancellation, a disposed queue or an ArgumentNullException all
                    // give false with a null item, which ends the worker's loop.
                    return _queue.TryTake(out item, millisecondsTimeout, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    item = null;
                    return false;
                }
                catch (ObjectDisposedException)
                {
                    item = null;
                    return false;
                }
                catch (ArgumentNullException)
                {
                    item = null;
                    return false;
                }
            }

            private static void ReadParentConfiguration(AsynchronousSequenceCoordinator parent, out bool onlyProcessLatest, out TimeSpan interval)
            {
                AsynchronousConfiguration configuration = parent != null ? Volatile.Read(ref parent._configuration) : AsynchronousConfiguration.Synchronous;
                onlyProcessLatest = !configuration.ProcessAllAsynchronousUpdates;
                interval = configuration.MinimumAsynchronousUpdateProcessingInterval;
            }

            private bool TryDequeueLatest(List<WorkItem> items, int millisecondsTimeout, CancellationToken cancellationToken, out bool onlyProcessLatest, out TimeSpan interval)
            {
                ReadParentConfiguration(this.Parent, out onlyProcessLatest, out interval);

                // Items are collected in batches when only the latest matters or when a minimum
                // interval is set; otherwise one item is taken per call.
                bool useLatest = onlyProcessLatest || interval > TimeSpan.Zero;

                items.Clear();
                bool dequeued;
                do
                {
                    WorkItem item;
                    dequeued = TryDequeue(out item, millisecondsTimeout, cancellationToken);
                    if (dequeued)
                    {
                        // The thread is named once, from the first item it takes, and includes
                        // that data set's tag when it has one.
                        if (Thread.CurrentThread.Name == null)
                        {
                            string name = "Graph Worker Thread";
                            if (item.Data.Tag != null)
                            {
                                name += ": " + item.Data.Tag;
                            }
                            Thread.CurrentThread.Name = name;
                        }
                        items.Add(item);
                    }
                }
                while (dequeued && useLatest && this.Count > 0);

                return items.Count > 0;
            }

            private IEnumerable<WorkItem> DequeueLatest(CancellationToken cancellationToken)
            {
                List<WorkItem> items = new List<WorkItem>();
                try
                {
                    Stopwatch intervalTimer = Stopwatch.StartNew();
                    bool onlyProcessLatest;
                    TimeSpan interval;

                    while (this.TryDequeueLatest(items, QueueTimeoutInMilliseconds, cancellationToken, out onlyProcessLatest, out interval))
                    {
                        // Every item in the batch is yielded; when only the latest is processed,
                        // the earlier items are first handed to DiscardUnusedItem, and
                        // DispatchWork then skips any whose data is disposed.
                        int latestIndex = items.Count - 1;
                        for (int i = 0; i <= latestIndex; i++)
                        {
                            WorkItem item = items[i];

                            bool useItem = i == latestIndex;
                            if (onlyProcessLatest && !useItem)
                            {
                                if (Log.IsInfoEnabled)
                                {
                                    WorkItem latestItem = items[latestIndex];
                                    Log.Info(Parent?._logCategory ?? "Graph Data Processor", "[#{0}] Ignoring item in favor of latest data #{1}.", item.Data.Id, latestItem.Data.Id);
                                }

                                item.QueueBehavior.DiscardUnusedItem(item.Data);
                            }

                            yield return item;
                        }

                        // Throttles batches: with a 100 ms interval and a batch that took 30 ms,
                        // the thread waits about 70 ms. Waiting on the token's handle lets
                        // cancellation end the wait early.
                        TimeSpan wait = interval - intervalTimer.Elapsed;
                        if (wait > TimeSpan.Zero && !cancellationToken.IsCancellationRequested)
                        {
                            cancellationToken.WaitHandle.WaitOne(wait);
                        }

                        intervalTimer.Restart();
                    }
                }
                finally
                {
                    // After a normal end the list is empty, because TryDequeueLatest cleared it;
                    // when the consumer stops early or throws, the items of the current batch are
                    // abandoned here.
                    foreach (WorkItem item in items)
                    {
                        item.Data.AbandonAndDispose(null);
                    }
                }
            }

            private Nullable<Size> GetLatestRenderAreaSize()
            {
                Nullable<Size> renderAreaSize = default(Nullable<Size>);

                WorkItem latestItem = _queue.LastOrDefault();
                if (latestItem != null)
                {
                    PipelineDataSet data = latestItem.Data;
                    // The peek stops at the first buffer that has a ProcessingContextTrait,
                    // because the callback returns false once the size is set.
                    renderAreaSize = data.Peek(default(Nullable<Size>), (IBuffer buffer, ref Nullable<Size> size) =>
                    {
                        ProcessingContextTrait trait = ProcessingContextTrait.Get(buffer.Traits);
                        if (trait != null)
                        {
                            size = new Nullable<Size>(trait.RenderAreaSize);
                        }

                        return !size.HasValue;
                    });
                }

                return renderAreaSize;
            }

            private void DispatchWork(CancellationToken cancellationToken)
            {
                HashSet<ICloneableDataMapper> visited = new HashSet<ICloneableDataMapper>();

                // The loop ends when no item arrives within the timeout, when the worker is
                // cancelled, or when the queue is disposed.
                foreach (WorkItem item in this.DequeueLatest(cancellationToken))
                {
                    AsynchronousSequenceCoordinator parent = this.Parent;
                    // A collected coordinator means no one can consume results, so the worker
                    // disposes itself and stops.
                    if (parent == null)
                    {
                        Dispose();
                        return;
                    }

                    PipelineDataSet data = item.Data;
                    this.UpdateContext(data, visited);

                    try
                    {
                        if (!data.IsDisposed)
                        {
                            parent._asyncableStep.Invoke(data);
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        Log.Verbose(parent._logCategory, "[#{0}] Abandoning disposed data.", data.Id);
                        // The count raised here makes ExtractConfiguration start copying inputs
                        // after three failures.
                        parent._asyncPublishFailureCount++;
                        foreach (ICloneableDataMapper caller in visited)
                        {
                            // UpdateContext inserted a new clone at index 0 for each mapper in
                            // visited; removing it discards the history entry for the failed data.
                            _dataMapperClones[caller].RemoveAt(0);
                        }
                        data.AbandonAndDispose(PlotData.InvalidRelativeData);
                    }
                    catch (Exception e)
                    {
                        Log.Warning(parent._logCategory, "[#{0}] Background processing failed: [{1}] {2}", data.Id, e.GetType().Name, e);
                        // Rethrowing faults the task; BeginDrainWorkQueue logs the fault and
                        // drains what is left on the dispatcher thread.
                        throw;
                    }

                    // Dispatched even for abandoned data, so the resume action always runs or the
                    // abort handler disposes the data.
                    parent._resumeInvoke.Dispatch(item);
                }
            }

            private static void UpdateContext(PipelineDataSet data, Nullable<Size> renderAreaSize, ISet<ICloneableDataMapper> visited, LazyLocalMap<ICloneableDataMapper, List<IDataMapperClone>> dataMapperClones)
            {
                visited.Clear();
                if (data.IsDisposed)
                {
                    return;
                }

                // The callback returns true, so every buffer in the data set is visited.
                data.Peek(Create.Triple(renderAreaSize, visited, dataMapperClones), (IBuffer buffer, ref Triple<Nullable<Size>, ISet<ICloneableDataMapper>, LazyLocalMap<ICloneableDataMapper, List<IDataMapperClone>>> state) =>
                {
                    UpdateContext(buffer, state.Item1, state.Item2, state.Item3);
                    return true;
                });
            }

            /// <summary>
            /// Updates one buffer's processing context: it applies the render size and brings the
            /// mapper's clone history up to date, adding one new clone for each source mapper per
            /// item.
            /// </summary>
            private static void UpdateContext(IBuffer buffer, Nullable<Size> renderAreaSize, ISet<ICloneableDataMapper> visited, LazyLocalMap<ICloneableDataMapper, List<IDataMapperClone>> dataMapperClones)
            {
                ProcessingContextTrait contextTrait = ProcessingContextTrait.Get(buffer.Traits);
                if (contextTrait == null)
                {
                    return;
                }

                if (renderAreaSize.HasValue)
                {
                    contextTrait.RenderAreaSize = renderAreaSize.Value;
                }

                List<IDataMapperClone> clones = dataMapperClones[contextTrait.SourceMapper];
                // Only the first buffer per mapper in an item adds a clone; later buffers with the
                // same mapper reuse clones[0].
                if (visited.Add(contextTrait.SourceMapper))
                {
                    IDataMapperClone source = contextTrait.DataMapperClone;
                    IDataMapperClone copy = source.CreateClone();
                    copy.Tag = new DataMapperCloneRevokeState();

                    if (!ReferenceEquals(source.Tag, null) && !ReferenceEquals(source.Tag, DataMapperChangedEventArgs.AdjustRangeSource))
                    {
                        // Direct changes can contradict each other, so invalidating everything on a direct change is the
                        // safest way to handle it. Any state after this point will be recomputed applying the new change.
                        clones.Clear();
                    }

                    // Processing lags behind so removed revoked history
                    for (int i = 0; i < clones.Count; i++)
                    {
                        if (clones[i].Tag.AssertType<DataMapperCloneRevokeState>().Revoked)
                        {
                            // Removing from the first revoked position will invalidate all future states.
                            clones.RemoveRange(i, clones.Count - i);
                        }
                    }

                    // Work backwards so changes that affect the earliest state don't get prematurely applied to all later states.
                    for (int i = clones.Count - 1; i >= 0; i--)
                    {
                        IDataMapperClone hist = clones[i];
                        if (hist.HasPendingChanges && hist.CanUpdate(copy))
                        {
                            hist.Update(copy, true);
                            hist.Update(source, true);
                        }
                        else
                        {
                            clones.RemoveAt(i);
                        }
                    }

                    clones.Insert(0, copy);
                }

                // The buffer's trait always receives the newest clone in the history.
                contextTrait.DataMapperClone = clones[0];
            }
        }
    }
}
