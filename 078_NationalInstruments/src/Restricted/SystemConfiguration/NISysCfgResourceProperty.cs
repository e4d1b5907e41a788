/*
 * Wraps each kind of native resource property id in its own small struct, so parameters and
 * overloads can tell the kinds apart while the id itself still travels as a plain int. Every
 * struct holds one int and converts to and from int implicitly. Most also accept a
 * SystemProperties member, the U32 kind also accepts an I32 id, and the String and StringIndexed
 * kinds convert to each other only by explicit cast. The named static members are ready-made ids
 * taken from AttributeTag and NetworkAttribute, while the F64, Timestamp and BooleanIndexed kinds
 * have none and only carry ids built elsewhere.
 */
namespace NationalInstruments.Restricted.SystemConfiguration
{
    // Written new: the resource property ids of the native configuration library, declared nowhere in
    // the tree. Their callers pass them to the native calls as int property ids, hand plain ids
    // (ResourceAccessor, the numbered tags of ActivatedFeatureCollection and Fan) where they are
    // expected, and cast one kind to another; so each kind is an int id with conversions both ways.
    // SystemResource and the sensors pass SystemProperties members, and the bus type (I32) is read as
    // an integer. The ids are the attribute tags of the same items (AttributeTag, NetworkAttribute).

    internal struct NISysCfgResourcePropertyU32
    {
        /// <summary>
        /// The only state, and it is readonly, so a value never changes after construction;
        /// default(NISysCfgResourcePropertyU32) carries id 0, the same as converting the int 0.
        /// </summary>
        private readonly int _id;
        /// <summary>
        /// Private, so outside this struct the int conversion below is the only way to make a
        /// value.
        /// </summary>
        private NISysCfgResourcePropertyU32(int id) { _id = id; }
        /// <summary>
        /// Lets the value be passed straight to a native call's int parameter without a cast.
        /// </summary>
        public static implicit operator int(NISysCfgResourcePropertyU32 property) { return property._id; }
        /// <summary>
        /// Accepts any int without checking it, so any number at all becomes a U32 property id.
        /// </summary>
        public static implicit operator NISysCfgResourcePropertyU32(int id) { return new NISysCfgResourcePropertyU32(id); }
        /// <summary>
        /// Goes through the I32 kind's int conversion and then the int conversion above, so the id
        /// number stays the same; this is what lets an I32 id be used where a U32 id is expected.
        /// </summary>
        public static implicit operator NISysCfgResourcePropertyU32(NISysCfgResourcePropertyI32 property) { return (int)property; }
        /// <summary>
        /// The SystemProperties member is cast to int and wrapped, with no check that it names an
        /// unsigned property.
        /// </summary>
        public static implicit operator NISysCfgResourcePropertyU32(SystemProperties property) { return (int)property; }

        /// <summary>
        /// These members are static readonly rather than const because C# allows const only for
        /// built-in types, enums and strings, not for a user struct; each is set once, when the
        /// type is first initialized, from the matching AttributeTag id.
        /// </summary>
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyProductID = AttributeTag.ModelNumber;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyVendorID = AttributeTag.VendorNumber;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyModelName = AttributeTag.ModelNameNumber;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNumberOfExperts = AttributeTag.NumberOfDrivers;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNumberOfServices = AttributeTag.NumberOfServices;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNumberOfAvailableFirmwareVersions = AttributeTag.FirmwareAvailVerCount;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNumberOfUserLEDs = AttributeTag.PhysElementLedCount;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNumberOfUserSwitches = AttributeTag.PhysElementSwitchCount;
        /// <summary>
        /// From here the ids come from NetworkAttribute instead of AttributeTag; both end up as the
        /// same int-backed kind, so the native call cannot tell which list an id came from.
        /// </summary>
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterType = NetworkAttribute.AdapterType;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterMode = NetworkAttribute.AdapterMode;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterTCPIPAddressRequestMode = NetworkAttribute.TcpIPRequestMode;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterTCPPreferredLinkSpeed = NetworkAttribute.TcpPreferredLinkSpeed;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterTCPPacketDetection = NetworkAttribute.TcpCurrentPacketDetection;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterTCPPollingInterval = NetworkAttribute.TcpPollingInterval;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterEtherCATMasterID = NetworkAttribute.EtherCATMasterID;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterWirelessCurrentEAPType = NetworkAttribute.WlanCurrentEapType;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterWirelessCurrentLinkQuality = NetworkAttribute.WlanCurrentLinkQuality;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterWirelessCountryCode = NetworkAttribute.WlanCountryCode;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterWirelessPreferredChannelNumber = NetworkAttribute.WlanPreferredChannelNumber;
        internal static readonly NISysCfgResourcePropertyU32 NISysCfgResourcePropertyNetAdapterWirelessNumberDiscoveredAccessPoints = NetworkAttribute.WlanAvailableCount;
    }

    /// <summary>
    /// Signed-integer kind; unlike U32 it accepts no SystemProperties member, so only ints create
    /// it.
    /// </summary>
    internal struct NISysCfgResourcePropertyI32
    {
        private readonly int _id;
        private NISysCfgResourcePropertyI32(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyI32 property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyI32(int id) { return new NISysCfgResourcePropertyI32(id); }

        /// <summary>
        /// The single I32 member; through the U32 conversion it can also be handed where a U32 id
        /// is expected.
        /// </summary>
        internal static readonly NISysCfgResourcePropertyI32 NISysCfgResourcePropertyConnectsToBusType = AttributeTag.ConnectsToBusType;
    }

    internal struct NISysCfgResourcePropertyString
    {
        private readonly int _id;
        private NISysCfgResourcePropertyString(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyString property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyString(int id) { return new NISysCfgResourcePropertyString(id); }
        public static implicit operator NISysCfgResourcePropertyString(SystemProperties property) { return (int)property; }
        /// <summary>
        /// Explicit, so an indexed string id becomes a plain string id only where the caller writes
        /// the cast; the id number is unchanged.
        /// </summary>
        public static explicit operator NISysCfgResourcePropertyString(NISysCfgResourcePropertyStringIndexed property) { return (int)property; }

        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyMACAddress = AttributeTag.TcpDefaultPrimaryMAC;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyTCPIPAddress = AttributeTag.TcpAddrIP0;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyUserAlias = AttributeTag.DriverUserAlias0;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyConnectsToLinkName = AttributeTag.ConnectsToLinkName;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyProductName = AttributeTag.ModelName;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyVendorName = AttributeTag.VendorName;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertySerialNumber = AttributeTag.SerialNumber;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyFirmwareRevision = AttributeTag.FirmwareRevision;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyFirmwareFilePattern = AttributeTag.FirmwareFilePattern;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyDeviceClass = AttributeTag.SystemDeviceClass;
        /// <summary>
        /// The NetAdapter members take their ids from NetworkAttribute, next to the resource-level
        /// MAC and address members above that use AttributeTag.
        /// </summary>
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterMACAddress = NetworkAttribute.MACAddress;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterTCPIPv4Address = NetworkAttribute.TcpIPv4Address0;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterTCPIPv4Subnet = NetworkAttribute.TcpIPv4Subnet;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterTCPIPv4Gateway = NetworkAttribute.TcpIPv4Gateway;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterTCPIPv4DnsServer = NetworkAttribute.TcpIPv4DnsServer;
        internal static readonly NISysCfgResourcePropertyString NISysCfgResourcePropertyNetAdapterWirelessBSSID = NetworkAttribute.WlanCurrentBssid;
    }

    /// <summary>
    /// The wrapped id says nothing of the value's type; that is fixed only by which struct a caller
    /// uses.
    /// </summary>
    internal struct NISysCfgResourcePropertyBoolean
    {
        private readonly int _id;
        private NISysCfgResourcePropertyBoolean(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyBoolean property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyBoolean(int id) { return new NISysCfgResourcePropertyBoolean(id); }
        public static implicit operator NISysCfgResourcePropertyBoolean(SystemProperties property) { return (int)property; }

        internal static readonly NISysCfgResourcePropertyBoolean NISysCfgResourcePropertyIsNIProduct = AttributeTag.IsProductNI;
        internal static readonly NISysCfgResourcePropertyBoolean NISysCfgResourcePropertySupportsFirmwareUpgrade = AttributeTag.FirmwareSupportUpdate;
        internal static readonly NISysCfgResourcePropertyBoolean NISysCfgResourcePropertyNetAdapterIsPrimaryAdapter = NetworkAttribute.AdapterIsPrimary;
        internal static readonly NISysCfgResourcePropertyBoolean NISysCfgResourcePropertyNetAdapterEtherCATMasterRedundancy = NetworkAttribute.EtherCATMasterRedundancy;
    }

    /// <summary>
    /// Has no named members, so every F64 id is built from an int or a SystemProperties member
    /// where it is used.
    /// </summary>
    internal struct NISysCfgResourcePropertyF64
    {
        private readonly int _id;
        private NISysCfgResourcePropertyF64(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyF64 property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyF64(int id) { return new NISysCfgResourcePropertyF64(id); }
        public static implicit operator NISysCfgResourcePropertyF64(SystemProperties property) { return (int)property; }
    }

    /// <summary>
    /// Same shape as F64: no named members, and ids come only through the conversions.
    /// </summary>
    internal struct NISysCfgResourcePropertyTimestamp
    {
        private readonly int _id;
        private NISysCfgResourcePropertyTimestamp(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyTimestamp property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyTimestamp(int id) { return new NISysCfgResourcePropertyTimestamp(id); }
        public static implicit operator NISysCfgResourcePropertyTimestamp(SystemProperties property) { return (int)property; }
    }

    /// <summary>
    /// Only the property id is stored here; the index that picks one entry is not part of this
    /// value.
    /// </summary>
    internal struct NISysCfgResourcePropertyStringIndexed
    {
        private readonly int _id;
        private NISysCfgResourcePropertyStringIndexed(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyStringIndexed property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyStringIndexed(int id) { return new NISysCfgResourcePropertyStringIndexed(id); }
        public static implicit operator NISysCfgResourcePropertyStringIndexed(SystemProperties property) { return (int)property; }
        /// <summary>
        /// The reverse of the explicit conversion in the string kind; with both directions
        /// explicit, neither kind turns into the other without a written cast.
        /// </summary>
        public static explicit operator NISysCfgResourcePropertyStringIndexed(NISysCfgResourcePropertyString property) { return (int)property; }

        internal static readonly NISysCfgResourcePropertyStringIndexed NISysCfgResourcePropertyAvailableFirmwareVersion = AttributeTag.FirmwareAvailVer0;
        internal static readonly NISysCfgResourcePropertyStringIndexed NISysCfgResourcePropertyUserLEDName = AttributeTag.PhysElementLedName0;
        internal static readonly NISysCfgResourcePropertyStringIndexed NISysCfgResourcePropertyPowerSensorName = AttributeTag.SensorPowerName0;
        internal static readonly NISysCfgResourcePropertyStringIndexed NISysCfgResourcePropertyNetAdapterWirelessCredentials = NetworkAttribute.WlanSecurityKey;
        internal static readonly NISysCfgResourcePropertyStringIndexed NISysCfgResourcePropertyNetAdapterWirelessCredentialsUsername = NetworkAttribute.WlanSecurityIdentity;
    }

    /// <summary>
    /// Indexed unsigned kind; it accepts neither SystemProperties members nor other kinds, only
    /// ints.
    /// </summary>
    internal struct NISysCfgResourcePropertyU32Indexed
    {
        private readonly int _id;
        private NISysCfgResourcePropertyU32Indexed(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyU32Indexed property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyU32Indexed(int id) { return new NISysCfgResourcePropertyU32Indexed(id); }

        internal static readonly NISysCfgResourcePropertyU32Indexed NISysCfgResourcePropertyServiceType = AttributeTag.ServiceType0;
        internal static readonly NISysCfgResourcePropertyU32Indexed NISysCfgResourcePropertyUserLEDState = AttributeTag.PhysElementLedState0;
    }

    /// <summary>
    /// Has neither named members nor a SystemProperties conversion, so ints are the only source of
    /// its ids.
    /// </summary>
    internal struct NISysCfgResourcePropertyBooleanIndexed
    {
        private readonly int _id;
        private NISysCfgResourcePropertyBooleanIndexed(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyBooleanIndexed property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyBooleanIndexed(int id) { return new NISysCfgResourcePropertyBooleanIndexed(id); }
    }

    /// <summary>
    /// Indexed floating-point kind; its named members are power sensor ids, alongside the indexed
    /// power sensor name in the string-indexed kind.
    /// </summary>
    internal struct NISysCfgResourcePropertyF64Indexed
    {
        private readonly int _id;
        private NISysCfgResourcePropertyF64Indexed(int id) { _id = id; }
        public static implicit operator int(NISysCfgResourcePropertyF64Indexed property) { return property._id; }
        public static implicit operator NISysCfgResourcePropertyF64Indexed(int id) { return new NISysCfgResourcePropertyF64Indexed(id); }
        public static implicit operator NISysCfgResourcePropertyF64Indexed(SystemProperties property) { return (int)property; }

        internal static readonly NISysCfgResourcePropertyF64Indexed NISysCfgResourcePropertyPowerSensorReading = AttributeTag.SensorPowerReading0;
        internal static readonly NISysCfgResourcePropertyF64Indexed NISysCfgResourcePropertyPowerSensorReadingUpperCritical = AttributeTag.SensorPowerUpperCritical0;
    }
}
