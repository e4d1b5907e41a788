/*
 * Wraps a System API attribute tag number together with an optional PropertyType, and defines a
 * catalog of named tag constants. Tags convert implicitly to and from int and explicitly to and
 * from uint, and every conversion from a number gives PropertyType.Unknown, so only the
 * two-argument constructor attaches a type. Equality, hashing, ordering and text formatting all
 * use the integer alone, so fields that share a number are interchangeable in comparisons and as
 * dictionary keys. The low 12 bits act as an offset area: BaseTag clears them, operator + adds a
 * value from 0 through 0xFFF, and every named constant here has those bits at zero.
 */
using System;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// The debugger view shows only the tag number in hexadecimal; the PropertyType is not part of
	/// the display string.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Tag = {_tag,h}")]
	public struct AttributeTag : IComparable, IComparable<AttributeTag>
	{
		/// <summary>
		/// Raw signed tag value, and the only field that equality, hashing, ordering and ToString
		/// read. Numbers with the top bit set are stored as negative ints, which affects how
		/// CompareTo orders them.
		/// </summary>
		private int _tag;
		/// <summary>
		/// Read only through the PropertyType property and never checked against the tag number.
		/// default(AttributeTag) bypasses both constructors, so its _type is the enum's zero value
		/// rather than a value assigned here.
		/// </summary>
		private PropertyType _type;

		/// <summary>
		/// Constructor that takes the underlying System API attribute tag integer representation
		/// </summary>
		public AttributeTag(int tag)
		{
			// This constructor runs for every implicit int conversion, explicit uint conversion
			// and operator + result, so all of those tags carry no type information.
			_tag = tag;
			// Unknown marks a tag whose value type was not supplied. Callers that need a type must
			// use a named constant or the two-argument constructor.
			_type = PropertyType.Unknown;
		}

		/// <summary>
		/// Constructor that takes the underlying System API attribute tag integer representation as well as the attribute tag's 
		/// System API PropertyType.  Note that the constructor does not verify that the specified PropertyType type corresponds
		/// to the C++ type of the underlying tag.  It is the programmer's responsibility to ensure that the PropertyType info passed
		/// in the constructor corresponds to the tag used.
		/// </summary>
		public AttributeTag(int tag, PropertyType type)
		{
			// Stored as given with no check against the tag number. Two tags with the same number
			// but different types still compare equal, because only _tag takes part in equality.
			_tag = tag;
			// This is the only place a type other than Unknown is set, and every named constant
			// except None goes through it.
			_type = type;
		}

		/// <summary>
		/// Returns the Attribute Tag with the lower 12 bits zero
		/// </summary>
		public AttributeTag BaseTag { get { return (AttributeTag)(_tag & ~0xFFF); } }

		/// <summary>
		/// Access the System API property type associated with the attribute tag.
		/// </summary>
		public PropertyType PropertyType { get { return _type; } }

		/// <summary>
		/// Converts an AttributeTag to an int.
		/// </summary>
		/// <param name="value">The value to convert to an int.</param>
		public static implicit operator int(AttributeTag value)
		{
			// Because the conversion is implicit, a tag can be passed wherever an int is expected.
			// The PropertyType is dropped, and converting back yields a tag typed Unknown.
			return value._tag;
		}

		/// <summary>
		/// Converts an int to an AttributeTag.
		/// </summary>
		/// <param name="value">The value to convert to an AttributeTag.</param>
		public static implicit operator AttributeTag(int value)
		{
			// Assigning an int literal to an AttributeTag goes through here, as None does below,
			// so the tag's type is always Unknown.
			return new AttributeTag(value);
		}

		/// <summary>
		/// Converts an AttributeTag to an uint.
		/// </summary>
		/// <param name="value">The value to convert to an uint.</param>
		public static explicit operator uint(AttributeTag value)
		{
			// In an unchecked context the cast reinterprets the bits without changing them, so a
			// tag holding -1 becomes 0xFFFFFFFF. The type is dropped, as with the int conversion.
			return (uint)value._tag;
		}

		/// <summary>
		/// Converts an uint to an AttributeTag.
		/// </summary>
		/// <param name="value">The value to convert to an AttributeTag.</param>
		public static explicit operator AttributeTag(uint value)
		{
			// This is the inverse bit reinterpretation. For example, 0x80000000u becomes
			// int.MinValue, which then sorts before every positive tag under CompareTo. The result
			// is typed Unknown.
			return new AttributeTag((int)value);
		}

		/// <summary>
		/// Adds an offset from 0 through 0xFFF to a tag number, the same 12-bit range that BaseTag
		/// clears. For example, ItemURI + 3 gives 0x01000003, and BaseTag of that result gives
		/// 0x01000000 again.
		/// </summary>
		public static AttributeTag operator +(AttributeTag val1, int val2)
		{
			// Negative offsets and offsets of 0x1000 or more throw. The check covers only the
			// offset, not the existing low bits of val1: 0x01000FFF + 1 gives 0x01001000, the same
			// number as ItemIsDevice.
			if (val2 < 0 || val2 > 0xFFF)
			{
				throw new ArgumentOutOfRangeException();
			}

			// The sum is built with the one-argument constructor, so ItemURI + 1 has
			// PropertyType.Unknown even though ItemURI carries UnicodeString.
			return new AttributeTag(val1._tag + val2);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>
		/// true if the specified object is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			// Only a boxed AttributeTag matches. A boxed int with the same value returns false,
			// because the implicit int conversion does not take part in a type test.
			if (obj is AttributeTag)
			{
				var b = (AttributeTag)obj;
				// Compares only the numbers, so obsolete aliases equal their renamed fields, for
				// example ConnectsToChassisName and ConnectsToLinkName.
				return (_tag == b._tag);
			}

			return false;
		}

		/// <summary>
		/// Both operands are value types, so the comparison ends in Equals, which looks only at the
		/// tag number.
		/// </summary>
		public static bool operator ==(AttributeTag a, AttributeTag b)
		{
			if (((object)a == null) || ((object)b == null))
			{
				return (object)a == (object)b;
			}
			// Equals receives b boxed and unboxes it again, so the result is the plain number
			// comparison.
			return (a.Equals(b));
		}

		public static bool operator !=(AttributeTag a, AttributeTag b)
		{
			// Defined as the negation of ==, so the two operators always disagree for the same
			// pair of tags.
			return !(a == b);
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning 
		///  Less than zero 
		///  This instance is less than <paramref name="obj"/>. 
		///  Zero 
		///  This instance is equal to <paramref name="obj"/>. 
		///  Greater than zero 
		///  This instance is greater than <paramref name="obj"/>.
		/// </returns>
		/// <param name="obj">An object to compare with this instance. </param>
		/// <filterpriority>2</filterpriority>
		public int CompareTo(object obj)
		{
			// Boxed tags are ordered by number through the typed overload, so a tag's PropertyType
			// never affects sorting.
			if (obj is AttributeTag)
			{
				// The unboxed copy keeps its type, but the typed overload ignores the type.
				return CompareTo((AttributeTag)obj);
			}
			// Null, boxed ints and any other object all give 1, so this tag sorts after them
			// whatever its value. A boxed 0 and a boxed int.MaxValue get the same result.
			return 1;	// Greater than zero 
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning 
		///  Less than zero 
		///  This instance is less than <paramref name="obj"/>. 
		///  Zero 
		///  This instance is equal to <paramref name="obj"/>. 
		///  Greater than zero 
		///  This instance is greater than <paramref name="obj"/>.
		/// </returns>
		/// <param name="obj">An object to compare with this instance. </param>
		public int CompareTo(AttributeTag obj)
		{
			// This is a signed comparison of the raw ints. For example, None (0) sorts before
			// ItemURI (0x01000000), and a tag built from 0x80000000u is negative and sorts before
			// both.
			if (_tag == obj._tag)
			{
				// Equal numbers give 0 even if the PropertyTypes differ, which keeps the ordering
				// consistent with Equals.
				return 0;
			}
			else if (_tag < obj._tag)
			{
				// The method returns exactly -1, 0 or 1. Callers should test the sign rather than
				// these exact values, because CompareTo(object) follows the same sign convention.
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Int32's hash is the value itself, so the hash follows only the number. This matches
			// Equals, and aliases that share a number land in the same hash bucket.
			return _tag.GetHashCode();
		}

		public override string ToString()
		{
			// Always prints eight uppercase hex digits, for example "Tag = 0x01000000" for
			// ItemURI. A negative tag prints its two's-complement bits, so -1 gives "Tag = 0x"
			// followed by eight F digits.
			return string.Format("Tag = 0x{0:X8}", _tag);
		}

		/// <summary>
		/// Goes through the implicit int conversion, so unlike every other constant here its
		/// PropertyType is Unknown. Its number 0 sorts before every other constant in this catalog.
		/// </summary>
		public static readonly AttributeTag None = (AttributeTag)0x00000000;
		/// <summary>
		/// Every constant from here on has its low 12 bits at zero, so BaseTag returns the constant
		/// unchanged and operator + can add any allowed offset without a carry. Each one records
		/// its value type through the two-argument constructor.
		/// </summary>
		public static readonly AttributeTag ItemURI = new AttributeTag(0x01000000, PropertyType.UnicodeString);
		/// <summary>
		/// Declaration order does not follow numeric order; this number falls after several
		/// constants declared below it. Sorted collections order tags by number, never by their
		/// position in this list.
		/// </summary>
		public static readonly AttributeTag LastConflict = new AttributeTag(0x0100D000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ItemIsDevice = new AttributeTag(0x01001000, PropertyType.Bool);
		/// <summary>
		/// Static readonly fields of a struct are set once by its static initializer, so the values
		/// are fixed at run time but are not compile-time constants. They cannot appear as case
		/// labels in a switch.
		/// </summary>
		public static readonly AttributeTag ItemIsChassis = new AttributeTag(0x01028000, PropertyType.Bool);
		public static readonly AttributeTag ConnectsToBusType = new AttributeTag(0x01002000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ProvidesBusType = new AttributeTag(0x01026000, PropertyType.UnsignedInt);
		public static readonly AttributeTag VendorNumber = new AttributeTag(0x01003000, PropertyType.UnsignedInt);
		public static readonly AttributeTag VendorName = new AttributeTag(0x01004000, PropertyType.UnicodeString);
		public static readonly AttributeTag ModelNumber = new AttributeTag(0x01005000, PropertyType.UnsignedInt);
		/// <summary>
		/// HardwareCode being used by the legacy DNA Item_Info API
		/// </summary>
		public static readonly AttributeTag HardwareCodeNIDNA = new AttributeTag(0x0103E000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ModelName = new AttributeTag(0x01006000, PropertyType.UnicodeString);
		public static readonly AttributeTag SerialNumber = new AttributeTag(0x01007000, PropertyType.UnicodeString);
		public static readonly AttributeTag IsProductNI = new AttributeTag(0x01008000, PropertyType.Bool);
		public static readonly AttributeTag SimulatedVirtual = new AttributeTag(0x01009000, PropertyType.Bool);
		public static readonly AttributeTag ConnectsToLinkName = new AttributeTag(0x0100A000, PropertyType.UnicodeString);
		/// <summary>
		/// This obsolete alias has the same number and type as ConnectsToLinkName, so the two
		/// compare equal, hash alike and collide as dictionary keys.
		/// </summary>
		[Obsolete("ConnectsToChassisName has been renamed to ConnectsToLinkName")]
		public static readonly AttributeTag ConnectsToChassisName = new AttributeTag(0x0100A000, PropertyType.UnicodeString);
		public static readonly AttributeTag ProvidesLinkName = new AttributeTag(0x01027000, PropertyType.UnicodeString);
		[Obsolete("ProvidesChassisName has been renamed to ProvidesLinkName")]
		public static readonly AttributeTag ProvidesChassisName = new AttributeTag(0x01027000, PropertyType.UnicodeString);
		/// <summary>
		/// Slot-related tags use the signed Int type, while bus and vendor tags above use
		/// UnsignedInt. The type recorded here is the only per-tag type information the struct
		/// carries.
		/// </summary>
		public static readonly AttributeTag SlotNumber = new AttributeTag(0x0100B000, PropertyType.Int);
		public static readonly AttributeTag ProvidesNumSlots = new AttributeTag(0x0100C000, PropertyType.Int);
		[Obsolete("NumberOfSlots has been renamed to ProvidesNumSlots")]
		public static readonly AttributeTag NumberOfSlots = new AttributeTag(0x0100C000, PropertyType.Int);
		public static readonly AttributeTag ConnectsToNumSlots = new AttributeTag(0x01048000, PropertyType.Int);
		public static readonly AttributeTag ProvidesFirstSlotNumber = new AttributeTag(0x0103B000, PropertyType.Int);
		[Obsolete("FirstSlotNumber has been renamed to ProvidesFirstSlotNumber")]
		public static readonly AttributeTag FirstSlotNumber = new AttributeTag(0x0103B000, PropertyType.Int);
		public static readonly AttributeTag FirmwareRevision = new AttributeTag(0x0102F000, PropertyType.UnicodeString);
		public static readonly AttributeTag SupportCalAny = new AttributeTag(0x01020000, PropertyType.Bool);
		public static readonly AttributeTag CalIntSupport = new AttributeTag(0x01010000, PropertyType.Bool);
		/// <summary>
		/// Unlike the renamed aliases, this obsolete field has a number that no other field in the
		/// catalog uses.
		/// </summary>
		[Obsolete("CalIntExpire is no longer supported")]
		public static readonly AttributeTag CalIntExpire = new AttributeTag(0x01013000, PropertyType.Timestamp);
		public static readonly AttributeTag CalIntLastLimited = new AttributeTag(0x0109D000, PropertyType.Bool);
		public static readonly AttributeTag CalExtSupport = new AttributeTag(0x01014000, PropertyType.Bool);
		public static readonly AttributeTag CalExtLastTime = new AttributeTag(0x01015000, PropertyType.Timestamp);
		public static readonly AttributeTag CalExtLastAdjustTime = new AttributeTag(0x010B1000, PropertyType.Timestamp);
		[Obsolete("CalExtLastVerifyOrAdjustTime is no longer supported")]
		public static readonly AttributeTag CalExtLastVerifyOrAdjustTime = new AttributeTag(0x01068000, PropertyType.Timestamp);
		public static readonly AttributeTag CalExtLastTempC = new AttributeTag(0x01016000, PropertyType.Double);
		/// <summary>
		/// Shares 0x01016000 with CalExtLastTempC; either field can be used to look up the same
		/// entry in a collection keyed by AttributeTag.
		/// </summary>
		[Obsolete("CalExtLastAdjustTempC has been renamed to CalExtLastTempC")]
		public static readonly AttributeTag CalExtLastAdjustTempC = new AttributeTag(0x01016000, PropertyType.Double);
		public static readonly AttributeTag CalExtNextTime = new AttributeTag(0x01017000, PropertyType.Timestamp);
		[Obsolete("CalExtExpire has been renamed to CalExtNextTime")]
		public static readonly AttributeTag CalExtExpire = new AttributeTag(0x01017000, PropertyType.Timestamp);
		public static readonly AttributeTag CalExtRecommendedInterval = new AttributeTag(0x01069000, PropertyType.Int);
		[Obsolete("CalExtUserInterval is no longer supported")]
		public static readonly AttributeTag CalExtUserInterval = new AttributeTag(0x0106A000, PropertyType.Int);
		public static readonly AttributeTag CalMiscComments = new AttributeTag(0x0102D000, PropertyType.UnicodeString);
		public static readonly AttributeTag CalExtSupportsWrite = new AttributeTag(0x0106B000, PropertyType.Bool);
		[Obsolete("CalExtSupportsPassword is no longer supported")]
		public static readonly AttributeTag CalExtSupportsPassword = new AttributeTag(0x0106C000, PropertyType.Bool);
		public static readonly AttributeTag CalExtPassword = new AttributeTag(0x0106D000, PropertyType.UnicodeString);
		public static readonly AttributeTag CalExtNewPassword = new AttributeTag(0x0106E000, PropertyType.UnicodeString);
		public static readonly AttributeTag CalExtSupportsLimited = new AttributeTag(0x0109E000, PropertyType.Bool);
		public static readonly AttributeTag CalExtLastLimited = new AttributeTag(0x0109F000, PropertyType.Bool);
		public static readonly AttributeTag CalExtChecksum = new AttributeTag(0x010A0000, PropertyType.UnicodeString);
		/// <summary>
		/// These three PCI/PXI location tags occupy consecutive numbers, 0x01018000 through
		/// 0x0101A000, each 0x1000 apart, which matches the width of the offset area that operator
		/// + fills.
		/// </summary>
		public static readonly AttributeTag PciPxiBus = new AttributeTag(0x01018000, PropertyType.UnsignedInt);
		public static readonly AttributeTag PciPxiDevice = new AttributeTag(0x01019000, PropertyType.UnsignedInt);
		public static readonly AttributeTag PciPxiFunction = new AttributeTag(0x0101A000, PropertyType.UnsignedInt);
		public static readonly AttributeTag PciPxiLWidthActual = new AttributeTag(0x01030000, PropertyType.Int);
		public static readonly AttributeTag PciPxiLWidthMax = new AttributeTag(0x01031000, PropertyType.Int);
		[Obsolete("PciPxiLWidthSlot is no longer supported")]
		public static readonly AttributeTag PciPxiLWidthSlot = new AttributeTag(0x01032000, PropertyType.Int);
		public static readonly AttributeTag PciPxiTrigBusNumber = new AttributeTag(0x0103F000, PropertyType.Int);
		public static readonly AttributeTag UsbInterface = new AttributeTag(0x0101B000, PropertyType.UnsignedInt);
		public static readonly AttributeTag TcpPrimaryHostname = new AttributeTag(0x01025000, PropertyType.UnicodeString);
		public static readonly AttributeTag TcpNumberOfAddr = new AttributeTag(0x0102B000, PropertyType.Int);
		/// <summary>
		/// With operator +, an offset from 1 through 0xFFF can be added to this base number. The
		/// result compares by number only and carries PropertyType.Unknown rather than
		/// UnicodeString.
		/// </summary>
		public static readonly AttributeTag TcpAddrIP0 = new AttributeTag(0x0102C000, PropertyType.UnicodeString);
		public static readonly AttributeTag TcpDefaultPrimaryMAC = new AttributeTag(0x01033000, PropertyType.UnicodeString);
		[Obsolete("TcpPrimaryMAC has been renamed to TcpDefaultPrimaryMAC")]
		public static readonly AttributeTag TcpPrimaryMAC = new AttributeTag(0x01033000, PropertyType.UnicodeString);
		public static readonly AttributeTag TcpCanMergeUsingMAC = new AttributeTag(0x01034000, PropertyType.Bool);
		public static readonly AttributeTag GpibPrimary = new AttributeTag(0x01035000, PropertyType.Int);
		public static readonly AttributeTag GpibSecondary = new AttributeTag(0x01036000, PropertyType.Int);
		public static readonly AttributeTag SerialPortBinding = new AttributeTag(0x01049000, PropertyType.UnicodeString);
		public static readonly AttributeTag NumberOfDrivers = new AttributeTag(0x0101C000, PropertyType.Int);
		/// <summary>
		/// This number is 0x0101D000, so BaseTag of any tag from 0x0101D000 through 0x0101DFFF
		/// returns a tag equal to this field, with type Unknown.
		/// </summary>
		public static readonly AttributeTag DriverItemName0 = new AttributeTag(0x0101D000, PropertyType.UnicodeString);
		public static readonly AttributeTag DriverWeight0 = new AttributeTag(0x0102A000, PropertyType.Int);
		public static readonly AttributeTag DriverProgName0 = new AttributeTag(0x0101E000, PropertyType.UnicodeString);
		public static readonly AttributeTag DriverUserAlias0 = new AttributeTag(0x0101F000, PropertyType.UnicodeString);
		public static readonly AttributeTag DriverUniqueID0 = new AttributeTag(0x01022000, PropertyType.Guid);
		public static readonly AttributeTag DriverSysapiSchema0 = new AttributeTag(0x01037000, PropertyType.UnsignedInt);
		public static readonly AttributeTag HasDriver = new AttributeTag(0x01023000, PropertyType.Int);
		public static readonly AttributeTag IsPresentStatus = new AttributeTag(0x01024000, PropertyType.Int);
		public static readonly AttributeTag ItemHasService = new AttributeTag(0x01038000, PropertyType.Bool);
		public static readonly AttributeTag NumberOfServices = new AttributeTag(0x01039000, PropertyType.Int);
		public static readonly AttributeTag ServiceType0 = new AttributeTag(0x0103A000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SystemDeviceClass = new AttributeTag(0x0103C000, PropertyType.UnicodeString);
		public static readonly AttributeTag SystemUserComment = new AttributeTag(0x0103D000, PropertyType.UnicodeString);
		public static readonly AttributeTag LastSystemShutdown = new AttributeTag(0x01040000, PropertyType.UnsignedInt);
		public static readonly AttributeTag NumSyncConnections = new AttributeTag(0x01041000, PropertyType.Int);
		public static readonly AttributeTag ConnectsToSyncTypes = new AttributeTag(0x01042000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ConnectsToSyncNames = new AttributeTag(0x01043000, PropertyType.UnicodeString);
		public static readonly AttributeTag ProvidesSyncType = new AttributeTag(0x01044000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ProvidesSyncName = new AttributeTag(0x01045000, PropertyType.UnicodeString);
		public static readonly AttributeTag NumSyncLines = new AttributeTag(0x01046000, PropertyType.Int);
		public static readonly AttributeTag StaticSyncReservations = new AttributeTag(0x01047000, PropertyType.UnsignedInt);
		public static readonly AttributeTag FirmwareSupportUpdate = new AttributeTag(0x0104A000, PropertyType.Bool);
		public static readonly AttributeTag FirmwareFilePattern = new AttributeTag(0x0104B000, PropertyType.UnicodeString);
		public static readonly AttributeTag FirmwareAvailVerCount = new AttributeTag(0x0104C000, PropertyType.Int);
		public static readonly AttributeTag FirmwareAvailVer0 = new AttributeTag(0x0104D000, PropertyType.UnicodeString);
		public static readonly AttributeTag OperatingSystemArch = new AttributeTag(0x0104E000, PropertyType.UnicodeString);
		public static readonly AttributeTag OperatingSystemVersion = new AttributeTag(0x0104F000, PropertyType.UnicodeString);
		public static readonly AttributeTag OperatingSystemDesc = new AttributeTag(0x01050000, PropertyType.UnicodeString);
		public static readonly AttributeTag SystemBootTime = new AttributeTag(0x01051000, PropertyType.Timestamp);
		public static readonly AttributeTag SystemBootSafeMode = new AttributeTag(0x01052000, PropertyType.Bool);
		public static readonly AttributeTag SystemBootDetails = new AttributeTag(0x01053000, PropertyType.UnicodeString);
		public static readonly AttributeTag DriverSupportRenameAlias0 = new AttributeTag(0x01054000, PropertyType.Bool);
		/// <summary>
		/// This obsolete alias shares 0x01054000 and the Bool type with DriverSupportRenameAlias0,
		/// so the two are indistinguishable in comparisons.
		/// </summary>
		[Obsolete("SupportRenameAlias has been renamed to DriverSupportRenameAlias0")]
		public static readonly AttributeTag SupportRenameAlias = new AttributeTag(0x01054000, PropertyType.Bool);
		[Obsolete("SupportDeviceReset is no longer supported")]
		public static readonly AttributeTag SupportDeviceReset = new AttributeTag(0x01055000, PropertyType.Bool);
		[Obsolete("SupportSelfTest is no longer supported")]
		public static readonly AttributeTag SupportSelfTest = new AttributeTag(0x01056000, PropertyType.Bool);
		public static readonly AttributeTag SystemCpuMaxSpeed = new AttributeTag(0x01057000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SystemCpuCount = new AttributeTag(0x01058000, PropertyType.Int);
		public static readonly AttributeTag SystemCpuLoadTotal0 = new AttributeTag(0x01059000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SystemCpuLoadIntr0 = new AttributeTag(0x0105A000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SensorVoltCount = new AttributeTag(0x0105B000, PropertyType.Int);
		public static readonly AttributeTag SensorVoltName0 = new AttributeTag(0x0105C000, PropertyType.UnicodeString);
		public static readonly AttributeTag SensorVoltReading0 = new AttributeTag(0x0105D000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltNominal0 = new AttributeTag(0x0105E000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltLowerCritical0 = new AttributeTag(0x0105F000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltUpperCritical0 = new AttributeTag(0x01060000, PropertyType.Double);
		public static readonly AttributeTag SensorFanCount = new AttributeTag(0x01061000, PropertyType.Int);
		public static readonly AttributeTag SensorFanName0 = new AttributeTag(0x01062000, PropertyType.UnicodeString);
		public static readonly AttributeTag SensorFanReading0 = new AttributeTag(0x01063000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SensorTempCount = new AttributeTag(0x01064000, PropertyType.Int);
		public static readonly AttributeTag SensorTempName0 = new AttributeTag(0x01065000, PropertyType.UnicodeString);
		/// <summary>
		/// This number, 0x0102E000, lies far below the neighbouring sensor tags. Sorting places it
		/// between CalMiscComments and FirmwareRevision, not with the other temperature fields.
		/// </summary>
		public static readonly AttributeTag SensorTempReading0 = new AttributeTag(0x0102E000, PropertyType.Double);
		[Obsolete("CurrentTempC has been renamed to SensorTempReading0")]
		public static readonly AttributeTag CurrentTempC = new AttributeTag(0x0102E000, PropertyType.Double);
		public static readonly AttributeTag SensorTempLowerCritical0 = new AttributeTag(0x01066000, PropertyType.Double);
		public static readonly AttributeTag SensorTempUpperCritical0 = new AttributeTag(0x01067000, PropertyType.Double);
		public static readonly AttributeTag UniqueAliasRequired = new AttributeTag(0x0106F000, PropertyType.Int);
		public static readonly AttributeTag RegiInterfacePath = new AttributeTag(0x01070000, PropertyType.UnicodeString);
		public static readonly AttributeTag TcpSupportUpdateSystemSettings = new AttributeTag(0x01071000, PropertyType.Bool);
		public static readonly AttributeTag SupportItemDelete = new AttributeTag(0x01072000, PropertyType.Bool);
		public static readonly AttributeTag OperationalState = new AttributeTag(0x01073000, PropertyType.UnsignedInt);
		public static readonly AttributeTag AssemblyPartNumber = new AttributeTag(0x01074000, PropertyType.UnicodeString);
		[Obsolete("OrderablePartNumber has been renamed to AssemblyPartNumber")]
		public static readonly AttributeTag OrderablePartNumber = new AttributeTag(0x01074000, PropertyType.UnicodeString);
		public static readonly AttributeTag HardwareRevision = new AttributeTag(0x01075000, PropertyType.UnicodeString);
		public static readonly AttributeTag LifetimePowerOnHours = new AttributeTag(0x01076000, PropertyType.Int);
		public static readonly AttributeTag PciPxiLSpeedMax = new AttributeTag(0x01078000, PropertyType.Int);
		public static readonly AttributeTag PciPxiLSpeedActual = new AttributeTag(0x01079000, PropertyType.Int);
		public static readonly AttributeTag SlotOffsetLeft = new AttributeTag(0x0107A000, PropertyType.UnsignedInt);
		public static readonly AttributeTag PhysElementLedCount = new AttributeTag(0x0107B000, PropertyType.Int);
		public static readonly AttributeTag PhysElementLedName0 = new AttributeTag(0x0107C000, PropertyType.UnicodeString);
		public static readonly AttributeTag PhysElementLedState0 = new AttributeTag(0x0107D000, PropertyType.UnsignedInt);
		public static readonly AttributeTag PhysElementSwitchCount = new AttributeTag(0x0107E000, PropertyType.Int);
		public static readonly AttributeTag PhysElementSwitchName0 = new AttributeTag(0x0107F000, PropertyType.UnicodeString);
		public static readonly AttributeTag PhysElementSwitchState0 = new AttributeTag(0x01080000, PropertyType.UnsignedInt);
		/// <summary>
		/// The recorded type is UnicodeString, so the two-argument constructor is used as for the
		/// other string-valued tags.
		/// </summary>
		public static readonly AttributeTag IconIdentifier = new AttributeTag(0x01081000, PropertyType.UnicodeString); // Used for chassis / accessory icon
		public static readonly AttributeTag SystemCpuSpeed0 = new AttributeTag(0x01082000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SystemCpuModelName = new AttributeTag(0x01083000, PropertyType.UnicodeString);
		public static readonly AttributeTag SystemCpuSteppingRevision = new AttributeTag(0x01084000, PropertyType.Int);
		public static readonly AttributeTag SupportDeviceResetModes = new AttributeTag(0x01085000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SupportSelfTestModes = new AttributeTag(0x01086000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SensorVoltHealthState0 = new AttributeTag(0x01087000, PropertyType.Int);
		public static readonly AttributeTag SensorFanHealthState0 = new AttributeTag(0x01088000, PropertyType.Int);
		public static readonly AttributeTag SensorTempHealthState0 = new AttributeTag(0x01089000, PropertyType.Int);
		[Obsolete("CoolingHealthSummary is no longer supported")]
		public static readonly AttributeTag CoolingHealthSummary = new AttributeTag(0x0108A000, PropertyType.Int);
		public static readonly AttributeTag ProvidesPciPxiLWidthSlot0 = new AttributeTag(0x0108B000, PropertyType.Int);
		public static readonly AttributeTag ProvidesPciPxiLSpeedSlot0 = new AttributeTag(0x0108C000, PropertyType.Int);
		public static readonly AttributeTag FirmwareUpdateMode = new AttributeTag(0x0108D000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SupportFirmwareUpdateModes = new AttributeTag(0x0108E000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SensorTempLowerDamageRisk0 = new AttributeTag(0x0108F000, PropertyType.Double);
		public static readonly AttributeTag SensorTempUpperDamageRisk0 = new AttributeTag(0x01090000, PropertyType.Double);
		public static readonly AttributeTag SensorTempLowerUser0 = new AttributeTag(0x01091000, PropertyType.Double);
		public static readonly AttributeTag SensorTempUpperUser0 = new AttributeTag(0x01092000, PropertyType.Double);
		public static readonly AttributeTag SensorTempAlarm0 = new AttributeTag(0x01093000, PropertyType.Int);
		public static readonly AttributeTag SensorTempAlarmPollingInterval0 = new AttributeTag(0x01094000, PropertyType.Int);
		public static readonly AttributeTag SensorTempAccuracy0 = new AttributeTag(0x01095000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltLowerDamageRisk0 = new AttributeTag(0x01096000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltUpperDamageRisk0 = new AttributeTag(0x01097000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltLowerUser0 = new AttributeTag(0x01098000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltUpperUser0 = new AttributeTag(0x01099000, PropertyType.Double);
		public static readonly AttributeTag SensorVoltAlarm0 = new AttributeTag(0x0109A000, PropertyType.Int);
		public static readonly AttributeTag SensorVoltAlarmPollingInterval0 = new AttributeTag(0x0109B000, PropertyType.Int);
		public static readonly AttributeTag SensorVoltAccuracy0 = new AttributeTag(0x0109C000, PropertyType.Double);
		/// <summary>
		/// A numeric companion to ModelName: this tag is typed UnsignedInt while ModelName above is
		/// UnicodeString, and they have distinct numbers.
		/// </summary>
		public static readonly AttributeTag ModelNameNumber = new AttributeTag(0x010A1000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ModuleProgramMode = new AttributeTag(0x010A2000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SupportModuleProgramModes = new AttributeTag(0x010A3000, PropertyType.UnsignedInt);
		public static readonly AttributeTag SensorPowerCount = new AttributeTag(0x010A4000, PropertyType.Int);
		public static readonly AttributeTag SensorPowerName0 = new AttributeTag(0x010A5000, PropertyType.UnicodeString);
		public static readonly AttributeTag SensorPowerReading0 = new AttributeTag(0x010A6000, PropertyType.Double);
		public static readonly AttributeTag SensorPowerUpperCritical0 = new AttributeTag(0x010A7000, PropertyType.Double);
		public static readonly AttributeTag SensorPowerUpperDamageRisk0 = new AttributeTag(0x010A8000, PropertyType.Double);
		public static readonly AttributeTag SensorPowerHealthState0 = new AttributeTag(0x010A9000, PropertyType.Int);
		public static readonly AttributeTag SensorPowerUpperUser0 = new AttributeTag(0x010AA000, PropertyType.Double);
		public static readonly AttributeTag SensorPowerAlarm0 = new AttributeTag(0x010AB000, PropertyType.Int);
		public static readonly AttributeTag SensorPowerAlarmPollingInterval0 = new AttributeTag(0x010AC000, PropertyType.Int);
		public static readonly AttributeTag SensorPowerAccuracy0 = new AttributeTag(0x010AD000, PropertyType.Double);
		public static readonly AttributeTag CalIntValuesInRange = new AttributeTag(0x010AE000, PropertyType.Bool);
		public static readonly AttributeTag FirmwareDeviceCategory = new AttributeTag(0x010AF000, PropertyType.UnicodeString);
		public static readonly AttributeTag SupportedInstrumentAlarms = new AttributeTag(0x010B0000, PropertyType.UnicodeString);
		public static readonly AttributeTag SystemCpuCoreCount = new AttributeTag(0x010B2000, PropertyType.Int);
		public static readonly AttributeTag CalIntDetailsCount = new AttributeTag(0x010B3000, PropertyType.Int);
		public static readonly AttributeTag CalIntName0 = new AttributeTag(0x010B4000, PropertyType.UnicodeString);
		/// <summary>
		/// This number, 0x01011000, is far below the 0x010B... tags declared around it, so under
		/// CompareTo it sorts right after CalIntSupport (0x01010000).
		/// </summary>
		public static readonly AttributeTag CalIntLastTime0 = new AttributeTag(0x01011000, PropertyType.Timestamp);
		[Obsolete("CalIntLastTime has been renamed to CalIntLastTime0")]
		public static readonly AttributeTag CalIntLastTime = new AttributeTag(0x01011000, PropertyType.Timestamp);
		public static readonly AttributeTag CalIntLastTempC0 = new AttributeTag(0x01012000, PropertyType.Double);
		/// <summary>
		/// Shares 0x01012000 and the Double type with CalIntLastTempC0.
		/// </summary>
		[Obsolete("CalIntLastTempC has been renamed to CalIntLastTempC0")]
		public static readonly AttributeTag CalIntLastTempC = new AttributeTag(0x01012000, PropertyType.Double);
		/// <summary>
		/// The ActivatedFeature tags use three consecutive numbers, 0x010B5000 through 0x010B7000,
		/// and each one has its own recorded type.
		/// </summary>
		public static readonly AttributeTag ActivatedFeatureCount = new AttributeTag(0x010B5000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ActivatedFeatureID = new AttributeTag(0x010B6000, PropertyType.UnsignedInt);
		public static readonly AttributeTag ActivatedFeatureName = new AttributeTag(0x010B7000, PropertyType.UnicodeString);
		public static readonly AttributeTag SupportFeatureActivation = new AttributeTag(0x010B8000, PropertyType.Bool);
		public static readonly AttributeTag FeatureActivationState = new AttributeTag(0x010B9000, PropertyType.UnsignedInt);
		/// <summary>
		/// At 0x010BA000 this is the largest number among the catalog's fields, so it sorts last of
		/// them under CompareTo, just as None sorts first.
		/// </summary>
		public static readonly AttributeTag DriverConnectsToLinkName0 = new AttributeTag(0x010BA000, PropertyType.UnicodeString);
	}
}
