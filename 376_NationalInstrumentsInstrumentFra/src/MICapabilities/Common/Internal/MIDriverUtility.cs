using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Driver utility class for Modular Instruments.
    /// This class implements methods IDriverUtility and ISessionOperations.
    /// </summary>
    internal sealed class MIDriverUtility : IDriverUtility, ISessionOperations
    {
        private readonly SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate;
        private readonly string unlocalizedInstrumentName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MIDriverUtility"/> class.
        /// </summary>
        /// <param name="getSessionInfoDelegate">The get session information delegate to use for session information.</param>
        /// <param name="unlocalizedInstrumentName">The driver session ivi name.</param>
        public MIDriverUtility(
            SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate,
            string unlocalizedInstrumentName)
        {
            // Probes the driver once with null buffers; if the entry point or DLL is missing, or
            // anything else throws, the delegate is dropped and session queries run without it.
            try
            {
                uint sessions;
                getSessionInfoDelegate.Invoke(null, null, 0, out sessions);

                this.getSessionInfoDelegate = getSessionInfoDelegate;
            }
            catch (System.EntryPointNotFoundException)
            {
                this.getSessionInfoDelegate = null;
            }
            catch (System.DllNotFoundException)
            {
                this.getSessionInfoDelegate = null;
            }
            catch (System.Exception)
            {
                this.getSessionInfoDelegate = null;
            }

            this.unlocalizedInstrumentName = unlocalizedInstrumentName;
        }

        /// <summary>
        /// Checks to see if device is persistent (monitorable) by checking for an open session.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <returns>True if session is independent otherwise false.</returns>
        public bool IsDevicePersistent(IDeviceDescriptor device)
        {
            return GetOpenSessionsInformation(device.DeviceName) != string.Empty;
        }

        /// <summary>
        /// Checks if a device can be monitored.
        /// </summary>
        /// <param name="device">The device that is monitored.</param>
        /// <returns>True if the device is already in use.</returns>
        public bool CanMonitorDevice(IDeviceDescriptor device)
        {
            return DeviceHasUserSession(device);
        }

        /// <summary>
        /// Checks if the driver supports debug mode.
        /// </summary>
        /// <param name="devices">List of devices that are using the driver.</param>
        /// <returns>True if all devices with an expert support debug sessions.</returns>
        public bool DoesDriverSupportDebugMode(IEnumerable<IDeviceDescriptor> devices)
        {
            var debugAttributeAccessors =
                devices.Where(device => !string.IsNullOrEmpty(AsBaseDeviceCapabilities(device).ExpertName))
                    .Select(
                        device =>
                            new SystemApiStaticDebugAttributeAccessor(
                                device.DeviceName, AsBaseDeviceCapabilities(device).ExpertName)).ToList();
            if (debugAttributeAccessors.Count > 0)
            {
                return debugAttributeAccessors.All(accessor => accessor.IsDebugSessionSupported());
            }

            return false;
        }

        public bool DoesDeviceHaveDebugModeEnabled(IDeviceDescriptor device)
        {
            // Throws InvalidCastException when the first capabilities are not
            // BaseDeviceCapabilities.
            if (string.IsNullOrEmpty(AsBaseDeviceCapabilities(device).ExpertName))
            {
                return false;
            }

            var debugAttributeAccessorList = new SystemApiStaticDebugAttributeAccessor(device.DeviceName, AsBaseDeviceCapabilities(device).ExpertName);
            return debugAttributeAccessorList.IsDebugSessionEnabled();
        }

        /// <summary>
        /// Checks to see if the complete device is reserved, not just a specific channel.
        /// </summary>
        /// <param name="deviceName">The device that is being checked for reservation.</param>
        /// <returns>True if reserved and false otherwise.</returns>
        public bool IsSessionReservedForDevice(string deviceName)
        {
            // An empty source name asks about the whole device rather than one channel.
            return SessionInformationUtility.IsSessionReservedForSource(GetOpenSessionsInformation(deviceName), string.Empty);
        }

        /// <summary>
        /// Check to see if another high priority session exists with the given device name.
        /// </summary>
        /// <param name="deviceName">The name of the device to check.</param>
        /// <returns>True if a high priority session exists on the correct device.</returns>
        public bool DoesHighPrioritySessionExistForDevice(string deviceName)
        {
            return SessionInformationUtility.DoesHighPrioritySessionExistForSource(GetOpenSessionsInformation(deviceName), string.Empty);
        }

        /// <summary>
        /// Checks if a device can be monitored.
        /// </summary>
        /// <param name="deviceName">The device that is monitored.</param>
        /// <returns>True if the device is already in use.</returns>
        public bool CanMonitorDevice(string deviceName)
        {
            return SessionInformationUtility.CanMonitorDevice(GetOpenSessionsInformation(deviceName));
        }

        /// <summary>
        /// When we are starting a session, we need to know if the source is already reserved.
        /// Some devices are incapable of handling multiple routes for the same device, so we 
        /// need to know what the link between tasks and channels.
        /// Passing in the sessionIdentifier.Handle, we can see check if the channel we are using
        /// for our task is already in use by that same task.
        /// </summary>
        /// <param name="sourceName">The source that we want to start a session on.</param>
        /// <param name="sessionParameters">The sessions parameters..</param>
        /// <returns>True if this session is already reserved by this task and false otherwise.</returns>
        public bool IsSessionReservedByCurrentTask(string sourceName, ISessionParameters sessionParameters)
        {
            return SessionInformationUtility.IsSessionReservedByCurrentTask(
                GetOpenSessionsInformation(StringExtensions.GetDeviceNameFromChannelSource(sourceName)), sourceName, sessionParameters.GetSessionIdentifier<int>());
        }

        /// <summary>
        /// Check to see if a session is of a type which allows only monitoring.
        /// </summary>
        /// <param name="sourceName">The name of the session to look for in the session list.</param>
        /// <returns>True if the given session is monitorable.</returns>
        public bool IsSessionMonitorable(string sourceName)
        {
            return SessionInformationUtility.IsSessionMonitorable(
                    GetOpenSessionsInformation(
                        StringExtensions.GetDeviceNameFromChannelSource(sourceName)), sourceName);
        }

        /// <summary>
        /// Check to see if a session is of a type which allows configuration only (not monitoring).
        /// </summary>
        /// <param name="sourceName">The name of the session to look for in the session list.</param>
        /// <returns>True if the given session is specific (not monitorable).</returns>
        public bool IsSessionReservedForSource(string sourceName)
        {
            return SessionInformationUtility.IsSessionReservedForSource(
                    GetOpenSessionsInformation(
                        StringExtensions.GetDeviceNameFromChannelSource(sourceName)), sourceName);
        }

        /// <summary>
        /// Check to see if another high priority session exists
        /// </summary>
        /// <param name="sourceName">The name of the session to look for in the session list.</param>
        /// <returns>True if a high priority session exists.</returns>
        public bool DoesHighPrioritySessionExistForSource(string sourceName)
        {
            return SessionInformationUtility.DoesHighPrioritySessionExistForSource(
                    GetOpenSessionsInformation(
                        StringExtensions.GetDeviceNameFromChannelSource(sourceName)), sourceName);
        }

        /// <summary>
        /// Get a list of reserved channels for a particular device.  If the device is reserved, then all the channels are returned.
        /// </summary>
        /// <param name="deviceName">The device to get the reserved channels for.</param>
        /// <returns>The reserved channels for the device.</returns>
        public IEnumerable<string> GetReservedChannelsForDevice(string deviceName)
        {
            return SessionInformationUtility.GetReservedChannelsForDevice(GetOpenSessionsInformation(deviceName));
        }

        /// <summary>
        /// Casts the device's first capabilities to BaseDeviceCapabilities.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <returns>device.FirstDeviceCapabilities as BaseDeviceCapabilities.</returns>
        private static BaseDeviceCapabilities AsBaseDeviceCapabilities(IDeviceDescriptor device)
        {
            return (BaseDeviceCapabilities)device.FirstDeviceCapabilities;
        }

        /// <summary>
        /// Gets the open sessions from the driver for a particular device.
        /// </summary>
        /// <param name="deviceName">The device to get open users for.</param>
        /// <returns>A list of sessions that are open.</returns>
        private string GetOpenSessionsInformation(string deviceName)
        {
            return SessionInformationUtility.GetSessionInformationFromDriver(deviceName, getSessionInfoDelegate);
        }

        /// <summary>
        /// Checks to see whether the device has a user session.
        /// </summary>
        /// <param name="device">The device that is checked.</param>
        /// <returns>True if device is already in use. Otherwise false.</returns>
        private bool DeviceHasUserSession(IDeviceDescriptor device)
        {
            var sessionInfo = GetOpenSessionsInformation(device.DeviceName);
            var sources = device.SourcesForSfpType(unlocalizedInstrumentName);
            foreach (var source in sources)
            {
                var bMonitorable = SessionInformationUtility.IsSessionMonitorable(
                    sessionInfo, source);
                var bHighPriority = SessionInformationUtility.DoesHighPrioritySessionExistForSource(
                    sessionInfo, source);

                if (bMonitorable && bHighPriority)
                    return true;
            }

            return false;
        }
    }
}
