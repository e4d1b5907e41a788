/*
 * Picks the concrete session class to build for a resource from its hardware interface type and
 * resource class string. A fixed table links each session type to an (interface, class) pair.
 * Lookup goes in reverse, from the pair to the type. The pair is needed because several types
 * share the class string "ALRIREN" and differ only by interface. A pair that has no entry falls
 * back to the general Session type.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;
    using System;

    internal static class ResourceTypeMap
    {
        /// <summary>
        /// Keys are session types and values are (interface, class) pairs; both must be unique for
        /// the reverse lookup to resolve to a single type.
        /// </summary>
        private static BidirectionalMap<Type, Tuple<HardwareInterfaceType, string>> _map;

        // Static constructor is required for explicit initialization
        static ResourceTypeMap()
        {
            // Example: (Pxi, "MEMACC") resolves to PxiMemory and (Vxi, "MEMACC") to VxiMemory, but
            // (Gpib, "MEMACC") has no entry.
            _map = new BidirectionalMap<Type, Tuple<HardwareInterfaceType, string>>(){ { typeof(GpibInterface), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Gpib, "INTFC") }, { typeof(GpibSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Gpib, "ALRIREN") }, { typeof(PxiBackplane), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Pxi, "BACKPLANE") }, { typeof(PxiMemory), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Pxi, "MEMACC") }, { typeof(PxiSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Pxi, "ALRIREN") }, { typeof(SerialSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Serial, "ALRIREN") }, { typeof(TcpipSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Tcp, "ALRIREN") }, { typeof(TcpipSocket), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Tcp, "SOCKET") }, { typeof(UsbRaw), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Usb, "RAW") }, { typeof(UsbSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Usb, "ALRIREN") }, { typeof(VxiBackplane), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Vxi, "BACKPLANE") }, { typeof(VxiMemory), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Vxi, "MEMACC") }, { typeof(VxiSession), new Tuple<HardwareInterfaceType, string>(HardwareInterfaceType.Vxi, "ALRIREN") } };
        }

        /// <summary>
        /// Tuple equality compares the string with the default string comparison. A class string
        /// that differs only in case, such as "alriren" for "ALRIREN", finds no entry.
        /// </summary>
        public static Type GetResourceType(HardwareInterfaceType interfaceType, string resourceClass)
        {
            // Any exception thrown by the lookup, not just a missing key, yields typeof(Session).
            // A null resourceClass therefore also ends at the base type.
            try
            {
                return _map[new Tuple<HardwareInterfaceType, string>(interfaceType, resourceClass)];
            }
            catch
            {
                return typeof(Session);
            }
        }
    }
}
