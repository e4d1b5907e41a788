/*
 * Defines the named attribute tags as static readonly AttributeTag values, each pairing an integer
 * tag with the PropertyType it is declared to carry. Every named tag except None has its low 12
 * bits clear. That makes each one a base: BaseTag maps it to itself, and the + operator can offset
 * it by 0 to 0xFFF. Equality, hashing and ordering look only at the integer. So each obsolete
 * renamed tag that repeats a value is interchangeable with its replacement in comparisons and as a
 * dictionary key. None, built from 0, ends the list.
 */
namespace NationalInstruments.Internal.SystemApi
{
    public partial struct AttributeTag
    {
        /// <summary>
        /// These are static readonly fields, not const, because a struct can't be const, so they
        /// can't be used as case labels; compare them with == or Equals. Declaration order doesn't
        /// follow value order. ItemIsChassis (0x0102_8000) is declared before ConnectsToBusType
        /// (0x0100_2000), yet it sorts well after it under CompareTo.
        /// </summary>
        public static readonly AttributeTag ItemURI = new AttributeTag(0x0100_0000, PropertyType.UnicodeString);
        /// <summary>
        /// LastConflict is declared second, but its value 0x0100_D000 sorts after SlotNumber
        /// (0x0100_B000) and ProvidesNumSlots (0x0100_C000).
        /// </summary>
        public static readonly AttributeTag LastConflict = new AttributeTag(0x0100_D000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ItemIsDevice = new AttributeTag(0x0100_1000, PropertyType.Bool);
        public static readonly AttributeTag ItemIsChassis = new AttributeTag(0x0102_8000, PropertyType.Bool);
        public static readonly AttributeTag ConnectsToBusType = new AttributeTag(0x0100_2000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ProvidesBusType = new AttributeTag(0x0102_6000, PropertyType.UnsignedInt);
        public static readonly AttributeTag VendorNumber = new AttributeTag(0x0100_3000, PropertyType.UnsignedInt);
        public static readonly AttributeTag VendorName = new AttributeTag(0x0100_4000, PropertyType.UnicodeString);
        public static readonly AttributeTag ModelNumber = new AttributeTag(0x0100_5000, PropertyType.UnsignedInt);
        public static readonly AttributeTag HardwareCodeNIDNA = new AttributeTag(0x0103_E000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ModelName = new AttributeTag(0x0100_6000, PropertyType.UnicodeString);
        public static readonly AttributeTag SerialNumber = new AttributeTag(0x0100_7000, PropertyType.UnicodeString);
        public static readonly AttributeTag IsProductNI = new AttributeTag(0x0100_8000, PropertyType.Bool);
        public static readonly AttributeTag SimulatedVirtual = new AttributeTag(0x0100_9000, PropertyType.Bool);
        /// <summary>
        /// The obsolete ConnectsToChassisName below also holds 0x0100_A000. ConnectsToLinkName ==
        /// ConnectsToChassisName is therefore true, and both give the same hash code.
        /// </summary>
        public static readonly AttributeTag ConnectsToLinkName = new AttributeTag(0x0100_A000, PropertyType.UnicodeString);

        /// <summary>
        /// Each obsolete renamed tag repeats both the value and the PropertyType of the tag that
        /// replaced it, so moving a caller to the new name changes neither comparisons nor the
        /// declared type. The Obsolete attribute only makes the compiler warn where the old name is
        /// used.
        /// </summary>
        [System.Obsolete("ConnectsToChassisName has been renamed to ConnectsToLinkName")]
        public static readonly AttributeTag ConnectsToChassisName = new AttributeTag(0x0100_A000, PropertyType.UnicodeString);

        /// <summary>
        /// The obsolete ProvidesChassisName that follows shares 0x0102_7000 and UnicodeString with
        /// this tag, so the two compare equal.
        /// </summary>
        public static readonly AttributeTag ProvidesLinkName = new AttributeTag(0x0102_7000, PropertyType.UnicodeString);

        [System.Obsolete("ProvidesChassisName has been renamed to ProvidesLinkName")]
        public static readonly AttributeTag ProvidesChassisName = new AttributeTag(0x0102_7000, PropertyType.UnicodeString);

        /// <summary>
        /// SlotNumber and ProvidesNumSlots are declared with the signed PropertyType.Int, unlike
        /// the UnsignedInt tags above. The type is kept alongside the integer and read back through
        /// PropertyType, but it never takes part in equality.
        /// </summary>
        public static readonly AttributeTag SlotNumber = new AttributeTag(0x0100_B000, PropertyType.Int);
        public static readonly AttributeTag ProvidesNumSlots = new AttributeTag(0x0100_C000, PropertyType.Int);

        /// <summary>
        /// NumberOfSlots repeats ProvidesNumSlots' 0x0100_C000 and Int, so either name finds the
        /// same dictionary entry.
        /// </summary>
        [System.Obsolete("NumberOfSlots has been renamed to ProvidesNumSlots")]
        public static readonly AttributeTag NumberOfSlots = new AttributeTag(0x0100_C000, PropertyType.Int);

        /// <summary>
        /// ConnectsToNumSlots (0x0104_8000) and ProvidesNumSlots (0x0100_C000) hold different
        /// values and are never equal, despite the similar names.
        /// </summary>
        public static readonly AttributeTag ConnectsToNumSlots = new AttributeTag(0x0104_8000, PropertyType.Int);
        public static readonly AttributeTag ProvidesFirstSlotNumber = new AttributeTag(0x0103_B000, PropertyType.Int);

        /// <summary>
        /// FirstSlotNumber repeats ProvidesFirstSlotNumber's 0x0103_B000 and Int.
        /// </summary>
        [System.Obsolete("FirstSlotNumber has been renamed to ProvidesFirstSlotNumber")]
        public static readonly AttributeTag FirstSlotNumber = new AttributeTag(0x0103_B000, PropertyType.Int);

        public static readonly AttributeTag FirmwareRevision = new AttributeTag(0x0102_F000, PropertyType.UnicodeString);
        public static readonly AttributeTag SupportCalAny = new AttributeTag(0x0102_0000, PropertyType.Bool);

        /// <summary>
        /// CalIntSupport through CalIntExpire run 0x0101_0000 to 0x0101_3000 in steps of 0x1000.
        /// CalIntLastLimited then jumps to 0x0109_D000, so tags that are neighbours by name are not
        /// neighbours by value or in sorted order.
        /// </summary>
        public static readonly AttributeTag CalIntSupport = new AttributeTag(0x0101_0000, PropertyType.Bool);
        public static readonly AttributeTag CalIntLastTime = new AttributeTag(0x0101_1000, PropertyType.Timestamp);
        public static readonly AttributeTag CalIntLastTempC = new AttributeTag(0x0101_2000, PropertyType.Double);

        /// <summary>
        /// Unlike the renamed tags, an entry marked no longer supported keeps a value of its own;
        /// no other tag here holds 0x0101_3000.
        /// </summary>
        [System.Obsolete("CalIntExpire is no longer supported")]
        public static readonly AttributeTag CalIntExpire = new AttributeTag(0x0101_3000, PropertyType.Timestamp); // obsolete
        public static readonly AttributeTag CalIntLastLimited = new AttributeTag(0x0109_D000, PropertyType.Bool);

        /// <summary>
        /// The CalExt tags run 0x0101_4000 to 0x0101_7000, then continue at 0x0106_8000 and beyond.
        /// This mixes Bool, Timestamp, Double and Int types.
        /// </summary>
        public static readonly AttributeTag CalExtSupport = new AttributeTag(0x0101_4000, PropertyType.Bool);
        public static readonly AttributeTag CalExtLastTime = new AttributeTag(0x0101_5000, PropertyType.Timestamp);
        /// <summary>
        /// CalExtLastAdjustTime shares 0x0101_5000 and Timestamp with CalExtLastTime just above.
        /// </summary>
        [System.Obsolete("CalExtLastAdjustTime has been renamed to CalExtLastTime")]
        public static readonly AttributeTag CalExtLastAdjustTime = new AttributeTag(0x0101_5000, PropertyType.Timestamp);
        /// <summary>
        /// No other tag holds 0x0106_8000, so this obsolete entry doesn't compare equal to
        /// CalExtLastTime.
        /// </summary>
        [System.Obsolete("CalExtLastVerifyOrAdjustTime is no longer supported")]
        public static readonly AttributeTag CalExtLastVerifyOrAdjustTime = new AttributeTag(0x0106_8000, PropertyType.Timestamp); // obsolete

        public static readonly AttributeTag CalExtLastTempC = new AttributeTag(0x0101_6000, PropertyType.Double);
        /// <summary>
        /// CalExtLastAdjustTempC repeats CalExtLastTempC's 0x0101_6000 and Double.
        /// </summary>
        [System.Obsolete("CalExtLastAdjustTempC has been renamed to CalExtLastTempC")]
        public static readonly AttributeTag CalExtLastAdjustTempC = new AttributeTag(0x0101_6000, PropertyType.Double);
        public static readonly AttributeTag CalExtNextTime = new AttributeTag(0x0101_7000, PropertyType.Timestamp);
        /// <summary>
        /// CalExtExpire repeats CalExtNextTime's 0x0101_7000 and Timestamp.
        /// </summary>
        [System.Obsolete("CalExtExpire has been renamed to CalExtNextTime")]
        public static readonly AttributeTag CalExtExpire = new AttributeTag(0x0101_7000, PropertyType.Timestamp);
        public static readonly AttributeTag CalExtRecommendedInterval = new AttributeTag(0x0106_9000, PropertyType.Int);
        /// <summary>
        /// This obsolete entry keeps its own value, 0x0106_A000. CalExtRecommendedInterval
        /// (0x0106_9000) is a different tag.
        /// </summary>
        [System.Obsolete("CalExtUserInterval is no longer supported")]
        public static readonly AttributeTag CalExtUserInterval = new AttributeTag(0x0106_A000, PropertyType.Int); // obsolete

        public static readonly AttributeTag CalMiscComments = new AttributeTag(0x0102_D000, PropertyType.UnicodeString);
        public static readonly AttributeTag CalExtSupportsWrite = new AttributeTag(0x0106_B000, PropertyType.Bool);
        /// <summary>
        /// This obsolete entry holds 0x0106_C000 alone. CalExtPassword and CalExtNewPassword follow
        /// at 0x0106_D000 and 0x0106_E000.
        /// </summary>
        [System.Obsolete("CalExtSupportsPassword is no longer supported")]
        public static readonly AttributeTag CalExtSupportsPassword = new AttributeTag(0x0106_C000, PropertyType.Bool); // obsolete
        public static readonly AttributeTag CalExtPassword = new AttributeTag(0x0106_D000, PropertyType.UnicodeString);
        public static readonly AttributeTag CalExtNewPassword = new AttributeTag(0x0106_E000, PropertyType.UnicodeString);
        public static readonly AttributeTag CalExtSupportsLimited = new AttributeTag(0x0109_E000, PropertyType.Bool);
        public static readonly AttributeTag CalExtLastLimited = new AttributeTag(0x0109_F000, PropertyType.Bool);
        /// <summary>
        /// CalExtChecksum at 0x010A_0000 still has its low 12 bits clear, so BaseTag returns it
        /// unchanged.
        /// </summary>
        public static readonly AttributeTag CalExtChecksum = new AttributeTag(0x010A_0000, PropertyType.UnicodeString);

        /// <summary>
        /// PciPxiBus, PciPxiDevice and PciPxiFunction are declared UnsignedInt, while the
        /// PciPxiLWidth tags that follow are Int.
        /// </summary>
        public static readonly AttributeTag PciPxiBus = new AttributeTag(0x0101_8000, PropertyType.UnsignedInt);
        public static readonly AttributeTag PciPxiDevice = new AttributeTag(0x0101_9000, PropertyType.UnsignedInt);
        public static readonly AttributeTag PciPxiFunction = new AttributeTag(0x0101_A000, PropertyType.UnsignedInt);
        public static readonly AttributeTag PciPxiLWidthActual = new AttributeTag(0x0103_0000, PropertyType.Int);
        public static readonly AttributeTag PciPxiLWidthMax = new AttributeTag(0x0103_1000, PropertyType.Int);
        /// <summary>
        /// PciPxiLWidthSlot (0x0103_2000) and ProvidesPciPxiLWidthSlot0 (0x0108_B000) are distinct
        /// values and never compare equal.
        /// </summary>
        [System.Obsolete("PciPxiLWidthSlot is no longer supported")]
        public static readonly AttributeTag PciPxiLWidthSlot = new AttributeTag(0x0103_2000, PropertyType.Int); // obsolete
        public static readonly AttributeTag PciPxiTrigBusNumber = new AttributeTag(0x0103_F000, PropertyType.Int);

        public static readonly AttributeTag UsbInterface = new AttributeTag(0x0101_B000, PropertyType.UnsignedInt);

        public static readonly AttributeTag TcpPrimaryHostname = new AttributeTag(0x0102_5000, PropertyType.UnicodeString);
        public static readonly AttributeTag TcpNumberOfAddr = new AttributeTag(0x0102_B000, PropertyType.Int);
        /// <summary>
        /// TcpAddrIP0 + 3 yields 0x0102_C003, and BaseTag maps that back to TcpAddrIP0. TcpAddrIP0
        /// + 0x1000 throws, because the sum would reach 0x0102_D000, which is CalMiscComments.
        /// </summary>
        public static readonly AttributeTag TcpAddrIP0 = new AttributeTag(0x0102_C000, PropertyType.UnicodeString);
        public static readonly AttributeTag TcpDefaultPrimaryMAC = new AttributeTag(0x0103_3000, PropertyType.UnicodeString);

        /// <summary>
        /// TcpPrimaryMAC repeats TcpDefaultPrimaryMAC's 0x0103_3000 and UnicodeString.
        /// </summary>
        [System.Obsolete("TcpPrimaryMAC has been renamed to TcpDefaultPrimaryMAC")]
        public static readonly AttributeTag TcpPrimaryMAC = new AttributeTag(0x0103_3000, PropertyType.UnicodeString);
        public static readonly AttributeTag TcpCanMergeUsingMAC = new AttributeTag(0x0103_4000, PropertyType.Bool);

        /// <summary>
        /// GpibPrimary and GpibSecondary are consecutive bases, 0x0103_5000 and 0x0103_6000. An
        /// offset up to 0xFFF from the first stays below the second.
        /// </summary>
        public static readonly AttributeTag GpibPrimary = new AttributeTag(0x0103_5000, PropertyType.Int);
        public static readonly AttributeTag GpibSecondary = new AttributeTag(0x0103_6000, PropertyType.Int);

        public static readonly AttributeTag SerialPortBinding = new AttributeTag(0x0104_9000, PropertyType.UnicodeString);

        /// <summary>
        /// In the driver group, DriverItemName0 + 2 gives 0x0101_D002 with PropertyType Unknown,
        /// because + goes through the int-only constructor. Its BaseTag is 0x0101_D000, which
        /// equals DriverItemName0 since the type is ignored.
        /// </summary>
        public static readonly AttributeTag NumberOfDrivers = new AttributeTag(0x0101_C000, PropertyType.Int);
        public static readonly AttributeTag DriverItemName0 = new AttributeTag(0x0101_D000, PropertyType.UnicodeString);
        /// <summary>
        /// DriverWeight0 (0x0102_A000) is declared between DriverItemName0 and DriverProgName0, but
        /// its value sorts after both.
        /// </summary>
        public static readonly AttributeTag DriverWeight0 = new AttributeTag(0x0102_A000, PropertyType.Int);
        public static readonly AttributeTag DriverProgName0 = new AttributeTag(0x0101_E000, PropertyType.UnicodeString);
        public static readonly AttributeTag DriverUserAlias0 = new AttributeTag(0x0101_F000, PropertyType.UnicodeString);
        /// <summary>
        /// DriverUniqueID0 is the only tag here declared with PropertyType.Guid.
        /// </summary>
        public static readonly AttributeTag DriverUniqueID0 = new AttributeTag(0x0102_2000, PropertyType.Guid);
        public static readonly AttributeTag DriverSysapiSchema0 = new AttributeTag(0x0103_7000, PropertyType.UnsignedInt);

        /// <summary>
        /// HasDriver is declared Int, while ItemHasService below is Bool.
        /// </summary>
        public static readonly AttributeTag HasDriver = new AttributeTag(0x0102_3000, PropertyType.Int);
        public static readonly AttributeTag IsPresentStatus = new AttributeTag(0x0102_4000, PropertyType.Int);
        public static readonly AttributeTag ItemHasService = new AttributeTag(0x0103_8000, PropertyType.Bool);
        public static readonly AttributeTag NumberOfServices = new AttributeTag(0x0103_9000, PropertyType.Int);
        public static readonly AttributeTag ServiceType0 = new AttributeTag(0x0103_A000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SystemDeviceClass = new AttributeTag(0x0103_C000, PropertyType.UnicodeString);
        public static readonly AttributeTag SystemUserComment = new AttributeTag(0x0103_D000, PropertyType.UnicodeString);
        /// <summary>
        /// LastSystemShutdown is UnsignedInt, whereas SystemBootTime further down is a Timestamp.
        /// </summary>
        public static readonly AttributeTag LastSystemShutdown = new AttributeTag(0x0104_0000, PropertyType.UnsignedInt);
        /// <summary>
        /// The sync tags fill 0x0104_1000 through 0x0104_7000 without gaps. Their counts are Int
        /// and their types UnsignedInt.
        /// </summary>
        public static readonly AttributeTag NumSyncConnections = new AttributeTag(0x0104_1000, PropertyType.Int);
        public static readonly AttributeTag ConnectsToSyncTypes = new AttributeTag(0x0104_2000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ConnectsToSyncNames = new AttributeTag(0x0104_3000, PropertyType.UnicodeString);
        public static readonly AttributeTag ProvidesSyncType = new AttributeTag(0x0104_4000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ProvidesSyncName = new AttributeTag(0x0104_5000, PropertyType.UnicodeString);
        public static readonly AttributeTag NumSyncLines = new AttributeTag(0x0104_6000, PropertyType.Int);
        public static readonly AttributeTag StaticSyncReservations = new AttributeTag(0x0104_7000, PropertyType.UnsignedInt);

        /// <summary>
        /// Firmware and operating-system tags continue the run from 0x0104_A000 to 0x0105_3000.
        /// </summary>
        public static readonly AttributeTag FirmwareSupportUpdate = new AttributeTag(0x0104_A000, PropertyType.Bool);
        public static readonly AttributeTag FirmwareFilePattern = new AttributeTag(0x0104_B000, PropertyType.UnicodeString);
        public static readonly AttributeTag FirmwareAvailVerCount = new AttributeTag(0x0104_C000, PropertyType.Int);
        /// <summary>
        /// FirmwareAvailVer0 is a base like the other zero-suffixed tags. FirmwareAvailVer0 + 1 is
        /// 0x0104_D001, and its BaseTag is FirmwareAvailVer0.
        /// </summary>
        public static readonly AttributeTag FirmwareAvailVer0 = new AttributeTag(0x0104_D000, PropertyType.UnicodeString);
        public static readonly AttributeTag OperatingSystemArch = new AttributeTag(0x0104_E000, PropertyType.UnicodeString);
        public static readonly AttributeTag OperatingSystemVersion = new AttributeTag(0x0104_F000, PropertyType.UnicodeString);
        public static readonly AttributeTag OperatingSystemDesc = new AttributeTag(0x0105_0000, PropertyType.UnicodeString);
        public static readonly AttributeTag SystemBootTime = new AttributeTag(0x0105_1000, PropertyType.Timestamp);
        public static readonly AttributeTag SystemBootSafeMode = new AttributeTag(0x0105_2000, PropertyType.Bool);
        public static readonly AttributeTag SystemBootDetails = new AttributeTag(0x0105_3000, PropertyType.UnicodeString);
        public static readonly AttributeTag DriverSupportRenameAlias0 = new AttributeTag(0x0105_4000, PropertyType.Bool);

        /// <summary>
        /// SupportRenameAlias repeats DriverSupportRenameAlias0's 0x0105_4000 and Bool.
        /// </summary>
        [System.Obsolete("SupportRenameAlias has been renamed to DriverSupportRenameAlias0")]
        public static readonly AttributeTag SupportRenameAlias = new AttributeTag(0x0105_4000, PropertyType.Bool);
        /// <summary>
        /// SupportDeviceReset (0x0105_5000) and SupportSelfTest (0x0105_6000) are distinct from
        /// SupportDeviceResetModes (0x0108_5000) and SupportSelfTestModes (0x0108_6000).
        /// </summary>
        [System.Obsolete("SupportDeviceReset is no longer supported")]
        public static readonly AttributeTag SupportDeviceReset = new AttributeTag(0x0105_5000, PropertyType.Bool); // obsolete
        [System.Obsolete("SupportSelfTest is no longer supported")]
        public static readonly AttributeTag SupportSelfTest = new AttributeTag(0x0105_6000, PropertyType.Bool); // obsolete
        /// <summary>
        /// SystemCpuMaxSpeed and the load tags are UnsignedInt, while SystemCpuCount is Int.
        /// </summary>
        public static readonly AttributeTag SystemCpuMaxSpeed = new AttributeTag(0x0105_7000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SystemCpuCount = new AttributeTag(0x0105_8000, PropertyType.Int);
        public static readonly AttributeTag SystemCpuLoadTotal0 = new AttributeTag(0x0105_9000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SystemCpuLoadIntr0 = new AttributeTag(0x0105_A000, PropertyType.UnsignedInt);
        /// <summary>
        /// The voltage, fan and temperature sensor tags mostly rise in steps of 0x1000 from
        /// 0x0105_B000.
        /// </summary>
        public static readonly AttributeTag SensorVoltCount = new AttributeTag(0x0105_B000, PropertyType.Int);
        public static readonly AttributeTag SensorVoltName0 = new AttributeTag(0x0105_C000, PropertyType.UnicodeString);
        public static readonly AttributeTag SensorVoltReading0 = new AttributeTag(0x0105_D000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltNominal0 = new AttributeTag(0x0105_E000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltLowerCritical0 = new AttributeTag(0x0105_F000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltUpperCritical0 = new AttributeTag(0x0106_0000, PropertyType.Double);
        public static readonly AttributeTag SensorFanCount = new AttributeTag(0x0106_1000, PropertyType.Int);
        public static readonly AttributeTag SensorFanName0 = new AttributeTag(0x0106_2000, PropertyType.UnicodeString);
        public static readonly AttributeTag SensorFanReading0 = new AttributeTag(0x0106_3000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SensorTempCount = new AttributeTag(0x0106_4000, PropertyType.Int);
        public static readonly AttributeTag SensorTempName0 = new AttributeTag(0x0106_5000, PropertyType.UnicodeString);
        /// <summary>
        /// SensorTempReading0 breaks that run with 0x0102_E000, which lies below both
        /// SensorTempName0 (0x0106_5000) and SensorTempLowerCritical0 (0x0106_6000).
        /// </summary>
        public static readonly AttributeTag SensorTempReading0 = new AttributeTag(0x0102_E000, PropertyType.Double);

        /// <summary>
        /// CurrentTempC repeats SensorTempReading0's 0x0102_E000 and Double.
        /// </summary>
        [System.Obsolete("CurrentTempC has been renamed to SensorTempReading0")]
        public static readonly AttributeTag CurrentTempC = new AttributeTag(0x0102_E000, PropertyType.Double);

        public static readonly AttributeTag SensorTempLowerCritical0 = new AttributeTag(0x0106_6000, PropertyType.Double);
        public static readonly AttributeTag SensorTempUpperCritical0 = new AttributeTag(0x0106_7000, PropertyType.Double);
        /// <summary>
        /// The tags from UniqueAliasRequired onward rise without gaps from 0x0106_F000 to
        /// 0x0107_6000.
        /// </summary>
        public static readonly AttributeTag UniqueAliasRequired = new AttributeTag(0x0106_F000, PropertyType.Int);
        public static readonly AttributeTag RegiInterfacePath = new AttributeTag(0x0107_0000, PropertyType.UnicodeString);
        public static readonly AttributeTag TcpSupportUpdateSystemSettings = new AttributeTag(0x0107_1000, PropertyType.Bool);
        public static readonly AttributeTag SupportItemDelete = new AttributeTag(0x0107_2000, PropertyType.Bool);
        public static readonly AttributeTag OperationalState = new AttributeTag(0x0107_3000, PropertyType.UnsignedInt);
        public static readonly AttributeTag OrderablePartNumber = new AttributeTag(0x0107_4000, PropertyType.UnicodeString);
        public static readonly AttributeTag HardwareRevision = new AttributeTag(0x0107_5000, PropertyType.UnicodeString);
        public static readonly AttributeTag LifetimePowerOnHours = new AttributeTag(0x0107_6000, PropertyType.Int);
        /// <summary>
        /// PciPxiLSpeedMax and PciPxiLSpeedActual are Int, matching the PciPxiLWidth pair declared
        /// earlier.
        /// </summary>
        public static readonly AttributeTag PciPxiLSpeedMax = new AttributeTag(0x0107_8000, PropertyType.Int);
        public static readonly AttributeTag PciPxiLSpeedActual = new AttributeTag(0x0107_9000, PropertyType.Int);
        public static readonly AttributeTag SlotOffsetLeft = new AttributeTag(0x0107_A000, PropertyType.UnsignedInt);
        /// <summary>
        /// Each PhysElement count is Int and each state UnsignedInt. Their values run 0x0107_B000
        /// to 0x0108_0000.
        /// </summary>
        public static readonly AttributeTag PhysElementLedCount = new AttributeTag(0x0107_B000, PropertyType.Int);
        public static readonly AttributeTag PhysElementLedName0 = new AttributeTag(0x0107_C000, PropertyType.UnicodeString);
        public static readonly AttributeTag PhysElementLedState0 = new AttributeTag(0x0107_D000, PropertyType.UnsignedInt);
        public static readonly AttributeTag PhysElementSwitchCount = new AttributeTag(0x0107_E000, PropertyType.Int);
        public static readonly AttributeTag PhysElementSwitchName0 = new AttributeTag(0x0107_F000, PropertyType.UnicodeString);
        public static readonly AttributeTag PhysElementSwitchState0 = new AttributeTag(0x0108_0000, PropertyType.UnsignedInt);
        public static readonly AttributeTag IconIdentifier = new AttributeTag(0x0108_1000, PropertyType.UnicodeString);
        public static readonly AttributeTag SystemCpuSpeed0 = new AttributeTag(0x0108_2000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SystemCpuModelName = new AttributeTag(0x0108_3000, PropertyType.UnicodeString);
        public static readonly AttributeTag SystemCpuSteppingRevision = new AttributeTag(0x0108_4000, PropertyType.Int);
        public static readonly AttributeTag SupportDeviceResetModes = new AttributeTag(0x0108_5000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SupportSelfTestModes = new AttributeTag(0x0108_6000, PropertyType.UnsignedInt);
        /// <summary>
        /// The HealthState tags for voltage, fan and temperature are Int, consecutive from
        /// 0x0108_7000.
        /// </summary>
        public static readonly AttributeTag SensorVoltHealthState0 = new AttributeTag(0x0108_7000, PropertyType.Int);
        public static readonly AttributeTag SensorFanHealthState0 = new AttributeTag(0x0108_8000, PropertyType.Int);
        public static readonly AttributeTag SensorTempHealthState0 = new AttributeTag(0x0108_9000, PropertyType.Int);

        /// <summary>
        /// CoolingHealthSummary keeps its own value, 0x0108_A000, which no other tag holds.
        /// </summary>
        [System.Obsolete("CoolingHealthSummary is no longer supported")]
        public static readonly AttributeTag CoolingHealthSummary = new AttributeTag(0x0108_A000, PropertyType.Int);
        /// <summary>
        /// ProvidesPciPxiLWidthSlot0 and ProvidesPciPxiLSpeedSlot0 are bases, so a + offset from
        /// either stays below the next tag's value.
        /// </summary>
        public static readonly AttributeTag ProvidesPciPxiLWidthSlot0 = new AttributeTag(0x0108_B000, PropertyType.Int);
        public static readonly AttributeTag ProvidesPciPxiLSpeedSlot0 = new AttributeTag(0x0108_C000, PropertyType.Int);
        public static readonly AttributeTag FirmwareUpdateMode = new AttributeTag(0x0108_D000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SupportFirmwareUpdateModes = new AttributeTag(0x0108_E000, PropertyType.UnsignedInt);
        /// <summary>
        /// Temperature and voltage limit tags are Double, while the Alarm and AlarmPollingInterval
        /// tags are Int.
        /// </summary>
        public static readonly AttributeTag SensorTempLowerDamageRisk0 = new AttributeTag(0x0108_F000, PropertyType.Double);
        public static readonly AttributeTag SensorTempUpperDamageRisk0 = new AttributeTag(0x0109_0000, PropertyType.Double);
        public static readonly AttributeTag SensorTempLowerUser0 = new AttributeTag(0x0109_1000, PropertyType.Double);
        public static readonly AttributeTag SensorTempUpperUser0 = new AttributeTag(0x0109_2000, PropertyType.Double);
        public static readonly AttributeTag SensorTempAlarm0 = new AttributeTag(0x0109_3000, PropertyType.Int);
        public static readonly AttributeTag SensorTempAlarmPollingInterval0 = new AttributeTag(0x0109_4000, PropertyType.Int);
        public static readonly AttributeTag SensorTempAccuracy0 = new AttributeTag(0x0109_5000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltLowerDamageRisk0 = new AttributeTag(0x0109_6000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltUpperDamageRisk0 = new AttributeTag(0x0109_7000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltLowerUser0 = new AttributeTag(0x0109_8000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltUpperUser0 = new AttributeTag(0x0109_9000, PropertyType.Double);
        public static readonly AttributeTag SensorVoltAlarm0 = new AttributeTag(0x0109_A000, PropertyType.Int);
        public static readonly AttributeTag SensorVoltAlarmPollingInterval0 = new AttributeTag(0x0109_B000, PropertyType.Int);
        public static readonly AttributeTag SensorVoltAccuracy0 = new AttributeTag(0x0109_C000, PropertyType.Double);
        /// <summary>
        /// ModelNameNumber (0x010A_1000, UnsignedInt) and ModelName (0x0100_6000, UnicodeString)
        /// differ in both value and type.
        /// </summary>
        public static readonly AttributeTag ModelNameNumber = new AttributeTag(0x010A_1000, PropertyType.UnsignedInt);
        public static readonly AttributeTag ModuleProgramMode = new AttributeTag(0x010A_2000, PropertyType.UnsignedInt);
        public static readonly AttributeTag SupportModuleProgramModes = new AttributeTag(0x010A_3000, PropertyType.UnsignedInt);
        /// <summary>
        /// The power sensor tags run 0x010A_4000 to 0x010A_D000, following the same Count, Name0
        /// and Reading0 layout as the other sensors.
        /// </summary>
        public static readonly AttributeTag SensorPowerCount = new AttributeTag(0x010A_4000, PropertyType.Int);
        public static readonly AttributeTag SensorPowerName0 = new AttributeTag(0x010A_5000, PropertyType.UnicodeString);
        public static readonly AttributeTag SensorPowerReading0 = new AttributeTag(0x010A_6000, PropertyType.Double);
        public static readonly AttributeTag SensorPowerUpperCritical0 = new AttributeTag(0x010A_7000, PropertyType.Double);
        public static readonly AttributeTag SensorPowerUpperDamageRisk0 = new AttributeTag(0x010A_8000, PropertyType.Double);
        public static readonly AttributeTag SensorPowerHealthState0 = new AttributeTag(0x010A_9000, PropertyType.Int);
        public static readonly AttributeTag SensorPowerUpperUser0 = new AttributeTag(0x010A_A000, PropertyType.Double);
        public static readonly AttributeTag SensorPowerAlarm0 = new AttributeTag(0x010A_B000, PropertyType.Int);
        public static readonly AttributeTag SensorPowerAlarmPollingInterval0 = new AttributeTag(0x010A_C000, PropertyType.Int);
        public static readonly AttributeTag SensorPowerAccuracy0 = new AttributeTag(0x010A_D000, PropertyType.Double);
        /// <summary>
        /// CalIntValuesInRange (0x010A_E000) sorts far from the other CalInt tags.
        /// </summary>
        public static readonly AttributeTag CalIntValuesInRange = new AttributeTag(0x010A_E000, PropertyType.Bool);
        public static readonly AttributeTag FirmwareDeviceCategory = new AttributeTag(0x010A_F000, PropertyType.UnicodeString);
        public static readonly AttributeTag SupportedInstrumentAlarms = new AttributeTag(0x010B_0000, PropertyType.UnicodeString);
        /// <summary>
        /// SystemCpuCoreCount has the highest value here, so it sorts last under CompareTo. None,
        /// declared next from 0, sorts first and has PropertyType Unknown.
        /// </summary>
        public static readonly AttributeTag SystemCpuCoreCount = new AttributeTag(0x010B_2000, PropertyType.Int);

        // Special value
        public static readonly AttributeTag None = (AttributeTag)0;
    }
}
