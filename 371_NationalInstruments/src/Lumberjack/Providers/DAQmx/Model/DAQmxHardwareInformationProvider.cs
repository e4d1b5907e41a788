/*
 * Answers named property queries about DAQmx hardware in the system model and is exported through
 * MEF as an `IHardwareInformationProvider`. `TryGetProperty` looks the requested name up in a
 * fixed table of static resolver methods and hands the hardware item to the match. Each resolver
 * fills the out value and returns whether it applies to that hardware, so callers get the same
 * try-get shape for every property. The resolvers share no state beyond that table.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using NationalInstruments.Lumberjack.Core;
    using NationalInstruments.Lumberjack.Core.HardwareTopology;
    using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// TMReady hardware dependency service for DAQmx.
    /// </summary>
    [Export(typeof(IHardwareInformationProvider))]
    public class DAQmxHardwareInformationProvider : IHardwareInformationProvider
    {
        /// <summary>
        /// Keys use the default string comparer, so lookups are case-sensitive: "Hostname" resolves
        /// but "HostName" does not. A new property needs both an entry here and a resolver with the
        /// `TryGetValue` signature.
        /// </summary>
        private readonly Dictionary<string, TryGetValue> _propertyDictionary = new Dictionary<string, TryGetValue>
        {
            { "SupportsSyncDomain", TryGetSupportsSyncDomain },
            { "IsChassis", TryGetIsChassis },
            { "IpAddresses", TryGetIpAddresses },
            { "ParentChassis", TryGetParentChassis },
            { "ChildDevices", TryGetChildDevices },
            { "Slot", TryGetSlot },
            { "Hostname", TryGetHostName },
            { "DeviceLabel", TryGetDeviceLabel },
            { "SupportsPlugAndPlayAccessories", TryGetSupportsPlugAndPlayAccessories },
            { "HasLegacyCounters", TryGetHasLegacyCounters },
            { "DeviceFamily", TryGetDeviceFamily },
            { "BusType", TryGetBusType }
        };

        /// <summary>
        /// Resolver contract: set `value` on every path and return true only when the value applies
        /// to the given hardware.
        /// </summary>
        private delegate bool TryGetValue(ISystemModelContent hardware, out object value);

        /// <inheritdoc />
        public virtual bool TryGetProperty(ISystemModelContent hardware, string propertyName, out object propertyValue)
        {
            // An unknown name does not throw; it yields false with a null value.
            if (_propertyDictionary.ContainsKey(propertyName))
            {
                return _propertyDictionary[propertyName](hardware, out propertyValue);
            }
            propertyValue = null;
            return false;
        }

        private static bool TryGetSupportsSyncDomain(ISystemModelContent hardware, out object propertyValue)
        {
            // This resolver has no failure path, so the flag is reported as found for any
            // hardware.
            propertyValue = hardware.SupportsSyncDomain();
            return true;
        }

        private static bool TryGetIpAddresses(ISystemModelContent hardware, out object propertyValue)
        {
            // The helper's success flag and out value are passed through unchanged, including
            // whatever out value it leaves on failure.
            var result = hardware.TryGetDaqIpAddresses(out var ipAddresses);
            propertyValue = ipAddresses;
            return result;
        }

        private static bool TryGetHostName(ISystemModelContent hardware, out object propertyValue)
        {
            var result = hardware.TryGetHostName(out var hostname);
            propertyValue = hostname;
            return result;
        }

        private static bool TryGetIsChassis(ISystemModelContent hardware, out object propertyValue)
        {
            // This never reports false as a found value: hardware that is not a FieldDAQ device
            // yields a failed lookup with null, and FieldDAQ devices report true.
            if (!hardware.IsFieldDAQDevice())
            {
                propertyValue = null;
                return false;
            }

            propertyValue = true;
            return true;
        }

        private static bool TryGetParentChassis(ISystemModelContent hardware, out object propertyValue)
        {
            if (!hardware.IsFieldDAQBank())
            {
                propertyValue = null;
                return false;
            }

            // Only FieldDAQ banks have a parent. Success also requires the device lookup to return
            // non-null, so a bank without a resolvable device counts as not found.
            propertyValue = hardware.GetFieldDAQDevice();

            return propertyValue != null;
        }

        private static bool TryGetChildDevices(ISystemModelContent hardware, out object propertyValue)
        {
            if (!hardware.IsFieldDAQDevice())
            {
                propertyValue = null;
                return false;
            }

            // Only FieldDAQ devices have children; a null bank collection turns the result into a
            // failed lookup.
            propertyValue = hardware.GetFieldDAQBanks();

            return propertyValue != null;
        }

        private static bool TryGetSlot(ISystemModelContent hardware, out object propertyValue)
        {
            // The PXI slot is tried first. If the hardware is PXI but the slot number cannot be
            // read, the check falls through to the FieldDAQ bank branch instead of failing at
            // once.
            if (hardware.IsPxi()
                && hardware.TryGetPxiSlotNumber(out var pxiSlotNumber))
            {
                propertyValue = pxiSlotNumber;
            }
            else if (hardware.IsFieldDAQBank())
            {
                propertyValue = hardware.GetFieldDaqBankNumber();
            }
            else
            {
                propertyValue = null;
            }

            // Success is derived from non-null: a PXI slot number read successfully is boxed and
            // never null, so it reports true.
            return propertyValue != null;
        }

        private static bool TryGetDeviceLabel(ISystemModelContent hardware, out object propertyValue)
        {
            if (!hardware.IsDaqDevice())
            {
                // A non-DAQ device yields an empty string rather than null, alongside a false
                // result.
                propertyValue = string.Empty;
                return false;
            }

            propertyValue = hardware.GetDeviceLabel();
            return true;
        }

        private static bool TryGetDeviceFamily(ISystemModelContent hardware, out object propertyValue)
        {
            // Checks run in a fixed order and the first match wins. Hardware that passes both the
            // CompactDAQ and the X Series tests reports CompactDAQ. Reordering these blocks
            // changes the answers for such hardware.
            if (hardware.IsCompactDAQ())
            {
                propertyValue = DeviceFamily.CompactDAQ;
                return true;
            }

            if (hardware.IsFieldDAQBank() || hardware.IsFieldDAQDevice())
            {
                propertyValue = DeviceFamily.FieldDAQ;
                return true;
            }

            if (hardware.IsXSeries())
            {
                propertyValue = DeviceFamily.XSeries;
                return true;
            }

            if (hardware.IsMSeries())
            {
                propertyValue = DeviceFamily.MSeries;
                return true;
            }

            if (hardware.IsScExpress())
            {
                propertyValue = DeviceFamily.SCExpress;
                return true;
            }

            if (hardware.IsDigitalDevice())
            {
                propertyValue = DeviceFamily.Digital;
                return true;
            }

            if (hardware.IsDsaDevice())
            {
                propertyValue = DeviceFamily.DSA;
                return true;
            }

            if (hardware.IsAnalogOutputDevice())
            {
                propertyValue = DeviceFamily.AnalogOut;
                return true;
            }

            if (hardware.IsLowCostDaqUsbDevice())
            {
                propertyValue = DeviceFamily.LowCostDaqUsb;
                return true;
            }

            // No family matched: Unknown is still written to the out value, but the lookup reports
            // failure.
            propertyValue = DeviceFamily.Unknown;
            return false;
        }

        private static bool TryGetBusType(ISystemModelContent hardware, out object propertyValue)
        {
            // The bus is chosen by exact model kind rather than by family. PXI module and chassis
            // kinds are checked first, then the listed USB kinds, then network chassis and
            // FieldDAQ kinds as Ethernet.
            if (hardware.IsKind<Pxi.SystemModel.PxiModuleKind>()
                || hardware.IsKind<Pxi.SystemModel.PxiChassisKind>())
            {
                propertyValue = BusType.Pxi;
                return true;
            }

            if (hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQUSBChassisKind>()
                || hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.XSeriesUSBDeviceKind>()
                || hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.LowCostUSBDeviceKind>())
            {
                propertyValue = BusType.Usb;
                return true;
            }

            if (hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.CompactDAQNetworkChassisKind>()
                || hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.FieldDAQDeviceKind>())
            {
                propertyValue = BusType.Ethernet;
                return true;
            }

            // Kinds not listed above report Unknown with a failed result.
            propertyValue = BusType.Unknown;
            return false;
        }

        private static bool TryGetHasLegacyCounters(ISystemModelContent hardware, out object propertyValue)
        {
            // This always succeeds, like the sync-domain flag.
            propertyValue = hardware.HasLegacyCounters();
            return true;
        }

        private static bool TryGetSupportsPlugAndPlayAccessories(ISystemModelContent hardware, out object propertyValue)
        {
            // Non-modules report false as the value but also fail the lookup. Modules succeed with
            // true only for the SC Express PXIe module kind or CompactDAQ hardware, and with false
            // otherwise.
            if (!hardware.IsModule())
            {
                propertyValue = false;
                return false;
            }

            propertyValue = hardware.IsKind<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.SCExpressPXIeModuleKind>() || hardware.IsCompactDAQ();
            return true;
        }
    }
}
