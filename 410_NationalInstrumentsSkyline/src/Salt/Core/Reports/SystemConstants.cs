/*
 * Holds the string keys and values used to read and present system records. They cover
 * connection-state labels, grain and field names, package field names, the group key, the loopback
 * interface name and the user-facing text for true.
 */
namespace NationalInstruments.Skyline.Salt.Core.Reports
{
    public static class SystemConstants
    {
        /// <summary>
        /// These two are state labels, distinct from the SYSTEM_KEY_CONNECTED and SYSTEM_KEY_STATE
        /// key names below.
        /// </summary>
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
        /// The constant name and its value differ: the locked flag is read from the minion_blackout
        /// key.
        /// </summary>
        public const string SYSTEM_KEY_LOCKED = "minion_blackout";
        public const string SYSTEM_KEY_PASSWORD_SECURED = "is_superuser_password_set";
        public const string SYSTEM_KEY_BOOTTIME = "boottime";
        public const string SYSTEM_KEY_IPV4_INTERFACES = "ip4_interfaces";
        public const string SYSTEM_KEY_IPV6_INTERFACES = "ip6_interfaces";
        public const string SYSTEM_KEY_FQDN = "fqdn";
        public const string SYSTEM_KEY_COMPUTER_DESCRIPTION = "computer_desc";
        public const string SYSTEM_KEY_CONNECTED = "connected";
        public const string SYSTEM_KEY_STATE = "state";
        public const string SYSTEM_KEY_PACKAGES = "packages";

        // Keys for packages within systems model
        public const string SYSTEM_KEY_DISPLAYVERSION = "displayversion";
        public const string SYSTEM_KEY_DISPLAYNAME = "displayname";
        public const string SYSTEM_KEY_PACKAGER = "packager";
        public const string SYSTEM_KEY_VERSION = "version";
        public const string SYSTEM_KEY_USERVISIBLE = "uservisible";
        public const string SYSTEM_KEY_DESCRIPTION = "description";


        public const string SYSTEM_KEY_GROUP = "group";
        /// <summary>
        /// Interface name of the loopback adapter as it appears in the ip4 and ip6 interface maps.
        /// </summary>
        public const string SYSTEM_IP_LOOPBACK_ADDRESS = "lo";

        /// <summary>
        /// Text shown to users for a true value, in place of a boolean literal.
        /// </summary>
        public const string USER_FACING_VALUE_TRUE = "yes";

    }
}
