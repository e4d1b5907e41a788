/*
 * Declares the device-session operations a driver strategy implements, each taking the
 * DriverOperations object it acts on. Also declares a native entry point that fills a
 * caller-supplied StringBuilder named json with open-session information for a resource.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Scope;
using NationalInstruments.ModularInstruments.TelveRex;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal interface IDriverOperationsStrategy
    {
        void CreateSessionForDevice(DriverOperations driverOperations, MIDriverUtility driverUtility, DeviceIdentificationInformation deviceIdInfo, SessionType sessionType);

        void Close(DriverOperations driverOperations);

        void ConfigureMonitorMode(DriverOperations driverOperations, MIDriverUtility driverUtility, string deviceName);

        bool IsSessionAvailable(DriverOperations driverOperations, string deviceName);

        void KeepAcquisitionActive(DriverOperations driverOperations);

        /// <summary>
        /// Results come back only through the two out arrays, one for the requested samples and one
        /// for the thumbnail. The thumbnail count is a long while numberOfSamples is an int.
        /// </summary>
        void ReadWaveforms(DriverOperations driverOperations, IAcquisitionModeStrategy acquisitionModeStrategy, string channelNames, int numberOfSamples, long numberOfSamplesForThumbnail, out IFetchedWaveform[] fetchedWaveforms, out IFetchedWaveform[] thumbnailWaveforms);

        void Start(DriverOperations driverOperations, string deviceName, SessionType sessionType);

        void Stop(DriverOperations driverOperations, string deviceName);
    }

    internal static class ScopeNativeMethods
    {
        /// <summary>
        /// ANSI marshaling with BestFitMapping off and ThrowOnUnmappableChar on makes a
        /// resourceName character with no ANSI mapping throw instead of being substituted.
        /// PreserveSig true returns the native int status directly, and SetLastError false means
        /// GetLastWin32Error is not set by this call.
        /// </summary>
        [DllImport("telveRex_64.dll", EntryPoint = "telveRex_GetOpenSessionsInformation", CharSet = CharSet.Ansi, ExactSpelling = true, PreserveSig = true, SetLastError = false, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int GetOpenSessionsInformation(string resourceName, StringBuilder json, UInt32 bufferSize, out UInt32 bufferSizeNeeded);
    }
}
