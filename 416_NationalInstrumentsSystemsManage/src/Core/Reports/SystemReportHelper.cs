/*
 * Builds report rows for managed systems from their stored entries: a hardware row as a
 * header-keyed dictionary plus client properties, and a list of software rows, one per package.
 * Both converters first call StripUnaccessibleData, which nulls the grains and packages the
 * caller's policies may not read, so columns sourced from them come out null, empty or a default
 * value. Grain values are read loosely through TryGet and TryCast, so a missing key or a value of
 * another type yields the type's default instead of throwing.
 */
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable
namespace NationalInstruments.SystemsManagementService.WebApi.Core.Reports
{
    public static class SystemReportHelper
    {
        /// <summary>
        /// Column names of the hardware report, in output order. The converter indexes this list by
        /// position, so reordering or inserting entries shifts which value lands under which
        /// header.
        /// </summary>
        public static readonly IList<string> Headers = new List<string>()
        {
            "Minion ID","Host Name","Alias","Workspace","Operating System",
            "Vendor","Model Name","Serial Number","Connection Status","Locked State",
            "Secure State","System Start Time","IP Address","FQDN","Comments",
            "Keywords"
        };

        /// <summary>
        /// Collapses the state into two labels: Connected, RetrievingData and Retrieved all report
        /// as Connected, and every other state reports as Disconnected.
        /// </summary>
        public static string ToUserVisibleConnectionStatus(MinionState state)
        {
            switch (state)
            {
                case MinionState.Connected:
                case MinionState.RetrievingData:
                case MinionState.Retrieved:
                    return SystemConstants.SYSTEM_CONNECTED_STATE;
                default:
                    return SystemConstants.SYSTEM_DISCONNECTED_STATE;
            }
        }

        private static string GetIpAddressFromInterfaces(Dictionary<string, object>? interfaces)
        {
            if (interfaces is null)
            {
                return string.Empty;
            }
            foreach (var i in interfaces)
            {
                var name = i.Key;
                var addresses = i.Value;

                if (name == SystemConstants.SYSTEM_IP_LOOPBACK_ADDRESS)
                {
                    continue;
                }

                if (addresses is List<object> addressesList)
                {
                    if (addressesList.Count > 0)
                    {
                        return addressesList.First().ToString();
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Prefers IPv4: the IPv6 interfaces are consulted only when no IPv4 address was found. A
        /// grain that is missing or is not a dictionary is treated as absent.
        /// </summary>
        private static string ToUserVisibleIpAddress(Dictionary<string, object>? grains)
        {
            if (grains is null)
            {
                return string.Empty;
            }

            var ipv4Interfaces = TryCast<Dictionary<string, object>>(grains.TryGet(SystemConstants.SYSTEM_KEY_IPV4_INTERFACES));
            var ipv6Interfaces = TryCast<Dictionary<string, object>>(grains.TryGet(SystemConstants.SYSTEM_KEY_IPV6_INTERFACES));

            var ipAddress = GetIpAddressFromInterfaces(ipv4Interfaces);
            if (string.IsNullOrEmpty(ipAddress))
            {
                ipAddress = GetIpAddressFromInterfaces(ipv6Interfaces);
            }

            return ipAddress;
        }

        /// <summary>
        /// Joins family and release with a space, e.g. Windows and 10 give "Windows 10". When the
        /// family is missing or empty, the release is ignored and the family value is returned as
        /// is, which can be null. A missing release with a present family leaves a trailing space.
        /// </summary>
        private static string ToUserVisibleOs(Dictionary<string, object>? grains)
        {
            if (grains is null)
            {
                return string.Empty;
            }
            var osFamily = TryCast<string>(grains.TryGet(SystemConstants.SYSTEM_KEY_OSFAMILY));
            var osRelease = TryCast<string>(grains.TryGet(SystemConstants.SYSTEM_KEY_OSRELEASE));
            var os = osFamily;
            if (!string.IsNullOrEmpty(os))
            {
                os += " " + osRelease;
            }

            return os;
        }

        /// <summary>
        /// Looks up the minion's workspace ID among the workspaces in the auth result and returns
        /// that workspace's name. Returns an empty string when the ID, the list or a match is
        /// missing.
        /// </summary>
        private static string ToWorkspaceName(MinionEntry minion, AuthResult authResult)
        {
            if (minion?.Workspace is null || authResult.Workspaces is null)
                return string.Empty;

            var workspaceName = authResult.Workspaces.FirstOrDefault(
                workspace => workspace.Id == minion.Workspace)?.Name;

            return workspaceName ?? string.Empty;
        }

        /// <summary>
        /// Returns the value when it is of type T, otherwise default(T): null for strings and
        /// dictionaries, false for bool and DateTime.MinValue for DateTime. A null input also
        /// yields the default.
        /// </summary>
        private static T TryCast<T>(object objectOfTypeT)
        {
            if (objectOfTypeT is T)
            {
                return (T)objectOfTypeT;
            }
            return default(T);
        }

        /// <summary>
        /// Returns the value stored under the key, or null when the key is absent. Callers holding
        /// a possibly null dictionary use ?. so the call is skipped and the result is null.
        /// </summary>
        private static object? TryGet(this Dictionary<string, object>? dictionary, string key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// Builds one hardware row keyed by header name, followed by the minion's client properties
        /// as extra columns.
        /// </summary>
        public static IDictionary<string, object> ConvertMinionEntryToHardwareReportEntry(MinionEntry minion, AuthResult authResult)
        {
            // Runs before any grain is read. It nulls Grains on the passed object itself when
            // reading grains is not allowed, so every grain-based column below falls back to a
            // default.
            StripUnaccessibleData(minion, authResult.Policies);

            var grains = minion?.Grains?.Data;
            var properties = minion?.Properties?.Data ?? new Dictionary<string, string>();
            var hardwareReport = new Dictionary<string, object>()
            {
                { Headers[0], minion?.Id}, //Minion ID
                { Headers[1], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_HOST)) }, //Host Name
                { Headers[2], minion?.Alias}, //Alias
                { Headers[3], ToWorkspaceName(minion, authResult) }, //Workspace
                { Headers[4], ToUserVisibleOs(grains)}, //Operating System
                { Headers[5], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_MANUFACTURER)) }, //Vendor
                { Headers[6], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_PRODUCTNAME)) }, //Model Name
                { Headers[7], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_SERIALNUMBER)) }, //Serial Number
                { Headers[8], ToUserVisibleConnectionStatus(minion?.Connected?.Data?.State ?? default(MinionState)) }, //Connection Status
                { Headers[9], TryCast<bool>(grains?.TryGet(SystemConstants.SYSTEM_KEY_LOCKED))}, //Locked State
                { Headers[10], TryCast<bool>(grains?.TryGet(SystemConstants.SYSTEM_KEY_PASSWORD_SECURED))}, //Secure State
                { Headers[11], TryCast<DateTime>(grains?.TryGet(SystemConstants.SYSTEM_KEY_BOOTTIME))}, //System Start Time
                { Headers[12], ToUserVisibleIpAddress(grains)}, //IP Address
                { Headers[13], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_FQDN))}, //FQDN
                { Headers[14], TryCast<string>(grains?.TryGet(SystemConstants.SYSTEM_KEY_COMPUTER_DESCRIPTION)) }, //Comments
                { Headers[15], minion?.Keywords?.Data != null ? string.Join(",", minion.Keywords.Data) : string.Empty}, //Keywords
            };

            // Client properties
            foreach (var property in properties)
            {
                // Dictionary.Add throws ArgumentException when a property key equals one of the
                // header names, for example a client property named "Alias".
                hardwareReport.Add(property.Key, property.Value);
            }

            return hardwareReport;
        }

        /// <summary>
        /// Produces one row per package whose detail map is non-null. Returns an empty list when
        /// packages are absent or were stripped because the ReadPackages permission is missing.
        /// </summary>
        public static List<SoftwareReportEntry> ConvertMinionEntryToSoftwareReportEntry(MinionEntry minion, IEnumerable<AuthPolicy> policies)
        {
            StripUnaccessibleData(minion, policies);

            if (minion!.Packages?.Data == null)
            {
                return new List<SoftwareReportEntry>();
            }

            var softwareRecords = minion.Packages.Data
            .Where(package => package.Value != null)
            .Select(package =>
                {
                    var packageDetails = package.Value;

                    var displayVersion = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_DISPLAYVERSION));
                    var storeProduct = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_STOREPRODUCT));
                    var userVisible = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_USERVISIBLE));

                    // UserVisible and StoreProduct are true only when the value is a string whose
                    // lowercase form is in USER_FACING_TRUE_VALUES: "Yes" becomes "yes" and gives
                    // true, while a missing or non-string value gives false. InternalPackage is
                    // always the negation of UserVisible, so a package without a uservisible field
                    // counts as internal. HostName comes from the grains and is null if they were
                    // stripped.
                    return new SoftwareReportEntry()
                    {
                        Category = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_GROUP)),
                        Description = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_DESCRIPTION)),
                        HostName = TryCast<string>(minion.Grains?.Data.TryGet(SystemConstants.SYSTEM_KEY_HOST)),
                        InternalPackage = !SystemConstants.USER_FACING_TRUE_VALUES.Contains(userVisible?.ToLower()),
                        InternalVersion = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_VERSION)),
                        Maintainer = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_PACKAGER)),
                        MinionId = minion.Id,
                        Name = TryCast<string>(packageDetails.TryGet(SystemConstants.SYSTEM_KEY_DISPLAYNAME)),
                        PackageName = package.Key,
                        StoreProduct = SystemConstants.USER_FACING_TRUE_VALUES.Contains(storeProduct?.ToLower()),
                        UserVisible = SystemConstants.USER_FACING_TRUE_VALUES.Contains(userVisible?.ToLower()),
                        Version = displayVersion,
                    };
                });

            // Materializes the lazy query so the rows are computed here, against the minion's
            // current state.
            return softwareRecords.ToList();
        }
        /// <summary>
        /// Removes the grains and the packages from the minion entry
        /// when the policies do not allow reading them.
        /// </summary>
        /// <param name="minion">Minion entry</param>
        /// <param name="policies">List of authorization policies from auth client</param>
        public static void StripUnaccessibleData(MinionEntry minion, IEnumerable<AuthPolicy> policies)
        {
            // Each permission is checked separately against the minion's ID and workspace, so a
            // caller may keep grains but lose packages, or the other way round. The entry is
            // changed in place, so the removed data is gone for any later use of the same object.
            var resourceId = new ResourceId(minion.Id, minion.Workspace);
            if (!PolicyEvaluator.IsAllowed(resourceId, AuthorizationActions.ManagedSystem.ReadGrains, policies))
            {
                minion.Grains = null;
            }
            if (!PolicyEvaluator.IsAllowed(resourceId, AuthorizationActions.ManagedSystem.ReadPackages, policies))
            {
                minion.Packages = null;
            }
        }
    }
}
