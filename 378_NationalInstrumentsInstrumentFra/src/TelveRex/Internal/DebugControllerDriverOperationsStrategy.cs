using Ivi.Driver;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using System;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// Session strategy used while remote debugging: it reuses the existing monitor mode session,
    /// so closing, stopping and monitor mode setup do nothing here.
    /// </summary>
    internal sealed class DebugControllerDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public void CreateSessionForDevice(DriverOperations driverOperations, MIDriverUtility driverUtility, DeviceIdentificationInformation deviceIdInfo, SessionType sessionType)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));
            Verifier.VerifyArgumentIsNotNullOrEmpty(deviceIdInfo.DeviceName, nameof(deviceIdInfo.DeviceName));

            // For Remote Debugging scenarios, there is an existing MI monitor mode session that must be re-used. The framework
            // will never request the use of a high priority or debug mode session, so we must look for the monitor mode session.
            // By selecting the monitor mode session, use of the debug controller configuration is enabled. The generic code will
            // check for configuration to use and not get stuck in debug mode accidentally if the remote debugging is turned off.
            if (driverUtility.DoesHighPrioritySessionExistForDevice(deviceIdInfo.DeviceName))
                driverOperations.ActiveSessionManager.CreateSessionForDebugMode(deviceIdInfo.DeviceName);
        }

        /// <summary>
        /// The debug session belongs to the existing monitor mode session, so there is nothing of
        /// its own to close.
        /// </summary>
        public void Close(DriverOperations driverOperations) { }

        public void ConfigureMonitorMode(DriverOperations driverOperations, MIDriverUtility driverUtility, string deviceName) { }

        public bool IsSessionAvailable(DriverOperations driverOperations, string deviceName)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));

            // Only a debug mode session counts; a plain session for the same device returns false.
            return driverOperations.ActiveSessionManager.SessionExistsForDeviceInDebugMode(deviceName);
        }

        public void KeepAcquisitionActive(DriverOperations driverOperations)
        {
            Verifier.VerifyArgumentIsNotNull(driverOperations, nameof(driverOperations));

            // You should call Initiate after changing fetch options to avoid overwritting the setting
            // `Sampling Mode` to `Number of Records` while readback is active.
            driverOperations.Initiate();
        }

        /// <summary>
        /// Reads with the expected record number equal to the sample count; when the trigger has
        /// not occurred, both outputs become null rather than an exception.
        /// </summary>
        public void ReadWaveforms(DriverOperations driverOperations, IAcquisitionModeStrategy acquisitionModeStrategy, string channelNames, int numberOfSamples, long numberOfSamplesForThumbnail, out IFetchedWaveform[] fetchedWaveforms, out IFetchedWaveform[] thumbnailWaveforms)
        {
            try
            {
                var expectedRecordNumber = numberOfSamples;
                MonitorModeDriverOperationsStrategy.ReadWaveformsOneByOne(driverOperations, acquisitionModeStrategy, channelNames, numberOfSamples, expectedRecordNumber, numberOfSamplesForThumbnail, out fetchedWaveforms, out thumbnailWaveforms);
            }
            catch (Exception e) when (TriggerHasNotOccurredException(e))
            {
                // Callers must handle null arrays, which here mean no data yet rather than an
                // error.
                fetchedWaveforms = null;
                thumbnailWaveforms = null;
            }
        }

        public void Start(DriverOperations driverOperations, string deviceName, SessionType preferredSessionType)
        {
            // Queries status before initiating again so the shared session is started from its
            // current acquisition state.
            driverOperations.ActiveSessionManager.Session.Measurement.Status();
            driverOperations.Initiate();
        }

        public void Stop(DriverOperations driverOperations, string deviceName) { }

        private static bool TriggerHasNotOccurredException(Exception e)
        {
            // Any exception that is not an IviCDriverException yields null here, so the comparison
            // is false and the exception propagates.
            var driverException = e as IviCDriverException;
            // Number of trigger(s) received for acquisition did not match number required to stop acquisition.

            // Note that kScope_TriggerHasNotOccurredCode may be a strange name for an error, but this particular
            // error usually just means the timebase wasn't running when the Read was called.
            return driverException?.ErrorCode == Constants.TriggerHasNotOccurredErrorCode;
        }
    }
}
