using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using FieldDAQSymbols = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Useful extension methods for system model content of DAQmx hardware.
    /// </summary>
    internal static class SystemModelContentExtensions
    {
        #region Inline Data Manipulation Methods

        /// <summary>
        /// Checks whether a given system model content is of the kinds listed below.
        /// </summary>
        /// <param name="content">The system model content item to check.</param>
        /// <returns>
        /// <see langword="true" /> if provided content is kind of:
        /// <see cref="DAQDeviceKind" />,
        /// <see cref="DAQPXIModuleKind" />,
        /// <see cref="DAQDesktopModuleKind" />,
        /// <see cref="DAQChassisKind" />,
        /// <see cref="CompactDAQModuleKind" /> or
        /// <see cref="DAQAccessoryKind" />.
        /// <see langword="false" /> otherwise.
        /// </returns>
        //------------------------------------------------------
        public static bool IsDaqKind(this ISystemModelContent content)
        //------------------------------------------------------
        {
            return content.IsKind<DAQDeviceKind>() ||
                   content.IsKind<DAQPXIModuleKind>() ||
                   content.IsKind<DAQDesktopModuleKind>() ||
                   content.IsKind<DAQChassisKind>() ||
                   content.IsKind<CompactDAQModuleKind>() ||
                   content.IsKind<DAQAccessoryKind>();
        }

        /// <summary>
        /// Gets the IsSimulated property from the associated discovery object. If not present,
        /// provided content is treated as non-simulated.
        /// </summary>
        /// <param name="content">
        /// The system model content to check.
        /// </param>
        /// <returns>
        /// Returns value of IsSimulated property from the associated discovery content.
        /// Returns <see langword="false" /> if the discovered content could not be found,
        /// or it does not have IsSimulated property.
        /// </returns>
        //------------------------------------------------------
        public static bool IsContentSimulated(this ISystemModelContent content)
        //------------------------------------------------------
        {
            ISystemModelContent discovery = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            if (discovery == null)
                return false;

            return (discovery.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated));
        }

        /// <summary>
        /// Determines if sensor power is supported on this component or any of its field DAQ banks
        /// (if any exist).
        /// </summary>
        //------------------------------------------------------
        public static bool IsSensorPowerSupported(this ISystemModelContent content)
        //------------------------------------------------------
        {
            // A field DAQ device supports sensor power only if every bank does. A device with no
            // banks returns true, because All is true on an empty sequence.
            if (content.IsFieldDAQDevice())
            {
                return content
                    .GetFieldDAQBanks()
                    .All(c => c.GetSymbolValueOrDefault(FieldDAQSymbols.IsSensorPowerSupported, false));
            }

            // A content whose symbol is unset counts as not supported.
            return content.GetSymbolValueOrDefault(FieldDAQSymbols.IsSensorPowerSupported, false);
        }

        /// <summary>
        /// This method returns the value from the content for the specified symbol if available or defaultValue otherwise.
        /// </summary>
        public static TValueType GetSymbolValueOrDefault<TValueType>(this ISystemModelContent device, DynamicPropertySymbol<TValueType> symbol, TValueType defaultValue)
        {
            if (!device.IsValueSet(symbol))
                return defaultValue;

            return device.GetValue(symbol);
        }

        /// <summary>
        /// Gets all Field DAQ banks that are owned by the provided content.
        /// </summary>
        //------------------------------------------------------
        public static IEnumerable<ISystemModelContent> GetFieldDAQBanks(this ISystemModelContent device)
        //------------------------------------------------------
        {
            // This returns null rather than an empty sequence for any content that is not a field
            // DAQ device.
            if (!device.IsFieldDAQDevice())
                return null;

            // Self is included, so content that is both device and bank kind would appear in its
            // own list.
            return device.SelfAndDescendantContent.OfKind<FieldDAQBankKind>();
        }

        /// <summary>
        /// Gets the user alias of the provided system model content.
        /// The accessory, that is installed in cDAQ module, has its own
        /// alias which is &lt;Accessory Model Name&gt;/&lt;Its parent cDAQ module alias&gt;/&lt;Accessory Slot Number&gt;.
        /// In other cases, they return its hardware alias directly.
        /// </summary>
        /// <param name="device">The content in interest.</param>
        /// <returns>The user alias of the system model content.</returns>
        //------------------------------------------------------
        public static string GetUserAlias(this ISystemModelContent device)
        //------------------------------------------------------
        {
            string hardwareName;

            // An accessory always gets a composed alias, even when it has a hardware alias of its
            // own.
            if (device.IsAccessory())
            {
                var deviceName = device.GetParentUserAliasForAccessory();
                return device.GetUserAliasForAccessory(deviceName);
            }
            else if (device.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareName))
            {
                return hardwareName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the model name of the provided system model content.
        /// </summary>
        /// <param name="device">The content in interest.</param>
        /// <returns>The model name of the system model content.</returns>
        //------------------------------------------------------
        public static string GetModelName(this ISystemModelContent device)
        //------------------------------------------------------
        {
            // Without a curator, the model name is treated as unavailable rather than read.
            if (device.Curator == null)
                return string.Empty;

            var modelNameSymbol = Symbols.ModelName;

            if (!device.IsValueSet(modelNameSymbol))
                return string.Empty;

            return device.GetValue(modelNameSymbol);
        }

        /// <summary>
        /// Gets the slot number symbol of the accessory.
        /// </summary>
        /// <param name="accessory">The accessory in interest.</param>
        /// <returns>The slot number of the accessory.</returns>
        //------------------------------------------------------
        public static ulong GetSlotNumberForAccessory(this ISystemModelContent accessory)
        //------------------------------------------------------
        {
            var connector = accessory.GetConnectorForAccessory();

            // An accessory outside any accessory slot reports slot 0.
            if (connector == null)
                return 0;

            return connector.GetSlotNumberForConnector();
        }

        /// <summary>
        /// Gets the parent user alias of the accessory.
        /// </summary>
        /// <param name="accessory"> The accessory in interest. </param>
        /// <returns> The user alias of the accessory's parent module</returns>
        //------------------------------------------------------
        public static string GetParentUserAliasForAccessory(this ISystemModelContent accessory)
        //------------------------------------------------------
        {
            //Find the connector slot for the accessory first.
            var connector = accessory.GetConnectorForAccessory();

            if (connector == null)
                return string.Empty;

            // This takes the nearest device ancestor of the slot, starting with the slot itself.
            var module = connector.SelfAndAncestorContent.FirstOrDefault(
            content => content.IsDevice());

            // When no device is found, the parent part of the accessory alias is empty. The result
            // then looks like "Model//0".
            if (module == null)
                return string.Empty;

            return module.GetUserAlias();
        }

        /// <summary>
        /// Gets the slot number from a connector.
        /// </summary>
        /// <param name="connector">The connector in interest.</param>
        /// <returns>The slot number of the connector.</returns>
        //------------------------------------------------------
        public static ulong GetSlotNumberForConnector(this ISystemModelContent connector)
        //------------------------------------------------------
        {
            var slotNumberSymbol = Symbols.SlotNumber;

            if (!connector.IsValueSet(slotNumberSymbol))
                return 0;

            // The stored slot value is cast to ulong.
            return (ulong)connector.GetValue(slotNumberSymbol);
        }
        #endregion

        #region Kind Extensions

        public static bool IsDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<DeviceKind>();
        }

        public static bool IsAccessory(this ISystemModelContent hardware)
        {
            return hardware.IsKind<AccessoryKind>();
        }

        public static bool IsFieldDAQDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQDeviceKind>();
        }

        public static bool IsFieldDAQBank(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQBankKind>();
        }

        private static bool IsAccessoryConnector(this ISystemModelContent discoveredContent)
        {
            return discoveredContent.IsKind<AccessorySlotKind>();
        }

        #endregion
        #region private member methods

        /// <summary>
        /// Generates user alias for accessory.
        /// </summary>
        /// <param name="accessory">The accessory in interest.</param>
        /// <param name="deviceName">The parent device name.</param>
        /// <returns>The user alias of the accessory in cDAQ module. The format is
        /// [accessory model name]/[cDAQ module name]/[accessory slot number on parent module].</returns>
        //------------------------------------------------------
        private static string GetUserAliasForAccessory(this ISystemModelContent accessory, string deviceName)
        //------------------------------------------------------
        {
            string moduleModelName = accessory.GetModelName();
            ulong slotNumber = accessory.GetSlotNumberForAccessory();

            // The invariant culture keeps the slot number free of culture-specific formatting. For
            // example, model "A", module "Mod1" and slot 2 give "A/Mod1/2".
            return string.Format(CultureInfo.InvariantCulture, AccessoryUserAliasFormat, moduleModelName, deviceName, slotNumber);
        }

        /// <summary>
        /// Gets the connector slot for accessory.
        /// </summary>
        /// <param name="accessory">The accessory in interest.</param>
        /// <returns>The connector slot content of the accessory's parent module.</returns>
        //------------------------------------------------------
        private static ISystemModelContent GetConnectorForAccessory(this ISystemModelContent accessory)
        //------------------------------------------------------
        {
            return accessory.SelfAndAncestorContent.FirstOrDefault(content => content.IsAccessoryConnector());
        }
        #endregion

        #region private member variables

        private const string AccessoryUserAliasFormat = "{0}/{1}/{2}";
        #endregion
    }
}
