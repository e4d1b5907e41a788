using NationalInstruments.ModularInstruments.ZalvaRen;
using NationalInstruments.ModularInstruments.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    /// Class that manages the active driver sessions.
    /// </summary>
    internal sealed class ActiveSessionManager
    {
        private readonly IInstrumentNotificationCollection notificationCollection;

        /// <summary>
        /// Set when the last hardware session is dropped so the next state check reports a change
        /// once, then clears itself.
        /// </summary>
        private bool notifyAllSessionsClosedFlag = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveSessionManager"/> class.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        /// <param name="driverUtility">The driver utility.</param>
        /// <param name="notificationCollection">The notification collection.</param>
        public ActiveSessionManager(
            IDriverOperations driverOperations, 
            MIDriverUtility driverUtility,
            IInstrumentNotificationCollection notificationCollection)
        {
            this.SessionCollection = new DriverSessionCollection<ModularInstruments.ZalvaRen.ZalvaRen>();
            this.ActiveDebugSessions = new List<ModularInstruments.ZalvaRen.ZalvaRen>();
            this.SourcesInSfpInstance = new List<string>();
            this.DriverOperations = driverOperations;
            this.DriverUtility = driverUtility;
            this.notificationCollection = notificationCollection;
            // Each manager draws its own identifier once; it is embedded in standalone session
            // tokens to tell this task's sessions apart.
            this.UniqueSessionIdentifier = SessionIdentifierGenerator.Instance.GetUniqueIdentifier();
        }

        /// <summary>
        /// Gets the session collection.
        /// </summary>
        public DriverSessionCollection<ModularInstruments.ZalvaRen.ZalvaRen>  SessionCollection { get; }

        /// <summary>
        /// Gets the active debug sessions.
        /// </summary>
        public IList<ModularInstruments.ZalvaRen.ZalvaRen> ActiveDebugSessions { get; private set; }

        /// <summary>
        /// Gets the sources collection.
        /// </summary>
        public IList<string> SourcesInSfpInstance { get; private set; }

        /// <summary>
        /// Gets the driver operations.
        /// </summary>
        public IDriverOperations DriverOperations { get; private set; }

        /// <summary>
        /// Returns the Unique Session Identifier associated with current task.
        /// </summary>
        public int UniqueSessionIdentifier { get; }

        /// <summary>
        /// Gets the driver utility.
        /// </summary>
        private MIDriverUtility DriverUtility { get; }
       
        /// <summary>
        /// Clears debug/hardware/simulated sessions.
        /// </summary>
        public void Clear()
        {
            var driverOperations = (DriverOperations) DriverOperations;
            var sessionTypesProvidedByApplication = new List<SessionType> {SessionType.Hardware, SessionType.Simulated};
            
            // Outside standalone mode the handlers live on the debug sessions; in standalone mode
            // they live on the hardware and simulated sessions below.
            if (!driverOperations.MonitorMode.IsStandaloneMode(driverOperations.DebugStatus))
            {
                UnregisterDriverWarning(this.ActiveDebugSessions);
            }

            foreach (var sessionTypeProvidedByApplication in sessionTypesProvidedByApplication)
            {
                var sessionDictionary = this.SessionCollection.GetDictionaryForSessionType(sessionTypeProvidedByApplication);

                if (driverOperations.MonitorMode.IsStandaloneMode(driverOperations.DebugStatus))
                {
                    UnregisterDriverWarning(sessionDictionary.Values);
                }

                // Keys are copied with ToList because closing removes entries from the dictionary
                // being walked.
                foreach (var source in sessionDictionary.Keys.ToList())
                {
                    this.AbortAndCloseSession(source, sessionTypeProvidedByApplication);
                }
            }

            // Debug sessions are cleared without Close here; the ones mapped as hardware sessions
            // were closed in the loop above.
            this.ActiveDebugSessions.Clear();
            this.SourcesInSfpInstance.Clear();
        }

        /// <summary>
        /// Updates the sources list in the current SFP instance.
        /// </summary>
        /// <param name="activeSources">The active sources.</param>
        public void UpdateSourcesList(IEnumerable<string> activeSources)
        {
            this.SourcesInSfpInstance.Clear();
            this.SourcesInSfpInstance.AddRange(activeSources.ToList());
        }

        /// <summary>
        /// Determines whether session state has changed or not. 
        /// </summary>
        /// <returns>True if the session state has changed.</returns>
        public bool HasSessionStateChanged()
        {
            if (this.notifyAllSessionsClosedFlag)
            {
                // Reporting the flag consumes it, so a second call without new changes falls
                // through to the per-source check.
                this.notifyAllSessionsClosedFlag = false;
                return true;
            }

            foreach (var sourceInSfpInstance in this.SourcesInSfpInstance)
            {
                var isSessionMonitorable = this.IsSessionMonitorable(sourceInSfpInstance);
                var sessionExistsForSource =
                    this.SessionCollection.ContainsSession(sourceInSfpInstance, SessionType.Hardware);
                // A change is either a monitorable session with no local session yet, or a local
                // session that is no longer monitorable.
                if (isSessionMonitorable ^ sessionExistsForSource)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether session exists for source in monitor and standalone mode.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <returns>True if a session exists for the source.</returns>
        public bool SessionExistsForSourceInStandaloneMode(string sourceName)
        {
            return this.SessionCollection.ContainsSession(sourceName, SessionType.Standalone);
        }

        /// <summary>
        /// Determines whether session exists for source or not in debug mode.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <returns>True if a monitorable session exists for the source.</returns>
        public bool SessionExistsForSourceInDebugMode(string sourceName)
        {
            if (!this.SessionCollection.ContainsSession(sourceName, SessionType.Hardware))
            {
                return false;
            }
            
            if (this.IsSessionMonitorable(sourceName))
            {
                return true;
            }

            // A source whose driver session stopped being monitorable is dropped from the map;
            // the handle is closed once no other source maps to it.
            var session = this.SessionCollection[sourceName, SessionType.Hardware];
            this.SessionCollection.RemoveSession(sourceName, SessionType.Hardware);

            var hardwareSessions = this.SessionCollection.GetDictionaryForSessionType(SessionType.Hardware);
            if (!hardwareSessions.Values.Any(s => ReferenceEquals(s, session)))
            {
                session.DriverOperation.Warning -= this.DCPowerDriverOperationWarning;
                this.ActiveDebugSessions.Remove(session);
                session.Close();
            }

            if (hardwareSessions.Count == 0)
            {
                this.notifyAllSessionsClosedFlag = true;
            }

            return false;
        }

        /// <summary>
        /// Creates the hardware/simulated sessions in Monitor mode or Standalone mode.
        /// </summary>
        /// <param name="sourceIdInfo">Source identification information.</param>
        /// <param name="sessionType">Type of the session.</param>
        public void CreateSessionForStandaloneMode(SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            if (sessionType.IsHardwareOnly())
            {
                this.CreateHardwareSession(sourceIdInfo.Source);
            }
            else
            {
                this.CreateSimulatedSession(sourceIdInfo);
            }
        }

        /// <summary>
        /// Creates the sessions for reserved channels in debug mode.
        /// </summary>
        /// <param name="activeSources">The active sources.</param>
        public void CreateSessionsForDebugMode(IEnumerable<string> activeSources)
        {
            // A set, so several sources on one device query the driver for that device only once.
            var devicesWithOpenSessions = new HashSet<string>();

            foreach (string source in activeSources)
            {
                devicesWithOpenSessions.Add(source.GetDeviceNameFromChannelSource());
            }

            foreach (var device in devicesWithOpenSessions)
            {
                // One debug session is opened per reserved session on the device, covering exactly
                // that session's channel list.
                foreach (var sessionChannels in this.DriverUtility.GetReservedChannelsForDevice(device))
                {
                    this.CreateSessionsForReservedChannels(sessionChannels, device);
                }
            }
        }

        /// <summary>
        /// Aborts and closes.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <param name="sessionType">Type of the session.</param>
        internal void AbortAndCloseSession(string sourceName, SessionType sessionType)
        {
            // Abort must come before Close, since Close removes the entry Abort looks up.
            this.AbortSession(sourceName, sessionType);
            this.CloseSession(sourceName, sessionType);
        }

        /// <summary>
        /// Determines whether session is monitorable or not.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <returns>True if the session is monitorable.</returns>
        private bool IsSessionMonitorable(string sourceName)
        {
            return ((ISessionOperations)this.DriverUtility).IsSessionMonitorable(sourceName);
        }

        /// <summary>
        /// Unregisters the driver warnings that were raised for monitoring sessions.
        /// </summary>
        /// <param name="sessions">The sessions.</param>
        private void UnregisterDriverWarning(IEnumerable<ModularInstruments.ZalvaRen.ZalvaRen> sessions)
        {
            foreach (var session in sessions)
            {
                // unregister warnings callback
                session.DriverOperation.Warning -=
                    this.DCPowerDriverOperationWarning;
            }
        }

        /// <summary>
        /// Creates the debug sessions for reserved channels.
        /// </summary>
        /// <param name="sessionChannels">The session channels.</param>
        /// <param name="device">The device.</param>
        private void CreateSessionsForReservedChannels(string sessionChannels, string device)
        {
            var session = this.InitializeSession(
                device, 
                sessionChannels,
                DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());
            this.ActiveDebugSessions.Add(session);

            // now map each source to this session
            foreach (var channelName in sessionChannels.Split(new[] {SessionInformation.ChannelSeparator[0]}))
            {
                var sourceName = device.GetSourceNameForDeviceNameAndChannelName(channelName);
                this.SessionCollection.AddSession(sourceName, SessionType.Hardware, session);
            }
        }

        /// <summary>
        /// Creates the hardware session.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        private void CreateHardwareSession(string sourceName)
        {
            var deviceName = sourceName.GetDeviceNameFromChannelSource();
            var channelName = sourceName.GetChannelNameFromChannelSource();

            var session = this.InitializeSession(
                deviceName, 
                channelName,
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(this.UniqueSessionIdentifier));

            this.SessionCollection.AddSession(sourceName, SessionType.Hardware, session);
        }

        /// <summary>
        /// Creates the simulated session.
        /// </summary>
        /// <param name="sourceIdInfo">Source identification information.</param>
        private void CreateSimulatedSession(SourceIdentificationInformation sourceIdInfo)
        {
            // At most one simulated session per source; a repeat request is ignored.
            if (this.SessionCollection.ContainsSession(sourceIdInfo.Source, SessionType.Simulated))
            {
                return;
            }

            // A fresh GUID suffix gives each simulated session a distinct resource name, so
            // repeated simulations of one device do not collide.
            var resourceName = sourceIdInfo.Source.GetDeviceNameFromChannelSource() + Guid.NewGuid();
            var channelName = sourceIdInfo.Source.GetChannelNameFromChannelSource();
            var tempDeviceId = new DeviceIdentificationInformation(
                sourceIdInfo.Source.GetDeviceNameFromChannelSource(),
                sourceIdInfo.ProductIdentifier);

            var productName = DriverOperations.DeviceManager.GetDeviceInformation(tempDeviceId).ProductName;

            var session = this.InitializeSession(
                resourceName, 
                channelName,
                DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSession(productName));
            
            this.SessionCollection.AddSession(sourceIdInfo.Source, SessionType.Simulated, session);
        }

        /// <summary>
        /// Aborts the session.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <param name="sessionType">Type of the session.</param>
        /// <remarks>
        /// SFP is responsible for aborting the session if it is in debug mode only, when an SFP instance is going away.
        /// In other words, we can not assume that just because we created a session for a given task that we own it.
        /// </remarks>
        private void AbortSession(string sourceName, SessionType sessionType)
        {
            var driverOperations = (DriverOperations) DriverOperations;

            if (!this.SessionCollection.ContainsSession(sourceName, sessionType))
            {
                return;
            }
            
            // In read-only monitor mode the session is left running; it belongs to whoever opened
            // it.
            if (driverOperations.MonitorMode != MonitorMode.ReadOnly)
            {
                try
                {
                    // Abort failures are swallowed so the following Close still runs.
                    this.SessionCollection[sourceName, sessionType].Control.Abort();
                }

                catch (Exception)
                {
                    // An error code -1074119879 will be returned when the abort is call when there is no initialised task which can be ignored
                }
            }
        }

        /// <summary>
        /// Closes the session.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        /// <param name="sessionType">Type of the session.</param>
        private void CloseSession(string sourceName, SessionType sessionType)
        {
            if (!this.SessionCollection.ContainsSession(sourceName, sessionType))
            {
                return;
            }

            try
            {
                this.SessionCollection[sourceName, sessionType].Close();
            }

            catch (Exception)
            {
                throw;
            }

            // Reached only when Close succeeds; a failing Close rethrows and leaves the entry in
            // place.
            this.SessionCollection.RemoveSession(sourceName, sessionType);
        }

        /// <summary>
        /// Initializes the session.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="channelName">Name of the channel.</param>
        /// <param name="optionString">The option string.</param>
        /// <returns>The initialized driver session.</returns>
        private ModularInstruments.ZalvaRen.ZalvaRen InitializeSession(string deviceName, string channelName, string optionString)
        {
            // The third argument false is passed for the reset flag, so opening does not reset the
            // instrument.
            var session = new ModularInstruments.ZalvaRen.ZalvaRen(
                deviceName, 
                channelName,
                false, 
                optionString);
            // Every session created here gets the warning handler, which Clear removes before
            // closing.
            session.DriverOperation.Warning +=
                    this.DCPowerDriverOperationWarning;
            return session;
        }

        private void DCPowerDriverOperationWarning(object sender, DCPowerWarningEventArgs e)
        {
            // Each driver warning becomes a separate notification; no deduplication is done.
            var notification = NotificationFactory.AnnounceFromWarning(
                string.Empty,
                e.Message,
                this.notificationCollection,
                NotificationIdentifier.InstrumentFramework);

            this.notificationCollection.Add(notification);
        }
    }
}
