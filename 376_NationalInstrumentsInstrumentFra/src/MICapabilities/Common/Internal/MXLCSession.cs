namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using NationalInstruments.Core;

    /// <summary>
    /// Manages the native session used to query for terminal information. Also stores a
    /// cached version of the terminal information so repeated calls can be eliminated.
    /// </summary>
    /// <remarks>
    /// This class is NOT thread safe, AND throughout this class exceptions which can be thrown are not documented. For any exception
    /// be sure to check the inner exception as it will contain the underlying exception message.
    /// </remarks>
    internal class MXLCSession : Disposable
    {
        /// <summary>
        /// Lazy uses its default thread-safe mode, so only one shared instance is ever created,
        /// even though instances can also be made through the public constructor.
        /// </summary>
        private static readonly Lazy<MXLCSession> Lazy = 
            new Lazy<MXLCSession>(() => new MXLCSession());

        /// <summary>
        /// Holds null until CreateSession runs, so the IsInvalid checks in the query methods below
        /// throw if called before that.
        /// </summary>
        private volatile SessionHandle internalSession;

        /// <summary>
        /// Used to determine if our cached terminal data is stale.
        /// </summary>
        private volatile uint systemChangeNumber;

        /// <summary>
        /// This task is used to ensure that native Init and Close operations do not
        /// overlap. Any accesses to internalSession must await createSessionTask if it is non-null.
        /// </summary>
        private Task createSessionTask;

        /// <summary>
        /// sessionLock guards native calls and the devices and systemChangeNumber fields.
        /// sessionTaskLock guards only createSessionTask.
        /// </summary>
        private readonly object sessionLock = new object();
        private readonly object sessionTaskLock = new object();

        /// <summary>
        /// A sorted set so GetTerminalCache returns devices ordered by name; it is replaced as a
        /// whole on a successful refresh, never changed in place.
        /// </summary>
        private SortedSet<DeviceInfo> devices = new SortedSet<DeviceInfo>();

        /// <summary>
        /// Initializes a new instance of the MXLCSession class.
        /// </summary>
        public MXLCSession()
        {
        }

        /// <summary>
        /// Returns the singleton instance of this class.
        /// </summary>
        public static MXLCSession Instance
        {
            // Callers of the shared instance are expected to go through
            // InitializeSessionExactlyOnce before using it.
            get { return Lazy.Value; }
        }

        /// <summary>
        /// Initialized the internal session, thread unsafe. CreateSessionTask must not be running
        /// when this function is called.
        /// </summary>
        public void CreateSession()
        {
            // Repeated calls overwrite internalSession without disposing the previous handle.
            lock (this.sessionLock)
            {
                try
                {
                    // Disposing errStatus invokes LogNIErrStatus on a fatal code and frees the
                    // JSON buffer, so the status does not outlive this block.
                    using (var errStatus = new NIErrStatus(LogNIErrStatus))
                    {
                        var status = new NIError_Status();
                        {
                            // An empty hostname is passed here.
                            this.internalSession = NIMXLCMethods.CreateSession(string.Empty, ref status);
                            errStatus.UpdateCStatus(status);
                        }
                    }
                }
                catch (DllNotFoundException)
                {
                    // If the native library is absent, an invalid (zero) handle is stored so later
                    // calls treat the session as unavailable instead of throwing.
                    this.internalSession = new SessionHandle();
                }
            }
        }

        /// <summary>
        /// Launches the CreateSession call on a background task. If another instance of this task is already running this function will
        /// have no effect. After this function returns, any access to internalSession must first call WaitForCreateSessionTask()
        /// which waits for CreateSession to finish. Inside a lock.
        /// </summary>
        /// <param name="activityManager">The activity manager used to run the background task.</param>
        public void InitializeSessionExactlyOnce(IScheduledActivityManager activityManager)
        {
            // The lock plus null check make sure only the first caller starts the task; later
            // calls do nothing even after the task completes or faults.
            lock (this.sessionTaskLock)
            {
                if (this.createSessionTask == null)
                {
                    this.createSessionTask = this.InitializeSessionExactlyOnceAsync(activityManager);
                }
            }
        }

        /// <summary>
        /// Blocks until this instance's createSessionTask is complete. Should be called before any access to internalSession. Inside a lock.
        /// </summary>
        public void WaitForCreateSessionTask()
        {
            // The task is awaited while sessionTaskLock is held, so a concurrent
            // InitializeSessionExactlyOnce blocks until it finishes.
            lock (this.sessionTaskLock)
            {
                if (this.createSessionTask != null && !this.createSessionTask.IsCompleted)
                {
                    this.createSessionTask.SynchronouslyWait();
                }   
            }
        }

        /// <summary>
        /// Returns whether or not the terminal data has changed since the last call to RefreshTerminalCache.
        /// </summary>
        /// <returns>Whether or not the IviSystemConfiguration has changed since the last call to RefreshTerminalCache.</returns>
        public bool HaveTerminalsChanged()
        {
            // Waits for the background create, so the read of internalSession below sees the
            // handle it assigned.
            this.WaitForCreateSessionTask();

            // With no native session, this reports no change instead of failing.
            if (this.internalSession.IsInvalid)
            {
                return false;
            }

            bool ret = false;

            lock (this.sessionLock)
            {
                using (var status = new NIErrStatus(this.LogNIErrStatus))
                {
                    var cStatus = new NIError_Status();
                    {
                        // The doc on the native method says it returns true when the numbers are
                        // equal; the result is negated here. Before any refresh, the
                        // stored number is 0.
                        ret = !NIMXLCMethods.HasTerminalInformationChanged(
                            this.internalSession,
                            this.systemChangeNumber,
                            ref cStatus);
                        status.UpdateCStatus(cStatus);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Updates cached terminal information so that subsequent calls to GetTerminalCache
        /// will return the most up to date information.
        /// </summary>
        public void RefreshTerminalCache()
        {
            // Must wait first; otherwise the native calls could overlap a CreateSession still
            // running in the background.
            this.WaitForCreateSessionTask();

            // Without a valid session the cache stays as it was, which is empty until a refresh
            // succeeds.
            if (this.internalSession.IsInvalid)
            {
                return;
            }

            lock (this.sessionLock)
            {
                using (var status = new NIErrStatus(this.LogNIErrStatus))
                {
                    this.InternalRefreshTerminals(status);
                }
            }
        }

        /// <summary>
        /// Returns the cached terminal data.
        /// </summary>
        /// <returns>
        /// The devices in the system along with their public terminal names. To obtain newly updated data,
        /// the cache must be refreshed by calling RefreshTerminalCache.
        /// </returns>
        public List<DeviceInfo> GetTerminalCache()
        {
            lock (this.sessionLock)
            {
                // Returns a copy so callers can enumerate it while another refresh replaces the
                // set.
                return new List<DeviceInfo>(this.devices);
            }
        }

        /// <summary>
        /// Returns the system change number corresponding to the device and terminal data cached in this object instance.
        /// </summary>
        /// <returns>
        /// The system change number which was obtained from the underlying nimxl session when calling RefreshTerminalCache.
        /// </returns>
        public uint GetSystemChangeNumber()
        {
            lock (this.sessionLock)
            {
                return this.systemChangeNumber;
            }
        }

        /// <inheritdoc />
        protected override void DisposeUnmanagedResources()
        {
            // Disposal waits for any pending create, so a handle assigned after disposal is not
            // leaked.
            this.WaitForCreateSessionTask();

            if (this.internalSession != null && !this.internalSession.IsInvalid)
            {
                this.internalSession.Dispose();
            }
        }

        /// <summary>
        /// Background task which calls the native CreateSession method, creating the underlying session initialized to the local host.
        /// </summary>
        /// <param name="activityManager">The activity manager used to run the background task.</param>
        /// <returns>An async task of type Task</returns>
        private async Task InitializeSessionExactlyOnceAsync(IScheduledActivityManager activityManager)
        {
            // Moves the rest of the method onto a background thread, so the blocking native create
            // does not run on the caller's thread.
            await ActivityHelpers.ContinueOnBackground(activityManager, AsyncTaskPriority.High, "InitializeSessionExactlyOnceAsync");

            this.CreateSession();
        }

        /// <summary>
        /// Obtains the latest terminal data from the IviSystemConfig native session and stores that data in devices. Inside lock.
        /// </summary>
        /// <param name="status">The NI error status with which to return the error message regarding this operation to the user.</param>
        private void InternalRefreshTerminals(NIErrStatus status)
        {
            // Skipped when the caller's status already holds an error, so an earlier failure is
            // not overwritten.
            if (status.IsFatal())
            {
                return;
            }

            var cStatus = new NIError_Status();
            {
                // The change number is read before the refresh. If the system changes in between,
                // the stored number is older than the data, which leads to an extra refresh later
                // rather than a missed change.
                uint sysChangeNumber = NIMXLCMethods.GetSystemChangeNumber(
                    this.internalSession,
                    ref cStatus);

                status.UpdateCStatus(cStatus);

                if (status.IsFatal())
                {
                    return;
                }

                // The same cStatus is passed again; it carries the buffer and code from the
                // previous call.
                NIMXLCMethods.RefreshTerminalCache(this.internalSession, ref cStatus);
                status.UpdateCStatus(cStatus);

                if (status.IsFatal())
                {
                    return;
                }

                // Devices are collected into a new set, so on any fatal error the previous cache
                // and change number are left untouched.
                var devs = new SortedSet<DeviceInfo>();

                using (var devContainer = NIMXLCMethods.GetDeviceContainer(this.internalSession, ref cStatus))
                {
                    status.UpdateCStatus(cStatus);

                    if (status.IsFatal())
                    {
                        return;
                    }

                    var devIterator = NIMXLCMethods.DeviceContainer_begin(devContainer);

                    // A fatal status stops the loop early; the partial result is then thrown away
                    // by the check after the loop.
                    while (!NIMXLCMethods.DeviceIterator_isEnd(devContainer, devIterator) && status.IsNotFatal())
                    {
                        string devNameStr = NIMXLCMethods.DeviceIterator_getDeviceName(devContainer, devIterator, ref cStatus);
                        status.UpdateCStatus(cStatus);

                        bool devSupportsOnBoardClock = NIMXLCMethods.DeviceIterator_supportsOnBoardClock(devContainer, devIterator, ref cStatus);
                        status.UpdateCStatus(cStatus);

                        using (var termContainer = NIMXLCMethods.DeviceIterator_getTerminalContainer(devContainer, devIterator, ref cStatus))
                        {
                            // If this failed, the handle may be invalid, but the status is only
                            // checked by the loop condition below.
                            status.UpdateCStatus(cStatus);

                            var pubTerms = new List<string>();
                            var advTerms = new List<string>();

                            var termIterator = NIMXLCMethods.TerminalContainer_begin(termContainer);

                            while (!NIMXLCMethods.TerminalIterator_isEnd(termContainer, termIterator) && status.IsNotFatal())
                            {
                                string termNameStr = NIMXLCMethods.TerminalIterator_getTerminalName(termContainer, termIterator, ref cStatus);
                                status.UpdateCStatus(cStatus);

                                string termVisibilityStr = NIMXLCMethods.TerminalIterator_getVisibility(termContainer, termIterator, ref cStatus);
                                status.UpdateCStatus(cStatus);

                                // Visibilities other than "public" and "advanced" are dropped, and
                                // the comparison is case-sensitive.
                                if (termVisibilityStr == "public")
                                {
                                    pubTerms.Add(termNameStr);
                                }
                                else if (termVisibilityStr == "advanced")
                                {
                                    advTerms.Add(termNameStr);
                                }

                                // The iterator advances only after its name and visibility have
                                // been copied into managed strings, because the native buffers can
                                // become invalid when it moves.
                                NIMXLCMethods.TerminalIterator_next(ref termIterator);
                            } // Terminal Loop

                            // Devices that have no terminals in either list are left out of the
                            // cache.
                            if (pubTerms.Count != 0 || advTerms.Count != 0)
                            {
                                devs.Add(new DeviceInfo(devNameStr, devSupportsOnBoardClock, pubTerms, advTerms));
                            }
                        } // closing braces ensure that terminal iterator is disposed at this point.

                        NIMXLCMethods.DeviceIterator_next(ref devIterator);
                    } // Device Loop
                }

                // A fatal error from any device or terminal throws away the whole set built in
                // this pass.
                if (status.IsFatal())
                {
                    return;
                }

                // Success
                this.devices = devs;

                // Stored only together with the new devices, so the number always matches the
                // cached data.
                this.systemChangeNumber = sysChangeNumber;
            }
        }

        /// <summary>
        /// This function is called if the C status ever contains an unrecoverable error. Currently not logged.
        /// Inside lock.
        /// </summary>
        /// <param name="status">The NI error status with which to return the error message regarding this operation to the user.</param>
        private void LogNIErrStatus(NIErrStatus status)
        {
        }
    }
}
