/*
 * Wraps a driver task interface (IDaqTask) in a managed object that exposes channel collections,
 * timing, triggers, streaming and other subobjects, forwards control calls and property reads to
 * that interface, and turns driver callbacks into .NET events. Every constructor fills the same
 * fields, gets or receives the task interface, then builds the subobjects and after them the
 * callback managers, and each of these is handed this task. Each public event is backed by its own
 * DAQmxCallbackManager, and the On* methods push event arguments into that manager. Stopping works
 * with pending asynchronous operations: under the SyncRoot lock of the pending list, the delegate
 * wrapper manager is told before and after the stop, and every registered wait handle is waited on
 * before the driver stops. Indexed Timing subobjects are cached per trimmed index in a nested
 * hashtable guarded by m_lock.
 */
namespace NationalInstruments.DAQmx
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    public partial class Task : MarshalByRefObject, IDisposable, ISynchronizeCallbacks, NationalInstruments.ISupportSynchronizationContext
    {
        /// <summary>
        /// Driver-side task interface. Every property read, control call and wait in this class
        /// goes through it.
        /// </summary>
        internal NationalInstruments.DAQmx.Api.Internal.IDaqTask m_pTask;
        /// <summary>
        /// Cached channel type, boxed as an Enum. Null means nothing is cached yet, which is what
        /// IsCachedChannelTypeValid tests.
        /// </summary>
        private Enum m_pChType;
        private bool m_disposed;
        /// <summary>
        /// Never null after construction: the internal constructor substitutes NullLogger for a
        /// null argument, and the public constructors take DaqSystem.Local.Logger.
        /// </summary>
        internal NationalInstruments.DAQmx.Api.Internal.ILogger m_logger;
        /// <summary>
        /// Guards only the indexed subobject cache in GetOrCreateTimingSubobject. The pending async
        /// list is locked through its own SyncRoot instead.
        /// </summary>
        private object m_lock;
        /// <summary>
        /// Set to null early in each constructor and then created last in
        /// InitializeCallbackManagers. Stop and Control call BeforeStop and AfterStop on it.
        /// </summary>
        internal NationalInstruments.DAQmx.Internal.DelegateWrapperManager m_delegateWrapperManager;
        /// <summary>
        /// Wait handles of in-flight asynchronous operations. They are added and removed only while
        /// the list's SyncRoot is held, and Stop waits on each one before stopping the driver.
        /// </summary>
        private ArrayList m_pendingAsyncOps;
        /// <summary>
        /// Two-level cache that maps a subobject Type to a Hashtable, which in turn maps an index
        /// to the subobject instance.
        /// </summary>
        private Hashtable m_indexedSubobjects;
        /// <summary>
        /// One callback manager per public event. Each one is created in InitializeCallbackManagers
        /// and holds the subscribers that its On* method notifies.
        /// </summary>
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_doneEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_sampleCompleteEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_counterOutputEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_digitalChangeDetectionEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_sampleClockEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_everyNSamplesReadEvent;
        private NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_everyNSamplesWrittenEvent;
        /// <summary>
        /// Neither constructor assigns these, so both intervals start at 0. Subscribing to
        /// EveryNSamplesRead or EveryNSamplesWritten therefore throws until a positive interval has
        /// been set.
        /// </summary>
        private int m_everyNSamplesReadEventInterval;
        private int m_everyNSamplesWrittenEventInterval;
        private NationalInstruments.Restricted.CallbackManager m_callbackManager;
        internal static bool DefaultSynchronizeCallbacks = true;
        /// <summary>
        /// Identity-only keys shared by all tasks and exposed through the internal *EventKey
        /// properties. Each is a distinct object, so it compares equal only to itself.
        /// </summary>
        private static object s_doneEventKey = new object();
        private static object s_everyNSamplesReadEventKey = new object();
        private static object s_everyNSamplesWrittenEventKey = new object();
        private static object s_sampleCompleteEventKey = new object();
        private static object s_counterOutputEventKey = new object();
        private static object s_digitalChangeDetectionEventKey = new object();
        private static object s_sampleClockEventKey = new object();
        private static object s_suppressEventKey = new object();
        private AIChannelCollection m_pAIChannels;
        private AOChannelCollection m_pAOChannels;
        private DIChannelCollection m_pDIChannels;
        private DOChannelCollection m_pDOChannels;
        private CIChannelCollection m_pCIChannels;
        private COChannelCollection m_pCOChannels;
        private Triggers m_pTriggers;
        private Timing m_pTiming;
        private DaqStream m_pStream;
        private ExportSignals m_pExportSignals;
        private SwitchScan m_pSwitchScan;
        private Watchdog m_pWatchdog;

        /// <summary>
        /// Wraps a task interface that already exists instead of creating a new DaqTask. The
        /// assignment order matches the public constructors: fields first, then
        /// InitializeSubobjects, then InitializeCallbackManagers.
        /// </summary>
        internal Task(NationalInstruments.DAQmx.Api.Internal.IDaqTask pTask, NationalInstruments.DAQmx.Api.Internal.ILogger logger)
        {
            this.m_pTask = pTask;
            // A null logger is replaced with DaqException.NullLogger, so later code can use
            // m_logger without null checks.
            this.m_logger = (logger != null) ? logger : NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger;
            this.m_delegateWrapperManager = null;
            this.m_pChType = null;
            this.m_disposed = false;
            this.m_lock = new object();
            this.m_pendingAsyncOps = new ArrayList();
            this.m_indexedSubobjects = new Hashtable();
            this.m_doneEvent = null;
            this.m_sampleCompleteEvent = null;
            this.m_counterOutputEvent = null;
            this.m_digitalChangeDetectionEvent = null;
            this.m_sampleClockEvent = null;
            this.m_everyNSamplesReadEvent = null;
            this.m_everyNSamplesWrittenEvent = null;
            this.InitializeSubobjects();
            this.InitializeCallbackManagers();
        }

        /// <summary>
        /// Creates a new, unnamed driver task that uses the local system logger.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
        public Task()
        {
            this.m_logger = DaqSystem.Local.Logger;
            this.m_delegateWrapperManager = null;
            this.m_pChType = null;
            this.m_disposed = false;
            this.m_lock = new object();
            this.m_pendingAsyncOps = new ArrayList();
            this.m_indexedSubobjects = new Hashtable();
            this.m_doneEvent = null;
            this.m_sampleCompleteEvent = null;
            this.m_counterOutputEvent = null;
            this.m_digitalChangeDetectionEvent = null;
            this.m_sampleClockEvent = null;
            this.m_everyNSamplesReadEvent = null;
            this.m_everyNSamplesWrittenEvent = null;
            // The logger is assigned first because DaqTask takes it. The task interface is
            // assigned before the subobjects are built, since they all receive this task.
            this.m_pTask = new NationalInstruments.DAQmx.Api.Internal.DaqTask(this.m_logger);
            this.InitializeSubobjects();
            this.InitializeCallbackManagers();
        }

        /// <summary>
        /// Same as the parameterless constructor, except that the driver task is created with the
        /// given name.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
        public Task(string name)
        {
            this.m_logger = DaqSystem.Local.Logger;
            this.m_delegateWrapperManager = null;
            this.m_pChType = null;
            this.m_disposed = false;
            this.m_lock = new object();
            this.m_pendingAsyncOps = new ArrayList();
            this.m_indexedSubobjects = new Hashtable();
            this.m_doneEvent = null;
            this.m_sampleCompleteEvent = null;
            this.m_counterOutputEvent = null;
            this.m_digitalChangeDetectionEvent = null;
            this.m_sampleClockEvent = null;
            this.m_everyNSamplesReadEvent = null;
            this.m_everyNSamplesWrittenEvent = null;
            this.m_pTask = new NationalInstruments.DAQmx.Api.Internal.DaqTask(name, this.m_logger);
            this.InitializeSubobjects();
            this.InitializeCallbackManagers();
        }

        public AIChannelCollection AIChannels
        {
            get => 
                this.m_pAIChannels;
        }

        public AOChannelCollection AOChannels
        {
            get => 
                this.m_pAOChannels;
        }

        /// <summary>
        /// Asks the driver whether an accessory was inserted or removed, and only for a verified
        /// task. Any nonzero driver value counts as true, so 5 gives true and 0 gives false.
        /// </summary>
        public bool AccessoryInsertionOrRemovalDetected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.ThrowIfDisposed();
                this.ThrowIfNotVerified();
                byte normalizedValue = 0;
                int driverValue;
                this.m_pTask.GetWriteAccessoryInsertionOrRemovalDetected(out driverValue);
                normalizedValue = (driverValue == 0) ? ((byte) 0) : ((byte) 1);
                return (normalizedValue != 0);
            }
        }

        internal NationalInstruments.Restricted.CallbackManager CallbackManager
        {
            get => 
                this.m_callbackManager;
        }

        public NationalInstruments.DAQmx.CIChannelCollection CIChannels
        {
            get => 
                this.m_pCIChannels;
        }

        public NationalInstruments.DAQmx.COChannelCollection COChannels
        {
            get => 
                this.m_pCOChannels;
        }

        public NationalInstruments.DAQmx.DIChannelCollection DIChannels
        {
            get => 
                this.m_pDIChannels;
        }

        public NationalInstruments.DAQmx.DOChannelCollection DOChannels
        {
            get => 
                this.m_pDOChannels;
        }

        /// <summary>
        /// The driver reports the task's devices as one comma-separated string, which
        /// ParseUtilities splits into an array. For example, "Dev1, Dev2" yields two entries. The
        /// task must be verified first.
        /// </summary>
        public string[] Devices
        {
            get
            {
                string includeString = null;
                this.ThrowIfDisposed();
                this.ThrowIfNotVerified();
                includeString = null;
                this.m_pTask.GetTaskDevices(out includeString);
                return NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(includeString);
            }
        }

        /// <summary>
        /// Same pattern as Devices, but lists only the devices whose accessories were inserted or
        /// removed.
        /// </summary>
        public string[] DevicesWithInsertedOrRemovedAccessories
        {
            get
            {
                string includeString = null;
                this.ThrowIfDisposed();
                this.ThrowIfNotVerified();
                includeString = null;
                this.m_pTask.GetWriteDevsWithInsertedOrRemovedAccessories(out includeString);
                return NationalInstruments.DAQmx.Internal.ParseUtilities.SplitCommaSeparatedList(includeString);
            }
        }

        internal object DigitalChangeDetectionEventKey
        {
            get => 
                s_digitalChangeDetectionEventKey;
        }

        internal object DoneEventKey
        {
            get => 
                s_doneEventKey;
        }

        public NationalInstruments.DAQmx.DaqStream Stream
        {
            get => 
                this.m_pStream;
        }

        public NationalInstruments.DAQmx.Timing Timing
        {
            get => 
                this.m_pTiming;
        }

        public NationalInstruments.DAQmx.Triggers Triggers
        {
            get => 
                this.m_pTriggers;
        }

        internal object CounterOutputEventKey
        {
            get => 
                s_counterOutputEventKey;
        }

        public NationalInstruments.DAQmx.ExportSignals ExportSignals
        {
            get => 
                this.m_pExportSignals;
        }

        /// <summary>
        /// The setter rejects values of zero or less before storing anything, so a failed set
        /// leaves the old interval in place. After storing, it calls Recreate on the read-event
        /// manager, so the manager runs with the new value already set.
        /// </summary>
        public int EveryNSamplesReadEventInterval
        {
            get
            {
                this.ThrowIfDisposed();
                return this.m_everyNSamplesReadEventInterval;
            }
            set
            {
                this.ThrowIfDisposed();
                if (value <= 0)
                {
                    throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.EveryNSamplesEventReadIntervalIsZeroOrNegative(this.Name);
                }
                this.m_everyNSamplesReadEventInterval = value;
                this.m_everyNSamplesReadEvent.Recreate();
            }
        }

        internal object EveryNSamplesReadEventKey
        {
            get => 
                s_everyNSamplesReadEventKey;
        }

        /// <summary>
        /// Mirrors EveryNSamplesReadEventInterval, but stores the written-event interval and
        /// recreates the written-event manager.
        /// </summary>
        public int EveryNSamplesWrittenEventInterval
        {
            get
            {
                this.ThrowIfDisposed();
                return this.m_everyNSamplesWrittenEventInterval;
            }
            set
            {
                this.ThrowIfDisposed();
                if (value <= 0)
                {
                    throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.EveryNSamplesEventWrittenIntervalIsZeroOrNegative(this.Name);
                }
                this.m_everyNSamplesWrittenEventInterval = value;
                this.m_everyNSamplesWrittenEvent.Recreate();
            }
        }

        internal object EveryNSamplesWrittenEventKey
        {
            get => 
                s_everyNSamplesWrittenEventKey;
        }

        /// <summary>
        /// Reports whether the driver considers the task complete, and requires a verified task.
        /// The driver integer is normalised the same way as in AccessoryInsertionOrRemovalDetected.
        /// </summary>
        public bool IsDone
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.ThrowIfDisposed();
                this.ThrowIfNotVerified();
                byte normalizedValue = 0;
                int driverValue;
                this.m_pTask.GetTaskComplete(out driverValue);
                normalizedValue = (driverValue == 0) ? ((byte) 0) : ((byte) 1);
                return (normalizedValue != 0);
            }
        }

        /// <summary>
        /// Checks only for disposal, not verification. This lets the interval setters, the event
        /// adders and ThrowIfNotVerified put the name into their exception messages.
        /// </summary>
        public string Name
        {
            get
            {
                string includeString = null;
                this.ThrowIfDisposed();
                includeString = null;
                this.m_pTask.GetTaskName(out includeString);
                return includeString;
            }
        }

        internal object SampleClockEventKey
        {
            get => 
                s_sampleClockEventKey;
        }

        internal object SampleCompleteEventKey
        {
            get => 
                s_sampleCompleteEventKey;
        }

        internal object SuppressEventKey
        {
            get => 
                s_suppressEventKey;
        }

        /// <summary>
        /// Passes straight through to the shared CallbackManager, which InitializeCallbackManagers
        /// sets to true at construction.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_callbackManager.SynchronizeCallbacks;
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_callbackManager.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Kept only so the member still exists. The getter always returns null and the setter
        /// discards its value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get => 
                null;
            set
            {
            }
        }

        public NationalInstruments.DAQmx.Watchdog Watchdog
        {
            get => 
                this.m_pWatchdog;
        }

        /// <summary>
        /// Adding a handler throws once the task is disposed. Removing one after disposal is
        /// silently skipped, so unsubscribing during teardown does not throw.
        /// </summary>
        public event CounterOutputEventHandler CounterOutput
        {
            add
            {
                this.ThrowIfDisposed();
                this.m_counterOutputEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_counterOutputEvent.RemoveEventHandler(value);
                }
            }
        }

        public event DigitalChangeDetectionEventHandler DigitalChangeDetection
        {
            add
            {
                this.ThrowIfDisposed();
                this.m_digitalChangeDetectionEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_digitalChangeDetectionEvent.RemoveEventHandler(value);
                }
            }
        }

        public event TaskDoneEventHandler Done
        {
            add
            {
                this.ThrowIfDisposed();
                this.m_doneEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_doneEvent.RemoveEventHandler(value);
                }
            }
        }

        /// <summary>
        /// The interval check reads the property, which also checks for disposal. Because the
        /// interval starts at 0, subscribing before setting a positive interval throws with the
        /// task name.
        /// </summary>
        public event EveryNSamplesReadEventHandler EveryNSamplesRead
        {
            add
            {
                this.ThrowIfDisposed();
                if (this.EveryNSamplesReadEventInterval <= 0)
                {
                    throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.EveryNSamplesEventReadIntervalIsZeroOrNegative(this.Name);
                }
                this.m_everyNSamplesReadEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_everyNSamplesReadEvent.RemoveEventHandler(value);
                }
            }
        }

        /// <summary>
        /// Same rule as EveryNSamplesRead: a positive written-event interval must be set before any
        /// handler can be added.
        /// </summary>
        public event EveryNSamplesWrittenEventHandler EveryNSamplesWritten
        {
            add
            {
                this.ThrowIfDisposed();
                if (this.EveryNSamplesWrittenEventInterval <= 0)
                {
                    throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.EveryNSamplesEventWrittenIntervalIsZeroOrNegative(this.Name);
                }
                this.m_everyNSamplesWrittenEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_everyNSamplesWrittenEvent.RemoveEventHandler(value);
                }
            }
        }

        public event SampleClockEventHandler SampleClock
        {
            add
            {
                this.ThrowIfDisposed();
                this.m_sampleClockEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_sampleClockEvent.RemoveEventHandler(value);
                }
            }
        }

        public event SampleCompleteEventHandler SampleComplete
        {
            add
            {
                this.ThrowIfDisposed();
                this.m_sampleCompleteEvent.AddEventHandler(value);
            }
            remove
            {
                if (!this.m_disposed)
                {
                    this.m_sampleCompleteEvent.RemoveEventHandler(value);
                }
            }
        }

        /// <summary>
        /// Adds the global channel in the driver and then invalidates the enumerators of all six
        /// collections, because their membership has just changed. It then asks Module1 for the
        /// channel type and builds a matching Channel object for the caller.
        /// </summary>
        public NationalInstruments.DAQmx.Channel AddGlobalChannel(string channelName)
        {
            this.ThrowIfDisposed();
            this.m_pTask.AddGlobalChansToTask(channelName);
            this.InvalidateEnumerators();
            ChannelType type = global::Module1.GetChannelType(this, channelName);
            return global::Module1.CreateChannel(this, type, channelName);
        }

        /// <summary>
        /// Every mode is sent to the driver while the pending-operations lock is held. Only
        /// TaskAction.Stop also waits on the pending operations and notifies the delegate wrapper
        /// manager before and after. The cast to TaskMode relies on the two enums sharing numeric
        /// values.
        /// </summary>
        public void Control(TaskAction mode)
        {
            this.ThrowIfDisposed();
            try
            {
                Monitor.Enter(this.m_pendingAsyncOps.SyncRoot);
                if (mode == TaskAction.Stop)
                {
                    this.m_delegateWrapperManager.BeforeStop();
                    // The count is read once while the lock is held. RegisterAsyncWaitHandle and
                    // UnregisterAsyncWaitHandle take the same lock, so the list cannot change
                    // during this loop.
                    int count = this.m_pendingAsyncOps.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ((WaitHandle) this.m_pendingAsyncOps[i]).WaitOne();
                    }
                }
                this.m_pTask.TaskControl((NationalInstruments.DAQmx.Api.Internal.TaskMode) mode);
                if (mode == TaskAction.Stop)
                {
                    this.m_delegateWrapperManager.AfterStop();
                }
            }
            finally
            {
                Monitor.Exit(this.m_pendingAsyncOps.SyncRoot);
            }
        }

        /// <summary>
        /// Convenience overload that passes an empty group name.
        /// </summary>
        public void ConfigureLogging(string filePath, TdmsLoggingOperation loggingOperation, LoggingMode loggingMode)
        {
            this.ConfigureLogging(filePath, loggingOperation, loggingMode, "");
        }

        public void ConfigureLogging(string filePath, TdmsLoggingOperation loggingOperation, LoggingMode loggingMode, string groupName)
        {
            this.ThrowIfDisposed();
            // Note that the argument order differs between the two layers: this call passes the
            // mode before the group name and the operation last.
            this.m_pTask.ConfigureLogging(filePath, (NationalInstruments.DAQmx.Api.Internal.LoggingMode) loggingMode, groupName, (NationalInstruments.DAQmx.Api.Internal.LoggingOperation) loggingOperation);
        }

        /// <summary>
        /// When disposing is true (a call through Dispose()), this releases managed resources. On
        /// the finalizer path it releases unmanaged resources instead.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManagedResources();
            }
            else
            {
                this.ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// GC.SuppressFinalize runs after Dispose(true), so the finalizer will not run
        /// Dispose(false) for this object afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Task()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Each manager field is copied to a local before its null check, so each field is read
        /// once. A manager that was never created is skipped.
        /// </summary>
        private void FreeDelegateHandles()
        {
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_doneEvent = this.m_doneEvent;
            if (m_doneEvent != null)
            {
                m_doneEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_sampleCompleteEvent = this.m_sampleCompleteEvent;
            if (m_sampleCompleteEvent != null)
            {
                m_sampleCompleteEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_sampleClockEvent = this.m_sampleClockEvent;
            if (m_sampleClockEvent != null)
            {
                m_sampleClockEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_counterOutputEvent = this.m_counterOutputEvent;
            if (m_counterOutputEvent != null)
            {
                m_counterOutputEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_digitalChangeDetectionEvent = this.m_digitalChangeDetectionEvent;
            if (m_digitalChangeDetectionEvent != null)
            {
                m_digitalChangeDetectionEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_everyNSamplesReadEvent = this.m_everyNSamplesReadEvent;
            if (m_everyNSamplesReadEvent != null)
            {
                m_everyNSamplesReadEvent.FreeDelegateHandle();
            }
            NationalInstruments.DAQmx.Internal.DAQmxCallbackManager m_everyNSamplesWrittenEvent = this.m_everyNSamplesWrittenEvent;
            if (m_everyNSamplesWrittenEvent != null)
            {
                m_everyNSamplesWrittenEvent.FreeDelegateHandle();
            }
        }

        /// <summary>
        /// Unboxes the cached Enum. If nothing is cached, the field is null and unboxing throws, so
        /// callers check IsCachedChannelTypeValid first.
        /// </summary>
        internal ChannelType GetCachedChannelType() => 
            ((ChannelType) this.m_pChType);

        /// <summary>
        /// Returns null both when no table exists for the type and when the type's table has no
        /// entry for the index.
        /// </summary>
        private object GetSubobjectAtIndex(Type subobjectType, object index)
        {
            object subobjects = this.m_indexedSubobjects[subobjectType];
            return ((subobjects != null) ? ((Hashtable) subobjects)[index] : null);
        }

        /// <summary>
        /// The index is trimmed before lookup, so " ai0" and "ai0" share one Timing instance. The
        /// check, create and reread all happen under m_lock, so concurrent callers get the same
        /// object.
        /// </summary>
        internal Timing GetOrCreateTimingSubobject(string index)
        {
            Timing timing;
            Monitor.Enter(this.m_lock);
            try
            {
                index = NationalInstruments.DAQmx.Internal.ParseUtilities.Trim(index);
                if (this.GetSubobjectAtIndex(typeof(Timing), index) == null)
                {
                    Timing newTiming = new Timing(this, index);
                    // This overload files the object under its runtime type. That matches the
                    // typeof(Timing) lookup because newTiming is created as exactly Timing.
                    this.SetSubobjectAtIndex(newTiming, index);
                }
                timing = this.GetSubobjectAtIndex(typeof(Timing), index) as Timing;
            }
            finally
            {
                Monitor.Exit(this.m_lock);
            }
            return timing;
        }

        /// <summary>
        /// The shared CallbackManager is created first, with synchronised callbacks switched on.
        /// Then come one manager per event, and finally the delegate wrapper manager that Stop
        /// relies on.
        /// </summary>
        private void InitializeCallbackManagers()
        {
            this.m_callbackManager = new NationalInstruments.Restricted.CallbackManager();
            this.m_callbackManager.SynchronizeCallbacks = true;
            this.m_doneEvent = new NationalInstruments.DAQmx.Internal.TaskDoneCallbackManager(this);
            this.m_sampleCompleteEvent = new NationalInstruments.DAQmx.Internal.SampleCompleteCallbackManager(this);
            this.m_sampleClockEvent = new NationalInstruments.DAQmx.Internal.SampleClockCallbackManager(this);
            this.m_counterOutputEvent = new NationalInstruments.DAQmx.Internal.CounterOutputCallbackManager(this);
            this.m_digitalChangeDetectionEvent = new NationalInstruments.DAQmx.Internal.DigitalChangeDetectionCallbackManager(this);
            this.m_everyNSamplesReadEvent = new NationalInstruments.DAQmx.Internal.EveryNSamplesReadCallbackManager(this);
            this.m_everyNSamplesWrittenEvent = new NationalInstruments.DAQmx.Internal.EveryNSamplesWrittenCallbackManager(this);
            this.m_delegateWrapperManager = new NationalInstruments.DAQmx.Internal.DelegateWrapperManager(this);
        }

        /// <summary>
        /// Builds every public subobject eagerly, so the collection and settings properties never
        /// return null after construction.
        /// </summary>
        private void InitializeSubobjects()
        {
            this.m_pAIChannels = new AIChannelCollection(this);
            this.m_pAOChannels = new AOChannelCollection(this);
            this.m_pDIChannels = new DIChannelCollection(this);
            this.m_pDOChannels = new DOChannelCollection(this);
            this.m_pCIChannels = new CIChannelCollection(this);
            this.m_pCOChannels = new COChannelCollection(this);
            this.m_pTriggers = new Triggers(this);
            this.m_pTiming = new Timing(this);
            this.m_pStream = new DaqStream(this);
            this.m_pExportSignals = new ExportSignals(this);
            this.m_pSwitchScan = new SwitchScan(this);
            this.m_pWatchdog = new Watchdog(this);
        }

        /// <summary>
        /// Called after the channel set changes, so that any enumerators already handed out by the
        /// six channel collections are invalidated.
        /// </summary>
        private void InvalidateEnumerators()
        {
            this.m_pAIChannels.InvalidateEnumerators();
            this.m_pAOChannels.InvalidateEnumerators();
            this.m_pDIChannels.InvalidateEnumerators();
            this.m_pDOChannels.InvalidateEnumerators();
            this.m_pCIChannels.InvalidateEnumerators();
            this.m_pCOChannels.InvalidateEnumerators();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsCachedChannelTypeValid() => 
            (this.m_pChType != null);

        /// <summary>
        /// Each On* method passes its arguments to the matching manager's OnEvent, which is how
        /// driver callbacks reach the subscribers of the public events.
        /// </summary>
        protected internal virtual void OnCounterOutput(CounterOutputEventArgs e)
        {
            this.m_counterOutputEvent.OnEvent(e);
        }

        protected internal virtual void OnDigitalChangeDetection(DigitalChangeDetectionEventArgs e)
        {
            this.m_digitalChangeDetectionEvent.OnEvent(e);
        }

        protected internal virtual void OnDone(TaskDoneEventArgs e)
        {
            this.m_doneEvent.OnEvent(e);
        }

        protected internal virtual void OnEveryNSamplesRead(EveryNSamplesReadEventArgs e)
        {
            this.m_everyNSamplesReadEvent.OnEvent(e);
        }

        protected internal virtual void OnEveryNSamplesWritten(EveryNSamplesWrittenEventArgs e)
        {
            this.m_everyNSamplesWrittenEvent.OnEvent(e);
        }

        protected internal virtual void OnSampleClock(SampleClockEventArgs e)
        {
            this.m_sampleClockEvent.OnEvent(e);
        }

        protected internal virtual void OnSampleComplete(SampleCompleteEventArgs e)
        {
            this.m_sampleCompleteEvent.OnEvent(e);
        }

        /// <summary>
        /// Records a pending asynchronous operation so that Stop and Control(Stop) wait for it.
        /// Adding it blocks while a stop is in progress, because the stop holds the same lock.
        /// </summary>
        internal void RegisterAsyncWaitHandle(WaitHandle waitHandle)
        {
            try
            {
                Monitor.Enter(this.m_pendingAsyncOps.SyncRoot);
                this.m_pendingAsyncOps.Add(waitHandle);
            }
            finally
            {
                Monitor.Exit(this.m_pendingAsyncOps.SyncRoot);
            }
        }

        /// <summary>
        /// ArrayList.Remove removes only the first matching entry, and does nothing if the handle
        /// is not in the list.
        /// </summary>
        internal void UnregisterAsyncWaitHandle(WaitHandle waitHandle)
        {
            try
            {
                Monitor.Enter(this.m_pendingAsyncOps.SyncRoot);
                this.m_pendingAsyncOps.Remove(waitHandle);
            }
            finally
            {
                Monitor.Exit(this.m_pendingAsyncOps.SyncRoot);
            }
        }

        /// <summary>
        /// Casts the public trigger name to the driver's SoftwareTrigger enum and sends it, which
        /// relies on the two enums having matching values.
        /// </summary>
        internal void SendSoftwareTrigger(SoftwareTriggerName triggerName)
        {
            this.ThrowIfDisposed();
            this.m_pTask.SendSoftwareTrigger((NationalInstruments.DAQmx.Api.Internal.SoftwareTrigger) triggerName);
        }

        public NationalInstruments.DAQmx.SwitchScan SwitchScan
        {
            get => 
                this.m_pSwitchScan;
        }

        /// <summary>
        /// Uses the object's runtime type as the key. An instance of a derived type would therefore
        /// be filed under that derived type, not under its base type.
        /// </summary>
        private void SetSubobjectAtIndex(object @object, object index)
        {
            this.SetSubobjectAtIndex(@object.GetType(), @object, index);
        }

        /// <summary>
        /// Creates the inner table for a type the first time anything is stored under that type.
        /// After that, a later store at the same index replaces the earlier one.
        /// </summary>
        private void SetSubobjectAtIndex(Type subobjectType, object @object, object index)
        {
            object subobjects = this.m_indexedSubobjects[subobjectType];
            if (subobjects == null)
            {
                subobjects = new Hashtable();
                this.m_indexedSubobjects[subobjectType] = subobjects;
            }
            ((Hashtable) subobjects)[index] = @object;
        }

        /// <summary>
        /// Reads one integer attribute of the named channel, selected by the numeric ID in the
        /// call, casts it to ChannelType and caches it through the typed overload.
        /// </summary>
        internal void SetCachedChannelType(string name)
        {
            int channelTypeValue;
            this.m_pTask.InternalGetChanAttributeDesiredI32(name, 0x187f, out channelTypeValue);
            this.SetCachedChannelType((ChannelType) channelTypeValue);
        }

        /// <summary>
        /// Starts the driver task directly. Unlike Stop, it does not wait on any pending
        /// operations.
        /// </summary>
        public void Start()
        {
            this.ThrowIfDisposed();
            this.m_pTask.StartTask();
        }

        public void StartNewFile(string filePath)
        {
            this.ThrowIfDisposed();
            this.m_pTask.StartNewFile(filePath);
        }

        /// <summary>
        /// Follows the same sequence as Control(TaskAction.Stop), except that it calls StopTask.
        /// The driver stop only happens after BeforeStop has run and every pending wait handle has
        /// been signalled, and AfterStop follows, all under the pending-operations lock.
        /// </summary>
        public void Stop()
        {
            this.ThrowIfDisposed();
            try
            {
                Monitor.Enter(this.m_pendingAsyncOps.SyncRoot);
                this.m_delegateWrapperManager.BeforeStop();
                int count = this.m_pendingAsyncOps.Count;
                for (int i = 0; i < count; i++)
                {
                    ((WaitHandle) this.m_pendingAsyncOps[i]).WaitOne();
                }
                this.m_pTask.StopTask();
                this.m_delegateWrapperManager.AfterStop();
            }
            finally
            {
                Monitor.Exit(this.m_pendingAsyncOps.SyncRoot);
            }
        }

        /// <summary>
        /// Most public members call this first. The event remove accessors instead test m_disposed
        /// themselves and quietly do nothing.
        /// </summary>
        internal void ThrowIfDisposed()
        {
            if (this.m_disposed)
            {
                throw new ObjectDisposedException("Task");
            }
        }

        /// <summary>
        /// The local starts as NotVerified and is then overwritten by the driver's reported state.
        /// The method throws a DAQ exception carrying a fixed error code and the task name only
        /// when that state is NotVerified.
        /// </summary>
        internal void ThrowIfNotVerified()
        {
            NationalInstruments.DAQmx.Api.Internal.InternalTaskState notVerified = NationalInstruments.DAQmx.Api.Internal.InternalTaskState.NotVerified;
            this.m_pTask.GetInternalTaskState(out notVerified);
            if (notVerified == NationalInstruments.DAQmx.Api.Internal.InternalTaskState.NotVerified)
            {
                throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200593, this.Name);
            }
        }

        /// <summary>
        /// Returns the runtime type name, for example "Task", rather than the driver task's name.
        /// </summary>
        public override string ToString()
        {
            this.ThrowIfDisposed();
            return base.GetType().Name;
        }

        /// <summary>
        /// Passes -1.0 as the timeout, the same value WaitUntilDone(int) sends when it is given -1.
        /// </summary>
        public PrecisionDateTime WaitForValidTimestamp(TimestampEvent timestampEvent)
        {
            this.ThrowIfDisposed();
            PrecisionDateTime timestamp = default(PrecisionDateTime);
            this.m_pTask.WaitForValidTimestamp((NationalInstruments.DAQmx.Api.Internal.timestampEvent) timestampEvent, -1.0, out timestamp);
            return timestamp;
        }

        /// <summary>
        /// Negative spans are rejected. Otherwise the span goes to the driver in seconds, so 250 ms
        /// becomes 0.25.
        /// </summary>
        public PrecisionDateTime WaitForValidTimestamp(TimestampEvent timestampEvent, TimeSpan timeout)
        {
            this.ThrowIfDisposed();
            if (timeout < TimeSpan.Zero)
            {
                throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidNegativeTimeSpan("timeout");
            }
            PrecisionDateTime timestamp = default(PrecisionDateTime);
            this.m_pTask.WaitForValidTimestamp((NationalInstruments.DAQmx.Api.Internal.timestampEvent) timestampEvent, timeout.TotalSeconds, out timestamp);
            return timestamp;
        }

        /// <summary>
        /// Delegates to WaitUntilDone(int) with -1.
        /// </summary>
        public void WaitUntilDone()
        {
            this.WaitUntilDone(-1);
        }

        /// <summary>
        /// -1 passes through as -1.0. Any other value is converted from milliseconds to seconds, so
        /// 2500 becomes 2.5, and other negative values such as -5 become -0.005 and are passed on
        /// unchecked.
        /// </summary>
        public void WaitUntilDone(int millisecToWait)
        {
            this.ThrowIfDisposed();
            double timeToWait = (millisecToWait == -1) ? -1.0 : (((double) millisecToWait) / 1000.0);
            this.m_pTask.WaitUntilTaskDone(timeToWait);
        }

        public void WaitUntilDone(TimeSpan timeout)
        {
            this.ThrowIfDisposed();
            // TimeSpan.MaxValue cannot be expressed as whole seconds for the driver, so it maps to
            // a fixed ceiling of 4294967.294 seconds. That is 0xFFFFFFFE milliseconds divided by
            // 1000. Any other non-negative span, including zero, passes through as TotalSeconds, so 1500 ms
            // becomes 1.5. Negative spans are rejected.
            if (timeout < TimeSpan.Zero)
            {
                throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.InvalidNegativeTimeSpan("timeout");
            }
            double totalSeconds = (timeout == TimeSpan.MaxValue) ? 4294967.294 : timeout.TotalSeconds;
            this.m_pTask.WaitUntilTaskDone(totalSeconds);
        }
    }
}
