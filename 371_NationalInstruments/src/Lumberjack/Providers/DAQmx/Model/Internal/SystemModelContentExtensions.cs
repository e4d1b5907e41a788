using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;
using static NationalInstruments.SourceModel.KindUtilities;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Helpers that classify system model hardware by kind and read device properties through DAQmx
    /// and the datasheet library.
    /// </summary>
    internal static class SystemModelContentExtensions
    {
        #region Constants

        private const string DaqmxSystemDesignerPluginNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
        /// <summary>
        /// Field DAQ bank aliases have the form "&lt;device alias&gt;-Bank&lt;number&gt;".
        /// </summary>
        private const string FieldDaqBankSearchString = "-Bank";


        #endregion

        #region Internal Members

        internal static bool IsDaqDevice(this ISystemModelContent device)
        {
            return device.Kind.Name.NamespaceName == DaqmxSystemDesignerPluginNamespace;
        }

        /// <summary>
        /// Succeeds only for a cDAQ-family chassis that has legacy counters.
        /// </summary>
        public static bool TryCreateCdaqChassisCounterHardwareInformation(this ISystemModelContent hardware, HardwareInformation chassisHardwareInformation, out CdaqChassisCounterHardwareInformation chassisCounterHardwareInformation)
        {
            chassisCounterHardwareInformation = null;

            if (!chassisHardwareInformation.IsChassis || !chassisHardwareInformation.HasLegacyCounters)
            {
                return false;
            }

            if (chassisHardwareInformation.DeviceFamily != DeviceFamily.CdaqChassis)
            {
                return false;
            }

            chassisCounterHardwareInformation = new CdaqChassisCounterHardwareInformation(hardware, chassisHardwareInformation);
            return true;
        }

        /// <summary>
        /// On success the list always holds exactly one address. Failures give null and false.
        /// </summary>
        internal static bool TryGetDaqIpAddresses(this ISystemModelContent device, out IReadOnlyList<string> ipAddresses)
        {
            string userAlias = device.GetUserAlias();

            try
            {
                DaqSystem.GetDevTCPIPEthernetIP(userAlias, out string ipAddr, new NullLogger());

                // Convert hostname in IP address string if necessary
                if (TryConvertHostnameToIpAddress(ipAddr, out string convertedIpAddr))
                {
                    ipAddr = convertedIpAddr;
                }

                ipAddresses = new[] { ipAddr };
                return true;
            }
            catch (DaqException)
            {
                // Synthesized device or not network-attached system
            }
            catch (DllNotFoundException e) when (GlobalTestingState.IsInTestCode)
            {
                // This can't happen in shipping code, otherwise we'll have bigger problems.
                // In test land, this is really just a wrapper around calls to the device/system
                // model, so this can happen in tests that construct a system model.
            }

            ipAddresses = null;
            return false;
        }

        /// <summary>
        /// Tries a lookup only when the name contains "local"; otherwise false is returned and the
        /// caller keeps the original string.
        /// </summary>
        private static bool TryConvertHostnameToIpAddress(string hostname, out string ipAddress)
        {
            // Default to not found
            ipAddress = string.Empty;

            // Check format and try to resolve only if necessary
            if (!hostname.Contains("local"))
            {
                return false;
            }

            try
            {
                var hostEntry = System.Net.Dns.GetHostEntry(hostname);
                // Only IPv4 addresses are used; a host that has only IPv6 addresses counts as not
                // resolved.
                ipAddress = hostEntry.AddressList.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
                return !string.IsNullOrEmpty(ipAddress);
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        internal static bool TryGetPxiSlotNumber(this ISystemModelContent device, out ulong slotNumber)
        {
            string userAlias = device.GetUserAlias();

            try
            {
                DaqSystem.GetDevPXISlotNum(userAlias, out uint pxiSlotNumber, new NullLogger());
                // UInt32.MaxValue is mapped to 0 and still returns true, so callers can't tell
                // that case from slot 0.
                slotNumber = pxiSlotNumber == UInt32.MaxValue ? 0u : pxiSlotNumber;
                return true;
            }
            catch (DaqException)
            {
                // Synthesized device or not network-attached system
            }
            catch (DllNotFoundException e) when (GlobalTestingState.IsInTestCode)
            {
                // This can't happen in shipping code, otherwise we'll have bigger problems.
                // In test land, this is really just a wrapper around calls to the device/system
                // model, so this can happen in tests that construct a system model.
            }

            slotNumber = 0u;
            return false;
        }

        /// <summary>
        /// The device's product number, as the driver reports it; 0 where the driver knows no such device.
        /// </summary>
        internal static ulong GetProductIdentifier(this ISystemModelContent device)
        {
            try
            {
                DaqSystem.GetDevProductNum(device.GetUserAlias(), out uint productNumber, new NullLogger());
                return productNumber;
            }
            catch (DaqException)
            {
                // Synthesized device: no product number.
            }
            catch (DllNotFoundException) when (GlobalTestingState.IsInTestCode)
            {
            }

            return 0u;
        }

        /// <summary>
        /// Whether the device sits on a PXI or PXI Express bus, as the driver reports it.
        /// </summary>
        internal static bool IsPxi(this ISystemModelContent device)
        {
            try
            {
                DaqSystem.GetDevBusType(device.GetUserAlias(), out NationalInstruments.DAQmx.Api.Internal.BusType busType, new NullLogger());
                return busType == NationalInstruments.DAQmx.Api.Internal.BusType.Pxi || busType == NationalInstruments.DAQmx.Api.Internal.BusType.Pxie;
            }
            catch (DaqException)
            {
                // Synthesized device: no bus.
            }
            catch (DllNotFoundException) when (GlobalTestingState.IsInTestCode)
            {
            }

            return false;
        }

        /// <summary>
        /// Whether the hardware is a module of a chassis: a CompactDAQ module, a FieldDAQ bank or a PXI module.
        /// </summary>
        internal static bool IsModule(this ISystemModelContent hardware)
        {
            return hardware.IsCompactDAQModule() || hardware.IsFieldDAQBank() || hardware.IsPxi();
        }

        internal static bool TryGetHostName(this ISystemModelContent device, out string hostName)
        {
            string userAlias = device.GetUserAlias();

            try
            {
                DaqSystem.GetDevTCPIPHostname(userAlias, out hostName, new NullLogger());
                return true;
            }
            catch (DaqException)
            {
                // May not be supported. Report none
            }
            catch (DllNotFoundException e) when (GlobalTestingState.IsInTestCode)
            {
                // This can't happen in shipping code, otherwise we'll have bigger problems.
                // In test land, this is really just a wrapper around calls to the device/system
                // model, so this can happen in tests that construct a system model.
            }

            hostName = string.Empty;
            return false;
        }

        /// <summary>
        /// Devices not in the datasheet library count as not supporting the sync domain.
        /// </summary>
        internal static bool SupportsSyncDomain(this ISystemModelContent device)
        {
            try
            {
                return device.DefaultDatasheet().TimeTriggersSupported;
            }
            catch (DeviceNotFoundException)
            {
                // We will be assuming the device is not sync if it's not found in the datasheet library.
                // In test land, this may mean the system model contains a made up device.
                return false;
            }
        }

        internal static bool IsFieldDAQDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQDeviceKind>();
        }

        internal static bool IsFieldDAQBank(this ISystemModelContent hardware)
        {
            return hardware.IsKind<FieldDAQBankKind>();
        }

        internal static bool IsCompactDAQModule(this ISystemModelContent hardware)
        {
            // Field DAQ banks also match the cDAQ module kind and are left out here.
            return hardware.IsKind<CompactDAQModuleKind>() && !hardware.IsFieldDAQBank();
        }

        internal static bool IsCompactDAQ(this ISystemModelContent hardware)
        {
            return hardware.IsCompactDAQModule() || hardware.IsKind<CompactDAQUSBChassisKind>() || hardware.IsKind<CompactDAQNetworkChassisKind>();
        }

        internal static bool IsXSeries(this ISystemModelContent hardware)
        {
            return hardware.IsKind<XSeriesPCIeModuleKind>() || hardware.IsKind<XSeriesPXIeModuleKind>() || hardware.IsKind<XSeriesUSBDeviceKind>();
        }

        internal static bool IsMSeries(this ISystemModelContent hardware)
        {
            return hardware.IsKind<MSeriesPCIModuleKind>()
                || hardware.IsKind<MSeriesPCIeModuleKind>()
                || hardware.IsKind<MSeriesPXIModuleKind>()
                || hardware.IsKind<MSeriesPXIeModuleKind>()
                || hardware.IsKind<MSeriesUSBDeviceKind>();
        }

        internal static bool IsScExpress(this ISystemModelContent hardware)
        {
            return hardware.IsKind<SCExpressPXIeModuleKind>();
        }

        internal static bool IsDigitalDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<DigitalIOPXIModuleKind>() ||
                   hardware.IsKind<DigitalIOPCIModuleKind>() ||
                   hardware.IsKind<DigitalIOPCIeModuleKind>();
        }

        internal static bool IsDsaDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<DSAPXIModuleKind>() ||
                   hardware.IsKind<DSAPXIeModuleKind>() ||
                   hardware.IsKind<DSAPCIModuleKind>() ||
                   hardware.IsKind<DSAUSBDeviceKind>();
        }

        internal static bool IsAnalogOutputDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<AOSeriesPXIModuleKind>() ||
                   hardware.IsKind<AOSeriesPXIeModuleKind>() ||
                   hardware.IsKind<AOSeriesPCIModuleKind>() ||
                   hardware.IsKind<AOSeriesPCIeModuleKind>();
        }

        internal static bool IsLowCostDaqUsbDevice(this ISystemModelContent hardware)
        {
            return hardware.IsKind<LowCostUSBDeviceKind>();
        }

        /// <summary>
        /// Works out the parent alias from the bank alias: "Dev1-Bank2" becomes "Dev1", and the
        /// roots are searched for a Field DAQ device with that alias.
        /// </summary>
        public static ISystemModelContent GetFieldDAQDevice(this ISystemModelContent device)
        {
            if (!device.IsFieldDAQBank())
            {
                return null;
            }

            string bankAlias = device.GetUserAlias();
            if (string.IsNullOrEmpty(bankAlias))
            {
                return null;
            }

            // If the alias has no "-Bank", the position is -1 and Substring throws.
            string deviceAlias = bankAlias.Substring(0, FindFieldDaqBankSeparatorPosition(bankAlias));
            return device.Tree?.Roots.OfKind<FieldDAQDeviceKind>().FirstOrDefault(d => d.GetUserAlias() == deviceAlias);
        }

        public static IEnumerable<ISystemModelContent> GetFieldDAQBanks(this ISystemModelContent device)
        {
            if (!device.IsFieldDAQDevice())
            {
                return null;
            }

            string deviceAlias = device.GetUserAlias();

            // This is a prefix match, so for "Dev1" the banks of "Dev1-Bank..." match, and so
            // would those of a device called "Dev1-Bank...".
            return !string.IsNullOrEmpty(deviceAlias) ? device.Tree?.Roots.OfKind<FieldDAQBankKind>().Where(d => d.GetUserAlias().StartsWith(deviceAlias + FieldDaqBankSearchString)) : null;
        }

        /// <summary>
        /// "Dev1-Bank2" gives 2. An empty alias or a non-bank gives 0. A suffix that is not a
        /// number throws a FormatException.
        /// </summary>
        public static ulong GetFieldDaqBankNumber(this ISystemModelContent device)
        {
            if (!device.IsFieldDAQBank())
            {
                return 0u;
            }

            string bankAlias = device.GetUserAlias();

            return String.IsNullOrEmpty(bankAlias) ? 0u : UInt32.Parse(bankAlias.Substring(FindFieldDaqBankSeparatorPosition(bankAlias) + FieldDaqBankSearchString.Length), CultureInfo.InvariantCulture);
        }

        private static int FindFieldDaqBankSeparatorPosition(string bankAlias)
        {
            // The last occurrence is used, so a device alias that itself contains "-Bank" still
            // splits correctly.
            return bankAlias.LastIndexOf(FieldDaqBankSearchString, StringComparison.Ordinal);
        }

        internal static string GetDeviceLabel(this ISystemModelContent device)
        {
            try
            {
                return device.DefaultDatasheet().DeviceLabel;
            }
            catch (DeviceNotFoundException)
            {
                // Device not found in the datasheet library.
                return string.Empty;
            }
        }

        internal static bool HasLegacyCounters(this ISystemModelContent device)
        {
            try
            {
                return device.DefaultDatasheet().HasLegacyCounters();
            }
            catch (DeviceNotFoundException)
            {
                // Device not found in the datasheet library.
                return false;
            }
        }

        /// <summary>
        /// The lookup is by product identifier only; it throws DeviceNotFoundException for unknown
        /// products, which callers catch.
        /// </summary>
        private static IAnalogInputDatasheet DefaultDatasheet(this ISystemModelContent device)
        {
            var hardwareIdentifier = new HardwareIdentifier((uint)device.GetProductIdentifier(), string.Empty);
            return DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(hardwareIdentifier);
        }

        #endregion
    }
}
