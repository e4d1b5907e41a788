/*
 * Reads and writes three debug-session attributes of one device through a PropertyBagManager,
 * which finds the device's property bag by device name and expert name when the accessor is built.
 * Reads give false when no single bag matched, when the attribute is absent, or when any exception
 * is thrown. Writes save a copy of the bag with one attribute changed and then refresh that
 * attribute from the system.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Allows access to debug mode related driver attributes using the SystemApi.
    /// </summary>
    internal sealed class SystemApiStaticDebugAttributeAccessor
    {
        private static readonly AttributeTag IsDebugSessionSupportedTag =
            new AttributeTag(268439552);

        private static readonly AttributeTag DebugSessionConfigurationTag =
            new AttributeTag(268443648);

        private static readonly AttributeTag DebugSessionServerIsOutOfProcessTag =
            new AttributeTag(268447744);

        private const uint DebugDisabled = 0u;
        private const uint DebugEnabled = 1u;

        /// <summary>
        /// Maps the boolean enabled flag to the unsigned configuration value the driver stores and
        /// back: false to DebugDisabled, true to DebugEnabled.
        /// </summary>
        private static readonly IDriverValueConverter<bool, uint> DebugSessionConfigurationStateConverter =
                DriverValueConverterFactory.Create(new Dictionary<bool, uint>
                {
                    { false, DebugDisabled },
                    { true, DebugEnabled },
                });

        private readonly PropertyBagManager propertyBagManager;

        /// <summary>
        /// The bag is looked up only here, so a renamed device needs a new accessor;
        /// BaseDeviceCapabilities creates one for each call.
        /// </summary>
        internal SystemApiStaticDebugAttributeAccessor(string deviceName, string expertName)
        {
            propertyBagManager = new PropertyBagManager(deviceName, expertName);
        }

        #region static capabilities accessors

        public bool IsDebugSessionSupported()
        {
            try
            {
                return propertyBagManager.GetPropertyOrDefault(IsDebugSessionSupportedTag, false);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        public bool IsDebugSessionEnabled()
        {
            try
            {
                // An absent configuration attribute reads as DebugDisabled, which converts to
                // false.
                var enabledState = propertyBagManager.GetPropertyOrDefault(DebugSessionConfigurationTag, DebugDisabled);
                return DebugSessionConfigurationStateConverter.ConvertValueFromDriver(enabledState);
            }
            catch
            {
                return false;
            }
        }

        public bool IsDebugSessionServerOutOfProcess()
        {
            try
            {
                return propertyBagManager.GetPropertyOrDefault(DebugSessionServerIsOutOfProcessTag, false);
            }
            catch
            {
                return false;
            }
        }

        public async Task SetDebugSessionEnabledAsync(bool newValue)
        {
            // The enabled state is written as its unsigned driver value, while the out-of-process
            // flag below is written as a plain boolean, each through the matching SetPropertyAsync
            // overload.
            var stateValue = DebugSessionConfigurationStateConverter.ConvertValueToDriver(newValue);
            var statusCode = await propertyBagManager.SetPropertyAsync(DebugSessionConfigurationTag, stateValue);
            LogOnNonZeroCode(statusCode);
        }

        public async Task SetDebugSessionServerOutOfProcessAsync(bool newValue)
        {
            var statusCode = await propertyBagManager.SetPropertyAsync(DebugSessionServerIsOutOfProcessTag, newValue);
            LogOnNonZeroCode(statusCode);
        }

        private static void LogOnNonZeroCode(int returnCode)
        {
            if (returnCode != PropertyBagManager.NotValidatedPropertyBagReturnCode)
            {
            }
        }
    }
}
