/*
 * Names shared by the report code: the two connection labels shown to users, the keys under which
 * grain and package fields are stored in a minion's data, and the strings that count as true.
 */
#nullable enable
namespace NationalInstruments.SystemsManagementService.WebApi.Core.Reports
{
    public static class SystemConstants
    {
        public const string SYSTEM_CONNECTED_STATE = "Connected";

        public const string SYSTEM_DISCONNECTED_STATE = "Disconnected";

        public const string SYSTEM_KEY_ID = "id";

        public const string SYSTEM_KEY_HOST = "host";

        public const string SYSTEM_KEY_MANUFACTURER = "manufacturer";

        public const string SYSTEM_KEY_PRODUCTNAME = "productname";

        public const string SYSTEM_KEY_SERIALNUMBER = "serialnumber";

        public const string SYSTEM_KEY_OSFAMILY = "os_family";

        public const string SYSTEM_KEY_OSRELEASE = "osrelease";

        /// <summary>
        /// Grain that marks a minion as locked. IsLocked and the Locked State column both read it
        /// as a bool.
        /// </summary>
        public const string SYSTEM_KEY_LOCKED = "minion_blackout";

        public const string SYSTEM_KEY_PASSWORD_SECURED = "is_superuser_password_set";

        public const string SYSTEM_KEY_BOOTTIME = "boottime";

        /// <summary>
        /// The value under each of these keys is a map from interface name to address list, and the
        /// IPv4 map is searched before the IPv6 one.
        /// </summary>
        public const string SYSTEM_KEY_IPV4_INTERFACES = "ip4_interfaces";

        public const string SYSTEM_KEY_IPV6_INTERFACES = "ip6_interfaces";

        public const string SYSTEM_KEY_FQDN = "fqdn";

        public const string SYSTEM_KEY_COMPUTER_DESCRIPTION = "computer_desc";

        public const string SYSTEM_KEY_CONNECTED = "connected";

        public const string SYSTEM_KEY_STATE = "state";

        public const string SYSTEM_KEY_PACKAGES = "packages";

        public const string SYSTEM_KEY_DISPLAYVERSION = "displayversion";

        public const string SYSTEM_KEY_DISPLAYNAME = "displayname";

        public const string SYSTEM_KEY_PACKAGER = "packager";

        public const string SYSTEM_KEY_VERSION = "version";

        public const string SYSTEM_KEY_USERVISIBLE = "uservisible";

        public const string SYSTEM_KEY_DESCRIPTION = "description";

        public const string SYSTEM_KEY_GROUP = "group";

        public const string SYSTEM_KEY_STOREPRODUCT = "storeproduct";

        /// <summary>
        /// Compared exactly against interface names, not addresses. Only an interface with exactly
        /// this name is skipped when an IP is picked.
        /// </summary>
        public const string  SYSTEM_IP_LOOPBACK_ADDRESS = "lo";

        /// <summary>
        /// Matched against lowercased package values, so every entry must stay lowercase to be
        /// reachable. For example, "YES" matches through "yes".
        /// </summary>
        public static readonly string[] USER_FACING_TRUE_VALUES =
            {
                "yes",
                "true",
                "@true",
                "y",
                "t",
                "on",
                "1"
            };

    }
}
