using System;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Definitions for well-known System Tags
    /// </summary>
    [DebuggerDisplay("Tag = {_tag,h}")]
    public struct AttributeTag : IComparable, IComparable<AttributeTag>
    {
        /// <summary>
        /// The upper bits identify the property, and the low 12 bits carry an index for repeated
        /// entries such as Driver...0, Driver...1. Every well-known tag below has those low bits at
        /// zero.
        /// </summary>
        private Int32 _tag;
        /// <summary>
        /// Informational only, because equality, ordering and hashing never look at it. It is lost
        /// through the integer conversions and through operator +.
        /// </summary>
        private PropertyType _type;

        /// <summary>
        /// Creates a tag of unknown property type
        /// </summary>
        /// <param name="tag">Integer tag</param>
        public AttributeTag(Int32 tag)
        {
            _tag = tag;
            // Unknown marks that no value type was given. The integer conversions and operator +
            // create tags this way.
            _type = PropertyType.Unknown;
        }

        /// <summary>
        /// Creates a tag with a property type
        /// </summary>
        /// <param name="tag">Integer tag</param>
        /// <param name="type">Property type of the tag</param>
        public AttributeTag(Int32 tag, PropertyType type)
        {
            _tag = tag;
            _type = type;
        }

        /// <summary>
        /// The tag without the tag indicator bits
        /// </summary>
        public AttributeTag BaseTag
        {
            get
            {
                // Clears the low 12 bits, which hold the repeat index added by operator +. For
                // example, 0x0101D002 becomes 0x0101D000. The result goes through the UInt32
                // conversion, so its PropertyType is Unknown even when this tag had a type.
                return (AttributeTag)(UInt32)(_tag & ~0xFFF);
            }
        }

        /// <summary>
        /// The property type of the tag
        /// </summary>
        public PropertyType PropertyType
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Implicit conversion to an Int32 (retains data, but loses structural information)
        /// </summary>
        /// <param name="value">Tag to convert</param>
        /// <returns>A 32-bit integer</returns>
        public static implicit operator Int32(AttributeTag value)
        {
            // Returns the raw value including any index bits. The property type is dropped.
            return value._tag;
        }

        /// <summary>
        /// Implicit conversion from an Int32
        /// </summary>
        /// <param name="value">Integer tag to convert</param>
        /// <returns>A wrapped AttributeTag</returns>
        public static implicit operator AttributeTag(Int32 value)
        {
            // Lets a plain integer stand in wherever a tag is expected. The resulting tag has an
            // Unknown property type.
            return new AttributeTag(value);
        }

        /// <summary>
        /// Explicit conversion to an UInt32
        /// </summary>
        /// <param name="value">Tag to convert.</param>
        /// <returns>An UInt32.</returns>
        public static explicit operator UInt32(AttributeTag value)
        {
            // Keeps the same 32-bit pattern. In the default unchecked context a negative tag
            // becomes a large unsigned value rather than throwing.
            return (UInt32)value._tag;
        }

        /// <summary>
        /// Explicit conversion from UInt32
        /// </summary>
        /// <param name="value">Integer tag to convert.</param>
        /// <returns>A wrapped AttributeTag</returns>
        public static explicit operator AttributeTag(UInt32 value)
        {
            // Reinterprets the bits, so values above Int32.MaxValue become negative tags. The
            // property type is Unknown.
            return new AttributeTag((Int32)value);
        }

        /// <summary>
        /// Adds a tag to an integer value
        /// </summary>
        /// <param name="val1">Base tag</param>
        /// <param name="val2">Integral indicator</param>
        /// <returns>A tag with the integer in the tag indicator bits</returns>
        public static AttributeTag operator +(AttributeTag val1, Int32 val2)
        {
            // The index must fit the 12 indicator bits, 0 to 4095. Negative values and values
            // above 0xFFF throw, instead of spilling into the bits that identify the property.
            if (val2 < 0 || val2 > 0xFFF)
            {
                throw new ArgumentOutOfRangeException();
            }
            // The index is added, not ORed, so the result is base plus index only when val1's low
            // 12 bits are already zero. For example, DriverItemName0 + 2 gives 0x0101D002. The new
            // tag is built without a type, so its PropertyType is Unknown.
            return new AttributeTag(val1._tag + val2);
        }

        #region == and !=
        /// <summary>
        /// Override of the base
        /// </summary>
        /// <param name="obj">System tag.</param>
        /// <returns>True/False if object is an equal System tag</returns>
        public override bool Equals(Object obj)
        {
            if (obj is AttributeTag)
            {
                // Only the integer tag is compared, and the property type is ignored. An obsolete
                // alias is therefore equal to its renamed replacement, and a typed tag equals an
                // untyped one with the same number.
                return _tag == ((AttributeTag)obj)._tag;
            }
            else
                return false;
        }

        /// <summary>
        /// Base override of ==
        /// </summary>
        /// <param name="a">System tag.</param>
        /// <param name="b">System tag.</param>
        /// <returns>True/False if objects are equal System tags</returns>
        public static bool operator ==(AttributeTag a, AttributeTag b)
        {
            if (((object)a == null) || ((object)b == null))
            {
                return ((object)a == (object)b);
            }

            // Equality follows Equals, so it compares the integer tag only.
            return a.Equals(b);
        }

        /// <summary>
        /// Base override of !
        /// </summary>
        /// <param name="a">System tag.</param>
        /// <param name="b">System tag.</param>
        /// <returns>True/False if objects are not equal System tags</returns>
        public static bool operator !=(AttributeTag a, AttributeTag b)
        {
            // Defined through == so that the two operators cannot disagree.
            return !(a == b);
        }

        /// <summary>
        /// Overrided implement IComparable
        /// </summary>
        /// <param name="obj">Other tag.</param>
        /// <returns>Less, equal, or greater</returns>
        public int CompareTo(object obj)
        {
            if (obj is AttributeTag)
            {
                return CompareTo((AttributeTag)obj);
            }

            // Any object that is not an AttributeTag, including null, compares as less than this
            // tag.
            return 1;
        }

        /// <summary>
        /// Overrided implement IComparable -- typed
        /// </summary>
        /// <param name="obj">Other tag.</param>
        /// <returns>Less, equal, or greater</returns>
        public int CompareTo(AttributeTag obj)
        {
            // Ordering uses the signed value, so a tag with the top bit set sorts before all the
            // positive well-known tags.
            if (_tag == obj._tag)
            {
                return 0;
            }
            else if (_tag < obj._tag)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Base hash code
        /// </summary>
        /// <returns>Hash code for the object</returns>
        public override int GetHashCode()
        {
            // Hashes only _tag so that it agrees with Equals. Tags that differ only in property
            // type land in the same dictionary slot and match each other.
            return _tag.GetHashCode();
        }
        #endregion

        /// <summary>
        /// String representation for debugging
        /// </summary>
        /// <returns>Description of the tag</returns>
        public override string ToString()
        {
            // X8 always prints eight hex digits. A negative tag shows its two's-complement form,
            // for example -1 as 0xFFFFFFFF.
            return string.Format("Tag = 0x{0:X8}", _tag);
        }

        #region Well-known tag definitions
        /// <summary>
        /// ItemURI
        /// </summary>
        public static readonly AttributeTag ItemURI = new AttributeTag(0x01000000, PropertyType.UnicodeString);

        /// <summary>
        /// LastConflict
        /// </summary>
        public static readonly AttributeTag LastConflict = new AttributeTag(0x0100D000, PropertyType.UnsignedInt);

        /// <summary>
        /// ItemIsDevice
        /// </summary>
        public static readonly AttributeTag ItemIsDevice = new AttributeTag(0x01001000, PropertyType.Bool);

        /// <summary>
        /// ItemIsChassis
        /// </summary>
        public static readonly AttributeTag ItemIsChassis = new AttributeTag(0x01028000, PropertyType.Bool);

        /// <summary>
        /// ConnectsToBusType
        /// </summary>
        public static readonly AttributeTag ConnectsToBusType = new AttributeTag(0x01002000, PropertyType.UnsignedInt);

        /// <summary>
        /// ProvidesBusType
        /// </summary>
        public static readonly AttributeTag ProvidesBusType = new AttributeTag(0x01026000, PropertyType.UnsignedInt);

        /// <summary>
        /// VendorNumber
        /// </summary>
        public static readonly AttributeTag VendorNumber = new AttributeTag(0x01003000, PropertyType.UnsignedInt);

        /// <summary>
        /// VendorName
        /// </summary>
        public static readonly AttributeTag VendorName = new AttributeTag(0x01004000, PropertyType.UnicodeString);

        /// <summary>
        /// ModelNumber
        /// </summary>
        public static readonly AttributeTag ModelNumber = new AttributeTag(0x01005000, PropertyType.UnsignedInt);

        /// <summary>
        /// HardwareCodeNIDNA
        /// </summary>
        public static readonly AttributeTag HardwareCodeNIDNA = new AttributeTag(0x0103E000, PropertyType.UnsignedInt);

        /// <summary>
        /// ModelName
        /// </summary>
        public static readonly AttributeTag ModelName = new AttributeTag(0x01006000, PropertyType.UnicodeString);

        /// <summary>
        /// SerialNumber
        /// </summary>
        public static readonly AttributeTag SerialNumber = new AttributeTag(0x01007000, PropertyType.UnicodeString);

        /// <summary>
        /// IsProductNI
        /// </summary>
        public static readonly AttributeTag IsProductNI = new AttributeTag(0x01008000, PropertyType.Bool);

        /// <summary>
        /// SimulatedVirtual
        /// </summary>
        public static readonly AttributeTag SimulatedVirtual = new AttributeTag(0x01009000, PropertyType.Bool);

        /// <summary>
        /// ConnectsToLinkName
        /// </summary>
        public static readonly AttributeTag ConnectsToLinkName = new AttributeTag(0x0100A000, PropertyType.UnicodeString);

        /// <summary>
        /// ConnectsToLinkName
        /// </summary>
        [Obsolete("ConnectsToChassisName has been renamed to ConnectsToLinkName")]
        public static readonly AttributeTag ConnectsToChassisName = new AttributeTag(0x0100A000, PropertyType.UnicodeString);

        /// <summary>
        /// ProvidesLinkName
        /// </summary>
        public static readonly AttributeTag ProvidesLinkName = new AttributeTag(0x01027000, PropertyType.UnicodeString);

        /// <summary>
        /// ProvidesLinkName
        /// </summary>
        [Obsolete("ProvidesChassisName has been renamed to ProvidesLinkName")]
        public static readonly AttributeTag ProvidesChassisName = new AttributeTag(0x01027000, PropertyType.UnicodeString);

        /// <summary>
        /// SlotNumber
        /// </summary>
        public static readonly AttributeTag SlotNumber = new AttributeTag(0x0100B000, PropertyType.Int);

        /// <summary>
        /// ProvidesNumSlots
        /// </summary>
        public static readonly AttributeTag ProvidesNumSlots = new AttributeTag(0x0100C000, PropertyType.Int);

        /// <summary>
        /// ProvidesNumSlots
        /// </summary>
        [Obsolete("NumberOfSlots has been renamed to ProvidesNumSlots")]
        public static readonly AttributeTag NumberOfSlots = new AttributeTag(0x0100C000, PropertyType.Int);

        /// <summary>
        /// ConnectsToNumSlots
        /// </summary>
        public static readonly AttributeTag ConnectsToNumSlots = new AttributeTag(0x01048000, PropertyType.Int);

        /// <summary>
        /// ProvidesFirstSlotNumber
        /// </summary>
        public static readonly AttributeTag ProvidesFirstSlotNumber = new AttributeTag(0x0103B000, PropertyType.Int);

        /// <summary>
        /// ProvidesFirstSlotNumber
        /// </summary>
        [Obsolete("FirstSlotNumber has been renamed to ProvidesFirstSlotNumber")]
        public static readonly AttributeTag FirstSlotNumber = new AttributeTag(0x0103B000, PropertyType.Int);

        /// <summary>
        /// FirmwareRevision
        /// </summary>
        public static readonly AttributeTag FirmwareRevision = new AttributeTag(0x0102F000, PropertyType.UnicodeString);

        /// <summary>
        /// SupportCalAny
        /// </summary>
        public static readonly AttributeTag SupportCalAny = new AttributeTag(0x01020000, PropertyType.Bool);

        /// <summary>
        /// CalIntSupport
        /// </summary>
        public static readonly AttributeTag CalIntSupport = new AttributeTag(0x01010000, PropertyType.Bool);

        /// <summary>
        /// CalIntExpire
        /// </summary>
        [Obsolete("CalIntExpire is no longer supported")]
        public static readonly AttributeTag CalIntExpire = new AttributeTag(0x01013000, PropertyType.Timestamp);

        /// <summary>
        /// CalIntLastLimited
        /// </summary>
        public static readonly AttributeTag CalIntLastLimited = new AttributeTag(0x0109D000, PropertyType.Bool);

        /// <summary>
        /// CalExtSupport
        /// </summary>
        public static readonly AttributeTag CalExtSupport = new AttributeTag(0x01014000, PropertyType.Bool);

        /// <summary>
        /// CalExtLastTime
        /// </summary>
        public static readonly AttributeTag CalExtLastTime = new AttributeTag(0x01015000, PropertyType.Timestamp);

        /// <summary>
        /// CalExtLastAdjustTime
        /// </summary>
        public static readonly AttributeTag CalExtLastAdjustTime = new AttributeTag(0x010B1000, PropertyType.Timestamp);

        /// <summary>
        /// CalExtLastVerifyOrAdjustTime
        /// </summary>
        [Obsolete("CalExtLastVerifyOrAdjustTime is no longer supported")]
        public static readonly AttributeTag CalExtLastVerifyOrAdjustTime = new AttributeTag(0x01068000, PropertyType.Timestamp);

        /// <summary>
        /// CalExtLastTempC
        /// </summary>
        public static readonly AttributeTag CalExtLastTempC = new AttributeTag(0x01016000, PropertyType.Double);

        /// <summary>
        /// CalExtLastTempC
        /// </summary>
        [Obsolete("CalExtLastAdjustTempC has been renamed to CalExtLastTempC")]
        public static readonly AttributeTag CalExtLastAdjustTempC = new AttributeTag(0x01016000, PropertyType.Double);

        /// <summary>
        /// CalExtNextTime
        /// </summary>
        public static readonly AttributeTag CalExtNextTime = new AttributeTag(0x01017000, PropertyType.Timestamp);

        /// <summary>
        /// CalExtNextTime
        /// </summary>
        [Obsolete("CalExtExpire has been renamed to CalExtNextTime")]
        public static readonly AttributeTag CalExtExpire = new AttributeTag(0x01017000, PropertyType.Timestamp);

        /// <summary>
        /// CalExtRecommendedInterval
        /// </summary>
        public static readonly AttributeTag CalExtRecommendedInterval = new AttributeTag(0x01069000, PropertyType.Int);

        /// <summary>
        /// CalExtUserInterval
        /// </summary>
        [Obsolete("CalExtUserInterval is no longer supported")]
        public static readonly AttributeTag CalExtUserInterval = new AttributeTag(0x0106A000, PropertyType.Int);

        /// <summary>
        /// CalMiscComments
        /// </summary>
        public static readonly AttributeTag CalMiscComments = new AttributeTag(0x0102D000, PropertyType.UnicodeString);

        /// <summary>
        /// CalExtSupportsWrite
        /// </summary>
        public static readonly AttributeTag CalExtSupportsWrite = new AttributeTag(0x0106B000, PropertyType.Bool);

        /// <summary>
        /// CalExtSupportsPassword
        /// </summary>
        [Obsolete("CalExtSupportsPassword is no longer supported")]
        public static readonly AttributeTag CalExtSupportsPassword = new AttributeTag(0x0106C000, PropertyType.Bool);

        /// <summary>
        /// CalExtPassword
        /// </summary>
        public static readonly AttributeTag CalExtPassword = new AttributeTag(0x0106D000, PropertyType.UnicodeString);

        /// <summary>
        /// CalExtNewPassword
        /// </summary>
        public static readonly AttributeTag CalExtNewPassword = new AttributeTag(0x0106E000, PropertyType.UnicodeString);

        /// <summary>
        /// CalExtSupportsLimited
        /// </summary>
        public static readonly AttributeTag CalExtSupportsLimited = new AttributeTag(0x0109E000, PropertyType.Bool);

        /// <summary>
        /// CalExtLastLimited
        /// </summary>
        public static readonly AttributeTag CalExtLastLimited = new AttributeTag(0x0109F000, PropertyType.Bool);

        /// <summary>
        /// CalExtChecksum
        /// </summary>
        public static readonly AttributeTag CalExtChecksum = new AttributeTag(0x010A0000, PropertyType.UnicodeString);

        /// <summary>
        /// PciPxiBus
        /// </summary>
        public static readonly AttributeTag PciPxiBus = new AttributeTag(0x01018000, PropertyType.UnsignedInt);

        /// <summary>
        /// PciPxiDevice
        /// </summary>
        public static readonly AttributeTag PciPxiDevice = new AttributeTag(0x01019000, PropertyType.UnsignedInt);

        /// <summary>
        /// PciPxiFunction
        /// </summary>
        public static readonly AttributeTag PciPxiFunction = new AttributeTag(0x0101A000, PropertyType.UnsignedInt);

        /// <summary>
        /// PciPxiLWidthActual
        /// </summary>
        public static readonly AttributeTag PciPxiLWidthActual = new AttributeTag(0x01030000, PropertyType.Int);

        /// <summary>
        /// PciPxiLWidthMax
        /// </summary>
        public static readonly AttributeTag PciPxiLWidthMax = new AttributeTag(0x01031000, PropertyType.Int);

        /// <summary>
        /// PciPxiLWidthSlot
        /// </summary>
        [Obsolete("PciPxiLWidthSlot is no longer supported")]
        public static readonly AttributeTag PciPxiLWidthSlot = new AttributeTag(0x01032000, PropertyType.Int);

        /// <summary>
        /// PciPxiTrigBusNumber
        /// </summary>
        public static readonly AttributeTag PciPxiTrigBusNumber = new AttributeTag(0x0103F000, PropertyType.Int);

        /// <summary>
        /// UsbInterface
        /// </summary>
        public static readonly AttributeTag UsbInterface = new AttributeTag(0x0101B000, PropertyType.UnsignedInt);

        /// <summary>
        /// TcpPrimaryHostname
        /// </summary>
        public static readonly AttributeTag TcpPrimaryHostname = new AttributeTag(0x01025000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpNumberOfAddr
        /// </summary>
        public static readonly AttributeTag TcpNumberOfAddr = new AttributeTag(0x0102B000, PropertyType.Int);

        /// <summary>
        /// TcpAddrIP0
        /// </summary>
        public static readonly AttributeTag TcpAddrIP0 = new AttributeTag(0x0102C000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpDefaultPrimaryMAC
        /// </summary>
        public static readonly AttributeTag TcpDefaultPrimaryMAC = new AttributeTag(0x01033000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpDefaultPrimaryMAC
        /// </summary>
        [Obsolete("TcpPrimaryMAC has been renamed to TcpDefaultPrimaryMAC")]
        public static readonly AttributeTag TcpPrimaryMAC = new AttributeTag(0x01033000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpCanMergeUsingMAC
        /// </summary>
        public static readonly AttributeTag TcpCanMergeUsingMAC = new AttributeTag(0x01034000, PropertyType.Bool);

        /// <summary>
        /// GpibPrimary
        /// </summary>
        public static readonly AttributeTag GpibPrimary = new AttributeTag(0x01035000, PropertyType.Int);

        /// <summary>
        /// GpibSecondary
        /// </summary>
        public static readonly AttributeTag GpibSecondary = new AttributeTag(0x01036000, PropertyType.Int);

        /// <summary>
        /// SerialPortBinding
        /// </summary>
        public static readonly AttributeTag SerialPortBinding = new AttributeTag(0x01049000, PropertyType.UnicodeString);

        /// <summary>
        /// NumberOfDrivers
        /// </summary>
        public static readonly AttributeTag NumberOfDrivers = new AttributeTag(0x0101C000, PropertyType.Int);

        /// <summary>
        /// DriverItemName0
        /// </summary>
        public static readonly AttributeTag DriverItemName0 = new AttributeTag(0x0101D000, PropertyType.UnicodeString);

        /// <summary>
        /// DriverWeight0
        /// </summary>
        public static readonly AttributeTag DriverWeight0 = new AttributeTag(0x0102A000, PropertyType.Int);

        /// <summary>
        /// DriverProgName0
        /// </summary>
        public static readonly AttributeTag DriverProgName0 = new AttributeTag(0x0101E000, PropertyType.UnicodeString);

        /// <summary>
        /// DriverUserAlias0
        /// </summary>
        public static readonly AttributeTag DriverUserAlias0 = new AttributeTag(0x0101F000, PropertyType.UnicodeString);

        /// <summary>
        /// DriverUniqueID0
        /// </summary>
        public static readonly AttributeTag DriverUniqueID0 = new AttributeTag(0x01022000, PropertyType.Guid);

        /// <summary>
        /// DriverSysapiSchema0
        /// </summary>
        public static readonly AttributeTag DriverSysapiSchema0 = new AttributeTag(0x01037000, PropertyType.UnsignedInt);

        /// <summary>
        /// HasDriver
        /// </summary>
        public static readonly AttributeTag HasDriver = new AttributeTag(0x01023000, PropertyType.Int);

        /// <summary>
        /// IsPresentStatus
        /// </summary>
        public static readonly AttributeTag IsPresentStatus = new AttributeTag(0x01024000, PropertyType.Int);

        /// <summary>
        /// ItemHasService
        /// </summary>
        public static readonly AttributeTag ItemHasService = new AttributeTag(0x01038000, PropertyType.Bool);

        /// <summary>
        /// NumberOfServices
        /// </summary>
        public static readonly AttributeTag NumberOfServices = new AttributeTag(0x01039000, PropertyType.Int);

        /// <summary>
        /// ServiceType0
        /// </summary>
        public static readonly AttributeTag ServiceType0 = new AttributeTag(0x0103A000, PropertyType.UnsignedInt);

        /// <summary>
        /// SystemDeviceClass
        /// </summary>
        public static readonly AttributeTag SystemDeviceClass = new AttributeTag(0x0103C000, PropertyType.UnicodeString);

        /// <summary>
        /// SystemUserComment
        /// </summary>
        public static readonly AttributeTag SystemUserComment = new AttributeTag(0x0103D000, PropertyType.UnicodeString);

        /// <summary>
        /// LastSystemShutdown
        /// </summary>
        public static readonly AttributeTag LastSystemShutdown = new AttributeTag(0x01040000, PropertyType.UnsignedInt);

        /// <summary>
        /// NumSyncConnections
        /// </summary>
        public static readonly AttributeTag NumSyncConnections = new AttributeTag(0x01041000, PropertyType.Int);

        /// <summary>
        /// ConnectsToSyncTypes
        /// </summary>
        public static readonly AttributeTag ConnectsToSyncTypes = new AttributeTag(0x01042000, PropertyType.UnsignedInt);

        /// <summary>
        /// ConnectsToSyncNames
        /// </summary>
        public static readonly AttributeTag ConnectsToSyncNames = new AttributeTag(0x01043000, PropertyType.UnicodeString);

        /// <summary>
        /// ProvidesSyncType
        /// </summary>
        public static readonly AttributeTag ProvidesSyncType = new AttributeTag(0x01044000, PropertyType.UnsignedInt);

        /// <summary>
        /// ProvidesSyncName
        /// </summary>
        public static readonly AttributeTag ProvidesSyncName = new AttributeTag(0x01045000, PropertyType.UnicodeString);

        /// <summary>
        /// NumSyncLines
        /// </summary>
        public static readonly AttributeTag NumSyncLines = new AttributeTag(0x01046000, PropertyType.Int);

        /// <summary>
        /// StaticSyncReservations
        /// </summary>
        public static readonly AttributeTag StaticSyncReservations = new AttributeTag(0x01047000, PropertyType.UnsignedInt);

        /// <summary>
        /// FirmwareSupportUpdate
        /// </summary>
        public static readonly AttributeTag FirmwareSupportUpdate = new AttributeTag(0x0104A000, PropertyType.Bool);

        /// <summary>
        /// FirmwareFilePattern
        /// </summary>
        public static readonly AttributeTag FirmwareFilePattern = new AttributeTag(0x0104B000, PropertyType.UnicodeString);

        /// <summary>
        /// FirmwareAvailVerCount
        /// </summary>
        public static readonly AttributeTag FirmwareAvailVerCount = new AttributeTag(0x0104C000, PropertyType.Int);

        /// <summary>
        /// FirmwareAvailVer0
        /// </summary>
        public static readonly AttributeTag FirmwareAvailVer0 = new AttributeTag(0x0104D000, PropertyType.UnicodeString);

        /// <summary>
        /// OperatingSystemArch
        /// </summary>
        public static readonly AttributeTag OperatingSystemArch = new AttributeTag(0x0104E000, PropertyType.UnicodeString);

        /// <summary>
        /// OperatingSystemVersion
        /// </summary>
        public static readonly AttributeTag OperatingSystemVersion = new AttributeTag(0x0104F000, PropertyType.UnicodeString);

        /// <summary>
        /// OperatingSystemDesc
        /// </summary>
        public static readonly AttributeTag OperatingSystemDesc = new AttributeTag(0x01050000, PropertyType.UnicodeString);

        /// <summary>
        /// SystemBootTime
        /// </summary>
        public static readonly AttributeTag SystemBootTime = new AttributeTag(0x01051000, PropertyType.Timestamp);

        /// <summary>
        /// SystemBootSafeMode
        /// </summary>
        public static readonly AttributeTag SystemBootSafeMode = new AttributeTag(0x01052000, PropertyType.Bool);

        /// <summary>
        /// SystemBootDetails
        /// </summary>
        public static readonly AttributeTag SystemBootDetails = new AttributeTag(0x01053000, PropertyType.UnicodeString);

        /// <summary>
        /// DriverSupportRenameAlias0
        /// </summary>
        public static readonly AttributeTag DriverSupportRenameAlias0 = new AttributeTag(0x01054000, PropertyType.Bool);

        /// <summary>
        /// DriverSupportRenameAlias0
        /// </summary>
        [Obsolete("SupportRenameAlias has been renamed to DriverSupportRenameAlias0")]
        public static readonly AttributeTag SupportRenameAlias = new AttributeTag(0x01054000, PropertyType.Bool);

        /// <summary>
        /// SupportDeviceReset
        /// </summary>
        [Obsolete("SupportDeviceReset is no longer supported")]
        public static readonly AttributeTag SupportDeviceReset = new AttributeTag(0x01055000, PropertyType.Bool);

        /// <summary>
        /// SupportSelfTest
        /// </summary>
        [Obsolete("SupportSelfTest is no longer supported")]
        public static readonly AttributeTag SupportSelfTest = new AttributeTag(0x01056000, PropertyType.Bool);

        /// <summary>
        /// SystemCpuMaxSpeed
        /// </summary>
        public static readonly AttributeTag SystemCpuMaxSpeed = new AttributeTag(0x01057000, PropertyType.UnsignedInt);

        /// <summary>
        /// SystemCpuCount
        /// </summary>
        public static readonly AttributeTag SystemCpuCount = new AttributeTag(0x01058000, PropertyType.Int);

        /// <summary>
        /// SystemCpuLoadTotal0
        /// </summary>
        public static readonly AttributeTag SystemCpuLoadTotal0 = new AttributeTag(0x01059000, PropertyType.UnsignedInt);

        /// <summary>
        /// SystemCpuLoadIntr0
        /// </summary>
        public static readonly AttributeTag SystemCpuLoadIntr0 = new AttributeTag(0x0105A000, PropertyType.UnsignedInt);

        /// <summary>
        /// SensorVoltCount
        /// </summary>
        public static readonly AttributeTag SensorVoltCount = new AttributeTag(0x0105B000, PropertyType.Int);

        /// <summary>
        /// SensorVoltName0
        /// </summary>
        public static readonly AttributeTag SensorVoltName0 = new AttributeTag(0x0105C000, PropertyType.UnicodeString);

        /// <summary>
        /// SensorVoltReading0
        /// </summary>
        public static readonly AttributeTag SensorVoltReading0 = new AttributeTag(0x0105D000, PropertyType.Double);

        /// <summary>
        /// SensorVoltNominal0
        /// </summary>
        public static readonly AttributeTag SensorVoltNominal0 = new AttributeTag(0x0105E000, PropertyType.Double);

        /// <summary>
        /// SensorVoltLowerCritical0
        /// </summary>
        public static readonly AttributeTag SensorVoltLowerCritical0 = new AttributeTag(0x0105F000, PropertyType.Double);

        /// <summary>
        /// SensorVoltUpperCritical0
        /// </summary>
        public static readonly AttributeTag SensorVoltUpperCritical0 = new AttributeTag(0x01060000, PropertyType.Double);

        /// <summary>
        /// SensorFanCount
        /// </summary>
        public static readonly AttributeTag SensorFanCount = new AttributeTag(0x01061000, PropertyType.Int);

        /// <summary>
        /// SensorFanName0
        /// </summary>
        public static readonly AttributeTag SensorFanName0 = new AttributeTag(0x01062000, PropertyType.UnicodeString);

        /// <summary>
        /// SensorFanReading0
        /// </summary>
        public static readonly AttributeTag SensorFanReading0 = new AttributeTag(0x01063000, PropertyType.UnsignedInt);

        /// <summary>
        /// SensorTempCount
        /// </summary>
        public static readonly AttributeTag SensorTempCount = new AttributeTag(0x01064000, PropertyType.Int);

        /// <summary>
        /// SensorTempName0
        /// </summary>
        public static readonly AttributeTag SensorTempName0 = new AttributeTag(0x01065000, PropertyType.UnicodeString);

        /// <summary>
        /// SensorTempReading0
        /// </summary>
        public static readonly AttributeTag SensorTempReading0 = new AttributeTag(0x0102E000, PropertyType.Double);

        /// <summary>
        /// SensorTempReading0
        /// </summary>
        [Obsolete("CurrentTempC has been renamed to SensorTempReading0")]
        public static readonly AttributeTag CurrentTempC = new AttributeTag(0x0102E000, PropertyType.Double);

        /// <summary>
        /// SensorTempLowerCritical0
        /// </summary>
        public static readonly AttributeTag SensorTempLowerCritical0 = new AttributeTag(0x01066000, PropertyType.Double);

        /// <summary>
        /// SensorTempUpperCritical0
        /// </summary>
        public static readonly AttributeTag SensorTempUpperCritical0 = new AttributeTag(0x01067000, PropertyType.Double);

        /// <summary>
        /// UniqueAliasRequired
        /// </summary>
        public static readonly AttributeTag UniqueAliasRequired = new AttributeTag(0x0106F000, PropertyType.Int);

        /// <summary>
        /// RegiInterfacePath
        /// </summary>
        public static readonly AttributeTag RegiInterfacePath = new AttributeTag(0x01070000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpSupportUpdateSystemSettings
        /// </summary>
        public static readonly AttributeTag TcpSupportUpdateSystemSettings = new AttributeTag(0x01071000, PropertyType.Bool);

        /// <summary>
        /// SupportItemDelete
        /// </summary>
        public static readonly AttributeTag SupportItemDelete = new AttributeTag(0x01072000, PropertyType.Bool);

        /// <summary>
        /// OperationalState
        /// </summary>
        public static readonly AttributeTag OperationalState = new AttributeTag(0x01073000, PropertyType.UnsignedInt);

        /// <summary>
        /// AssemblyPartNumber
        /// </summary>
        public static readonly AttributeTag AssemblyPartNumber = new AttributeTag(0x01074000, PropertyType.UnicodeString);

        /// <summary>
        /// AssemblyPartNumber
        /// </summary>
        [Obsolete("OrderablePartNumber has been renamed to AssemblyPartNumber")]
        public static readonly AttributeTag OrderablePartNumber = new AttributeTag(0x01074000, PropertyType.UnicodeString);

        /// <summary>
        /// HardwareRevision
        /// </summary>
        public static readonly AttributeTag HardwareRevision = new AttributeTag(0x01075000, PropertyType.UnicodeString);

        /// <summary>
        /// LifetimePowerOnHours
        /// </summary>
        public static readonly AttributeTag LifetimePowerOnHours = new AttributeTag(0x01076000, PropertyType.Int);

        /// <summary>
        /// PciPxiLSpeedMax
        /// </summary>
        public static readonly AttributeTag PciPxiLSpeedMax = new AttributeTag(0x01078000, PropertyType.Int);

        /// <summary>
        /// PciPxiLSpeedActual
        /// </summary>
        public static readonly AttributeTag PciPxiLSpeedActual = new AttributeTag(0x01079000, PropertyType.Int);

        /// <summary>
        /// SlotOffsetLeft
        /// </summary>
        public static readonly AttributeTag SlotOffsetLeft = new AttributeTag(0x0107A000, PropertyType.UnsignedInt);

        /// <summary>
        /// PhysElementLedCount
        /// </summary>
        public static readonly AttributeTag PhysElementLedCount = new AttributeTag(0x0107B000, PropertyType.Int);

        /// <summary>
        /// PhysElementLedName0
        /// </summary>
        public static readonly AttributeTag PhysElementLedName0 = new AttributeTag(0x0107C000, PropertyType.UnicodeString);

        /// <summary>
        /// PhysElementLedState0
        /// </summary>
        public static readonly AttributeTag PhysElementLedState0 = new AttributeTag(0x0107D000, PropertyType.UnsignedInt);

        /// <summary>
        /// PhysElementSwitchCount
        /// </summary>
        public static readonly AttributeTag PhysElementSwitchCount = new AttributeTag(0x0107E000, PropertyType.Int);

        /// <summary>
        /// PhysElementSwitchName0
        /// </summary>
        public static readonly AttributeTag PhysElementSwitchName0 = new AttributeTag(0x0107F000, PropertyType.UnicodeString);

        /// <summary>
        /// PhysElementSwitchState0
        /// </summary>
        public static readonly AttributeTag PhysElementSwitchState0 = new AttributeTag(0x01080000, PropertyType.UnsignedInt);

        /// <summary>
        /// IconIdentifier
        /// </summary>
        public static readonly AttributeTag IconIdentifier = new AttributeTag(0x01081000, PropertyType.UnicodeString);

        /// <summary>
        /// SystemCpuSpeed0
        /// </summary>
        public static readonly AttributeTag SystemCpuSpeed0 = new AttributeTag(0x01082000, PropertyType.UnsignedInt);

        /// <summary>
        /// SystemCpuModelName
        /// </summary>
        public static readonly AttributeTag SystemCpuModelName = new AttributeTag(0x01083000, PropertyType.UnicodeString);

        /// <summary>
        /// SystemCpuSteppingRevision
        /// </summary>
        public static readonly AttributeTag SystemCpuSteppingRevision = new AttributeTag(0x01084000, PropertyType.Int);

        /// <summary>
        /// SupportDeviceResetModes
        /// </summary>
        public static readonly AttributeTag SupportDeviceResetModes = new AttributeTag(0x01085000, PropertyType.UnsignedInt);

        /// <summary>
        /// SupportSelfTestModes
        /// </summary>
        public static readonly AttributeTag SupportSelfTestModes = new AttributeTag(0x01086000, PropertyType.UnsignedInt);

        /// <summary>
        /// SensorVoltHealthState0
        /// </summary>
        public static readonly AttributeTag SensorVoltHealthState0 = new AttributeTag(0x01087000, PropertyType.Int);

        /// <summary>
        /// SensorFanHealthState0
        /// </summary>
        public static readonly AttributeTag SensorFanHealthState0 = new AttributeTag(0x01088000, PropertyType.Int);

        /// <summary>
        /// SensorTempHealthState0
        /// </summary>
        public static readonly AttributeTag SensorTempHealthState0 = new AttributeTag(0x01089000, PropertyType.Int);

        /// <summary>
        /// CoolingHealthSummary
        /// </summary>
        [Obsolete("CoolingHealthSummary is no longer supported")]
        public static readonly AttributeTag CoolingHealthSummary = new AttributeTag(0x0108A000, PropertyType.Int);

        /// <summary>
        /// ProvidesPciPxiLWidthSlot0
        /// </summary>
        public static readonly AttributeTag ProvidesPciPxiLWidthSlot0 = new AttributeTag(0x0108B000, PropertyType.Int);

        /// <summary>
        /// ProvidesPciPxiLSpeedSlot0
        /// </summary>
        public static readonly AttributeTag ProvidesPciPxiLSpeedSlot0 = new AttributeTag(0x0108C000, PropertyType.Int);

        /// <summary>
        /// FirmwareUpdateMode
        /// </summary>
        public static readonly AttributeTag FirmwareUpdateMode = new AttributeTag(0x0108D000, PropertyType.UnsignedInt);

        /// <summary>
        /// SupportFirmwareUpdateModes
        /// </summary>
        public static readonly AttributeTag SupportFirmwareUpdateModes = new AttributeTag(0x0108E000, PropertyType.UnsignedInt);

        /// <summary>
        /// SensorTempLowerDamageRisk0
        /// </summary>
        public static readonly AttributeTag SensorTempLowerDamageRisk0 = new AttributeTag(0x0108F000, PropertyType.Double);

        /// <summary>
        /// SensorTempUpperDamageRisk0
        /// </summary>
        public static readonly AttributeTag SensorTempUpperDamageRisk0 = new AttributeTag(0x01090000, PropertyType.Double);

        /// <summary>
        /// SensorTempLowerUser0
        /// </summary>
        public static readonly AttributeTag SensorTempLowerUser0 = new AttributeTag(0x01091000, PropertyType.Double);

        /// <summary>
        /// SensorTempUpperUser0
        /// </summary>
        public static readonly AttributeTag SensorTempUpperUser0 = new AttributeTag(0x01092000, PropertyType.Double);

        /// <summary>
        /// SensorTempAlarm0
        /// </summary>
        public static readonly AttributeTag SensorTempAlarm0 = new AttributeTag(0x01093000, PropertyType.Int);

        /// <summary>
        /// SensorTempAlarmPollingInterval0
        /// </summary>
        public static readonly AttributeTag SensorTempAlarmPollingInterval0 = new AttributeTag(0x01094000, PropertyType.Int);

        /// <summary>
        /// SensorTempAccuracy0
        /// </summary>
        public static readonly AttributeTag SensorTempAccuracy0 = new AttributeTag(0x01095000, PropertyType.Double);

        /// <summary>
        /// SensorVoltLowerDamageRisk0
        /// </summary>
        public static readonly AttributeTag SensorVoltLowerDamageRisk0 = new AttributeTag(0x01096000, PropertyType.Double);

        /// <summary>
        /// SensorVoltUpperDamageRisk0
        /// </summary>
        public static readonly AttributeTag SensorVoltUpperDamageRisk0 = new AttributeTag(0x01097000, PropertyType.Double);

        /// <summary>
        /// SensorVoltLowerUser0
        /// </summary>
        public static readonly AttributeTag SensorVoltLowerUser0 = new AttributeTag(0x01098000, PropertyType.Double);

        /// <summary>
        /// SensorVoltUpperUser0
        /// </summary>
        public static readonly AttributeTag SensorVoltUpperUser0 = new AttributeTag(0x01099000, PropertyType.Double);

        /// <summary>
        /// SensorVoltAlarm0
        /// </summary>
        public static readonly AttributeTag SensorVoltAlarm0 = new AttributeTag(0x0109A000, PropertyType.Int);

        /// <summary>
        /// SensorVoltAlarmPollingInterval0
        /// </summary>
        public static readonly AttributeTag SensorVoltAlarmPollingInterval0 = new AttributeTag(0x0109B000, PropertyType.Int);

        /// <summary>
        /// SensorVoltAccuracy0
        /// </summary>
        public static readonly AttributeTag SensorVoltAccuracy0 = new AttributeTag(0x0109C000, PropertyType.Double);

        /// <summary>
        /// ModelNameNumber
        /// </summary>
        public static readonly AttributeTag ModelNameNumber = new AttributeTag(0x010A1000, PropertyType.UnsignedInt);

        /// <summary>
        /// ModuleProgramMode
        /// </summary>
        public static readonly AttributeTag ModuleProgramMode = new AttributeTag(0x010A2000, PropertyType.UnsignedInt);

        /// <summary>
        /// SupportModuleProgramModes
        /// </summary>
        public static readonly AttributeTag SupportModuleProgramModes = new AttributeTag(0x010A3000, PropertyType.UnsignedInt);

        /// <summary>
        /// SensorPowerCount
        /// </summary>
        public static readonly AttributeTag SensorPowerCount = new AttributeTag(0x010A4000, PropertyType.Int);

        /// <summary>
        /// SensorPowerName0
        /// </summary>
        public static readonly AttributeTag SensorPowerName0 = new AttributeTag(0x010A5000, PropertyType.UnicodeString);

        /// <summary>
        /// SensorPowerReading0
        /// </summary>
        public static readonly AttributeTag SensorPowerReading0 = new AttributeTag(0x010A6000, PropertyType.Double);

        /// <summary>
        /// SensorPowerUpperCritical0
        /// </summary>
        public static readonly AttributeTag SensorPowerUpperCritical0 = new AttributeTag(0x010A7000, PropertyType.Double);

        /// <summary>
        /// SensorPowerUpperDamageRisk0
        /// </summary>
        public static readonly AttributeTag SensorPowerUpperDamageRisk0 = new AttributeTag(0x010A8000, PropertyType.Double);

        /// <summary>
        /// SensorPowerHealthState0
        /// </summary>
        public static readonly AttributeTag SensorPowerHealthState0 = new AttributeTag(0x010A9000, PropertyType.Int);

        /// <summary>
        /// SensorPowerUpperUser0
        /// </summary>
        public static readonly AttributeTag SensorPowerUpperUser0 = new AttributeTag(0x010AA000, PropertyType.Double);

        /// <summary>
        /// SensorPowerAlarm0
        /// </summary>
        public static readonly AttributeTag SensorPowerAlarm0 = new AttributeTag(0x010AB000, PropertyType.Int);

        /// <summary>
        /// SensorPowerAlarmPollingInterval0
        /// </summary>
        public static readonly AttributeTag SensorPowerAlarmPollingInterval0 = new AttributeTag(0x010AC000, PropertyType.Int);

        /// <summary>
        /// SensorPowerAccuracy0
        /// </summary>
        public static readonly AttributeTag SensorPowerAccuracy0 = new AttributeTag(0x010AD000, PropertyType.Double);

        /// <summary>
        /// CalIntValuesInRange
        /// </summary>
        public static readonly AttributeTag CalIntValuesInRange = new AttributeTag(0x010AE000, PropertyType.Bool);

        /// <summary>
        /// FirmwareDeviceCategory
        /// </summary>
        public static readonly AttributeTag FirmwareDeviceCategory = new AttributeTag(0x010AF000, PropertyType.UnicodeString);

        /// <summary>
        /// SupportedInstrumentAlarms
        /// </summary>
        public static readonly AttributeTag SupportedInstrumentAlarms = new AttributeTag(0x010B0000, PropertyType.UnicodeString);

        /// <summary>
        /// SystemCpuCoreCount
        /// </summary>
        public static readonly AttributeTag SystemCpuCoreCount = new AttributeTag(0x010B2000, PropertyType.Int);

        /// <summary>
        /// CalIntDetailsCount
        /// </summary>
        public static readonly AttributeTag CalIntDetailsCount = new AttributeTag(0x010B3000, PropertyType.Int);

        /// <summary>
        /// CalIntName0
        /// </summary>
        public static readonly AttributeTag CalIntName0 = new AttributeTag(0x010B4000, PropertyType.UnicodeString);

        /// <summary>
        /// CalIntLastTime0
        /// </summary>
        public static readonly AttributeTag CalIntLastTime0 = new AttributeTag(0x01011000, PropertyType.Timestamp);

        /// <summary>
        /// CalIntLastTime0
        /// </summary>
        [Obsolete("CalIntLastTime has been renamed to CalIntLastTime0")]
        public static readonly AttributeTag CalIntLastTime = new AttributeTag(0x01011000, PropertyType.Timestamp);

        /// <summary>
        /// CalIntLastTempC0
        /// </summary>
        public static readonly AttributeTag CalIntLastTempC0 = new AttributeTag(0x01012000, PropertyType.Double);

        /// <summary>
        /// CalIntLastTempC0
        /// </summary>
        [Obsolete("CalIntLastTempC has been renamed to CalIntLastTempC0")]
        public static readonly AttributeTag CalIntLastTempC = new AttributeTag(0x01012000, PropertyType.Double);

        /// <summary>
        /// ActivatedFeatureCount
        /// </summary>
        public static readonly AttributeTag ActivatedFeatureCount = new AttributeTag(0x010B5000, PropertyType.UnsignedInt);

        /// <summary>
        /// ActivatedFeatureID
        /// </summary>
        public static readonly AttributeTag ActivatedFeatureID = new AttributeTag(0x010B6000, PropertyType.UnsignedInt);

        /// <summary>
        /// ActivatedFeatureName
        /// </summary>
        public static readonly AttributeTag ActivatedFeatureName = new AttributeTag(0x010B7000, PropertyType.UnicodeString);

        /// <summary>
        /// SupportFeatureActivation
        /// </summary>
        public static readonly AttributeTag SupportFeatureActivation = new AttributeTag(0x010B8000, PropertyType.Bool);

        /// <summary>
        /// FeatureActivationState
        /// </summary>
        public static readonly AttributeTag FeatureActivationState = new AttributeTag(0x010B9000, PropertyType.UnsignedInt);

        /// <summary>
        /// DriverConnectsToLinkName0
        /// </summary>
        public static readonly AttributeTag DriverConnectsToLinkName0 = new AttributeTag(0x010BA000, PropertyType.UnicodeString);

        /// <summary>
        /// Invalid or none tag
        /// </summary>
        public static readonly AttributeTag None = (AttributeTag)0;
        #endregion
    }
}
