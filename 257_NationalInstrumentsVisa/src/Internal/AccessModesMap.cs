/*
 * Translates AccessModes flags to and from native integer codes through a two-way lookup table
 * built once in the static constructor.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal static class AccessModesMap
    {
        private static BidirectionalMap<AccessModes, int> _map;

        static AccessModesMap()
        {
            _map = new BidirectionalMap<AccessModes, int>
            {
                { AccessModes.None, 0 },
                { AccessModes.ExclusiveLock, 1 },
                { AccessModes.LoadConfig, 4 },
                { AccessModes.ExclusiveLock | AccessModes.LoadConfig, 5 }
            };
        }

        /// <summary>
        /// Only the four combinations listed have a code, so any other flag combination makes the
        /// dictionary lookup throw KeyNotFoundException.
        /// </summary>
        public static int ToNative(AccessModes modes)
        {
            return _map[modes];
        }

        public static AccessModes ToStandard(int modes)
        {
            return _map[modes];
        }
    }
}
