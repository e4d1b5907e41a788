// Written new (service infrastructure library, not in the tree): systems the discovery service found on the network.
using System;
using System.Collections.Generic;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Discovery
{
    /// <summary>
    /// A system as the discovery service describes it.
    /// </summary>
    public class DiscoveredSystemData
    {
        public string Comments { get; set; }

        public string CpuArch { get; set; }

        public string DeviceClass { get; set; }

        public string Hostname { get; set; }

        public string IpAddress { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }

        public string Master { get; set; }

        public string MinionId { get; set; }

        public string ModelName { get; set; }

        public string ModelNumber { get; set; }

        public string OsFamily { get; set; }

        public string OsRelease { get; set; }

        public string SerialNumber { get; set; }

        public string VendorName { get; set; }

        public string Version { get; set; }
    }

    /// <summary>
    /// The discovered systems, or the discovery service's error (status code other than 0).
    /// </summary>
    public class DiscoveredSystemsResult
    {
        public IEnumerable<MinionInfoModel> DiscoveredSystems { get; set; } = Array.Empty<MinionInfoModel>();

        public int StatusCode { get; set; }

        public bool HasError => StatusCode != 0;
    }
}
