using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// This class implements the functionality specific to the Standalone Mode.
    /// </summary>
    internal sealed class StandaloneModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        /// <summary>
        /// Creates sessions for the specified device.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="driverUtility">A private assembly with some private methods.</param>
        /// <param name="deviceIdInfo">The name and product ID of the desired device.</param>
        /// <param name="sessionType">Type of the session.</param>
        public void CreateSessionForDevice(DriverOperations driverOperations, MIDriverUtility driverUtility, DeviceIdentificationInformation deviceIdInfo, SessionType sessionType)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            // driverUtility is unused in this mode, so it is not checked.
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceIdInfo.DeviceName, nameof(deviceIdInfo.DeviceName));

            driverOperations.ActiveSessionManager.CreateSessionForStandaloneMode(deviceIdInfo, sessionType);
        }

        /// <summary>
        /// Closes the driver operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        public void Close(DriverOperations driverOperations)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));

            // Unlike monitor mode, standalone owns its sessions, so closing clears them.
            driverOperations.ActiveSessionManager.Clear();
        }

        /// <summary>
        /// Configure the monitor mode operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="driverUtility">A private assembly with some private methods.</param>
        /// <param name="deviceName">Name of the device.</param>
        public void ConfigureMonitorMode(
            DriverOperations driverOperations,
            MIDriverUtility driverUtility,
            string deviceName)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            // Standalone mode only drops its own sessions here. No monitor session is created.
            driverOperations.ActiveSessionManager.Clear();
        }

        /// <summary>
        /// Gets a value indicating whether a session is available.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns>A value indicating whether a session is available.</returns>
        public bool IsSessionAvailable(DriverOperations driverOperations, string deviceName)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceName, nameof(deviceName));
            return driverOperations.ActiveSessionManager.SessionExistsForSourceInStandaloneMode(deviceName);
        }

        /// <summary>
        /// Keep the acquisition alive.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        public void KeepAcquisitionActive(DriverOperations driverOperations)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            // Initiating is called on every keep-alive.
            driverOperations.Initiate();
        }

        /// <summary>
        /// Read the waveform from the device.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="acquisitionModeStrategy">The strategy used for the passed in acquisition mode.</param>
        /// <param name="channelNames">The channels to read from.</param>
        /// <param name="numberOfSamples">The number of samples to be read and used for waveform creation.</param>
        /// <param name="numberOfSamplesForThumbnail">The number of samples to be read and used for thumbnail waveform creation.</param>
        /// <param name="fetchedWaveforms">An <see cref="Array"/> containing the waveforms.</param>
        /// <param name="thumbnailWaveforms">An <see cref="Array"/> containing the thumbnail waveforms.</param>
        public void ReadWaveforms(
            DriverOperations driverOperations,
            IAcquisitionModeStrategy acquisitionModeStrategy,
            string channelNames,
            int numberOfSamples,
            long numberOfSamplesForThumbnail,
            out IFetchedWaveform[] fetchedWaveforms,
            out IFetchedWaveform[] thumbnailWaveforms)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNull(acquisitionModeStrategy, nameof(acquisitionModeStrategy));
            ModularInstruments.TelveRex.TelveRex session = driverOperations.ActiveSessionManager.Session;

            ScopeWaveformInfo[] waveformInfo;
            // All channels are fetched in a single call with the full comma-separated list. The
            // output size follows the returned info count, not the number of names.
            AnalogWaveformCollection<double> analogWaveformCollection = session.Channels[channelNames].Measurement.FetchDouble(new PrecisionTimeSpan(5d), acquisitionModeStrategy.GetDesiredHardwareRecordLength(numberOfSamples), null, out waveformInfo);

            fetchedWaveforms = new IFetchedWaveform[waveformInfo.Length];
            thumbnailWaveforms = new IFetchedWaveform[waveformInfo.Length];

            for (int i = 0; i < waveformInfo.Length; ++i)
            {
                WaveformInformation waveformInformation = new WaveformInformation(waveformInfo[i], driverOperations.DeviceCapabilities.TriggerCapabilities, session);

                // Waveform i is taken to match info entry i.
                double[] waveformData = analogWaveformCollection[i].GetScaledData();
                fetchedWaveforms[i] = acquisitionModeStrategy.PostProcessData(
                    session,
                    waveformInformation,
                    waveformData);

                thumbnailWaveforms[i] = FetchedWaveformFactory.CreateThumbnailWaveform(
                    acquisitionModeStrategy.AcquisitionMode,
                    waveformInformation,
                    session.Trigger.ReferenceTrigger.Delay.TotalSeconds,
                    waveformData,
                    numberOfSamplesForThumbnail);
            }
        }

        /// <summary>
        /// Starts the driver operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="sessionType">Type of the session.</param>
        public void Start(DriverOperations driverOperations, string deviceName, SessionType sessionType)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));

            // Without active sessions, Start does nothing.
            if (driverOperations.ActiveSessionsExist)
            {
                driverOperations.Initiate();
            }
        }

        /// <summary>
        /// Stops the driver operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="deviceName">Name of the device.</param>
        public void Stop(DriverOperations driverOperations, string deviceName)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            ActiveSessionManager sessionManager = driverOperations.ActiveSessionManager;

            // Each abort is wrapped in its own try block, so a failure in the acquisition abort
            // does not skip the trigger-configuration abort. All errors are discarded.
            try
            {
                sessionManager.AbortSession(deviceName, SessionType.Acquisition);
            }
            catch (Exception)
            {
            }

            try
            {
                sessionManager.AbortSession(deviceName, SessionType.ConfigureTriggerInternal);
            }
            catch (Exception)
            {
            }
        }
    }
}
