using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    using NationalInstruments.ModularInstruments.TelveRex;

    /// <summary>
    /// Active session manager.
    /// </summary>
    /// <remarks>
    /// This class maintains the list of TelveRex instances created (referred as 'sessions').  
    /// It is also responsible for creating sessions and initializing TelveRex session 
    /// as per the requirements.
    /// </remarks>
    internal sealed class ActiveSessionManager
    {
        private readonly DriverSessionCollection<TelveRex> sessionCollection
            = new DriverSessionCollection<TelveRex>();
        private readonly IInstrumentNotificationCollection notificationCollection;
        private readonly DriverOperations driverOperations;
        private readonly MIDriverUtility driverUtility;

        // This flag ensures the *first* polling to the driver from driver operations interface of a fresh
        // driver factory object(instance created again when the user renames the device) will be treated as valid
        // polling which means do not fire de-register current driver operations object on clicking of
        // device properties refresh button
        private bool notifyAllSessionsClosedFlag;

        /// <summary>
        /// The cast throws if the operations object is not this plugin's DriverOperations.
        /// </summary>
        public ActiveSessionManager(IDriverOperations driverOperations,
            MIDriverUtility driverUtility,
            IInstrumentNotificationCollection notificationCollection)
        {
            this.driverOperations = (DriverOperations)driverOperations;
            this.driverUtility = driverUtility;
            this.notificationCollection = notificationCollection;
            // Each manager takes its own number from the process-wide generator; it is embedded in
            // the token of hardware sessions it opens.
            UniqueSessionIdentifier = SessionIdentifierGenerator.Instance.GetUniqueIdentifier();
        }

        /// <summary>
        /// Gets driver session.
        /// </summary>
        /// <value>
        /// An instance of <see cref="TelveRex"/> if the session exists; null otherwise.
        /// </value>
        public TelveRex Session
        {
            get
            {
                if (string.IsNullOrEmpty(DeviceName))
                {
                    return null;
                }
                // Reads the hardware session (CreateHardwareSession stores it under the debug type),
                // else the simulated one.
                return sessionCollection[DeviceName, SessionType.Standalone];
            }
        }

        /// <summary>
        /// Device name that is used to create the sessions(<see cref="TelveRex"/> instances).
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>Driver session identifier that is this driver created.</summary>
        /// <remarks>Value of this identifier does not differentiate one session from another</remarks>
        public int UniqueSessionIdentifier { get; }

        /// <summary>
        /// Warnings are unhooked before closing so no handler remains on a closed session; the key
        /// list is copied because AbortAndCloseSession removes entries while iterating.
        /// </summary>
        public void Clear()
        {
            var sessionTypes = new List<SessionType>
            {
                SessionType.Debug,
                SessionType.Simulated
            };

            foreach (var sessionType in sessionTypes)
            {
                var sessions = sessionCollection.GetDictionaryForSessionType(sessionType);
                foreach (var session in sessions.Values)
                {
                    TryUnregisterDriverWarnings(session);
                }

                foreach (var sourceName in sessions.Keys.ToList())
                {
                    AbortAndCloseSession(sourceName, sessionType);
                }
            }
        }

        /// <summary>
        /// Creates <see cref="TelveRex"/> driver session either with reset or no reset.
        /// </summary>
        /// <param name="deviceIdInfo">Device name to create driver session.</param>
        /// <param name="preferredSessionType">Preferred type(simulated or hardware) of the session to create.</param>
        public void CreateSessionForStandaloneMode(DeviceIdentificationInformation deviceIdInfo,
            SessionType preferredSessionType)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceIdInfo.DeviceName, nameof(deviceIdInfo.DeviceName));

            if (preferredSessionType.IsHardwareOnly())
            {
                CreateHardwareSession(deviceIdInfo.DeviceName);
            }
            else
            {
                CreateSimulatedSession(deviceIdInfo);
            }
        }

        /// <summary>
        /// Creates a high priority TelveRex session for Debug mode.
        /// </summary>
        /// <remarks>If this method fails because an external driver session already exists, we simply eat the exception
        /// generated due to failed initialization and continue. This generally means that an external session (like MAX or other driver)
        /// already exists with high priority on the same onboard processor.</remarks>
        /// <param name="deviceName">Physical device name to create driver session.</param>
        public void CreateSessionForDebugMode(string deviceName)
        {
            // Any failure is swallowed, so callers must check ContainsSession to know whether a
            // debug session was made.
            try
            {
                InitializeSession(deviceName, SessionType.Debug,
                    DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());
            }
            catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns boolean representing presence of session for given device and type.
        /// </summary>
        /// <param name="deviceName">Physical device name</param>
        /// <param name="sessionType">Type of the session</param>
        /// <returns>true, if the session exists; otherwise false.</returns>
        public bool ContainsSession(string deviceName, SessionType sessionType)
        {
            return sessionCollection.ContainsSession(deviceName, sessionType);
        }

        /// <summary>
        /// Determines whether any session state has changed for device.
        /// </summary>
        /// <param name="deviceName">Physical device name</param>
        /// <returns>boolean value representing whether the session state has changed.</returns>
        public bool HasSessionStateChanged(string deviceName)
        {
            // Reports one change after all debug sessions were found closed, then reverts to
            // normal comparison.
            if (notifyAllSessionsClosedFlag)
            {
                // Always clear the flag
                notifyAllSessionsClosedFlag = false;
                // During first polling, return true since high
                // priority session has closed. This in turn will de-register the driver operations related events
                // in order to release the device without stopping the task.
                return true;
            }

            var isSessionReservedForDevice = driverUtility.IsSessionReservedForDevice(deviceName);
            var containsSession = ContainsSession(deviceName, SessionType.Debug);

            // As we are polling for high priority session,
            // we care only when there is a change in this state.
            // Return true as the state has changed.
            if (isSessionReservedForDevice ^ containsSession)
            {
                return true;
            }
            return false;
        }
        /// <summary>Determines whether session is already created for a device.</summary>
        /// <param name="sourceName">source name for which to determine the session existence</param>
        /// <returns>true, if the session exists; otherwise false</returns>
        public bool SessionExistsForSourceInStandaloneMode(string sourceName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(sourceName, nameof(sourceName));
            var deviceName = StringExtensions.GetDeviceNameFromChannelSource(sourceName);
            return ContainsSession(deviceName, SessionType.Standalone);
        }

        /// <summary>
        /// Determines the presence of high priority driver session for the specified device in debug mode.
        /// </summary>
        /// <param name="deviceName">Physical device name</param>
        /// <returns>true, if debug-mode session exists; otherwise false</returns>
        public bool SessionExistsForDeviceInDebugMode(string deviceName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceName, nameof(deviceName));

            if (!ContainsSession(deviceName, SessionType.Debug))
            {
                return false;
            }

            if (IsSessionAvailableForMonitoring(deviceName))
            {
                return true;
            }

            // Reaches here when this manager holds a debug session but the driver reports nothing
            // monitorable.
            // A high priority session (from a prior polling)
            // was detected to not exist since all the high priority sessions are closed,
            // hence closing all high priority sessions created.
            // NOTE: This implies that we should clear/close only high priority sessions for current driver session not the low priority ones.
            // Flow will set their respective references to null
            AbortAndCloseSession(deviceName, SessionType.Debug);
            if (!sessionCollection.Any(SessionType.Debug))
            {
                // This flag ensures the first polling to the driver from driver operations interface of a fresh
                // driver factory object will be treated as valid polling which means de-registration in driver 
                // operations is not required
                notifyAllSessionsClosedFlag = true;
            }
            return false;
        }

        /// <summary>Removes session for the specific device and session type.</summary>
        /// <param name="deviceName">Physical device name</param>
        /// <param name="sessionType">Type of the session</param>
        public void RemoveSession(string deviceName, SessionType sessionType)
        {
            if (ContainsSession(deviceName, sessionType))
            {
                sessionCollection.RemoveSession(deviceName, sessionType);
            }
        }

        // When session is about to be closed, we call the abort() to stop all
        // the operations that could have been initiated for this session
        // Note:
        // The net effect of this is that we are forcing the session to stop any operations that may
        // have been running since this session is about to be closed anyway.
        // Any acquisition in progress would stop without waiting for timeout.
        internal void AbortSession(string deviceName, SessionType sessionType)
        {
            // Abort runs only when monitoring is not idle; a failed abort removes the session so
            // CloseSession later finds nothing to close.
            if (ContainsSession(deviceName, sessionType) && driverOperations.MonitorMode != MonitorMode.Idle)
            {
                // Note: Any exception generated by abort() is ignored
                // because abort() is called when session is about to be closed
                // and closing of operations should happen anyway.
                // If an exception is generated while abort is working,
                // driver session will be removed.
                try
                {
                    sessionCollection[deviceName, sessionType].Measurement.Abort();
                }
                catch (System.Exception)
                {
                    // We do not report, it means acquisition is already aborted
                    // driver will be in idle state.
                    sessionCollection.RemoveSession(deviceName, sessionType);
                }
            }
        }

        // Close the session and sets references to null.
        internal void AbortAndCloseSession(string sourceName, SessionType sessionType)
        {
            AbortSession(sourceName, sessionType);
            CloseSession(sourceName, sessionType);
            // Cleared after every close, so Session returns null until another session is
            // initialized.
            DeviceName = string.Empty;
        }

        private bool IsSessionAvailableForMonitoring(string sourceName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(sourceName, nameof(sourceName));
            return driverUtility.IsSessionMonitorable(sourceName);
        }

        private void CloseSession(string sourceName, SessionType sessionType)
        {
            if (!ContainsSession(sourceName, sessionType))
            {
                return;
            }

            try
            {
                // Close errors are ignored; the entry is removed either way so the collection does
                // not keep a dead session.
                sessionCollection[sourceName, sessionType].Close();
            }
            catch (System.Exception)
            {
                // No exception thrown by this method is surfaced to the user
                // because of easier control of exceptions on task stop.
            }
            sessionCollection.RemoveSession(sourceName, sessionType);
        }

        #region Driver exception and warnings handling methods

        private void RegisterDriverWarnings(TelveRex session)
        {
            Verifier.VerifyArgumentIsNotNull(session, nameof(session));
            session.DriverOperation.Warning += ScopeDriverOperationWarning;
        }

        private bool TryUnregisterDriverWarnings(TelveRex session)
        {
            if (session != null)
            {
                session.DriverOperation.Warning -= ScopeDriverOperationWarning;
                return true;
            }
            return false;
        }

        private void ScopeDriverOperationWarning(object sender, ScopeWarningEventArgs e)
        {
            var notification = NotificationFactory.AnnounceFromWarning(string.Empty, e.Text, notificationCollection,
                NotificationIdentifier.DriverWarning);
            notificationCollection.Add(notification);
        }
        #endregion

        #region Initialization, property management, and utility methods

        private void CreateHardwareSession(string deviceName)
        {
            // A standalone hardware session is stored under the debug type, so debug-mode checks
            // also see it.
            InitializeSession(deviceName, SessionType.Debug,
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(UniqueSessionIdentifier));
        }

        private void CreateSimulatedSession(DeviceIdentificationInformation deviceIdInfo)
        {
            // Only one simulated session per device name; repeat calls do nothing.
            if (ContainsSession(deviceIdInfo.DeviceName, SessionType.Simulated))
            {
                return;
            }

            var deviceName = driverOperations.DeviceManager.GetDeviceInformation(deviceIdInfo).ProductName;
            var memorySize = driverOperations.DeviceCapabilities.OnboardMemorySize;
            InitializeSession(deviceIdInfo.DeviceName, SessionType.Simulated,
                DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSessionWithMemorySize(deviceName, memorySize));
        }

        private void InitializeSession(string deviceName, SessionType preferredSessionType, string optionString = "")
        {
            // Simulated sessions get a unique driver resource name so several can coexist, yet the
            // collection is keyed by the plain device name.
            var sessionName = preferredSessionType == SessionType.Simulated ? deviceName + Guid.NewGuid() : deviceName;
            // Warnings are hooked before the session is stored, and a constructor failure leaves
            // DeviceName and the collection unchanged.
            var scopeSession = new TelveRex(sessionName, false, false, optionString);
            RegisterDriverWarnings(scopeSession);
            DeviceName = deviceName;
            sessionCollection.AddSession(deviceName, preferredSessionType, scopeSession);
        }
        #endregion
    }
}
