using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineUtilities.TraceLogging;
using NationalInstruments.SystemsManagement.Json;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Threading;

namespace NationalInstruments.SystemsManagement
{
#pragma warning disable SA1629 // Documentation text must end with a period
#pragma warning disable SA1649 // File name must match first type name
    /// <summary>
    /// Communicates with Minions that have successfully registered.
    /// </summary>
    /// <remarks>
    /// An application must register a Minion before it can create a Job or retrieve information
    /// from the Minion. Once a Minion is registered, it cannot be registered again. When an
    /// application is finished communicating with a registered Minion, it can unregister the
    /// Minion.
    /// </remarks>
    /// <seealso cref="System.IDisposable" />
    /// <seealso cref="NationalInstruments.SystemsManagement.ISystemsManager" />
    public sealed class SystemsManager : ISystemsManager, IDisposable
    {
        private static SystemsManager _localServerInstance = null;
        private static SystemsManager _refCountedLocalServerInstance = null;
        private static int _localServerReferenceCount = 0;
        private static object _instanceLock = new object();

        // Marked as obsolete 2018-12-13 for 19.1
        /// <summary>
        /// Gets an instance of the <see cref="SystemsManager"/> class conntected to the
        /// local instance of Systems Manager Server.
        /// </summary>
        [Obsolete("2018-12-13: The LocalServerInstance property is deprecated. Use InitializeLocalServerInstance/ReleaseLocalServerInstance instead.", false)]
        public static SystemsManager LocalServerInstance
        {
            get
            {
                lock (_instanceLock)
                {
                    // This lazily created instance is separate from the reference-counted one and
                    // is never disposed here, so it lives for the whole process.
                    if (_localServerInstance == null)
                    {
                        _localServerInstance = new SystemsManager(null, true);
                    }

                    return _localServerInstance;
                }
            }
        }

        /// <summary>
        /// A reference counted method to initialize the singleton instance.
        /// </summary>
        /// <remarks>
        /// Must have the same number of calls to <see cref="SystemsManager.InitializeLocalServerInstance"/>
        /// as <see cref="SystemsManager.ReleaseLocalServerInstance"/> in order to clean up properly.
        /// </remarks>
        /// <returns>The singleton instance.</returns>
        public static SystemsManager InitializeLocalServerInstance()
        {
            lock (_instanceLock)
            {
                // The first Initialize call creates the instance. Each later call only raises the
                // count and returns the same object.
                if (_refCountedLocalServerInstance == null)
                {
                    _refCountedLocalServerInstance = new SystemsManager(null, true);
                }

                _localServerReferenceCount++;
                return _refCountedLocalServerInstance;
            }
        }

        /// <summary>
        /// Dispose of the singleton if appropriate.
        /// </summary>
        /// <remarks>
        /// Must be called once for each time <see cref="SystemsManager.InitializeLocalServerInstance"/>
        /// is called.
        /// </remarks>
        public static void ReleaseLocalServerInstance()
        {
            lock (_instanceLock)
            {
                // A Release call with no Initialize does nothing, so the count never drops below
                // zero because of an unmatched call.
                if (_refCountedLocalServerInstance != null)
                {
                    _localServerReferenceCount--;
                    // Only the final release disposes the instance. The next Initialize call then
                    // creates a new one.
                    if (_localServerReferenceCount == 0)
                    {
                        _refCountedLocalServerInstance.Dispose();
                        _refCountedLocalServerInstance = null;
                    }
                }
            }
        }
        /// <summary>
        /// Controls how the .NET task associated with this instance's operations are scheduled. The
        /// default value is <see cref="T:System.Threading.Tasks.TaskScheduler.Default" />.
        /// </summary>
        public System.Threading.Tasks.TaskScheduler TaskScheduler { get; set; }

        /// <summary>
        /// A list of tasks that need an exception set to abort cleanly.
        /// Protected by <see cref="_cleanupLock" />.
        /// </summary>
        private readonly List<ITaskExceptionSetter> _cancelableTasks = new List<ITaskExceptionSetter>();

        /// <summary>
        /// Controls access to cleanup-related fields and methods, e.g. <see cref="_isDisposed" />
        /// and <see cref="StopInProgressTasks" />.
        /// </summary>
        /// <remarks>
        /// Care should be taken to hold this lock for only a short period of time, e.g. it
        /// shouldn't be held across an asynchronous method invocation.
        /// </remarks>
        private readonly object _cleanupLock = new object();

        /// <summary>
        /// A list of active registration context objects waiting for the minion registration process
        /// to complete. Protected by <see cref="_pendingRegistrationsLock" />.
        /// </summary>
        private readonly List<RegistrationTaskContext> _pendingRegistrations = new List<RegistrationTaskContext>();

        /// <summary>
        /// Lock to control access to <see cref="_pendingRegistrations" />.
        /// </summary>
        private readonly object _pendingRegistrationsLock = new object();

        /// <summary>
        /// A dictionary of in-progress jobs keyed on the minion id and job id. Protected by
        /// <see cref="_jobsLock" />.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, TaskContext<object>> _jobsInProgress = new Dictionary<Tuple<string, string>, TaskContext<object>>();

        /// <summary>
        /// Lock to control access to _jobsInProgress.
        /// </summary>
        private readonly object _jobsLock = new object();

        /// <summary>
        /// A list of MinionIds and a TaskContext representing the current unregistrations.
        /// Protected by <see cref="_pendingUnregistrationsLock" />.
        /// </summary>
        private readonly List<Tuple<string, TaskContext<object>>> _unregistrationsInProgress = new List<Tuple<string, TaskContext<object>>>();

        /// <summary>
        /// Lock to control access to <see cref="_unregistrationsInProgress" />.
        /// </summary>
        private readonly object _pendingUnregistrationsLock = new object();

        /// <summary>
        /// A dictionary of message contexts that need a response from the remote server.
        /// Protected by <see cref="_messageContextsLock" />.
        /// </summary>
        private readonly Dictionary<string, ITaskExceptionSetter> _messageContexts = new Dictionary<string, ITaskExceptionSetter>();

        /// <summary>
        /// Lock to control access to <see cref="_messageContexts" />.
        /// </summary>
        private readonly object _messageContextsLock = new object();

        /// <summary>
        /// The default number of milliseconds to wait before an operation is cancelled. 180000 is
        /// slightly greater than equal to the default job timeout of 2 minutes, to allow server
        /// time to respond after the job timeout expires
        /// </summary>
        private readonly double _defaultAmqpTimeoutMs = 180000;

        /// <summary>
        /// A list of active timers executing. Protected by <see cref="_amqpTimers" />.
        /// </summary>
        private readonly List<System.Timers.Timer> _amqpTimers = new List<System.Timers.Timer>();

        private MessageService _serviceInstance;
        private readonly bool _isSelfManagedMessageService;
        private bool _isDisposed;

        private const int NumberOfAmqpConsumers = 10;

        private ProcessLogger _processLogger;

        #region Callbacks

        /// <summary>
        /// Occurs when registration of a minion fails.
        /// </summary>
        public event EventHandler<RegistrationFailedEventArgs> RegistrationFailed;

        /// <summary>
        /// Occurs when registration progress information for a minion is received.
        /// </summary>
        public event EventHandler<RegistrationProgressEventArgs> RegistrationProgress;

        /// <summary>
        /// Occurs when registration of a minion succeeds.
        /// </summary>
        public event EventHandler<RegistrationSucceededEventArgs> RegistrationSucceeded;

        /// <summary>
        /// Occurs when a minion connects to Systems Manager Server.
        /// </summary>
        public event EventHandler<MinionConnectedEventArgs> MinionConnected;

        /// <summary>
        /// Occurs when a registered minion changes state.
        /// </summary>
        public event EventHandler<MinionUpdatedEventArgs> MinionUpdated;

        /// <summary>
        /// Occurs when a job completes.
        /// </summary>
        public event EventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Changes when the discovered systems change.
        /// </summary>
        public event EventHandler<DiscoveredSystemsChangedEventArgs> DiscoveredSystemsChanged;

        /// <summary>
        /// Occurs when a minion is unregistered.
        /// </summary>
        public event EventHandler<UnregistrationEventArgs> UnregistrationCompleted;

        private void HandleRegistrationFailedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementRegistrationFailedBroadcast();

                var eventArgs = new RegistrationFailedEventArgs(response);
                OnRegistrationFailed(eventArgs);

                lock (_pendingRegistrationsLock)
                {
                    RegistrationsTracker.MarkRegistrationFailed(eventArgs.RequestId, eventArgs.StatusCode);

                    var waitingRegistrationTask = _pendingRegistrations.FirstOrDefault(x => x.RegistrationId == eventArgs.RequestId);
                    if (waitingRegistrationTask != null)
                    {
                        _pendingRegistrations.Remove(waitingRegistrationTask);
                        waitingRegistrationTask.SetException(new SystemsManagementException(eventArgs.StatusCode));
                    }
                }
            }
            catch (SystemsManagementException)
            {
                // HandleRegistrationFailedBroadcast throws if the message is malformed.
            }
        }

        private async void HandleRegistrationProgressBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementRegistrationProgressBroadcast();

                var eventArgs = new RegistrationProgressEventArgs(response);
                OnRegistrationProgress(eventArgs);

                bool scanNeeded;
                lock (_pendingRegistrationsLock)
                {
                    // A true result from the tracker also requests a scan, even when no local
                    // context is waiting yet. A success broadcast may have been sent before this
                    // client knew the minion id, so the scan asks the server whether the minion
                    // already exists.
                    scanNeeded = RegistrationsTracker.MarkRegistrationInProgress(eventArgs.RequestId, eventArgs.MinionId);

                    var waitingRegistrationTask = _pendingRegistrations.FirstOrDefault(x => x.RegistrationId == eventArgs.RequestId);
                    if (waitingRegistrationTask != null)
                    {
                        scanNeeded = true;
                        waitingRegistrationTask.MinionId = eventArgs.MinionId;
                    }
                }

                if (scanNeeded)
                {
                    // This is async void so it can be used as a bus callback. Exceptions other
                    // than SystemsManagementException escape to the thread that raised the event.
                    await CompleteRegistrationIfMinionExistsAsync(eventArgs.MinionId).ConfigureAwait(false);
                }
            }
            catch (SystemsManagementException)
            {
                // HandleRegistrationProgressBroadcast throws if the message is malformed.
            }
        }

        private void HandleRegistrationSucceededBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementRegistrationSucceededBroadcast();

                var eventArgs = new RegistrationSucceededEventArgs(response);
                OnRegistrationSucceeded(eventArgs);

                lock (_pendingRegistrationsLock)
                {
                    RegistrationsTracker.MarkRegistrationSucceeded(eventArgs.MinionId);
                    // More than one registration can resolve to the same minion id, for example
                    // when the same credentials are used twice. All waiters for that id complete
                    // together, and the array copy lets them be removed while the loop runs.
                    var waitingRegistrationTasks = _pendingRegistrations.Where(x => x.MinionId == eventArgs.MinionId).ToArray();
                    foreach (var waitingRegistrationTask in waitingRegistrationTasks)
                    {
                        _pendingRegistrations.Remove(waitingRegistrationTask);
                        waitingRegistrationTask.SetResult(waitingRegistrationTask.MinionId);
                    }
                }
            }
            catch (SystemsManagementException)
            {
                // HandleRegistrationSucceededBroadcast throws if the message is malformed.
            }
        }

        private void HandleMinionConnectedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementMinionConnectedBroadcast();

                var eventArgs = new MinionConnectedEventArgs(response);
                OnMinionConnected(eventArgs);
            }
            catch (SystemsManagementException)
            {
                // HandleMinionConnectedBroadcast throws if the message is malformed.
            }
        }

        private void HandleMinionUpdatedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementMinionUpdatedBroadcast();

                var eventArgs = new MinionUpdatedEventArgs(response);
                OnMinionUpdated(eventArgs);
            }
            catch (SystemsManagementException)
            {
                // HandleMinionUpdatedBroadcast throws if the message is malformed.
            }
        }

        private void HandleJobCompletedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementJobCompletedBroadcast();

                var eventArgs = new JobCompletedEventArgs(response);
                OnJobCompleted(eventArgs);

                TaskContext<object> jobTaskContext;
                var jobKey = Tuple.Create(eventArgs.MinionId, eventArgs.JobId);

                // Marking the job complete and taking its waiter from the dictionary happen
                // together under _jobsLock. CompleteJobAsync checks the tracker under the same
                // lock, so exactly one of the two sides sees this completion.
                lock (_jobsLock)
                {
                    CompletedJobsTracker.MarkJobAsComplete(eventArgs.MinionId, eventArgs.JobId);

                    // Cancel out the job wait on CompleteJobAsync, if there is one.
                    if (_jobsInProgress.TryGetValue(jobKey, out jobTaskContext))
                    {
                        _jobsInProgress.Remove(jobKey);
                        this.RemoveCancelableTask(jobTaskContext);
                    }
                }

                // The result is set outside _jobsLock, so continuations of the awaiting job do not
                // run while the lock is held.
                if (jobTaskContext != null)
                {
                    jobTaskContext.SetResult(null);
                }
            }
            catch (SystemsManagementException)
            {
                // HandleJobCompletedBroadcast throws if the message is malformed.
            }
        }

        private void HandleDiscoveredSystemsChangedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementDiscoveredSystemsChangedBroadcast();

                var eventArgs = new DiscoveredSystemsChangedEventArgs(response);
                OnDiscoveredSystemsChanged(eventArgs);
            }
            catch (SystemsManagementException)
            {
                // HandleDiscoveredSystemsChangedBroadcast throws if the message is malformed.
            }
        }

        private void HandleUnregistrationCompletedBroadcast(GenericMessage message)
        {
            try
            {
                var response = message.ToSystemsManagementUnregistrationCompletedBroadcast();

                var eventArgs = new UnregistrationEventArgs(response);
                OnUnregistrationCompleted(eventArgs);

                lock (_pendingUnregistrationsLock)
                {
                    // A single broadcast can cover several minions. Every pending unregistration
                    // whose minion id is in the list completes. A fatal status code fails all of
                    // them with the same error.
                    var waitingUnregistrationTasks = _unregistrationsInProgress.Where(x => eventArgs.MinionIds.Contains(x.Item1)).ToArray();
                    foreach (var waitingUnregistrationTask in waitingUnregistrationTasks)
                    {
                        var taskContext = waitingUnregistrationTask.Item2;
                        if (Utilities.IsFatal((int)eventArgs.StatusCode))
                        {
                            taskContext.SetException(new SystemsManagementException(eventArgs.StatusCode));
                        }
                        else
                        {
                            taskContext.SetResult(null);
                        }

                        _unregistrationsInProgress.Remove(waitingUnregistrationTask);
                    }
                }
            }
            catch (SystemsManagementException)
            {
                // HandleUnregistrationCompletedBroadcast throws if the message is malformed.
            }
        }

        // Whenever raising an event we need to invoke using a task context so the user can synchronously call us back
        private void OnRegistrationFailed(RegistrationFailedEventArgs e)
        {
            if (RegistrationFailed != null)
            {
                StartTask(() => RegistrationFailed(this, e));
            }
        }
        private void OnRegistrationProgress(RegistrationProgressEventArgs e)
        {
            if (RegistrationProgress != null)
            {
                StartTask(() => RegistrationProgress(this, e));
            }
        }

        private void OnRegistrationSucceeded(RegistrationSucceededEventArgs e)
        {
            if (RegistrationSucceeded != null)
            {
                StartTask(() => RegistrationSucceeded(this, e));
            }
        }

        private void OnMinionConnected(MinionConnectedEventArgs e)
        {
            if (MinionConnected != null)
            {
                StartTask(() => MinionConnected(this, e));
            }
        }

        private void OnMinionUpdated(MinionUpdatedEventArgs e)
        {
            if (MinionUpdated != null)
            {
                StartTask(() => MinionUpdated(this, e));
            }
        }

        private void OnJobCompleted(JobCompletedEventArgs e)
        {
            if (JobCompleted != null)
            {
                StartTask(() => JobCompleted(this, e));
            }
        }

        private void OnDiscoveredSystemsChanged(DiscoveredSystemsChangedEventArgs e)
        {
            if (DiscoveredSystemsChanged != null)
            {
                StartTask(() => DiscoveredSystemsChanged(this, e));
            }
        }

        private void OnUnregistrationCompleted(UnregistrationEventArgs e)
        {
            if (UnregistrationCompleted != null)
            {
                StartTask(() => UnregistrationCompleted(this, e));
            }
        }
        #endregion

        #region Discovered Systems

        /// <summary>
        /// <para markup="markdown"> Get's the list of known systems that can be registered with Systems Management Server. </para>
        /// </summary>
        public async Task<IEnumerable<DiscoveredSystem>> GetDiscoveredSystemsAsync()
        {
            var context = new TaskContext<IEnumerable<DiscoveredSystem>>(this.TaskScheduler);
            var request = new SystemsManagementGetDiscoveredSystemsRequest();

            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                return await context.TaskCompletionSource.Task.ConfigureAwait(false);
            }
            catch (SkylineException ex)
            {
                throw TranslateSkylineException(ex);
            }
            finally
            {
                RemoveCancelableTask(context);
                RemoveMessageContext(request);
            }
        }

        private void GetDiscoveredSystemsCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<IEnumerable<DiscoveredSystem>>;

            // We can have interim messages in flight that are unrelated to this task context.
            // If that's the case, just return.
            if (context == null)
            {
                return;
            }

            var response = message.ToSystemsManagementGetDiscoveredSystemsResponse();

            if (!context.SetExceptionIfFatal(response.StatusCode))
            {
                context.SetResult(response.Result.Select(s => new DiscoveredSystem(s)));
            }

            RemoveMessageContext(message);
        }
        #endregion

        #region System Information

        /// <summary>
        /// Retrieves system discovery information from the specified system.
        /// </summary>
        /// <param name="systemCredentials">The system credentials associated with a discovered
        /// system.</param>
        /// <returns>The system information of the system.</returns>
        /// <remarks>
        /// Remote systems must have Systems Manager running in order to retrieve system information.
        /// </remarks>
        public Task<DiscoveredSystem> GetSystemInformationAsync(SystemCredentials systemCredentials)
        {
            if (systemCredentials == null)
            {
                throw new ArgumentNullException(nameof(systemCredentials));
            }

            var context = new TaskContext<DiscoveredSystem>(this.TaskScheduler);
            var credentials = new List<MessageObjects.RegisterMinionData>() { systemCredentials.CreateRegisterMinionData() };
            var request = new SystemsManagementGetSystemInfoRequest(credentials);
            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                // The task is returned without awaiting it, so the finally block below removes the
                // context from the cancelable list only once the task completes. Dispose can then
                // still fail this request. The response callback, the timer or dispose completes
                // it, and the callback also removes the message context.
                return context.TaskCompletionSource.Task;
            }
            catch (SkylineException ex)
            {
                // We need to remove the message context in the event that we fail to publish the message
                RemoveMessageContext(request);
                RemoveCancelableTask(context);
                throw TranslateSkylineException(ex);
            }
            finally
            {
                context.TaskCompletionSource.Task.ContinueWith(t => RemoveCancelableTask(context), System.Threading.Tasks.TaskScheduler.Default);
            }
        }

        private void GetSystemInfoCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<DiscoveredSystem>;

            // We can have interim messages in flight that are unrelated to this task context.
            // If that's the case, just return.
            if (context == null)
            {
                return;
            }

            var response = message.ToSystemsManagementGetSystemInfoResponse();

            if (!context.SetExceptionIfFatal(response.StatusCode))
            {
                var systemInfoResponseData = response.Result.FirstOrDefault();
                SystemInfo info = systemInfoResponseData == null ? null : new SystemInfo(systemInfoResponseData);
                if (info == null) // Returned null, in other words nothing was found!
                {
                    context.SetResult(null);
                }
                else
                {
                    if (!context.SetExceptionIfFatal((int)info.StatusCode))
                    {
                        context.SetResult(info.SystemInformation);
                    }
                }
            }

            RemoveMessageContext(message);
        }
        #endregion

        #region Minion registration

        /// <summary>
        /// Registers the minion using the specified credentials and returns the id of that minion.
        /// This is the id associated with the remote minion. Another minion registration using the
        /// same credentials will return the same minion id to the application. Registering a minion
        /// causes it to connect to the Systems Manager Server, where jobs and queries can then be
        /// sent to that minion.
        /// </summary>
        /// <param name="systemCredentials">The system credentials.</param>
        /// <returns>
        /// The id of the newly registered minion.
        /// </returns>
        public async Task<string> RegisterMinionAsync(SystemCredentials systemCredentials)
        {
            if (systemCredentials == null)
            {
                throw new ArgumentNullException(nameof(systemCredentials));
            }
            
            try
            {
                // Tracking has to begin before the request is published. Otherwise a progress or
                // success broadcast that comes in ahead of the response would have nothing to
                // record it.
                using (var registrationTracker = RegistrationsTracker.StartTracking())
                {
                    var registrationId = await SendRegistrationRequestAsync(systemCredentials).ConfigureAwait(false);
                    return await CompleteRegistrationAsync(registrationTracker, registrationId).ConfigureAwait(false);
                }
            }
            catch (SkylineException ex)
            {
                throw TranslateSkylineException(ex);
            }
        }

        private async Task<string> SendRegistrationRequestAsync(SystemCredentials systemCredentials)
        {
            var context = new TaskContext<string>(this.TaskScheduler);
            var credentials = new List<MessageObjects.RegisterMinionData>() { systemCredentials.CreateRegisterMinionData() };
            var request = new SystemsManagementRegisterMinionRequest(credentials, false, null);

            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                return await context.TaskCompletionSource.Task.ConfigureAwait(false);
            }
            finally
            {
                RemoveCancelableTask(context);
                RemoveMessageContext(request);
            }
        }

        private void RegisterMinionCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<string>;

            // We can have interim messages in flight that are unrelated to this task context.
            // If that's the case, just return.
            if (context == null)
            {
                return;
            }

            var response = message.ToSystemsManagementRegisterMinionResponse();
            if (!context.SetExceptionIfFatal(response.StatusCode))
            {
                context.SetResult(response.Result.RequestId);
            }

            RemoveMessageContext(message);
        }

        private async Task<string> CompleteRegistrationAsync(RegistrationsTracker registrationTracker, string registrationId)
        {
            RegistrationTaskContext taskContext;

            // The state check and the add to _pendingRegistrations happen under the same lock the
            // broadcast handlers take. A broadcast therefore either shows up in the tracker state
            // here or finds this context in the list, and cannot fall between the two.
            lock (_pendingRegistrationsLock)
            {
                // The tracker was started before the registration request was sent. Broadcasts
                // that arrive before the request id is known are therefore recorded, and are not
                // lost.
                var registrationState = registrationTracker.GetRegistrationState(registrationId);

                registrationState.ThrowIfFailed();

                if (registrationState.IsSucceeded)
                {
                    return registrationState.MinionId;
                }

                // The minion id is copied from the tracker only when a progress broadcast for this
                // request arrived before this point. Otherwise it stays null until
                // HandleRegistrationProgressBroadcast fills it in. The succeeded handlers match on
                // MinionId, so a context with a null id is only completed by a failure.
                taskContext = new RegistrationTaskContext(TaskScheduler) { MinionId = (registrationState.IsInProgress ? registrationState.MinionId : null), RegistrationId = registrationId };
                AddCancelableTask(taskContext, throwIfDisposed: true);
                _pendingRegistrations.Add(taskContext);
            }

            try
            {
                return await taskContext.TaskCompletionSource.Task.ConfigureAwait(false);
            }
            finally
            {
                RemoveCancelableTask(taskContext);
            }
        }

        /// <summary>
        /// The GetMinionAsync query covers a success broadcast that came before the progress
        /// broadcast. If the minion already exists, everything waiting on it completes as though
        /// the success broadcast had been seen. A null result means registration is still running.
        /// </summary>
        private async Task CompleteRegistrationIfMinionExistsAsync(string minionId)
        {
            try
            {
                var minionIfExists = await GetMinionAsync(minionId).ConfigureAwait(false);
                if (minionIfExists == null)
                {
                    return;
                }

                lock (_pendingRegistrationsLock)
                {
                    RegistrationsTracker.MarkRegistrationSucceeded(minionId);

                    var waitingRegistrationTasks = _pendingRegistrations.Where(x => x.MinionId == minionId).ToArray();
                    foreach (var waitingRegistrationTask in waitingRegistrationTasks)
                    {
                        _pendingRegistrations.Remove(waitingRegistrationTask);
                        waitingRegistrationTask.SetResult(waitingRegistrationTask.MinionId);
                    }
                }
            }
            catch (SystemsManagementException)
            {
            }
        }
        #endregion

        #region Minion queries

        /// <summary>
        /// Unregisters the minion.
        /// </summary>
        /// <param name="minionId">The minion id.</param>
        /// <param name="force">
        /// If <see langword="true" />, unregistration occurs even if there are outstanding jobs.
        /// </param>
        /// <param name="queue">
        /// If <see langword="true" />, queues the unregistration for when the minion comes back
        /// online.
        /// </param>
        /// <exception cref="SystemsManagementException">
        /// Unregistration failed, probably due to the minion not being found.
        /// </exception>
        /// <remarks>Since this method delays stopping the job, it will lock for up to <see cref="AmqpMessageTimeout"/></remarks>
        public async Task UnregisterMinionAsync(string minionId, bool force, bool queue)
        {
            if (minionId == null)
            {
                throw new ArgumentNullException(nameof(minionId));
            }

            var context = new TaskContext<object>(this.TaskScheduler);
            var minionIds = new List<string>() { minionId };
            var request = new SystemsManagementUnregisterMinionRequest(minionIds, force, queue);
            var minionUnregistration = Tuple.Create(minionId, context);
            try
            {
                lock (_pendingUnregistrationsLock)
                {
                    _unregistrationsInProgress.Add(minionUnregistration);
                }

                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                // Wait for the unregistration to complete on the server side
                await context.TaskCompletionSource.Task.ConfigureAwait(false);
            }
            catch (SkylineException ex)
            {
                throw TranslateSkylineException(ex);
            }
            finally
            {
                lock (_pendingUnregistrationsLock)
                {
                    _unregistrationsInProgress.Remove(minionUnregistration);
                }

                RemoveCancelableTask(context);
                RemoveMessageContext(request);
            }
        }

        /// <summary>
        /// Unregisters the minion.
        /// </summary>
        /// <param name="minionId">The minion id to unregister.</param>
        /// <param name="force">
        /// Determines whether the unregisteration will take place even if there are outstanding
        /// jobs.
        /// </param>
        /// <exception cref="SystemsManagementException">
        /// The unregistration failed, probably due to the minion not being found.
        /// </exception>
        /// <remarks>Since this method delays stopping the job, it will lock for up to <see cref="AmqpMessageTimeout"/></remarks>
        public Task UnregisterMinionAsync(string minionId, bool force)
        {
            return UnregisterMinionAsync(minionId, force, false);
        }

        private void UnregisterMinionCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<object>;

            // We can have interim messages in flight that are unrelated to this task context.
            // If that's the case, just return.
            if (context == null)
            {
                return;
            }

            var response = message.ToSystemsManagementUnregisterMinionResponse();
            // On success nothing is set here. The task stays pending until the
            // unregistration-completed broadcast arrives, or until the timer expires.
            if (context.SetExceptionIfFatal(response.StatusCode))
            {
                RemoveMessageContext(message);
            }
        }
        
        /// <summary>
        /// Gets the minions.
        /// </summary>
        /// <returns>The minions of the request</returns>
        public Task<IEnumerable<Minion>> GetMinionsAsync()
        {
            var context = new MultipleMinionsTaskContext(this.TaskScheduler);
            var request = new SystemsManagementGetMinionsRequest(string.Empty);

            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                return context.TaskCompletionSource.Task;
            }
            catch (SkylineException ex)
            {
                RemoveMessageContext(request);
                RemoveCancelableTask(context);
                throw TranslateSkylineException(ex);
            }
            finally
            {
                context.TaskCompletionSource.Task.ContinueWith(t => RemoveCancelableTask(context), System.Threading.Tasks.TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Gets the minion, given a <paramref name="minionId"/>
        /// </summary>
        /// <param name="minionId">The minion id.</param>
        /// <exception cref="System.ArgumentException">minionId cannot be a null reference</exception>
        public Task<Minion> GetMinionAsync(string minionId)
        {
            if (string.IsNullOrWhiteSpace(minionId))
            {
                throw new ArgumentException("minionId cannot be a null reference", nameof(minionId));
            }

            var context = new SingleMinionTaskContext(this.TaskScheduler);
            var request = new SystemsManagementGetMinionsRequest(minionId);

            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                return context.TaskCompletionSource.Task;
            }
            catch (SkylineException ex)
            {
                RemoveMessageContext(request);
                RemoveCancelableTask(context);
                throw TranslateSkylineException(ex);
            }
            finally
            {
                context.TaskCompletionSource.Task.ContinueWith(t => RemoveCancelableTask(context), System.Threading.Tasks.TaskScheduler.Default);
            }
        }

        private void GetMinionsCallback(GenericMessage message)
        {
            // A context only matches if it is a single-minion or multi-minion context. Responses
            // to other requests, or ones whose context has already been removed, are ignored.
            var context = GetMessageContext(message) as IMinionTaskContext;
            if (context == null)
            {
                // In getting of all minions, we will match mutliple callbacks, ignore them
                return;
            }

            try
            {
                var response = message.ToSystemsManagementGetMinionsResponse();
                if (!context.SetExceptionIfFatal(response.StatusCode))
                {
                    var minions = CreateMinionsFromGetMinionsResponse(response);
                    context.SetResultFromEnumeration(minions);
                }
            }
            catch (SystemsManagementException ex)
            {
                context.SetException(ex);
            }

            RemoveMessageContext(message);
        }

        private IEnumerable<Minion> CreateMinionsFromGetMinionsResponse(SystemsManagementGetMinionsResponse response)
        {
            return Minion.CreateMinions(GetRawResult(response.Body));
        }
        #endregion

        #region Jobs

        /// <summary>
        /// Returns all jobs on the SMS server that correspond to the optional <paramref name="minionId"/>,
        /// <paramref name="jobId"/>, <paramref name="jobState"/>, and <paramref name="functionName"/> filters.
        /// </summary>
        /// <param name="minionId">Optional filter. Return only the jobs for the specified minion.</param>
        /// <param name="jobId">Optional filter. Return only the job with the specified ID.</param>
        /// <param name="jobState">Optional filter. Return only jobs with the specified state.</param>
        /// <param name="functionName">Optional filter. Return only jobs that use the specified function.</param>
        /// <returns>The requested jobs.</returns>
        public Task<IEnumerable<Job>> GetJobsAsync(string minionId, string jobId, JobState? jobState, string functionName)
        {
            var jobStateString = jobState.HasValue ? ((int)jobState).ToString() : string.Empty;
            var context = new TaskContext<IEnumerable<Job>>(this.TaskScheduler);
            var request = new SystemsManagementGetJobsRequest(jobId, jobStateString, functionName, minionId);

            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request, true);

                return context.TaskCompletionSource.Task;
            }
            catch (SkylineException ex)
            {
                RemoveMessageContext(request);
                RemoveCancelableTask(context);
                throw TranslateSkylineException(ex);
            }
            finally
            {
                context.TaskCompletionSource.Task.ContinueWith(t => RemoveCancelableTask(context), System.Threading.Tasks.TaskScheduler.Default);
            }
        }

        private void GetJobsCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<IEnumerable<Job>>;

            if (context == null)
            {
                return;
            }

            var response = message.ToSystemsManagementGetJobsResponse();
            if (!context.SetExceptionIfFatal(response.StatusCode))
            {
                try
                {

                    var jobs = Job.CreateJobs(GetRawResult(response.Body));
                    context.SetResult(jobs);
                }
                catch (SystemsManagementException ex)
                {
                    context.SetException(ex);
                }
            }

            RemoveMessageContext(message);
        }

        /// <summary>
        /// Executes a single job using the <see cref="JobOptions"/> parameter given.
        /// Passing optional <see cref="JobOptions"/> to this method configures the job's
        /// timeout, whether the job queues on failure to execute, and whether Systems
        /// Management Server refreshes a minion's properties prior to executing the job.
        /// </summary>
        /// <param name="minionId">The  minion id.</param>
        /// <param name="functionRequest">A function to run on the minion.</param>
        /// <param name="options">Optional job properties.</param>
        /// <returns>The results of the job request.</returns>
        /// <exception cref="SystemsManagementException">Job execution failed.</exception>
        public async Task<Function> ExecuteJobAsync(string minionId, IFunctionRequest functionRequest, JobOptions options)
        {
            if (functionRequest == null)
            {
                throw new ArgumentNullException(nameof(functionRequest));
            }

            var results = await ExecuteJobAsync(minionId, new[] { functionRequest }, options).ConfigureAwait(false);
            // The result is null when the job has no functions. Otherwise it is the first
            // function's result.
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Executes a job using the <see cref="JobOptions"/> parameter given.
        /// Passing optional <see cref="JobOptions"/> to this method configures the job's
        /// timeout, whether the job queues on failure to execute, and whether Systems
        /// Management Server refreshes a minion's properties prior to executing the job.
        /// </summary>
        /// <param name="minionId">The  minion id.</param>
        /// <param name="functionRequests">The function(s) to run on the minion.</param>
        /// <param name="options">Optional job properties.</param>
        /// <returns>The results of the job request.</returns>
        /// <exception cref="SystemsManagementException">Job execution failed.</exception>
        public async Task<IEnumerable<Function>> ExecuteJobAsync(string minionId, IEnumerable<IFunctionRequest> functionRequests, JobOptions options)
        {
            if (minionId == null)
            {
                throw new ArgumentNullException(nameof(minionId));
            }
            if (functionRequests == null)
            {
                throw new ArgumentNullException(nameof(functionRequests));
            }
            var requestsArray = functionRequests.ToArray();
            // An empty job is rejected before anything is published.
            if (!requestsArray.Any())
            {
                throw new ArgumentException(nameof(requestsArray));
            }

            string jobId;

            try
            {
                // Tracking has to begin before the job is created. A completed broadcast can
                // arrive before CreateJobCallback delivers the job id, and CompleteJobAsync then
                // finds the job already completed and does not wait.
                using (var jobTracker = CompletedJobsTracker.StartTracking())
                {
                    jobId = await CreateJobAysnc(minionId, requestsArray, options ?? new JobOptions()).ConfigureAwait(false);
                    await CompleteJobAsync(jobTracker, minionId, jobId).ConfigureAwait(false);
                    return await GetJobResultsAsync(minionId, jobId).ConfigureAwait(false);
                }
            }
            catch (SkylineException ex)
            {
                throw TranslateSkylineException(ex);
            }
        }

        private async Task<string> CreateJobAysnc(string minionId, IFunctionRequest[] functions, JobOptions options)
        {
            var context = new TaskContext<string>(this.TaskScheduler);
            var job = CreateJobCreationJson(minionId, functions, options);
            var request = new SystemsManagementCreateJobRequest(Encoding.UTF8.GetBytes(Utilities.Serialize(job)));
            try
            {
                AddCancelableTask(context);
                AddMessageContext(request, context);

                Service.PublishRequest(request);

                return await context.TaskCompletionSource.Task.ConfigureAwait(false);
            }
            finally
            {
                RemoveCancelableTask(context);
                RemoveMessageContext(request);
            }
        }

        private Task CompleteJobAsync(CompletedJobsTracker jobTracker, string minionId, string jobId)
        {
            // This takes the same lock as HandleJobCompletedBroadcast. The completed check and the
            // add to _jobsInProgress are atomic with respect to that handler, so a completion
            // cannot be missed between them.
            lock (_jobsLock)
            {
                var jobIdAlreadyHandled = jobTracker.IsJobCompleted(minionId, jobId);
                if (!jobIdAlreadyHandled)
                {
                    if (string.IsNullOrEmpty(jobId))
                    {
                        throw new SystemsManagementException(ErrorCode.Unexpected, $"The job for minion {minionId} was empty.");
                    }

                    var job = Tuple.Create(minionId, jobId);

                    // A duplicate key would make Dictionary.Add throw. The key is checked here
                    // first so the error comes out as a SystemsManagementException.
                    if (_jobsInProgress.ContainsKey(job))
                    {
                        throw new SystemsManagementException(ErrorCode.Unexpected, $"The job {jobId} for minion {minionId} was a duplicate.");
                    }

                    var context = new TaskContext<object>(TaskScheduler);
                    _jobsInProgress.Add(job, context);
                    AddCancelableTask(context, throwIfDisposed: true);

                    return context.TaskCompletionSource.Task;
                }
            }

            // The job has already completed, so a finished task is returned in place of a wait
            // that would only end on the timer.
            return Task.FromResult(true);
        }

        private async Task<IEnumerable<Function>> GetJobResultsAsync(string minionId, string jobId)
        {
            var job = (await GetJobsAsync(minionId, jobId, null, null).ConfigureAwait(false)).FirstOrDefault();
            if (job == null)
            {
                // This runs after completion has been confirmed. A lookup that finds no job means
                // the server did not keep it, so the call fails and does not return an empty
                // result.
                throw new SystemsManagementException(ErrorCode.Fail);
            }

            return job.Functions;
        }

        private void CreateJobCallback(GenericMessage message)
        {
            var context = GetMessageContext(message) as TaskContext<string>;

            // We can have interim messages in flight that are unrelated to this task context.
            // If that's the case, just return.
            if (context == null)
            {
                return;
            }

            try
            {
                var response = message.ToSystemsManagementCreateJobResponse();
                if (!context.SetExceptionIfFatal(response.StatusCode))
                {
                    var rawJobCreationData = GetRawResult(response.Body);
                    var jobCreationData = Utilities.Deserialize<JobCreationJson>(rawJobCreationData);
                    context.SetResult(jobCreationData.jid);
                }
            }
            catch (SystemsManagementException ex)
            {
                context.SetException(ex);
            }

            RemoveMessageContext(message);
        }
        #endregion 

        /// <summary>
        /// This runs when the broker returns a mandatory message that could not be delivered.
        /// </summary>
        private void MandatoryMessageNotDeliveredCallback(GenericMessage message)
        {
            var context = GetMessageContext(message);
            if (context == null)
            {
                return;
            }

            context.SetException(
                new SystemsManagementException(ErrorCode.Fail, $"The request {message.MessageName} could not be delivered"));
            RemoveMessageContext(message);
        }

        private MessageService Service
        {
            get
            {
                return _serviceInstance;
            }
        }

        private bool IsDisposed
        {
            get
            {
                lock (_cleanupLock)
                {
                    return _isDisposed;
                }
            }
        }

        /// <summary>
        /// Called to force shutdown of this .NET process.
        /// </summary>
        /// <remarks>
        /// This is a last ditch way to get the process to shut down and should only be called
        /// if the normal Request/Broadcast-based methods for shutting the process down (e.g.
        /// SystemStop) don't apply.
        /// </remarks>
        private void Shutdown()
        {
            if (_isSelfManagedMessageService)
            {
                // This will force any pending AMQP operations to be cleaned up.
                var service = Service;
                if (service == null)
                {
                    return;
                }

                // The trace logger is detached before the process logger is disposed, so that
                // disposing the service does not log into a logger that has already been disposed.
                service.TraceLogger = null;

                if (_processLogger != null)
                {
                    _processLogger.Dispose();
                }

                service.Dispose();
            }
        }

        /// <summary>
        /// Generates a <see cref="JobCreationJson" /> object for the specified parameters.
        /// </summary>
        private static Json.JobCreationJson CreateJobCreationJson(string minionId, IFunctionRequest[] functions, JobOptions options)
        {
            var job = new Json.JobCreationJson
            {
                tgt = new string[] { minionId },
                metadata = new JobMetadataJson
                {
                    queued = options.UseQueue,
                    timeout = (options.Timeout != JobOptions.DefaultTimeout) ? (int?)options.Timeout : null,
                    refresh_minion_cache = Utilities.ConvertRefreshFlagsToObject(options.RefreshProperties)
                }
            };

            string functionArgumentsJson;

            // A single function is sent as a plain name with its own argument array. Several
            // functions are sent as parallel arrays: for two requests whose arguments are [1] and
            // [], the arguments become [[1],[]], one array per function.
            if (functions.Length == 1)
            {
                var function = functions[0];
                job.fun = function.Name;
                functionArgumentsJson = GetSerializedArguments(function);
            }
            else
            {
                job.fun = functions.Select(function => function.Name).ToArray();
                functionArgumentsJson = string.Format("[{0}]", string.Join(",", functions.Select(function => GetSerializedArguments(function))));
            }

            // The JSON passed to the remote minion expects a concrete object array even though we
            // initially created the arguments as a string. So we need to deserialize the arguments
            // accordingly.
            job.arg = Utilities.Deserialize(functionArgumentsJson, typeof(object[])) as object[];

            return job;
        }

        private static string GetSerializedArguments(IFunctionRequest function)
        {
            // A function with no arguments still adds an empty array, so for multiple functions
            // the argument list keeps the same positions as the function names.
            return function.Arguments == null ? "[]" : function.Arguments.SerializedArgs;
        }

        private string GetRawResult(byte[] responseBody)
        {
            var rawResponse = new MethodResult(Encoding.UTF8.GetString(responseBody));
            return rawResponse.DataString;
        }

        /// <summary>
        /// CancellationToken.None is used, and the scheduler is TaskScheduler, which defaults to
        /// TaskScheduler.Default. If a caller supplies a single-threaded scheduler, every event and
        /// completion is queued through it.
        /// </summary>
        private void StartTask(Action taskAction)
        {
            Task.Factory.StartNew(taskAction, System.Threading.CancellationToken.None, TaskCreationOptions.None, this.TaskScheduler);
        }

#pragma warning restore SA1649 // File name must match first type name
#pragma warning restore SA1629 // Documentation text must end with a period

        private Exception TranslateSkylineException(SkylineException se)
        {
            // Bus failures caused by disposal are reported as ObjectDisposedException, not as
            // unexpected errors.
            if (IsDisposed)
            {
                return new ObjectDisposedException(se.Message);
            }

            return new SystemsManagementException(ErrorCode.Unexpected, se.Message, se);
        }

        private void AddCancelableTask(ITaskExceptionSetter cancelableTask, bool throwIfDisposed = false)
        {
            lock (_cleanupLock)
            {
                // IsDisposed takes _cleanupLock again, which works because Monitor locks are
                // re-entrant. Callers that pass true must not create work once Dispose has set the
                // flag. Other callers still add the task, and that task is then never failed by
                // StopInProgressTasks.
                if (throwIfDisposed && IsDisposed)
                {
                    throw new ObjectDisposedException(typeof(SystemsManager).Name);
                }

                _cancelableTasks.Add(cancelableTask);
            }
        }

        private void RemoveCancelableTask(ITaskExceptionSetter cancelableTask)
        {
            lock (_cleanupLock)
            {
                _cancelableTasks.Remove(cancelableTask);
            }
        }

        private void AddMessageContext(RequestMessage message, ITaskExceptionSetter context)
        {
            lock (_messageContextsLock)
            {
                // The indexer overwrites any existing entry with the same correlation id and does
                // not throw. The timer starts only after the context is stored, so a timeout
                // always has a context to fail.
                _messageContexts[message.CorrelationId] = context;
            }

            StartMessageTimer(message);
        }

        private ITaskExceptionSetter GetMessageContext(RequestMessage message)
        {
            return GetMessageContext(message.CorrelationId);
        }

        private ITaskExceptionSetter GetMessageContext(GenericMessage message)
        {
            return GetMessageContext(message.CorrelationId);
        }

        private ITaskExceptionSetter GetMessageContext(string correlationId)
        {
            lock (_messageContextsLock)
            {
                ITaskExceptionSetter context;
                _messageContexts.TryGetValue(correlationId, out context);
                return context;
            }
        }

        private bool RemoveMessageContext(GenericMessage message)
        {
            return RemoveMessageContextWithIdentifier(message.CorrelationId);
        }

        private bool RemoveMessageContext(RequestMessage message)
        {
            return RemoveMessageContextWithIdentifier(message.CorrelationId);
        }

        private bool RemoveMessageContextWithIdentifier(string correlationId)
        {
            lock (_messageContextsLock)
            {
                return _messageContexts.Remove(correlationId);
            }
        }

        private void StartMessageTimer(RequestMessage message)
        {
            // The timer list is its own lock. Both this method and the Elapsed handler take it
            // before they touch the list or check IsDisposed, so a timer cannot be added after
            // StopInProgressTasks has walked the list.
            lock (_amqpTimers)
            {
                if (IsDisposed)
                {
                    // All _amqpTimers should have been torn down.
                    return;
                }

                var timer =
                    new System.Timers.Timer
                    {
                        Interval = AmqpMessageTimeout
                    };

                // The timer is never set to fire once, so it runs until this handler stops it. The
                // check on IsDisposed comes first because StopInProgressTasks has already stopped
                // and disposed every timer in the list. After the timer is removed, only a context
                // that is still registered receives the timeout. A response that arrived first
                // will already have removed the context, so a late tick changes nothing.
                timer.Elapsed += (sender, args) =>
                {
                    lock (_amqpTimers)
                    {
                        if (IsDisposed)
                        {
                            return;
                        }

                        timer.Stop();
                        timer.Dispose();
                        _amqpTimers.Remove(timer);
                    }

                    var context = GetMessageContext(message);
                    if (context != null)
                    {
                        context.SetException(new SystemsManagementException(ErrorCode.Timeout));
                        RemoveMessageContext(message);
                    }
                };

                _amqpTimers.Add(timer);
                timer.Start();
            }
        }

        /// <summary>
        /// Controls the amount of time in milliseconds before an publication of a request messages
        /// times out.
        /// </summary>
        /// <value>
        /// The default value 180000 ms.
        /// </value>
        /// <seealso cref="T:NationalInstruments.SystemsManagement.ISystemsManager.AmqpMessageTimeout" />
        public double AmqpMessageTimeout { get; set; }

        #region IDisposeable support
        /// <summary>
        /// Timers are stopped first so that no timeout exception can race the owner-disposed
        /// exception. After that, every waiter still tracked fails with the owner-disposed
        /// exception.
        /// </summary>
        private void StopInProgressTasks()
        {
            lock (_amqpTimers)
            {
                foreach (var timer in _amqpTimers)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            }

            ITaskExceptionSetter[] contexts;
            lock (_cleanupLock)
            {
                contexts = _cancelableTasks.ToArray();
            }

            // Each context is failed outside _cleanupLock, working from a copy. Completing a task
            // can run continuations that call RemoveCancelableTask, and that call would otherwise
            // change the list while it is being enumerated.
            foreach (var context in contexts)
            {
                context.SetOwnerDisposedException();
            }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="T:NationalInstruments.SystemsManagement.SystemsManager" /> class, which is used
        /// to access remote minions through the Systems Manager Server..
        /// </summary>
        /// <param name="messageService"> Message service instance to use when communicating. </param>
        /// <remarks> When <see langword="false" />, the caller of this constructor is responsible for <see langword="Shutdown"/> and
        /// <see langword="Initialize" /> calls before accessing and after releasing the service instance. When <see langword="true" />,
        /// the caller of this constructor should not shut down the given instance and can use it any time after creation.
        /// </remarks>
        private SystemsManager(MessageService messageService,  bool selfManagedMessageService)
        {
            _isSelfManagedMessageService = selfManagedMessageService;
            try
            {
                // Initialize shared members.
                this.TaskScheduler = TaskScheduler.Default;
                this.AmqpMessageTimeout = _defaultAmqpTimeoutMs;

                if (_isSelfManagedMessageService)
                {
                    SystemControl.Initialize();
                    // Shutdown is registered only for self-managed services, because a
                    // caller-supplied service belongs to the caller and must not be disposed here.
                    SystemControl.RegisterShutdownAction(Shutdown);
                }

                // Connect to the message bus
                StartService(messageService);
            }
            catch (SkylineException ex)
            {
                throw new SystemsManagementException(ErrorCode.ConnectionRefused, ex.Message, ex);
            }
        }

        private void StartService(MessageService messageService)
        {
            if (_isSelfManagedMessageService)
            {
                // The number is the connection timeout passed to the connection manager. It is
                // used only when this instance owns its message service.
                AmqpConnectionManager.Instance.OpenConnection(3000);

                _serviceInstance = CreateMessageService();
                _processLogger = new ProcessLogger(MessageService.GetUniqueInstanceName(), _serviceInstance);
            }
            else
            {
                _serviceInstance = messageService;
            }

            // Message broadcast handlers
            Service.RegisterCallback(
                typeof(SystemsManagementRegistrationFailedBroadcast),
                HandleRegistrationFailedBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementRegistrationProgressBroadcast),
                HandleRegistrationProgressBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementRegistrationSucceededBroadcast),
                HandleRegistrationSucceededBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementMinionConnectedBroadcast),
                HandleMinionConnectedBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementMinionUpdatedBroadcast),
                HandleMinionUpdatedBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementJobCompletedBroadcast),
                HandleJobCompletedBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementDiscoveredSystemsChangedBroadcast),
                HandleDiscoveredSystemsChangedBroadcast);
            Service.RegisterCallback(
                typeof(SystemsManagementUnregistrationCompletedBroadcast),
                HandleUnregistrationCompletedBroadcast);

            // Request handlers
            Service.RegisterCallback(
                typeof(SystemsManagementGetDiscoveredSystemsResponse),
                GetDiscoveredSystemsCallback);
            Service.RegisterCallback(
                typeof(SystemsManagementGetSystemInfoResponse),
                GetSystemInfoCallback);
            Service.RegisterCallback(
                typeof(SystemsManagementRegisterMinionResponse),
                RegisterMinionCallback);
            Service.RegisterCallback(
                typeof(SystemsManagementUnregisterMinionResponse),
                UnregisterMinionCallback);
            Service.RegisterCallback(
                typeof(SystemsManagementGetMinionsResponse),
                GetMinionsCallback);
            Service.RegisterCallback(
                typeof(SystemsManagementGetJobsResponse),
                GetJobsCallback);

            Service.RegisterCallback(
                typeof(SystemsManagementCreateJobResponse),
                CreateJobCallback);

            Service.RegisterBasicReturnCallback(MandatoryMessageNotDeliveredCallback);
        }

        private static MessageService CreateMessageService()
        {
            var builder = new MessageServiceBuilder("SysMgmtDotnet")
            {
                NumberOfAmqpConsumers = NumberOfAmqpConsumers,
                InstanceName = Guid.NewGuid().ToString()
            };

            return new MessageService(builder);
        }

        /// <summary>
        /// Initializes an instance of the <see cref="T:NationalInstruments.SystemsManagement.SystemsManager" /> class, which is used
        /// to access remote minions through the Systems Manager Server..
        /// </summary>
        /// <param name="messageService"> Message service instance to use when communicating. </param>
        /// <returns>A new <see cref="SystemsManager"/></returns>
        /// <remarks> When <see langword="false" />, the caller of this constructor is responsible for <see langword="Shutdown"/> and
        /// <see langword="Initialize" /> calls before accessing and after releasing the <paramref name="messageService"/>. When <see langword="true" />,
        /// the caller of this constructor should not shut down the given instance and can use it any time after creation.
        /// Will return <see langword="null" /> if <paramref name="messageService"/> is null
        /// </remarks>
        public static SystemsManager Create(MessageService messageService)
        {
            // A null service returns null and does not throw, so callers must check the result.
            if(messageService == null)
            {
                return null;
            }

            return new SystemsManager(messageService, false);
        }

        /// <summary>
        /// Disposes of the <see cref="SystemsManager" /> instance.
        /// </summary>
        public void Dispose()
        {
            lock (_cleanupLock)
            {
                if (_isDisposed)
                {
                    return;
                }

                try
                {
                    Dispose(disposing: true);
                }
                catch (SkylineException)
                {
                    // Don't breakout of the dispose method automatically, which will leave
                    // the _isDisposed flag as false.
                }
                finally
                {
                    // The flag is set in finally, so a SkylineException thrown during teardown
                    // still leaves the instance marked disposed. A second Dispose call then
                    // returns early and does not repeat the shutdown.
                    _isDisposed = true;
                    GC.SuppressFinalize(this);
                }
            }

            // This runs after _cleanupLock is released. StopInProgressTasks takes _cleanupLock
            // again and completes contexts, which can resume awaiting callers, and those callers
            // must not run while this method still holds the lock.
            StopInProgressTasks();
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_isSelfManagedMessageService)
                {
                    SystemControl.Shutdown();

                    _serviceInstance.Dispose();
                    _processLogger.Dispose();
                }
            }

            // The scheduler is reset to the default, so no scheduler supplied by the caller is
            // kept referenced after disposal.
            this.TaskScheduler = TaskScheduler.Default;
        }

        #endregion
    }
}
