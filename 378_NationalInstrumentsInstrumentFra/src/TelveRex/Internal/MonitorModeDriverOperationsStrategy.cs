using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// This class implements the functionality specific to the Monitor Mode.
    /// </summary>
    internal sealed class MonitorModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        /// <summary>
        /// Reads the waveforms from the specified channels one at a time.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="acquisitionModeStrategy">The strategy to extract waveforms from the data.</param>
        /// <param name="channelNames">The channel names to read waveforms from.</param>
        /// <param name="numberOfSamplesToReadFromDriver">The number of samples to be read from the driver.</param>
        /// <param name="numberOfSamplesToUseForWaveform">The number of samples to use to create the waveform.</param>
        /// <param name="numberOfSamplesForThumbnail">The number of samples for the thumbnail waveform.</param>
        /// <param name="fetchedWaveforms">An array of <see cref="IFetchedWaveform"/> containing the waveforms.</param>
        /// <param name="thumbnailWaveforms">An array of <see cref="IFetchedWaveform"/> containing the thumbnailed waveforms.</param>
        public static void ReadWaveformsOneByOne(
            DriverOperations driverOperations,
            IAcquisitionModeStrategy acquisitionModeStrategy,
            string channelNames,
            int numberOfSamplesToReadFromDriver,
            int numberOfSamplesToUseForWaveform,
            long numberOfSamplesForThumbnail,
            out IFetchedWaveform[] fetchedWaveforms,
            out IFetchedWaveform[] thumbnailWaveforms)
        {
            // ReadWaveformsOneByOne is static, so the null checks here are its only guard. A null
            // channelNames fails at the Split call below.
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNull(acquisitionModeStrategy, nameof(acquisitionModeStrategy));
            ModularInstruments.TelveRex.TelveRex session = driverOperations.ActiveSessionManager.Session;

            // Each comma-separated name is fetched on its own, so the output arrays have one slot
            // per name, in the order given. An empty string still yields one entry.
            string[] seperateChannelsList = channelNames.Split(',');
            fetchedWaveforms = new IFetchedWaveform[seperateChannelsList.Length];
            thumbnailWaveforms = new IFetchedWaveform[seperateChannelsList.Length];

            for (int i = 0; i < seperateChannelsList.Length; ++i)
            {
                var waveformInfo = new ScopeWaveformInfo[1];

                // The fetch waits up to 5 seconds. It asks for the hardware record length, which
                // in peak-detect mode is the requested count times the processing factor.
                AnalogWaveformCollection<double> analogWaveformCollection = session.Channels[seperateChannelsList[i]].Measurement.FetchDouble(new PrecisionTimeSpan(5d), acquisitionModeStrategy.GetDesiredHardwareRecordLength(numberOfSamplesToReadFromDriver), null, out waveformInfo);

                // Only the first info entry is used, because each fetch names a single channel.
                WaveformInformation waveformInformation = new WaveformInformation(waveformInfo[0], driverOperations.DeviceCapabilities.TriggerCapabilities, session);

                double[] waveformData = analogWaveformCollection[0].GetScaledData();
                // Samples from numberOfSamplesToUseForWaveform up to
                // numberOfSamplesToReadFromDriver are set to NaN. For example, with 400000 read
                // and 300000 used, indices 300000 to 399999 become NaN. When the used count is not
                // smaller than the read count, nothing changes. This indexes the buffer by the
                // software count, so it assumes the fetched data holds at least that many samples.
                for (int j = numberOfSamplesToUseForWaveform; j < numberOfSamplesToReadFromDriver; j++)
                {
                    waveformData[j] = double.NaN;
                }

                fetchedWaveforms[i] = acquisitionModeStrategy.PostProcessData(
                    session,
                    waveformInformation,
                    waveformData);

                // The thumbnail is built from the same buffer, so the NaN tail also appears in the
                // thumbnail.
                thumbnailWaveforms[i] = FetchedWaveformFactory.CreateThumbnailWaveform(
                    acquisitionModeStrategy.AcquisitionMode,
                    waveformInformation,
                    session.Trigger.ReferenceTrigger.Delay.TotalSeconds,
                    waveformData,
                    numberOfSamplesForThumbnail);
            }
        }

        /// <summary>
        /// Creates sessions for the specified device.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="driverUtility">A private assembly with some private methods.</param>
        /// <param name="deviceIdInfo">The name and product ID of the desired device.</param>
        /// <param name="sessionType">Type of the session.</param>
        public void CreateSessionForDevice(DriverOperations driverOperations, MIDriverUtility driverUtility, DeviceIdentificationInformation deviceIdInfo, SessionType sessionType)
        {
            // driverUtility is not checked, and it is dereferenced below.
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceIdInfo.DeviceName, nameof(deviceIdInfo.DeviceName));

            // A session is created only when another program already holds a high-priority session
            // for the device. Otherwise no session exists afterward.
            if (driverUtility.DoesHighPrioritySessionExistForDevice(deviceIdInfo.DeviceName))
            {
                driverOperations.ActiveSessionManager.CreateSessionForDebugMode(deviceIdInfo.DeviceName);
            }
        }

        /// <summary>
        /// Closes the driver operations.
        /// </summary>
        public void Close(DriverOperations driverOperations)
        {
            // In monitor mode the session is shared otherwise we will have Abort() error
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
            // driverUtility is not checked here. It is passed on and used by
            // CreateSessionForDevice.
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceName, nameof(deviceName));

            // Existing sessions are cleared before the lookup, so a failed lookup leaves no
            // session behind.
            driverOperations.ActiveSessionManager.Clear();

            // Only PXI devices are searched. The product ID of the match selects which
            // capabilities apply.
            var deviceInformation = driverOperations.DeviceManager.GetDeviceInformation(di => di.Name == deviceName, DeviceType.PXI);
            DeviceIdentificationInformation deviceIdInfo = new DeviceIdentificationInformation(deviceName, deviceInformation.ProductIdentifier);

            // sessionType is ignored by the monitor-mode CreateSessionForDevice.
            this.CreateSessionForDevice(driverOperations, driverUtility, deviceIdInfo, SessionType.Configuration);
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
            // deviceName is not validated here, unlike the standalone version.
            return driverOperations.ActiveSessionManager.SessionExistsForDeviceInDebugMode(deviceName);
        }

        /// <summary>
        /// Keep the acquisition alive.
        /// </summary>
        public void KeepAcquisitionActive(DriverOperations driverOperations)
        {
            // Use Monitor mode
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
            // The fixed 300000 is the count kept per channel. Samples read beyond it become NaN,
            // and a larger numberOfSamples means more NaN padding.
            ReadWaveformsOneByOne(
                driverOperations,
                acquisitionModeStrategy,
                channelNames,
                numberOfSamples,
                300000,
                numberOfSamplesForThumbnail,
                out fetchedWaveforms,
                out thumbnailWaveforms);
        }

        /// <summary>
        /// Starts the driver operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="sessionType">Type of the session.</param>
        public void Start(DriverOperations driverOperations, string deviceName, SessionType sessionType)
        {
            // Use Monitor mode
        }

        /// <summary>
        /// Stops the driver operations.
        /// </summary>
        /// <param name="driverOperations">Instance of DriverOperations.</param>
        /// <param name="deviceName">Name of the device.</param>
        public void Stop(DriverOperations driverOperations, string deviceName)
        {
            // Use Monitor mode
        }
    }
}
