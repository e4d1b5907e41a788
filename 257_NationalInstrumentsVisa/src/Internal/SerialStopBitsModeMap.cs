/*
 * Translates serial stop-bit settings between the standard enum and native short codes in both
 * directions, using one fixed three-entry table.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal static class SerialStopBitsModeMap
    {
        private static BidirectionalMap<SerialStopBitsMode, short> _map;

        // Static constructor is required for explicit initialization
        static SerialStopBitsModeMap()
        {
            // Both directions read this one table, so each mode and each code must be unique
            // within it.
            _map = new BidirectionalMap<SerialStopBitsMode, short>(){ { SerialStopBitsMode.One, (short)10 }, { SerialStopBitsMode.OneAndOneHalf, (short)15 }, { SerialStopBitsMode.Two, (short)20 } };
        }

        public static short ToNative(SerialStopBitsMode mode)
        {
            return _map[mode];
        }

        public static SerialStopBitsMode ToStandard(short mode)
        {
            return _map[mode];
        }
    }
}
