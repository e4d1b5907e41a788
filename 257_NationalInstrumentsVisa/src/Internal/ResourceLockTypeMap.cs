/*
 * Translates resource lock states between the standard enum and the native integers 0, 1 and 2
 * through one fixed table, in both directions.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal static class ResourceLockTypeMap
    {
        private static BidirectionalMap<ResourceLockState, int> _map;

        // Static constructor is required for explicit initialization
        static ResourceLockTypeMap()
        {
            // The same table answers both directions, so each state and each integer must stay
            // unique within it.
            _map = new BidirectionalMap<ResourceLockState, int>(){ { ResourceLockState.NoLock, 0 }, { ResourceLockState.ExclusiveLock, 1 }, { ResourceLockState.SharedLock, 2 } };
        }

        public static int ToNative(ResourceLockState lockType)
        {
            return _map[lockType];
        }

        public static ResourceLockState ToStandard(int lockType)
        {
            return _map[lockType];
        }
    }
}
