// Written for this part: its copy of the shared driver utility, with the session queries this part makes.
using System;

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

        /// <summary>Whether any session holds the device or one of its channels.</summary>
        public bool IsSessionReservedForDevice(string deviceName)
        {
            return SessionInformationUtility.IsSessionReservedForSource(GetOpenSessionsInformation(deviceName), string.Empty);
        }

        public bool DoesHighPrioritySessionExistForDevice(string deviceName)
        {
            return SessionInformationUtility.DoesHighPrioritySessionExistForSource(GetOpenSessionsInformation(deviceName), string.Empty);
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
