/*
 * Maps IOBuffers flags to native 16-bit masks: Read is 16, Write is 32 and both together are 48.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class IOBuffersMap
    {
        private static BidirectionalMap<IOBuffers, short> _map;

        static IOBuffersMap()
        {
            _map = new BidirectionalMap<IOBuffers, short>
            {
                { IOBuffers.Read, 16 },
                { IOBuffers.Write, 32 },
                { IOBuffers.Read | IOBuffers.Write, 48 }
            };
        }

        public static short ToNative(IOBuffers buffers)
        {
            return _map[buffers];
        }

        public static short ToNative(IOBuffers buffers, bool discard)
        {
            short nativeBuffers = _map[buffers];
            // When discard is set, multiplying by 4 shifts the mask two bits up, so Read gives 64
            // and both buffers give 192; checked guards the conversion to short.
            return checked((short)(discard ? nativeBuffers * 4 : nativeBuffers));
        }
    }
}
