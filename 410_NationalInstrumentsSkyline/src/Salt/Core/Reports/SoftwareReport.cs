using System;
using System.Collections.Generic;
using System.Linq;
using CsvHelper.Configuration.Attributes;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Reports
{
    /// <summary>
    /// Represents a software report entry.
    /// </summary>
    public class SoftwareReportEntry
    {
        [Name("Minion ID")]
        public string MinionId { get; set; }

        [Name("Host Name")]
        public string HostName { get; set; }
        
        [Name("Version")]
        public string Version { get; set; }
        
        [Name("Package Name")]
        public string PackageName { get; set; }

        [Name("Name")]
        public string Name { get; set; }
        
        [Name("Maintainer")]
        public string Maintainer { get; set; }
        
        [Name("Internal Version")]
        public string InternalVersion { get; set; }

        /// <summary>
        /// Written as Yes or No in the CSV instead of True or False.
        /// </summary>
        [Name("Internal Package")]
        [BooleanTrueValues("Yes")]
        [BooleanFalseValues("No")]
        public bool InternalPackage { get; set; }

        [Name("Description")]
        public string Description { get; set; }
        
        [Name("Category")]
        public string Category { get; set; }
    }
    
    /// <summary>
    /// Contains a variety of extension methods related to system reporting.
    /// </summary>
    public static class SystemReportHelper
    {
        /// <summary>
        /// The list of headers for the Hardware report
        /// </summary>
        public static readonly IList<string> headers = new List<string>
        {
            "Minion ID",
            "Host Name",
            "Alias",
            "Operating System",
            "Vendor",
            "Model Name",
            "Serial Number",
            "Connection Status",
            "Locked State",
            "Secure State",
            "System Start Time",
            "IP Address",
            "FQDN",
            "Comments",
            "Keywords"
        };

        /// <summary>
        /// Translates a MinionState enum into a string for use in Hardware reports.
        /// </summary>
        /// <param name="state">the minion state enum</param>
        /// <returns>"Connected" for connected related states; "Disconnected" for all others.</returns>
        public static string ToUserVisibleConnectionStatus(MinionState state)
        {
            switch (state)
            {
                // Both refresh states still count as connected for the report.
                case MinionState.CONNECTED_REFRESH_FAILED:
                case MinionState.CONNECTED_REFRESH_PENDING:
                case MinionState.CONNECTED:
                    return "Connected";
                default:
                    return "Disconnected";
            }
        }

        private static string GetIpAddressFromInterfaces(Dictionary<string, object> interfaces)
        {
            if (interfaces == null)
            {
                return string.Empty;
            }
            foreach (var item in interfaces)
            {
                var interfaceName = item.Key;
                var interfaceInfo = item.Value;

                // Skips the loopback interface and any entry whose address data is not a List of
                // objects.
                if (interfaceName != "lo" && interfaceInfo != null && interfaceInfo is List<object>)
                {
                    var interfaceInfoList = (List<object>)interfaceInfo;
                    // If ipv4_interfaces is a list with 0 items, then it is lo.  However, if it has one or more items
                    // but lo has not been explicitly defined, we can just skip over it.
                    if (interfaceInfoList.Count > 0)
                    {
                        // Only the first address of the first qualifying interface is used.
                        // Dictionary enumeration order decides which interface that is.
                        return interfaceInfoList.First().ToString();
                    }
                }
            }
            return string.Empty;
        }

        private static string ToUserVisibleIpAddress(Dictionary<string, object> grains)
        {
            if (grains == null)
            {
                return string.Empty;
            }
            var ipv4Interfaces = TryCast<Dictionary<string, object>>(grains.TryGet("ip4_interfaces"));
            var ipv6Interfaces = TryCast<Dictionary<string, object>>(grains.TryGet("ip6_interfaces"));
            var ipv4 = GetIpAddressFromInterfaces(ipv4Interfaces);
            var ipv6 = GetIpAddressFromInterfaces(ipv6Interfaces);
            
            // We want to choose ipv4 if we have both so we return right away if we have one.
            return !string.IsNullOrEmpty(ipv4) ? ipv4 : ipv6;
        }

        private static string ToUserVisibleOs(Dictionary<string, object> grains)
        {
            if (grains == null)
            {
                return string.Empty;
            }
            var osFamily = TryCast<string>(grains.TryGet("os_family"));
            var osVersion = TryCast<string>(grains.TryGet("osrelease"));
            var os = osFamily;
            // The version is appended only when a family exists. A missing version leaves a
            // trailing space, for example "Windows ".
            if (!string.IsNullOrEmpty(os))
            {
                os = $"{os} {osVersion}";
            }
            return os;
        }

        /// <summary>
        /// Returns default(T) on a type mismatch: null for strings, false for bool, and
        /// DateTime.MinValue for DateTime. A missing or mistyped grain is therefore written the
        /// same as false or MinValue.
        /// </summary>
        private static T TryCast<T>(object objectOfTypeT) =>
            objectOfTypeT is T value ? value : default(T);

        private static object TryGet(this Dictionary<string, object> dictionary, string key)
        {
            return !dictionary.TryGetValue(key, out var val) ? null : val;
        }
        
        /// <summary>
        /// Consumes a minion entry and converts it into an entry that can be used with CsvHelper when writing a hardware report.
        /// </summary>
        public static IDictionary<string, object> ConvertMinionEntryToHardwareReportEntry(MinionEntry minion)
        {
            var grains = minion?.Grains?.Data;
            var properties = minion?.Properties?.Data ?? new Dictionary<string, string>();

            // Keys must match the entries in headers, which fixes the report's column order.
            var systemReportEntry = new Dictionary<string, object>
            {
                {headers[0], minion?.Id},
                {headers[1], TryCast<string>(grains?.TryGet("host"))},
                {headers[2], minion?.Alias},
                {headers[3], ToUserVisibleOs(grains)},
                {headers[4], TryCast<string>(grains?.TryGet("manufacturer"))},
                {headers[5], TryCast<string>(grains?.TryGet("productname"))},
                {headers[6], TryCast<string>(grains?.TryGet("serialnumber"))},
                {headers[7], ToUserVisibleConnectionStatus(minion?.Connected?.Data?.State ?? MinionState.DISCONNECTED)},
                {headers[8], TryCast<bool>(grains?.TryGet("minion_blackout"))},
                {headers[9], TryCast<bool>(grains?.TryGet("is_superuser_password_set"))},
                {headers[10], TryCast<DateTime>(grains?.TryGet("boottime"))},
                {headers[11], ToUserVisibleIpAddress(grains)},
                {headers[12], TryCast<string>(grains?.TryGet("fqdn"))},
                {headers[13], TryCast<string>(grains?.TryGet("computer_desc"))},
                {headers[14], minion?.Keywords?.Data != null ? string.Join(",", minion.Keywords.Data) : string.Empty}
            };

            foreach (var property in properties)
            {
                // A property whose key matches a fixed header name is skipped, so the fixed
                // column keeps its value.
                if (!systemReportEntry.ContainsKey(property.Key))
                {
                    systemReportEntry.Add(property.Key, property.Value);
                }
            }

            return systemReportEntry;
        }


        /// <summary>
        /// Consumes a minion entry and converts it into an entry that can be used with CsvHelper when writing a software report.
        /// </summary>
        public static List<SoftwareReportEntry> ConvertMinionEntryToSoftwareReportEntry(MinionEntry minion)
        {
            if (minion?.Packages?.Data == null)
            {
                return new List<SoftwareReportEntry>();
            }

            return minion.Packages.Data
                .Where(package => package.Value != null)
                .Select(package => new SoftwareReportEntry
                {
                    Category = TryCast<string>(package.Value.TryGet("group")),
                    Description = TryCast<string>(package.Value.TryGet("description")),
                    HostName = TryCast<string>(minion.Grains?.Data.TryGet("host")),
                    InternalPackage = TryCast<string>(package.Value.TryGet("uservisible")) != "yes",
                    InternalVersion = TryCast<string>(package.Value.TryGet("version")),
                    Maintainer = TryCast<string>(package.Value.TryGet("packager")),
                    MinionId = minion.Id,
                    Name = TryCast<string>(package.Value.TryGet("displayname")),
                    PackageName = package.Key,
                    Version = TryCast<string>(package.Value.TryGet("displayversion"))
                })
                .ToList();
        }
    }
}
