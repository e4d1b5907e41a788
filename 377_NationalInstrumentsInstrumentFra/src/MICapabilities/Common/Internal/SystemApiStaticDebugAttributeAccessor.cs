using NationalInstruments.SystemApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// This class abstracts all the methods to read and write device's debug attributes from/into System API's property bag.
    /// </summary>
    internal sealed class SystemApiStaticDebugAttributeAccessor
    {
        /// <summary>
        /// These tags are read and written as raw numeric attribute tags; their values must match
        /// what the driver registers.
        /// </summary>
        private static readonly AttributeTag IsDebugSessionSupportedTag = new AttributeTag(0x10001000);

        /// <summary>
        /// Maps false to 0 and true to 1 for the stored configuration value.
        /// </summary>
        private static readonly IDriverValueConverter<bool, uint> DebugSessionConfigurationStateConverter = DriverValueConverterFactory.Create(new Dictionary<bool, uint>()
            {
                { false, DebugDisabled },
                { true, DebugEnabled },
            });
        private static readonly AttributeTag DebugSessionConfigurationTag = new AttributeTag(0x10002000);
        private static readonly AttributeTag DebugSessionServerIsOutOfProcessTag = new AttributeTag(0x10003000);
        /// <summary>
        /// These constants are declared after the converter that uses them, but as consts they are
        /// compile-time values, so the static initializer order does not matter.
        /// </summary>
        private const uint DebugDisabled = 0;
        private const uint DebugEnabled = 1;

        private readonly PropertyBagManager propertyBagManager;

        internal SystemApiStaticDebugAttributeAccessor(string deviceName, string expertName)
        {
            this.propertyBagManager = new PropertyBagManager(deviceName, expertName);
        }

        /// <summary>
        /// Gets a value indicating whether a debug session is supported by the device through System API
        /// </summary>
        /// <returns>A value indicating whether debug is supported</returns>
        public bool IsDebugSessionSupported()
        {
            // Any failure to read, including a cast error, is reported as "not supported", so this
            // never throws.
            try
            {
                return this.propertyBagManager.GetPropertyOrDefault(SystemApiStaticDebugAttributeAccessor.IsDebugSessionSupportedTag, false);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a debug session is enabled through System API
        /// </summary>
        /// <returns>A value indicating whether debug is enabled</returns>
        public bool IsDebugSessionEnabled()
        {
            try
            {
                // The missing-attribute default is DebugDisabled, so an absent setting reads as
                // false.
                uint value = this.propertyBagManager.GetPropertyOrDefault(SystemApiStaticDebugAttributeAccessor.DebugSessionConfigurationTag, SystemApiStaticDebugAttributeAccessor.DebugDisabled);
                // A stored value other than 0 or 1 presumably makes the converter throw, and the
                // catch below turns that into false.
                return SystemApiStaticDebugAttributeAccessor.DebugSessionConfigurationStateConverter.ConvertValueFromDriver(value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a debug session server is out-of-process
        /// </summary>
        /// <returns>A value indicating whether debug server is out-of-process</returns>
        public bool IsDebugSessionServerOutOfProcess()
        {
            try
            {
                return this.propertyBagManager.GetPropertyOrDefault(SystemApiStaticDebugAttributeAccessor.DebugSessionServerIsOutOfProcessTag, false);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Enables or disables a debug session. Changes System API's property bag.
        /// </summary>
        /// <param name="newValue">New value written to the debug session attribute</param>
        public async Task SetDebugSessionEnabledAsync(bool newValue)
        {
            // Stored as a uint through the converter, while the out-of-process flag below is
            // stored as a bool.
            uint driverValue = SystemApiStaticDebugAttributeAccessor.DebugSessionConfigurationStateConverter.ConvertValueToDriver(newValue);
            int returnCode = await this.propertyBagManager.SetPropertyAsync(SystemApiStaticDebugAttributeAccessor.DebugSessionConfigurationTag, driverValue);
            LogOnNonZeroCode(returnCode);
        }

        /// <summary>
        /// Enables or disables whether a debug session server is out-of-process. Changes System API's property bag.
        /// </summary>
        /// <param name="newValue">New value written to the debug session attribute</param>
        public async Task SetDebugSessionServerOutOfProcessAsync(bool newValue)
        {
            int returnCode = await this.propertyBagManager.SetPropertyAsync(SystemApiStaticDebugAttributeAccessor.DebugSessionServerIsOutOfProcessTag, newValue);
            LogOnNonZeroCode(returnCode);
        }

        /// <summary>
        /// The code is currently ignored, so failed writes go unnoticed by callers.
        /// </summary>
        private static void LogOnNonZeroCode(int returnCode)
        {
        }
    }
}
