using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class implements the common functionality of querying session information related to MultiInstrument(MI) class specific drivers.
    /// </summary>
    /// <remarks>
    /// To enable containment of company secret code (STATUS_CODES.txt header), we provide a SessionInformationUtility.GetSessionInfoDelegate delegate,
    /// which should point at the driver-specific wrapper to dratemex_GetSessionInformation (NIHSDIO_GetSessionInformation or drateMex_GetSessionInformation)
    /// that exists in the same 64-bit driver runtime DLL (nihsdio.dll or dratemex.dll respectively) as nihsdio_InitWithOptions (or drateMex_InitWithOptions).
    /// </remarks>
    internal sealed class MIDriverUtility : IDriverUtility, ISessionOperations
    {
        private readonly SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate;
        private readonly string unlocalizedInstrumentName;

        /// <summary>
        /// Constructs an instance of MI driver utility RPC wrapper to query session information
        /// </summary>
        /// <param name="getSessionInfoDelegate">
        /// Driver-specific wrapper delegate to dratemex_GetSessionInformation or nihsdio_GetSessionInformation,
        /// existing inside the same driver DLL as nihsdio_InitWithOptions or drateMex_InitWithOptions respectively.
        /// </param>
        /// <param name="unlocalizedInstrumentName">Unlocalized instrument type name</param>
        public MIDriverUtility(
            SessionInformationUtility.GetSessionInfoDelegate getSessionInfoDelegate,
            string unlocalizedInstrumentName)
        {
            // A probe call with null buffers checks that the driver entry point can be loaded; on
            // any failure the delegate is left null.
            try
            {
                uint actualSize;
                getSessionInfoDelegate(null, null, 0, out actualSize);
                this.getSessionInfoDelegate = getSessionInfoDelegate;
            }
            catch (EntryPointNotFoundException)
            {
                this.getSessionInfoDelegate = null;
            }
            catch (DllNotFoundException)
            {
                this.getSessionInfoDelegate = null;
            }
            catch (Exception)
            {
                this.getSessionInfoDelegate = null;
            }
            this.unlocalizedInstrumentName = unlocalizedInstrumentName;
        }

        /// <summary>
        /// Determines whether session has been configured for a device by user
        /// </summary>
        /// <param name="device">Device to check for persistent sessions.</param>
        /// <returns>Whether the device has session configured or not.</returns>
        public bool IsDevicePersistent(IDeviceDescriptor device)
        {
            // Persistent means the driver reports any session information text at all for the
            // device.
            return SessionInformationUtility.GetSessionInformationFromDriver(device.DeviceName, this.getSessionInfoDelegate) != string.Empty;
        }

        /// <summary>
        /// Determines whether a device can be monitored
        /// </summary>
        /// <param name="device">Device to check</param>
        /// <returns>Whether device can be monitored or not</returns>
        public bool CanMonitorDevice(IDeviceDescriptor device)
        {
            return this.DeviceHasUserSession(device);
        }

        /// <summary>
        /// Determines whether the driver supports debug mode
        /// </summary>
        /// <param name="devices">A list of devices to check for debug mode support</param>
        /// <returns>Whether the driver supports debug mode</returns>
        public bool DoesDriverSupportDebugMode(IEnumerable<IDeviceDescriptor> devices)
        {
            // Devices without an expert name are skipped. Support is reported only when at least
            // one device qualifies and every qualifying device supports debug.
            var deviceDebugAccessors = devices
                .Where(device => !string.IsNullOrEmpty(AsBaseDeviceCapabilities(device).ExpertName))
                .Select(device => new SystemApiStaticDebugAttributeAccessor(device.DeviceName, AsBaseDeviceCapabilities(device).ExpertName))
                .ToList();

            if (deviceDebugAccessors.Count > 0)
            {
                return deviceDebugAccessors.All(accessor => accessor.IsDebugSessionSupported());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether a particular is device has debug mode enabled
        /// </summary>
        /// <param name="device">Device to check for debug mode enabled/disabled</param>.
        /// <returns>Whether the device has debug mode enabled</returns>
        public bool DoesDeviceHaveDebugModeEnabled(IDeviceDescriptor device)
        {
            // The cast throws if the first capabilities object is not a BaseDeviceCapabilities.
            if (string.IsNullOrEmpty(AsBaseDeviceCapabilities(device).ExpertName))
            {
                return false;
            }

            var debugAccessor = new SystemApiStaticDebugAttributeAccessor(device.DeviceName, AsBaseDeviceCapabilities(device).ExpertName);
            return debugAccessor.IsDebugSessionEnabled();
        }

        /// <summary>
        /// Determines whether session is reserved for the entire device
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <returns>Whether session is reserved or not</returns>
        public bool IsSessionReservedForDevice(string deviceName)
        {
            // An empty source name asks about the whole device, not one channel.
            return SessionInformationUtility.IsSessionReservedForSource(this.GetOpenSessionsInformation(deviceName), string.Empty);
        }

        /// <summary>
        /// Determines whether high priority session exists for the device
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <returns>Whether high priority session exists or not</returns>
        public bool DoesHighPrioritySessionExistForDevice(string deviceName)
        {
            return SessionInformationUtility.DoesHighPrioritySessionExistForSource(this.GetOpenSessionsInformation(deviceName), string.Empty);
        }

        /// <summary>
        /// Determines whether device can be monitored or not
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <returns>Whether device can be monitored or not</returns>
        public bool CanMonitorDevice(string deviceName)
        {
            return SessionInformationUtility.CanMonitorDevice(this.GetOpenSessionsInformation(deviceName));
        }

        /// <summary>
        /// Determines whether session is reserved by current task or not
        /// </summary>
        /// <param name="sourceName">Source name of the device</param>
        /// <param name="sessionParameters">Session Parameters</param>
        /// <returns>Whether session is reserved or not</returns>
        public bool IsSessionReservedByCurrentTask(string sourceName, ISessionParameters sessionParameters)
        {
            // The source name is turned into its device name for the lookup, while the source
            // itself is still used to match inside the session information.
            return SessionInformationUtility.IsSessionReservedByCurrentTask(
                this.GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()),
                sourceName,
                sessionParameters.GetSessionIdentifier<int>());
        }

        /// <summary>
        /// Determines whether a session is monitorable
        /// </summary>
        /// <param name="sourceName">Source name related to the session being checked</param>
        /// <returns>Whether session is monitorable or not</returns>
        public bool IsSessionMonitorable(string sourceName)
        {
            return SessionInformationUtility.IsSessionMonitorable(this.GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()), sourceName);
        }

        /// <summary>
        /// Determines whether session is reserved for current source name
        /// </summary>
        /// <param name="sourceName">Stream name of the device</param>
        /// <returns>Whether session is reserved or not</returns>
        public bool IsSessionReservedForSource(string sourceName)
        {
            return SessionInformationUtility.IsSessionReservedForSource(this.GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()), sourceName);
        }

        /// <summary>
        /// Determines whether high priority session exists for a particular source of device
        /// </summary>
        /// <param name="sourceName">Source name of the device</param>
        /// <returns>Whether high priority session exists or not</returns>
        public bool DoesHighPrioritySessionExistForSource(string sourceName)
        {
            return SessionInformationUtility.DoesHighPrioritySessionExistForSource(this.GetOpenSessionsInformation(sourceName.GetDeviceNameFromChannelSource()), sourceName);
        }

        /// <summary>
        ///  Returns the reserved channels for a particular device
        /// </summary>
        /// <param name="deviceName">Device name of the device</param>
        /// <returns>Reserved channels i.e. source names</returns>
        public IEnumerable<string> GetReservedChannelsForDevice(string deviceName)
        {
            return SessionInformationUtility.GetReservedChannelsForDevice(this.GetOpenSessionsInformation(deviceName));
        }

        /// <summary>
        /// Gets the BaseDeviceCapabilities from IDeviceCapabilities
        /// </summary>
        /// <param name="device">IDeviceDescriptor which contains the IDeviceCapabilities</param>
        /// <returns>BaseDeviceCapabilities corresponding to that particular device</returns>
        private static BaseDeviceCapabilities AsBaseDeviceCapabilities(IDeviceDescriptor device)
        {
            // An unchecked cast; it throws InvalidCastException if the device capabilities come
            // from another plug-in type.
            return (BaseDeviceCapabilities)device.FirstDeviceCapabilities;
        }

        /// <summary>
        /// This method returns open session information of the particular device
        /// </summary>
        /// <param name="deviceName">Device name</param>
        /// <returns>Session information</returns>
        private string GetOpenSessionsInformation(string deviceName)
        {
            // The delegate may be null if the probe in the constructor failed; that case is left
            // to SessionInformationUtility.
            return SessionInformationUtility.GetSessionInformationFromDriver(deviceName, this.getSessionInfoDelegate);
        }

        /// <summary>
        /// Gets the information whether any user session is currently open on the device
        /// </summary>
        /// <param name="device">Device to check for user sessions</param>
        /// <returns>Device has User Session or not</returns>
        private bool DeviceHasUserSession(IDeviceDescriptor device)
        {
            // The session information is fetched once and reused for each source, instead of
            // calling the driver once per source.
            string openSessions = this.GetOpenSessionsInformation(device.DeviceName);

            foreach (string sourceName in device.SourcesForSfpType(this.unlocalizedInstrumentName))
            {
                bool isSessionMonitorable = SessionInformationUtility.IsSessionMonitorable(openSessions, sourceName);
                bool isHighPrioritySessionExisting = SessionInformationUtility.DoesHighPrioritySessionExistForSource(openSessions, sourceName);
                // Both conditions must hold on the same source; a monitorable session on one
                // source and a high priority one on another does not count.
                if (isSessionMonitorable && isHighPrioritySessionExisting)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
