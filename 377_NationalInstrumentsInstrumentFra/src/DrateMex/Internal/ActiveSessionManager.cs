using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.DrateMex;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    using DrateMex = NationalInstruments.ModularInstruments.DrateMex.DrateMex;

    /// <summary>
    /// Manages the active driver sessions.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All driver exceptions are suppressed deliberately.")]
    internal sealed class ActiveSessionManager
    {
        private readonly IDeviceManager deviceManager;

        /// <summary>
        /// Sessions are keyed by channel source for channel-based devices and by device name
        /// otherwise, separately for each session type.
        /// </summary>
        private DriverSessionCollection<DrateMex> SessionCollection { get; } = new DriverSessionCollection<DrateMex>();

        public ActiveSessionManager(IDeviceManager deviceManager)
        {
            this.deviceManager = deviceManager;
            // Each manager takes one identifier for its whole life, so every session it opens
            // carries the same token value.
            UniqueSessionIdentifier = SessionIdentifierGenerator.Instance.GetUniqueIdentifier();
        }

        public int UniqueSessionIdentifier { get; }

        public IEnumerable<DrateMex> ActiveSessions => SessionCollection.GetDictionaryForSessionType(SessionType.Active).Values;

        public IEnumerable<DrateMex> HardwareSessions => SessionCollection.GetDictionaryForSessionType(SessionType.Hardware).Values;

        private IEnumerable<DrateMex> AllSessions
        {
            get
            {
                var hardwareSessions = SessionCollection.GetDictionaryForSessionType(SessionType.Hardware).Values;
                var simulatedSessions = SessionCollection.GetDictionaryForSessionType(SessionType.Simulated).Values;
                // Active sessions are not listed here; Close disposes hardware and simulated ones
                // and then only clears the active entries.
                return hardwareSessions.Concat(simulatedSessions);
            }
        }

        #region Methods

        /// <summary>
        /// Starts all the active sessions.
        /// Calls the InitiateGeneration() ni-fgen method
        /// for all the sessions in the SessionManager's active sessions collection.
        /// </summary>
        /// <remarks>
        /// Any driver error thrown for calling the InitialteGeneration()
        /// method will be propagated to the caller.
        /// </remarks>
        public void Start()
        {
            foreach (var activeSession in ActiveSessions)
            {
                // The first session that fails stops the loop, leaving later sessions not started.
                activeSession.InitiateGeneration();
            }
        }

        /// <summary>
        /// Stops all the active sessions.
        /// Calls the AbortGeneration() ni-fgen method
        /// for all the sessions in the SessionManager's active sessions collection.
        /// </summary>
        /// <remarks>
        /// The driver errors that might get thrown by the call to
        /// AbortGeneration() are suppressed to support multiple calls to this method.
        /// </remarks>
        public void Stop()
        {
            foreach (var session in ActiveSessions)
            {
                // Disposed or unresponsive sessions are skipped so Stop can run repeatedly after
                // Close or a device loss.
                if (IsSessionValid(session))
                {
                    session.AbortGeneration();
                }
            }
        }

        /// <summary>
        /// Checks the validity of all the active sessions.
        /// No operation is performed, if there are no active sessions.
        /// </summary>
        /// <remarks>
        /// Any driver errors or exceptions thrown from the driver are
        /// propogated to the caller.
        /// </remarks>
        public void Status()
        {
            foreach (var session in ActiveSessions)
            {
                CheckSessionIsValid(session);
            }
        }

        /// <summary>
        /// Closes all the sessions regardless of the 'Active' state.
        /// </summary>
        /// <remarks>
        /// The driver errors that might get thrown by the call to
        /// Close() are suppressed to support multiple calls to this method.
        /// </remarks>
        public void Close()
        {
            // DisposeSession swallows all errors so one failing session does not keep the others
            // open.
            foreach (var session in AllSessions)
            {
                DisposeSession(session);
            }

            // Clear the active session's collection.
            foreach (var sessionKey in SessionCollection.GetDictionaryForSessionType(SessionType.Active).Keys.ToList())
            {
                SessionCollection.Clear(sessionKey);
            }
        }

        /// <summary>
        /// Gets the session for the given source.
        /// Null is returned if an active session for the source is not found
        /// in the collection.
        /// </summary>
        /// <param name="source">Source for which the session has to be returned</param>
        public DrateMex GetSessionForSource(string source)
        {
            // A channel-specific session is preferred; otherwise the device-wide session serves
            // every channel on the device.
            var session = GetSessionFromSessionKey(source);
            if (session == null)
            {
                var deviceName = source.GetDeviceNameFromChannelSource();
                session = GetSessionFromSessionKey(deviceName);
                if (session == null)
                {
                    return null;
                }
            }

            return session;
        }

        /// <summary>
        /// Creates a session if an active session does not already exist. It will create a hardware session or simulated session based on preferredSessionType says.
        /// </summary>
        /// <param name="sourceIdInfo">>The source ID information required for the operation</param>
        /// <param name="preferredSessionType">The session type that the end user prefers</param>
        public void CreateSessionIfNecessary(SourceIdentificationInformation sourceIdInfo, SessionType preferredSessionType)
        {
            var capabilities = (Fgen.IDeviceCapabilities)deviceManager.GetDeviceCapabilitiesForSource(sourceIdInfo);
            var supportsChannelBasedSessions = capabilities.SupportsChannelBasedSessions(sourceIdInfo);
            var numberOfChannels = capabilities.Sources.Count();
            // Must use the same key rule as the create methods, or the existence check would miss
            // sessions that were already opened.
            var sessionKey = supportsChannelBasedSessions ? sourceIdInfo.Source : sourceIdInfo.Source.GetDeviceNameFromChannelSource();

            // Remove the session from collection if it is not valid
            RemoveAndDisposeHardwareSessionIfInvalid(sessionKey);

            if (SessionCollection.ContainsSession(sessionKey, preferredSessionType))
            {
                return;
            }

            if (preferredSessionType.IsHardwareOnly())
            {
                CreateHardwareSession(sourceIdInfo.Source, supportsChannelBasedSessions, numberOfChannels);
            }
            else
            {
                CreateSimulatedSession(sourceIdInfo, supportsChannelBasedSessions, numberOfChannels);
            }
        }

        #endregion

        #region Private Methods

        private static bool IsSessionValid(DrateMex session)
        {
            try
            {
                // Checked first because property access on a disposed session can throw something
                // other than the driver exception caught below.
                if (session.IsDisposed)
                {
                    return false;
                }

                // try a random vi call to verify if the vi reference is valid
                CheckSessionIsValid(session);
                return true;
            }
            catch (IviCDriverException)
            {
                return false;
            }
        }

        private static void CheckSessionIsValid(DrateMex session)
        {
            // Reading any property forces a driver call, which throws if the session handle is no
            // longer valid.
            var outputMode = session.Output.OutputMode;
        }

        private static void DisposeSession(DrateMex session)
        {
            try
            {
                try
                {
                    // Generation is aborted before disposal; finally still disposes if aborting
                    // throws.
                    session.AbortGeneration();
                }
                finally
                {
                    session.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates a hardware session.
        /// </summary>
        private void CreateHardwareSession(string source, bool supportsChannelBasedSessions, int numberOfChannels)
        {
            var optionString = supportsChannelBasedSessions ?
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSessionWithChannel(source.GetChannelNameFromChannelSource(), UniqueSessionIdentifier) :
                DriverSessionOptionStringCreationUtility.GetOptionStringForStandaloneSession(UniqueSessionIdentifier);
            var driver = InitializeSession(source.GetDeviceNameFromChannelSource(), supportsChannelBasedSessions, numberOfChannels, optionString);
            // Only multi-channel devices without channel-based sessions need both channels
            // configured.
            if (!supportsChannelBasedSessions && numberOfChannels > 1)
            {
                // Since these devices are session-based, not channel-based, the user must call the ConfigureChannels
                // method to inform the driver to use both channels. The driver also caches channel names when
                // the session was initialized, so this callback avoids driver developers having to write
                // ConfigureChannels code.
                //
                // All device names are of the format '<devicename>/<channelname>'
                // example: 'dev1/0'. In case of session-based devices, we pass '0,1' to the driver.
                //
                driver.ConfigureChannels("0,1");
            }

            var sessionKey = supportsChannelBasedSessions ? source : source.GetDeviceNameFromChannelSource();
            SessionCollection.AddSession(sessionKey, SessionType.Hardware, driver);
        }

        /// <summary>
        /// Creates a simulated session.
        /// </summary>
        private void CreateSimulatedSession(SourceIdentificationInformation sourceIdInfo, bool supportsChannelBasedSessions, int numberOfChannels)
        {
            var requestedDeviceIdentifier = new DeviceIdentificationInformation(sourceIdInfo.Source.GetDeviceNameFromChannelSource(), sourceIdInfo.ProductIdentifier);
            var deviceInformation = deviceManager.GetDeviceInformation(requestedDeviceIdentifier);
            var optionString = supportsChannelBasedSessions ? DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSessionWithChannel(deviceInformation.ProductName, sourceIdInfo.Source.GetChannelNameFromChannelSource()) : DriverSessionOptionStringCreationUtility.GetOptionStringForSimulatedSession(deviceInformation.ProductName);

            // The simulation API is not device-specific. A special string must be passed (called initialization name)
            // to uniquely identify simulated devices in a task. Name of the resource being simulated is a good choice
            // because the driver requires that two simulated devices not have the same initialization name, so
            // a unique initialization name should be used for each customer-configured DAQmx device.
            var initializationName = sourceIdInfo.Source.GetDeviceNameFromChannelSource() + Guid.NewGuid();
            var driver = InitializeSession(initializationName, supportsChannelBasedSessions, numberOfChannels, optionString);

            var sessionKey = supportsChannelBasedSessions ? sourceIdInfo.Source : sourceIdInfo.Source.GetDeviceNameFromChannelSource();
            SessionCollection.AddSession(sessionKey, SessionType.Simulated, driver);
        }

        /// <summary>
        /// Creates a DrateMex session.
        /// </summary>
        /// <param name="deviceName">The device name.</param>
        /// <param name="supportsChannelBasedSessions">The device supports channel based sessions or not.</param>
        /// <param name="numberOfChannels">The number of channel in the device.</param>
        /// <param name="optionString">The option string for the device.</param>
        private DrateMex InitializeSession(string deviceName, bool supportsChannelBasedSessions, int numberOfChannels, string optionString)
        {
            // Check if an additional call to ConfigureChannel is required. Example 2 channel AWG's used as 1 channel.
            var isSessionBasedDevice = !supportsChannelBasedSessions && numberOfChannels > 1;

            // Sessions are opened with the reset flag false.
            return new DrateMex(deviceName, false, isSessionBasedDevice, optionString);
        }

        private void RemoveAndDisposeHardwareSessionIfInvalid(string sessionKey)
        {
            if (!SessionCollection.ContainsSession(sessionKey, SessionType.Hardware))
            {
                return;
            }

            var session = SessionCollection[sessionKey, SessionType.Hardware];
            if (!IsSessionValid(session))
            {
                DisposeSession(session);
                // Removal follows disposal so no entry can point at a session that has already
                // been closed.
                SessionCollection.RemoveSession(sessionKey, SessionType.Hardware);
            }
        }

        private DrateMex GetSessionFromSessionKey(string sessionKey)
        {
            // Only active-type sessions are looked up; hardware or simulated entries alone return
            // null.
            return SessionCollection.ContainsSession(sessionKey, SessionType.Active) ? SessionCollection[sessionKey, SessionType.Active] : null;
        }

        #endregion
    }
}
