/*
 * Converts AddressSpace values to and from native 16-bit codes using a two-way table filled once
 * in the static constructor, and each call is a single dictionary lookup.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class AddressSpaceMap
    {
        private static BidirectionalMap<AddressSpace, short> _map;

        static AddressSpaceMap()
        {
            // The codes skip 5 through 8, so ToStandard throws KeyNotFoundException for any of
            // those values and for any value outside 1 to 16.
            _map = new BidirectionalMap<AddressSpace, short>
            {
                { AddressSpace.A16, 1 },
                { AddressSpace.A24, 2 },
                { AddressSpace.A32, 3 },
                { AddressSpace.A64, 4 },
                { AddressSpace.PxiAllocation, 9 },
                { AddressSpace.PxiConfig, 10 },
                { AddressSpace.PxiBar0, 11 },
                { AddressSpace.PxiBar1, 12 },
                { AddressSpace.PxiBar2, 13 },
                { AddressSpace.PxiBar3, 14 },
                { AddressSpace.PxiBar4, 15 },
                { AddressSpace.PxiBar5, 16 }
            };
        }

        public static short ToNative(AddressSpace space)
        {
            return _map[space];
        }

        public static AddressSpace ToStandard(short space)
        {
            return _map[space];
        }
    }
}
