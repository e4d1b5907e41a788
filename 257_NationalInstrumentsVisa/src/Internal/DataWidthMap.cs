/*
 * Maps DataWidth values to native 16-bit codes and back, where each native code is the width in
 * bytes, so Bits32 becomes 4.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class DataWidthMap
    {
        private static BidirectionalMap<DataWidth, short> _map;

        static DataWidthMap()
        {
            _map = new BidirectionalMap<DataWidth, short>
            {
                { DataWidth.Bits8, 1 },
                { DataWidth.Bits16, 2 },
                { DataWidth.Bits32, 4 },
                { DataWidth.Bits64, 8 }
            };
        }

        public static short ToNative(DataWidth width)
        {
            return _map[width];
        }

        /// <summary>
        /// Any code other than 1, 2, 4 or 8 throws KeyNotFoundException.
        /// </summary>
        public static DataWidth ToStandard(short width)
        {
            return _map[width];
        }
    }
}
