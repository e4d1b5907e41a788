using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner.SourceModel;
using NationalInstruments.SystemDesigner.SystemDiagram;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Extension methods for <see cref="ISystemModelContent"/>.
    /// </summary>
    internal static class SystemModelContentExtensions
    {
        /// <summary>
        /// Determines whether the system model content is any DAQ kind of device, module, chassis or accessory.
        /// A DAQ kind is any of:
        /// <see cref="DAQDeviceKind"/>, <see cref="DAQPXIModuleKind"/>,
        /// <see cref="DAQDesktopModuleKind"/>, <see cref="DAQChassisKind"/>, <see cref="CompactDAQModuleKind"/>,
        /// <see cref="DAQAccessoryKind"/>
        /// </summary>
        /// <param name="content">System model content</param>
        /// <returns>True if <paramref name="content"/> is any DAQ kind</returns>
        public static bool IsDaqKind(this ISystemModelContent content)
        {
            // The checks run in this order and stop at the first match; adding a new DAQ kind
            // means adding it here, or IsAliasTaken will not see content of that kind.
            return content.IsKind<DAQDeviceKind>() ||
                content.IsKind<DAQPXIModuleKind>() ||
                content.IsKind<DAQDesktopModuleKind>() ||
                content.IsKind<DAQChassisKind>() ||
                content.IsKind<CompactDAQModuleKind>() ||
                content.IsKind<DAQAccessoryKind>();
        }

        /// <summary>
        /// Determines whether the system model content is simulated.
        /// </summary>
        /// <param name="content">System model content</param>
        /// <returns>True if <paramref name="content"/> is simulated</returns>
        public static bool IsContentSimulated(this ISystemModelContent content)
        {
            // Content with no matching discovery entry counts as real hardware, not simulated.
            var discoveredContent = content.FindMatchingDiscoveryContent();
            if (discoveredContent == null)
            {
                return false;
            }

            // If discovery never set IsSimulated, the symbol's provided default is used rather
            // than a hard false.
            return discoveredContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated);
        }

        /// <summary>
        /// Determines whether the system model content supports sensor power.
        /// </summary>
        /// <param name="content">System model content</param>
        /// <returns>True if <paramref name="content"/> supports sensor power; False otherwise</returns>
        public static bool IsSensorPowerSupported(this ISystemModelContent content)
        {
            // A fieldDAQ device supports sensor power only when every one of its banks does.
            if (content.IsFieldDAQDevice())
            {
                var banks = content.GetFieldDAQBanks();
                // All returns true on an empty sequence, so a fieldDAQ device with no banks
                // reports sensor power as supported.
                return banks.All((c) => c.GetSymbolValueOrDefault(DAQmxSymbols.IsSensorPowerSupported, false));
            }
            // Other content reads the flag directly, and false is used when it is not set.
            return content.GetSymbolValueOrDefault(DAQmxSymbols.IsSensorPowerSupported, false);
        }

        /// <summary>
        /// Gets the value of a symbol if it is set on the device; otherwise return the default value.
        /// </summary>
        /// <typeparam name="TValueType">Type of the value of the symbol</typeparam>
        /// <param name="device">System model content</param>
        /// <param name="symbol">Symbol used to get the value</param>
        /// <param name="defaultValue">Value returned when the symbol is not set</param>
        /// <returns>Value of the symbol or default value</returns>
        public static TValueType GetSymbolValueOrDefault<TValueType>(
            this ISystemModelContent device, DynamicPropertySymbol<TValueType> symbol, TValueType defaultValue)
        {
            // Checking IsValueSet first means an unset symbol gives the caller's default, not the
            // symbol's own default.
            if (!device.IsValueSet(symbol))
            {
                return defaultValue;
            }

            return device.GetValue(symbol);
        }

        /// <summary>
        /// Gets all the fieldDAQ banks that are under the system model content 
        /// .
        /// </summary>
        /// <param name="device">System model content</param>
        /// <returns>IEnumerable of fieldDAQ banks</returns>
        public static IEnumerable<ISystemModelContent> GetFieldDAQBanks(this ISystemModelContent device)
        {
            // This returns null, not an empty sequence, for non-fieldDAQ content, so callers must
            // check the kind first or handle null.
            if (!IsFieldDAQDevice(device))
            {
                return null;
            }

            // SelfAndDescendantContent searches the whole subtree, so banks nested at any depth
            // are found.
            return device.SelfAndDescendantContent.OfKind<FieldDAQBankKind>();
        }

        /// <summary>
        /// Get the name handed to MAX to allow for creation of a user modifiable name
        /// </summary>
        /// <param name="device">the the system model content to be read</param>
        /// <returns>The name to be shown in MAX and DAQExpress</returns>
        public static string GetUserAlias(this ISystemModelContent device)
        {
            // Accessory aliases are built from model name, parent alias and slot, so any stored
            // HardwareAlias on an accessory is ignored.
            if (device.IsAccessory())
            {
                // For accessory, the user alias is not set in the catalog file, so we need to build it up here
                var parentUserAlias = GetParentUserAliasForAccessory(device);
                return GetUserAliasForAccessory(device, parentUserAlias);
            }
            string alias;
            // Content without a HardwareAlias gives an empty string, so several such items all
            // share the same alias.
            if (!device.TryGetValue(DiscoverySymbols.HardwareAlias, out alias))
            {
                return string.Empty;
            }
            return alias;
        }

        /// <summary>
        /// Gets the model name of the System Model Content.
        /// If the System Content does not have name or curator is null,
        /// then return empty string.
        /// </summary>
        /// <param name="device">System Model Content whose name to be fetched</param>
        /// <returns>Model name of the model</returns>
        public static string GetModelName(this ISystemModelContent device)
        {
            // With no curator the value store cannot be read, so an empty name is returned before
            // any symbol access.
            if (device.Curator == null)
            {
                return string.Empty;
            }

            if (!device.IsValueSet(Symbols.ModelName))
            {
                return string.Empty;
            }
            return device.GetValue(Symbols.ModelName);
        }

        /// <summary>
        /// Gets the slot number of an accessory content
        /// </summary>
        /// <param name="accessory">the accessory to get the slot number for</param>
        /// <returns>the slot number</returns>
        public static ulong GetSlotNumberForAccessory(this ISystemModelContent accessory)
        {
            var accessoryParent = GetConnectorForAccessory(accessory);
            // An accessory with no connector above it reports slot 0, the same value as an
            // accessory in slot 0.
            if (accessoryParent == null)
            {
                return 0;
            }

            return accessoryParent.GetSlotNumberForConnector();
        }

        /// <summary>
        /// Gets the user alias of the device that holds the connector of an accessory
        /// </summary>
        /// <param name="accessory">the accessory to get the parent user alias for</param>
        /// <returns>the user alias of the parent device, or an empty string</returns>
        public static string GetParentUserAliasForAccessory(this ISystemModelContent accessory)
        {
            var connector = GetConnectorForAccessory(accessory);
            if (connector == null)
            {
                return string.Empty;
            }

            // The first device found walking up from the connector owns the accessory; a nearer
            // device wins over an outer one.
            var parentDevice = connector.SelfAndAncestorContent.FirstOrDefault(content => content.IsDevice());
            if (parentDevice == null)
            {
                return string.Empty;
            }

            // If the parent device is itself an accessory this recurses; ordinary devices just
            // read HardwareAlias.
            return parentDevice.GetUserAlias();
        }

        /// <summary>
        /// Gets the slot number of a connector content
        /// </summary>
        /// <param name="connector">the connector to get the slot number for</param>
        /// <returns>the slot number</returns>
        public static ulong GetSlotNumberForConnector(this ISystemModelContent connector)
        {
            // An unset slot number reads as 0.
            if (!connector.IsValueSet(Symbols.SlotNumber))
            {
                return 0;
            }

            return (ulong)(connector.GetValue(Symbols.SlotNumber));
        }

        /// <summary>
        /// Check whether system model content is a device kind or not.
        /// </summary>
        /// <param name="hardware">System Model Content</param>
        /// <returns>true if model content is a device else false</returns>
        public static bool IsDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<DeviceKind>();
        }

        /// <summary>
        /// Check whether system model content is a accessory or not.
        /// </summary>
        /// <param name="hardware">System Model Content</param>
        /// <returns>true if model content is a accessory else false</returns>
        public static bool IsAccessory(this ISystemModelContent hardware)
        {
            return hardware.IsKind<AccessoryKind>();
        }

        /// <summary>
        /// Check whether system model content is a field DAQ device kind or not.
        /// </summary>
        /// <param name="hardware">System Model Content</param>
        /// <returns>true if model content is a field DAQ device else false</returns>
        public static bool IsFieldDAQDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQDeviceKind>();
        }

        /// <summary>
        /// Check whether system model content is a field DAQ bank kind or not.
        /// </summary>
        /// <param name="hardware">System Model Content</param>
        /// <returns>true if model content is a field DAQ bank else false</returns>
        public static bool IsFieldDAQBank(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQBankKind>();
        }

        /// <summary>
        /// Check whether system model content is a compact DAQ device kind or not.
        /// </summary>
        /// <param name="hardware">System Model Content</param>
        /// <returns>true if model content is a compact DAQ device else false</returns>
        public static bool IsCompactDaqModuleKind(this ISystemModelContent hardware)
        {
            return hardware.IsKind<CompactDAQModuleKind>();
        }

        /// <summary>
        /// Check if a compact daq module is under the input chassis or not
        /// </summary>
        /// <param name="module">a compact daq module</param>
        /// <param name="chassis">a cdaq chassis</param>
        /// <returns>true if the module is under the chassis. else false</returns>
        public static bool IsUnderChassis(this ISystemModelContent module, ISystemModelContent chassis)
        {
            // Only the nearest chassis ancestor counts, so nested chassis compare by their
            // innermost one.
            ISystemModelContent parentChassis = module.AncestorContent.OfKind<ChassisKind>().FirstOrDefault();
            // Two modules with no chassis count as being under the same chassis; if only one of
            // them has a chassis, the result is false.
            return ((parentChassis == null && chassis == null) || (parentChassis != null && chassis != null && parentChassis.Equals(chassis)));
        }

        /// <summary>
        /// Is the content an accessory connector
        /// </summary>
        /// <param name="discoveredContent">the scanned item from hardware</param>
        /// <returns></returns>
        private static bool IsAccessoryConnector(this ISystemModelContent discoveredContent)
        {
            return discoveredContent.IsKind<AccessorySlotKind>();
        }

        /// <summary>
        /// Format the user-visible name for the accessory
        /// </summary>
        /// <param name="accessory">the accessory</param>
        /// <param name="deviceName">the name of the device parent of the accessory</param>
        /// <returns>the user alias </returns>
        private static string GetUserAliasForAccessory(this ISystemModelContent accessory, string deviceName)
        {
            var accessoryName = GetModelName(accessory);
            var slotNumber = GetSlotNumberForAccessory(accessory);

            // For example, model "A", device "Dev1" and slot 2 give "A/Dev1/2"; an empty parent
            // alias gives "A//2".
            return string.Format(CultureInfo.InvariantCulture, AccessoryUserAliasFormat, accessoryName, deviceName, slotNumber);
        }

        /// <summary>
        /// Gets the connector of an accessory content
        /// </summary>
        /// <param name="accessory">the accessory to get the slot number for</param>
        /// <returns>the model content for the connector</returns>
        private static ISystemModelContent GetConnectorForAccessory(this ISystemModelContent accessory)
        {
            // The search includes the accessory itself, so content that is both accessory and
            // connector returns itself.
            return accessory.SelfAndAncestorContent.FirstOrDefault(content => content.IsAccessoryConnector());
        }

        /// <summary>
        /// The argument order is model name, then parent alias, then slot number.
        /// </summary>
        private const string AccessoryUserAliasFormat = "{0}/{1}/{2}";
    }
}
