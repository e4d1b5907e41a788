/*
 * Converts IOProtocol values to and from native 16-bit codes 1 through 5 through a two-way table
 * built once in the static constructor.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class IOProtocolMap
    {
        private static BidirectionalMap<IOProtocol, short> _map;

        static IOProtocolMap()
        {
            _map = new BidirectionalMap<IOProtocol, short>
            {
                { IOProtocol.Normal, 1 },
                { IOProtocol.Fdc, 2 },
                { IOProtocol.HS488, 3 },
                { IOProtocol.Protocol4882Strs, 4 },
                { IOProtocol.UsbTmcVendor, 5 }
            };
        }

        public static short ToNative(IOProtocol protocol)
        {
            return _map[protocol];
        }

        /// <summary>
        /// A code outside 1 to 5 throws KeyNotFoundException.
        /// </summary>
        public static IOProtocol ToStandard(short protocol)
        {
            return _map[protocol];
        }
    }
}
