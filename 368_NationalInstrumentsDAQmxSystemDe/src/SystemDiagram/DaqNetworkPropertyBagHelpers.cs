/*
 * Sorts device property bags from system discovery into the states of a networked DAQmx device:
 * discovered but not added, added, added but not reserved, network chassis, or possible module. It
 * also maps a stored reservation status code to a connection status and to a registration state.
 * The predicates reuse a few private tests on the same bag: a LAN bus without the simulated flag,
 * a system device class equal to the DAQmx device string, and which driver program names the bag's
 * experts list. No state is kept, so calls may come in any order, and each predicate returns false
 * for a null bag.
 */
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.DAQmx.SysAPI.Internal;
using System.Linq;
using AttributeTag = NationalInstruments.SystemApi.AttributeTag;
using RegistrationState = NationalInstruments.SystemManagement.RegistrationState;
using ResourceConnectionStatus = NationalInstruments.SystemManagement.ResourceConnectionStatus;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    internal static class DaqNetworkPropertyBagHelpers
    {
        /// <summary>
        /// The class is compared with ordinary string equality, so it must match exactly, including
        /// case.
        /// </summary>
        private const string DaqmxDeviceString = "DAQmx Device";
        /// <summary>
        /// These driver program names are matched against the experts' indexed DriverProgName
        /// values.
        /// </summary>
        private const string NetworkDriverProgramString = "network";
        private const string DaqmxDriverProgramString = "daqmx";

        /// <summary>
        /// The bag must be a real LAN device of the DAQmx class that the network driver lists but
        /// the daqmx driver does not. IsAddedDaqNetworkDeviceBag requires daqmx, so no bag
        /// satisfies both methods.
        /// </summary>
        public static bool IsDiscoveredButNotAddedDaqNetworkDeviceBag(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            bool isRealNetworkDevice = IsRealNetworkDevice(bag);
            bool networkDriver = IsExpertInBag(bag, NetworkDriverProgramString);
            bool daqSystemDeviceClass = IsDaqSystemDeviceClassBag(bag);
            bool daqmxDriver = IsExpertInBag(bag, DaqmxDriverProgramString);
            return isRealNetworkDevice && networkDriver && daqSystemDeviceClass && !daqmxDriver;
        }

        public static bool IsAddedButNotReservedDaqNetworkDeviceBag(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            // Reserved here means the last reservation status property is present and equals 7000.
            // Any other code, or a missing property, counts as not reserved.
            bool isAdded = IsAddedDaqNetworkDeviceBag(bag);
            bool reserved = IsDaqLocalReservedBag(bag);
            return isAdded && !reserved;
        }

        public static bool IsAddedDaqNetworkDeviceBag(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            bool isRealNetworkDevice = IsRealNetworkDevice(bag);
            bool daqSystemDeviceClass = IsDaqSystemDeviceClassBag(bag);
            bool daqmxDriver = IsExpertInBag(bag, DaqmxDriverProgramString);
            return isRealNetworkDevice && daqSystemDeviceClass && daqmxDriver;
        }

        /// <summary>
        /// This is looser than IsAddedDaqNetworkDeviceBag because either the DAQmx device class or
        /// the daqmx driver is enough. A LAN bag with the class set but no daqmx driver entry still
        /// passes.
        /// </summary>
        public static bool IsPossiblyAddedDaqNetworkDeviceBag(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            bool isRealNetworkDevice = IsRealNetworkDevice(bag);
            bool daqSystemDeviceClass = IsDaqSystemDeviceClassBag(bag);
            bool daqmxDriver = IsExpertInBag(bag, DaqmxDriverProgramString);
            bool daqBag = daqSystemDeviceClass || daqmxDriver;
            return isRealNetworkDevice && daqBag;
        }

        /// <summary>
        /// Unlike the other checks, this one ignores bus type and the simulated flag. It relies on
        /// the bag exposing the DAQ network device service.
        /// </summary>
        public static bool IsSystemBagTheDaqNetworkDeviceForTheSystem(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            bool isDaqSystemDevice = bag.GetPropertyOrDefault(AttributeTag.SystemDeviceClass, string.Empty) == DaqmxDeviceString;
            bool isNetworkModule = bag.HasService(ServiceType.DaqNetworkDevice);
            return isDaqSystemDevice && isNetworkModule;
        }

        public static bool IsDaqNetworkChassis(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            bool isRealNetworkDevice = IsRealNetworkDevice(bag);
            // A missing family property reads as 0 before the comparison.
            int deviceFamily = (int)bag.GetPropertyOrDefault(DAQSysAPITags.DeviceFamily, 0);
            bool isDaqNetworkChassis = deviceFamily == (int)DeviceFamily.NI9149 ||
                                       deviceFamily == (int)DeviceFamily.ReconfigurableDAQ;
            return isRealNetworkDevice && isDaqNetworkChassis;
        }

        public static bool IsPossibleDaqNetworkModule(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return false;
            }

            AttrBusType busType = bag.GetConnectsToBusType();
            // IsDaqNetworkChassis requires a LAN bus and this check rejects it. A
            // ReconfigurableDAQ bag can therefore satisfy at most one of the two methods.
            bool dependsOnDaqNetwork = busType == AttrBusType.CompactDaq || busType == AttrBusType.Unknown;

            int deviceFamily = (int)bag.GetPropertyOrDefault(DAQSysAPITags.DeviceFamily, 0);
            bool isDaqNetworkModule = deviceFamily == (int)DeviceFamily.AnalogINputDAQ ||
                                      deviceFamily == (int)DeviceFamily.ReconfigurableDAQ;

            bool isSimulatedDevice = IsSimulatedDeviceBag(bag);
            return dependsOnDaqNetwork && isDaqNetworkModule && !isSimulatedDevice;
        }

        public static ResourceConnectionStatus GetChassisBagResourceConnectionStatus(IReadOnlyPropertyBag bag)
        {
            if (bag is null)
            {
                return ResourceConnectionStatus.Missing;
            }

            // With no stored reservation status, the chassis is reported as loaded. Only a present
            // status is interpreted.
            ResourceConnectionStatus bagDriverStatus = ResourceConnectionStatus.Loaded;
            if (bag.ContainsProperty(DAQSysAPITags.LastReservationStatus))
            {
                var status = bag.GetPropertyOrDefault(DAQSysAPITags.LastReservationStatus, 0u);
                bag.GetProperty(AttributeTag.TcpAddrIP0);

                // Status 7000 gives NotResponding and 0 gives Loaded. Any other present code, such
                // as 7002, gives Missing.
                if (status == 7000u)
                {
                    bagDriverStatus = ResourceConnectionStatus.NotResponding;
                }
                else if (status == 0u)
                {
                    bagDriverStatus = ResourceConnectionStatus.Loaded;
                }
                else
                {
                    bagDriverStatus = ResourceConnectionStatus.Missing;
                }
            }

            return bagDriverStatus;
        }

        /// <summary>
        /// Unlike the other public methods, this one has no null check. A missing status reads as 0
        /// and yields RegisteredAndAccessable, as does any unlisted code, for example 42.
        /// </summary>
        public static RegistrationState GetBagRegistrationState(IReadOnlyPropertyBag bag)
        {
            var registrationState = RegistrationState.RegisteredAndAccessable;
            uint lastReservationStatus = bag.GetPropertyOrDefault(DAQSysAPITags.LastReservationStatus, 0u);
            switch (lastReservationStatus)
            {
                case 7001: // DAQmx_Val_DeviceInvalidState
                    registrationState = RegistrationState.RegisteredForExternalDriver;
                    break;

                case 7000: // DAQmx_Val_DeviceResponsiveNotValidDevice
                    registrationState = RegistrationState.RegisteredButIncompatible;
                    break;

                case 0: //DAQmx_Val_Success
                case 7002: //DAQmx_Val_ReservationIDAlreadyReservedOnDevice
                    registrationState = RegistrationState.RegisteredAndAccessable;
                    break;
            }

            return registrationState;
        }

        private static bool IsSimulatedDeviceBag(IReadOnlyPropertyBag bag) =>
            bag.GetPropertyOrDefault(AttributeTag.SimulatedVirtual, false);

        private static bool IsDaqSystemDeviceClassBag(IReadOnlyPropertyBag bag) =>
            bag.GetPropertyOrDefault(AttributeTag.SystemDeviceClass, string.Empty) == DaqmxDeviceString;

        private static bool IsDaqLocalReservedBag(IReadOnlyPropertyBag bag)
        {
            bool hasLastReservationStatus = bag.ContainsProperty(DAQSysAPITags.LastReservationStatus);
            // Both values are uint, so object Equals compares their values.
            bool statusLocal = Equals(bag.GetPropertyOrDefault(DAQSysAPITags.LastReservationStatus, 0u), 7000u);
            return hasLastReservationStatus && statusLocal;
        }

        /// <summary>
        /// LINQ Contains checks every indexed driver program name, not just the first, with
        /// case-sensitive string equality.
        /// </summary>
        private static bool IsExpertInBag(IReadOnlyPropertyBag bag, string expertName) =>
            bag.GetExpertIndexedStringValues(AttributeTag.DriverProgName0).Contains(expertName);

        /// <summary>
        /// Simulated bags that report a LAN bus are excluded, so every predicate built on this test
        /// skips simulated hardware.
        /// </summary>
        private static bool IsRealNetworkDevice(IReadOnlyPropertyBag bag)
        {
            bool connectsToBusTypeNetwork = bag.GetConnectsToBusType() == AttrBusType.Lan;
            bool simulated = IsSimulatedDeviceBag(bag);
            return connectsToBusTypeNetwork && !simulated;
        }
    }
}
