// Stand-in for the data-logging program's core: how the core reads discovered hardware (a system model content of
// the discovery catalog) into what the system knows of it, written from the calls of the DAQmx provider's (371)
// discovery service only. The content's own symbols give its names, serial number, model name (as discovery wrote it, else
// its catalog identifier's), product and soft front panels; the plug-ins' hardware information providers answer the rest
// by property name.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Lumberjack.Core.HardwareDiscovery
{
    /// <summary>
    /// Reads discovered hardware into <see cref="HardwareInformation"/>, and tells devices, accessories and renames apart.
    /// </summary>
    public static class HardwareDiscoveryExtensions
    {
        public static bool IsDevice(this ISystemModelContent hardware) => hardware.IsKind<DeviceKind>();

        public static bool IsAccessory(this ISystemModelContent hardware) => hardware.IsKind<AccessoryKind>();

        /// <summary>Whether the change renamed the hardware: its alias changed.</summary>
        public static bool IsDeviceRenamed(this HardwareModifiedEventArgs eventArgs) => AliasChange(eventArgs) != null;

        /// <summary>The alias the hardware had before the change.</summary>
        public static string GetOldHardwareAlias(this HardwareModifiedEventArgs eventArgs) => AliasChange(eventArgs)?.OldValue as string;

        /// <summary>
        /// What the system knows of <paramref name="hardware"/>; false where it is no hardware (null, a slot, a connector).
        /// </summary>
        public static bool TryCreateHardwareInformation(this ISystemModelContent hardware, IEnumerable<IHardwareInformationProvider> providers, out HardwareInformation hardwareInformation)
        {
            hardwareInformation = null;
            if (hardware == null || !hardware.IsKind<HardwareKind>())
            {
                return false;
            }

            providers = providers.ToList();
            var information = new HardwareInformation(hardware)
            {
                UserAlias = GetUserAlias(hardware),
                SerialNumber = Value(hardware, DiscoverySymbols.SerialNumber),
                IsSimulated = Value(hardware, DiscoverySymbols.IsSimulated),
                SupportedSoftFrontPanels = Value(hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels)?.ToList(),
                IsAccessory = hardware.IsAccessory(),
                IsChassis = Property(providers, hardware, "IsChassis", hardware.IsKind<ChassisKind>()),
                IpAddresses = Property<IReadOnlyList<string>>(providers, hardware, "IpAddresses", null),
                DeviceFamily = Property(providers, hardware, "DeviceFamily", DeviceFamily.Unknown),
                BusType = Property(providers, hardware, "BusType", BusType.Unknown),
                HasLegacyCounters = Property(providers, hardware, "HasLegacyCounters", false),
                SupportsSyncDomain = Property(providers, hardware, "SupportsSyncDomain", false),
                SupportsPlugAndPlayAccessories = Property(providers, hardware, "SupportsPlugAndPlayAccessories", false),
            };

            var identifier = Value(hardware, Symbols.HardwareIdentifier) ?? HardwareIdentifierMetadata.GetFrom(hardware.GetMetadata())?.HardwareIdentifier;
            information.ModelName = Value(hardware, Symbols.ModelName) ?? identifier?.ModelName;
            information.ProductIdentifier = (ulong)(uint)(identifier?.ProductId ?? 0);

            // An accessory belongs to the device it is plugged into, other hardware to its chassis.
            var ancestor = information.IsAccessory
                ? Above(hardware).FirstOrDefault(IsDevice)
                : Property<ISystemModelContent>(providers, hardware, "ParentChassis", null) ?? Above(hardware).FirstOrDefault(c => c.IsKind<ChassisKind>());
            information.IsModule = !information.IsAccessory && ancestor != null;
            information.AncestorUserAlias = ancestor != null ? GetUserAlias(ancestor) : string.Empty;
            information.AncestorSerialNumber = ancestor != null ? Value(ancestor, DiscoverySymbols.SerialNumber) : string.Empty;
            information.Slot = Property(providers, hardware, "Slot", (ulong)Math.Max(0, Value(Above(hardware).FirstOrDefault(c => c.IsKind<SlotKind>()), Symbols.SlotNumber)));
            information.IsStandaloneUsbDevice = information.BusType == BusType.Usb && !information.IsChassis && !information.IsModule;

            // The slots and the accessories that are this hardware's own (not those of a module in one of its slots).
            var own = hardware.SelfAndDescendantContent.Where(c => c != hardware && Above(c).FirstOrDefault(a => a.IsDevice() || a.IsKind<ChassisKind>()) == hardware).ToList();
            information.NumberOfSlots = (uint)own.Count(c => c.IsKind<SlotKind>());
            if (!information.IsAccessory)
            {
                information.Accessories = own.Where(IsAccessory)
                    .Select(a => a.TryCreateHardwareInformation(providers, out var accessory) ? accessory : null)
                    .Where(a => a != null).ToList();
            }

            hardwareInformation = information;
            return true;
        }

        /// <summary>What the system knows of <paramref name="hardware"/> after it was renamed from <paramref name="oldUserAlias"/>.</summary>
        public static bool TryCreateHardwareRenamedInformation(this ISystemModelContent hardware, string oldUserAlias, IEnumerable<IHardwareInformationProvider> providers, out HardwareRenamedInformation hardwareRenamedInformation)
        {
            hardwareRenamedInformation = hardware.TryCreateHardwareInformation(providers, out var information)
                ? new HardwareRenamedInformation(hardware, information, oldUserAlias)
                : null;
            return hardwareRenamedInformation != null;
        }

        private static SymbolValueUpdate AliasChange(HardwareModifiedEventArgs eventArgs) =>
            eventArgs.ChangedSymbols.FirstOrDefault(update => Equals(update.Symbol, DiscoverySymbols.HardwareAlias));

        private static IEnumerable<ISystemModelContent> Above(ISystemModelContent content) => content.SelfAndAncestorContent.Skip(1);

        private static string GetUserAlias(ISystemModelContent hardware) => Value(hardware, DiscoverySymbols.HardwareAlias) ?? hardware.AliasName ?? string.Empty;

        private static T Value<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol) =>
            content != null && content.TryGetValue(symbol, out T value) ? value : default(T);

        /// <summary>The first answer a provider gives for the named property, else <paramref name="defaultValue"/>.</summary>
        private static T Property<T>(IEnumerable<IHardwareInformationProvider> providers, ISystemModelContent hardware, string propertyName, T defaultValue)
        {
            foreach (var provider in providers)
            {
                if (provider.TryGetProperty(hardware, propertyName, out object value) && value is T typed)
                {
                    return typed;
                }
            }
            return defaultValue;
        }
    }

    /// <summary>
    /// The usage record of a device found in the system that no provider supports: its model name.
    /// </summary>
    public sealed class UnsupportedDeviceCeipData
    {
        private readonly string _modelName;

        public UnsupportedDeviceCeipData(string modelName)
        {
            _modelName = modelName;
        }

        public void LogCeipData()
        {
            CoreEventSource.Log.LogUsage(nameof(UnsupportedDeviceCeipData), new Dictionary<string, object> { { "ModelName", _modelName } });
        }
    }
}
