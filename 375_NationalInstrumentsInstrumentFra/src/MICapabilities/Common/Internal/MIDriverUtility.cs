// Written for this part: its copy of the shared driver utility, with the session queries this part makes.
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Answers session questions from the driver's open-session information, read through the driver-specific
    /// native function the delegate points at.
    /// </summary>
    internal sealed class MIDriverUtility : IDriverUtility, ISessionOperations
    {
        private readonly SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate;

        public MIDriverUtility(SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate, string unlocalizedInstrumentName)
        {
            // A probe call checks that the driver entry point loads; when it does not (no driver installed), the
            // delegate is dropped and every query sees no sessions.
            try
            {
                uint bufferSizeNeeded;
                getSessionInfoDelegate(null, null, 0, out bufferSizeNeeded);
                this.getSessionInfoDelegate = getSessionInfoDelegate;
            }
            catch (Exception)
            {
                this.getSessionInfoDelegate = null;
            }
        }

        /// <summary>One entry per open session on the device: its channels, comma separated.</summary>
        public string[] GetReservedChannelsForDevice(string deviceName)
        {
            return SessionInformationUtility.GetReservedChannelsForDevice(GetOpenSessionsInformation(deviceName)).ToArray();
        }

        public bool IsSessionReservedForSource(string sourceName)
        {
            return SessionInformationUtility.IsSessionReservedForSource(GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()), sourceName);
        }

        public bool IsSessionMonitorable(string sourceName)
        {
            return SessionInformationUtility.IsSessionMonitorable(GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()), sourceName);
        }

        private string GetOpenSessionsInformation(string deviceName)
        {
            return SessionInformationUtility.GetSessionInformationFromDriver(deviceName, this.getSessionInfoDelegate);
        }
    }
}
