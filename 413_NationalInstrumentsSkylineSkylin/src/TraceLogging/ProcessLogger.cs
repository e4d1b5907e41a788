using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;

namespace NationalInstruments.Skyline.SkylineUtilities.TraceLogging
{
    /// <summary>
    /// ProcessLogger of tracepoints at Error and Info levels.
    /// </summary>
    public sealed class ProcessLogger : IProcessLogger, IDisposable
    {
        /// <summary>
        /// Set only by Dispose after the logging thread has been joined, so a second Dispose call
        /// does nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Replaced under the _bufferPool lock by SwapActiveBuffer; every read or write of this
        /// field happens inside that lock.
        /// </summary>
        private LogBuffer _activeLogBuffer;

        private readonly BufferPool _bufferPool;

        // This structure has to be ordered so we maintain the order in which we generate the log entries.
        private readonly Queue<LogBuffer> _buffersReadyToLog;

        /// <summary>
        /// Drains _buffersReadyToLog on a separate thread so callers of Log, Info and Error only
        /// append to memory and never publish themselves.
        /// </summary>
        private readonly Thread _loggingThread;

        /// <summary>
        /// Read by the logging thread at most about one second after it is set, because the thread
        /// waits with a 1000 ms timeout.
        /// </summary>
        private bool _stopLoggingThread;

        private readonly Semaphore _loggingThreadWakeupEvent;

        /// <summary>
        /// Guarded by locking the dictionary itself; it is touched both by callers and by the
        /// broadcast callback.
        /// </summary>
        private readonly Dictionary<string, TracePoint> _tracePoints;

        private readonly string _instanceName;

        private readonly Action<MessageBase> _publish;

        /// <summary>
        /// Constructs an instance of the ProcessLogger class.
        /// </summary>
        /// <param name="instanceName">Name of the local instance.</param>
        /// <param name="publish">The action for publishing messages.</param>
        /// <param name="registerBroadcastCallback">Action to register callback for broadcast message.</param>
        public ProcessLogger(string instanceName, Action<MessageBase> publish, Action<Type, Action<GenericMessage>> registerBroadcastCallback)
        {
            _instanceName = instanceName;
            _publish = publish;
            _activeLogBuffer = new LogBuffer();
            _bufferPool = new BufferPool();
            _buffersReadyToLog = new Queue<LogBuffer>();
            // The callback can run as soon as it is registered, so it must not come before
            // _tracePoints exists. Here it is created two lines later, which is only harmless if
            // no broadcast arrives in between.
            registerBroadcastCallback(typeof (TraceLoggerSnapshotBroadcast), UpdateTracePoints);

            _tracePoints = new Dictionary<string, TracePoint>();
            _loggingThread = new Thread(LoggingThread) {Name = "ProcessLogger"};
            // The job of this event is to wake the logging thread whenever we have something to log. It doesnâ€™t make difference the number
            // we put here, it just have to be higher than one to allow us call more than once. If we put 1 here, we may have forgot to log
            // something since the semaphore would not allow to be called (since the current value of the sempahore would be 1 meaning it is full)
            // and we would not wake up the logging thread. As there is no option for maximum count as undefined, we use 1 million instead.
            _loggingThreadWakeupEvent = new Semaphore(0, 1000000);
            // The semaphore must exist before the thread starts, because the thread waits on it at
            // once.
            _loggingThread.Start();
            // Asks for the current trace point settings. The reply comes back through the
            // broadcast callback registered above.
            _publish(new TraceLoggerBroadcastTracePointsRoutedMessage());
        }

        /// <summary>
        /// Constructs a ProcessLogger that publishes through the given message service and
        /// registers its broadcast callback there.
        /// </summary>
        public ProcessLogger(string instanceName, MessageService messageService)
            : this(instanceName, messageService.Publisher.PublishMessage, messageService.RegisterCallback)
        {
        }

        /// <summary>
        /// Make a root TraceLogger with no parent.
        /// </summary>
        public ITraceLogger MakeTraceLogger(string name)
        {
            return MakeTraceLogger(name, null);
        }

        /// <summary>
        /// Make a TraceLogger with given parent.
        /// </summary>
        /// <param name="name">Tracelogger name.</param>
        /// <param name="parent">Tracelogger parent.</param>
        public ITraceLogger MakeTraceLogger(string name, ITraceLogger parent)
        {
            return new TraceLogger(name, parent, this);
        }

        /// <summary>
        /// Gets the current TracePoints for this TraceLogger.
        /// </summary>
        public IEnumerable<TracePoint> CurrentTracePoints
        {
            get
            {
                lock (_tracePoints)
                {
                    // Returns a copy taken under the lock so callers can enumerate it while
                    // broadcasts change the dictionary.
                    return _tracePoints.Select(pair => pair.Value).ToList();
                }
            }
        }

        /// <summary>
        /// Convenience method to consolidate calls to create new MessageBusTracePoints.
        /// </summary>
        /// <param name="name">Fully qualified trace point name.</param>
        public TracePoint MakeOrLookupTracePoint(string name)
        {
            TracePoint tracePoint;
            lock (_tracePoints)
            {
                if (!_tracePoints.TryGetValue(name, out tracePoint))
                {
                    // Lookup and insert happen under one lock, so two callers asking for the same
                    // name get the same TracePoint instance.
                    tracePoint = _tracePoints[name] = new TracePoint(name);
                }
            }

            // Since this might go through Multicast (if too early for a Unicast), we need to catch exceptions thrown on a Multicast failure.
            try
            {
                // Published on every call, even when the point already existed. IgnoreResponse
                // means no reply is awaited.
                _publish(new TraceLoggerRegisterTracePointRoutedMessage(name) {IgnoreResponse = true});
            }
            catch (SkylineException)
            {
                // The exception is rethrown unchanged, so a publish failure still reaches the
                // caller of MakeOrLookupTracePoint.
                throw;
            }

            return tracePoint;
        }

        /// <summary>
        /// Log a message at the given trace point.
        /// </summary>
        /// <param name="loggingModuleName">Module performing the logging.</param>
        /// <param name="point">Relevant tracepoint to log at.</param>
        /// <param name="text">Text to log.</param>
        public void Log(string loggingModuleName, TracePoint point, string text)
        {
            InternalLog(loggingModuleName, point, LogType.Log, text);
        }

        /// <summary>
        /// Log an info message.
        /// </summary>
        /// <param name="loggingModuleName">Module performing the logging.</param>
        /// <param name="text">Text to log.</param>
        public void Info(string loggingModuleName, string text)
        {
            InternalLog(loggingModuleName, null, LogType.Info, text);
        }

        /// <summary>
        /// Log an error.
        /// </summary>
        /// <param name="loggingModuleName">Module performing the logging.</param>
        /// <param name="point">Relevant tracepoint to log at. Should be 'Error' point in the given logger.</param>
        /// <param name="text">Text to log.</param>
        public void Error(string loggingModuleName, TracePoint point, string text)
        {
            InternalLog(loggingModuleName, point, LogType.Error, text);
        }

        /// <summary>
        /// Log an error.
        /// </summary>
        /// <param name="loggingModuleName">Module performing the logging.</param>
        /// <param name="text">Text to log.</param>
        public void Error(string loggingModuleName, string text)
        {
            InternalLog(loggingModuleName, null, LogType.Error, text);
        }

        /// <summary>
        /// This function implements the IDisposable interface for this object. Never called by C#, but when this object is
        /// cast IDisposable.
        /// </summary>
        public void Dispose()
        {
            // Dispose of managed and unmanaged objects, without running finalizers.
            Dispose(true);

            // No need to run finalizer since we're disposing of unmanaged objects.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!_disposed && disposing)
            {
                // Shut down the log thread.
                _stopLoggingThread = true;
                // Waits for the thread's final swap and publish, so entries logged before Dispose
                // are sent first. If publishing keeps failing, this can block until the next
                // successful pass.
                _loggingThread.Join();

                // Safe to dispose only after Join, because the logging thread waits on this
                // handle.
                _loggingThreadWakeupEvent.Dispose();

                _disposed = true;
            }
        }

        private void UpdateTracePoints(GenericMessage message)
        {
            var broadcast = message.ToTraceLoggerSnapshotBroadcast();
            // A null or empty snapshot leaves every local trace point unchanged; nothing is
            // disabled just because a name is missing from it.
            if (broadcast?.Settings == null || broadcast.Settings.Any() == false)
            {
                return;
            }

            // First, do non-destructive updates to the local list of trace points.
            var count = broadcast.Settings.Count;
            lock (_tracePoints)
            {
                for (var i = 0; i < count; ++i)
                {
                    var setting = broadcast.Settings[i];
                    var name = setting.Name;
                    var enabled = setting.Enabled;
                    // An instance named in the exceptions list gets the opposite of the broadcast
                    // flag. For example, Enabled=true with this instance listed gives
                    // enabled=false here. The name match ignores case.
                    if (setting.Exceptions.Contains(_instanceName, StringComparer.OrdinalIgnoreCase))
                    {
                        enabled = !setting.Enabled;
                    }

                    // If not locally registered then create and add it to the collection.
                    if (!_tracePoints.ContainsKey(name))
                    {
                        // New points take the broadcast state directly, without the Enable or
                        // Disable call or console message that existing points get.
                        _tracePoints[name] = new TracePoint(name) {IsEnabled = enabled};
                        _tracePoints[name].SetTimes(setting.Times);
                        continue;
                    }

                    // Times is applied before the comparison so that a change in the time window
                    // alone still triggers Enable and the console message.
                    var timesChanged = _tracePoints[name].SetTimes(setting.Times);

                    // If the local value of the TracePoint is the inverse of the updated message value, execute the requested action of Enable or Disable.
                    if (_tracePoints[name].IsEnabled == enabled && !timesChanged)
                    {
                        continue;
                    }

                    if (enabled)
                    {
                        // Appends the interval to the console line only when Times is non-empty.
                        var time = !string.IsNullOrEmpty(setting.Times) ? " during time interval " + setting.Times : string.Empty;
                        MessageBus.Console.WriteLine("Enabling '{0}' for Instance {1}{2}", name, _instanceName, time);
                        _tracePoints[name].Enable();
                    }
                    else
                    {
                        MessageBus.Console.WriteLine("Disabling '{0}' for Instance {1}", name, _instanceName);
                        _tracePoints[name].Disable();
                    }
                }

                // Next, register again any local tracepoints that are missing from the broadcast settings.
                foreach (var tracePoint in _tracePoints)
                {
                    // Local points absent from the snapshot are registered again so the next
                    // broadcast includes them. The match on names here is case-sensitive.
                    var setting = broadcast.Settings.Where(s => tracePoint.Key == s.Name).ToList();
                    if (setting.Count == 0)
                    {
                        // Published while the _tracePoints lock is held.
                        _publish(new TraceLoggerRegisterTracePointRoutedMessage(tracePoint.Key));
                    }
                }
            }
        }

        private void SwapActiveBuffer(bool mandatory)
        {
            lock (_bufferPool)
            {
                // With mandatory=false an empty active buffer is left in place, so idle wakeups
                // queue nothing.
                if (mandatory || _activeLogBuffer.Count > 0)
                {
                    var previousBufferReadyToLog = _activeLogBuffer;
                    _activeLogBuffer = _bufferPool.GetBuffer();
                    // The full buffer is queued behind older ones, so entries are published in the
                    // order they were logged.
                    _buffersReadyToLog.Enqueue(previousBufferReadyToLog);
                }
            }
        }

        private void InternalLog(string loggingModuleName, TracePoint point, LogType logType, string text)
        {
            lock (_bufferPool)
            {
                // If the Log worked we're done.
                if (_activeLogBuffer.AddEntry(loggingModuleName, point, logType, text))
                {
                    return;
                }

                // if the log didn't work, swap buffers and try again.
                // last chance
                SwapActiveBuffer(true);
                // Released after the swap so the woken thread finds the full buffer already
                // queued.
                _loggingThreadWakeupEvent.Release(); // Signal if for the main loop to try to publish

                // This is the second attempt, on a fresh buffer from the pool. If it still fails,
                // the entry is dropped.
                _activeLogBuffer.AddEntry(loggingModuleName, point, logType, text); // No reason to check the return value.
            }
        }

        // Log buffers are swap out periodically. The main thread tries to publish these buffers.
        // If it fails, it keeps retrying publishing the buffer until it succeeds, not swapping buffers.
        // Once the buffer is successfully published, it is returned to the buffer pool and the main thread continue with the next buffer
        // (at that point, the mail thread is still waiting for the next wakeup event).
        // The buffer pool should always contain at least 2 empty buffers (at least as long as all buffers were correctly published).
        // Even if all buffers are full (in which case there is no more empty buffer in the pool), the cal to Log() still wake up the main thread,
        // so the main thread will publish the next buffer available. This guranteee that called to Log doesn't block (we're not waking up a thread)
        // and give enough time for the main thread to start publishing some buffers.
        private void LoggingThread()
        {
            while (!_stopLoggingThread)
            {
                // Wait for the logging event.
                _loggingThreadWakeupEvent.WaitOne(1000);

                // Periodic flush: if nothing is queued, the partly filled active buffer is queued
                // anyway, so entries go out within about one second even when no buffer fills.
                if (_buffersReadyToLog.Count == 0)
                {
                    SwapActiveBuffer(false);
                }

                PublishBuffers();
            }

            // At this point, _stopLoggingThread is true.

            SwapActiveBuffer(true);

            // Final drain after the stop flag is set. A publish failure ends it after one 1 s
            // pause, and any buffers still queued are left unpublished.
            PublishBuffers();
        }

        private void PublishBuffers()
        {
            var needBreak = false;
            while (!needBreak)
            {
                LogBuffer buffer = null;
                lock (_bufferPool)
                {
                    if (_buffersReadyToLog.Count > 0)
                    {
                        // Peek rather than Dequeue, so a failed publish leaves the buffer at the
                        // head and it is retried first, which keeps the order.
                        buffer = _buffersReadyToLog.Peek(); // Do not dequeue yet. We can only dequeue this buffer once this published went throug.
                    }
                }

                if (buffer != null)
                {
                    try
                    {
                        // Entries are copied into a list, so the message does not share storage
                        // with a buffer that is about to go back to the pool.
                        _publish(new TraceLoggerStoreEntriesRoutedMessage(buffer.Entries.ToList()) {IgnoreResponse = true});

                        lock (_bufferPool)
                        {
                            // This whole process was done in a least-memory 'download-first' manner,
                            // so we wait for the previous publish message to go thru before we dequeue it from the queue.
                            _buffersReadyToLog.Dequeue();

                            // The buffer contents have been successfully logged, so clear it for reuse and put it in the pool.
                            _bufferPool.ReturnBuffer(buffer);
                        }
                    }
                    catch (SkylineException)
                    {
                        // On failure, waits one second and gives up this pass. The buffer stays
                        // queued for the next wakeup.
                        Thread.Sleep(1000);
                        needBreak = true;
                    }
                }
                else
                {
                    needBreak = true;
                }
            }
        }
    }
}
