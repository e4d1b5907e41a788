/*
 * Converts a native status code returned when a resource is opened into a ResourceOpenStatus,
 * through a fixed three-entry table that is read only from native to standard.
 */
namespace NationalInstruments.Visa.Internal
{
    using NationalInstruments;
    using Ivi.Visa;

    internal static class ResourceOpenStatusMap
    {
        private static BidirectionalMap<ResourceOpenStatus, int> _map;

        // Static constructor is required for explicit initialization
        static ResourceOpenStatusMap()
        {
            // Only these three codes are listed; the two large ones are kept as they stand.
            _map = new BidirectionalMap<ResourceOpenStatus, int>(){ { ResourceOpenStatus.ConfigurationNotLoaded, 1073676407 }, { ResourceOpenStatus.DeviceNotResponding, 1073676413 }, { ResourceOpenStatus.Success, 0 } };
        }

        public static ResourceOpenStatus ToStandard(int status)
        {
            return _map[status];
        }
    }
}
