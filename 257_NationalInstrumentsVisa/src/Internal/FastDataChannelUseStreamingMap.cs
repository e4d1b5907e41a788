/*
 * Converts a streaming on/off flag to a native 16-bit code, false to 1 and true to 2, and back
 * again.
 */
namespace NationalInstruments.Visa.Internal
{
    internal static class FastDataChannelUseStreamingMap
    {
        private static BidirectionalMap<bool, short> _map;

        static FastDataChannelUseStreamingMap()
        {
            _map = new BidirectionalMap<bool, short>
            {
                { false, 1 },
                { true, 2 }
            };
        }

        public static short ToNative(bool value)
        {
            return _map[value];
        }

        /// <summary>
        /// Native values other than 1 or 2 throw KeyNotFoundException.
        /// </summary>
        public static bool ToStandard(short value)
        {
            return _map[value];
        }
    }
}
