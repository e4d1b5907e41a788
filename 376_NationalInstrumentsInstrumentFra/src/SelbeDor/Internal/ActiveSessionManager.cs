/*
 * Creates, stores and closes SelbeDor driver sessions for one plug-in instance, keyed in a
 * DriverSessionCollection by source name and SessionType. A standalone request becomes a hardware
 * session or a simulated one. Debug and controller-mode requests become debug sessions.
 * CloseAndRemoveSession and ClearAllSessions tear sessions down, detaching the warning handler
 * before closing. HasSessionStateChanged compares the sources last given to
 * UpdateSourcesInSfpInstance against DriverUtility's monitorability and the stored debug sessions.
 * It also reports a change once after SessionExistsForSourceInDebugMode has removed the last debug
 * session.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.SelbeDor;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    using SelbeDor = global::NationalInstruments.ModularInstruments.SelbeDor.SelbeDor;

    /// <summary>
    /// Owns the SelbeDor driver sessions this plug-in opens, keyed by source and session type, and
    /// tracks which sources the monitoring instance shows so state changes can be detected.
    /// </summary>
    internal class ActiveSessionManager
    {
        readonly IInstrumentNotificationCollection instrumentNotificationCollection;
        /// <summary>
        /// Source names last passed to UpdateSourcesInSfpInstance; HasSessionStateChanged walks
        /// this list, and ClearAllSessions empties it.
        /// </summary>
        readonly IList<string> sourcesInSfpInstance = new List<string>();
        bool deviceReset;
        /// <summary>
        /// Set when SessionExistsForSourceInDebugMode removes the last debug session;
        /// HasSessionStateChanged returns true once for it and then resets it.
        /// </summary>
        bool notifyAllSessionsClosedFlag;

        public ActiveSessionManager(
            IDriverOperations driverOperations,
            MIDriverUtility driverUtility,
            IInstrumentNotificationCollection instrumentNotificationCollection)
        {
            // The cast requires the concrete DriverOperations type; any other IDriverOperations
            // implementation throws InvalidCastException here.
            DriverOperations = (DriverOperations)driverOperations;
            DriverUtility = driverUtility;
            SessionCollection = new DriverSessionCollection<SelbeDor>();

            this.instrumentNotificationCollection = instrumentNotificationCollection;
            // Per-instance identifier fed into the standalone option string in
            // CreateHardwareSessionForStandaloneMode.
            UniqueSessionIdentifier = SessionIdentifierGenerator.Instance.GetUniqueIdentifier();
        }

        public DriverOperations DriverOperations { get; }

        public DriverSessionCollection<SelbeDor> SessionCollection { get; }

        public IEnumerable<SelbeDor> Sessions
        {
            // Reads only the StandAloneSession dictionary. Hardware standalone sessions created
            // here are stored as DebugSession and simulated ones as SimulatedSession, so neither
            // kind appears in this sequence.
            get { return SessionCollection.GetDictionaryForSessionType(SessionType.StandAloneSession).Values; }
        }

        public int UniqueSessionIdentifier { get; }

        MIDriverUtility DriverUtility { get; }

        public void CreateSessionForStandaloneMode(
        SourceIdentificationInformation sourceIdInfo,
        SessionType sessionType)
        {
            // Hardware-only types open a real device session keyed by the source. Every other type
            // gets a simulated session, which is skipped if one already exists for that source.
            if (sessionType.IsHardwareOnly())
            {
                CreateHardwareSessionForStandaloneMode(sourceIdInfo.Source);
                return;
            }

            CreateSimulatedSession(sourceIdInfo);
        }

        public void CreateDebugSessionForActiveSources(IEnumerable<string> activeSources)
        {
            foreach (var source in activeSources)
            {
                // Sources that DriverUtility reports as not monitorable are skipped. A source
                // whose session fails to open is skipped silently, so the loop goes on to the next
                // source.
                CreateSessionForDebugMode(source);
            }
        }

        public void ValidateSessionsInDebugControllerMode(IEnumerable<string> activeSources)
        {
            foreach (var source in activeSources)
            {
                // Unlike CreateSessionForDebugMode, there is no monitorability check or catch
                // here, so a constructor failure propagates and the remaining sources are not
                // processed.
                var selbedorSession = new SelbeDor(
                    source.GetDeviceNameFromChannelSource(),
                    false,
                    deviceReset,
                    DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());

                RegisterDriverWarnings(selbedorSession);

                this.SessionCollection.AddSession(
                    source,
                    SessionType.DebugSession,
                    selbedorSession);
            }
        }

        public void ClearConfigurationInStandaloneMode()
        {
            DriverOperations.AbortStandaloneModeSessions();
        }

        public void ClearAllSessions()
        {
            var allSessionTypes = new List<SessionType>();
            allSessionTypes.Add(SessionType.DebugSession);
            allSessionTypes.Add(SessionType.SimulatedSession);

            foreach (var currentSessionType in allSessionTypes)
            {
                // Keys are copied with ToList because CloseAndRemoveSession removes entries from
                // the same dictionary, which would otherwise invalidate the enumeration;
                // StandAloneSession entries are not visited.
                foreach (var sourceName in SessionCollection.GetDictionaryForSessionType(currentSessionType).Keys.ToList())
                {
                    CloseAndRemoveSession(sourceName, currentSessionType);
                }
            }

            sourcesInSfpInstance.Clear();
        }

        public void CloseAndRemoveSession(string sourceName, SessionType sessionType)
        {
            // An absent session is a no-op. Unregistering comes before Close, so the handler is
            // detached even if Close throws. Exceptions from either call are discarded, so
            // RemoveSession still runs and the entry never lingers.
            if (SessionCollection.ContainsSession(sourceName, sessionType))
            {
                try
                {
                    UnregisterDriverWarnings(SessionCollection[sourceName, sessionType]);
                    SessionCollection[sourceName, sessionType].Close();
                }
                catch (Exception)
                {
                }

                SessionCollection.RemoveSession(sourceName, sessionType);
            }
        }

        public bool SessionExistsForSourceInDebugMode(string sourceName)
        {
            if (!SessionCollection.ContainsSession(sourceName, SessionType.DebugSession))
            {
                return false;
            }

            // A stored debug session whose source is no longer monitorable is stale: it is closed
            // and removed, and false is returned.
            if (DriverUtility.IsSessionMonitorable(sourceName))
            {
                return true;
            }

            CloseAndRemoveSession(sourceName, SessionType.DebugSession);

            // When that removal left no debug sessions at all, the flag makes the next
            // HasSessionStateChanged call report a change.
            if (!SessionCollection.Any(SessionType.DebugSession))
            {
                notifyAllSessionsClosedFlag = true;
            }

            return false;
        }

        public bool HasSessionStateChanged()
        {
            if (notifyAllSessionsClosedFlag)
            {
                notifyAllSessionsClosedFlag = false;
                return true;
            }

            foreach (var sourceName in sourcesInSfpInstance)
            {
                var hasSession = DriverUtility.IsSessionMonitorable(sourceName);
                var doesSessionExistInSfp = SessionCollection.ContainsSession(sourceName, SessionType.DebugSession);

                // Exclusive-or flags a mismatch. A monitorable source with no stored debug session
                // returns true, and so does a stored session whose source is no longer
                // monitorable. When both are true or both false, the loop keeps looking.
                if (hasSession ^ doesSessionExistInSfp)
                {
                    return true;
                }
            }

            return false;
        }

        public void UpdateSourcesInSfpInstance(IEnumerable<string> sourcesInSfp)
        {
            // Replaces rather than merges, so sources dropped from the monitoring instance stop
            // being checked.
            sourcesInSfpInstance.Clear();

            sourcesInSfpInstance.AddRange(sourcesInSfp);
        }

        void CreateHardwareSessionForStandaloneMode(string sourceName)
        {
            var selbedorSession = new SelbeDor(
                sourceName.GetDeviceNameFromChannelSource(),
                false,
                deviceReset,
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(UniqueSessionIdentifier));

            RegisterDriverWarnings(selbedorSession);

            // Stored under DebugSession, so ClearAllSessions and SessionExistsForSourceInDebugMode
            // handle it like any debug session.
            SessionCollection.AddSession(
                sourceName,
                SessionType.DebugSession,
                selbedorSession);
        }

        void CreateSimulatedSession(SourceIdentificationInformation sourceIdInfo)
        {
            // We should not create a Sessions collection that already exists
            if (SessionCollection.ContainsSession(
                sourceIdInfo.Source,
                SessionType.SimulatedSession))
            {
                return;
            }

            // The session name for a simulated session should be unique across all active simulated DMM's
            var simulatedDeviceName = sourceIdInfo.Source.GetDeviceNameFromChannelSource() + Guid.NewGuid();

            // The product name is looked up with the real device name and product identifier, not
            // the GUID-suffixed name, and then goes into the simulated option string.
            var deviceIdentificationInformation = new DeviceIdentificationInformation(
                sourceIdInfo.Source.GetDeviceNameFromChannelSource(),
                sourceIdInfo.ProductIdentifier);
            var productName = DriverOperations.DeviceManager.GetDeviceInformation(
                deviceIdentificationInformation).ProductName;

            // Reset is always false for simulated sessions, independent of the deviceReset field.
            var sessionDetailsForDefaultModel = new SelbeDor(
                simulatedDeviceName,
                false,
                false,
                DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSession(productName));

            RegisterDriverWarnings(sessionDetailsForDefaultModel);

            SessionCollection.AddSession(
                sourceIdInfo.Source,
                SessionType.SimulatedSession,
                sessionDetailsForDefaultModel);
        }

        void CreateSessionForDebugMode(string sourceName)
        {
            // Non-monitorable sources get no session. Exceptions from opening are swallowed, so a
            // source that fails simply has no entry.
            if (!DriverUtility.IsSessionMonitorable(sourceName))
            {
                return;
            }

            try
            {
                var selbedorSession = new SelbeDor(
                    sourceName.GetDeviceNameFromChannelSource(),
                    false,
                    deviceReset,
                    DriverSessionOptionStringCreationUtility.GetOptionStringForDebugSession());

                RegisterDriverWarnings(selbedorSession);

                SessionCollection.AddSession(
                    sourceName,
                    SessionType.DebugSession,
                    selbedorSession);
            }
            catch (Exception)
            {
            }
        }

        void RegisterDriverWarnings(SelbeDor session)
        {
            // Each subscription is matched by UnregisterDriverWarnings in CloseAndRemoveSession,
            // so a closed session's event no longer references this manager.
            session.DriverOperation.Warning += DmmDriverWarning;
        }

        void UnregisterDriverWarnings(SelbeDor session)
        {
            session.DriverOperation.Warning -= DmmDriverWarning;
        }

        void DmmDriverWarning(object sender, Ivi.Driver.WarningEventArgs e)
        {
        }
    }
}
