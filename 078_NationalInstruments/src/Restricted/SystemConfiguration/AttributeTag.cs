/*
 * Defines named int constants for system configuration attribute tags, covering identity,
 * calibration, bus placement, network, driver, firmware, sensor, LED, switch and feature
 * activation values. The class holds no state and no logic, so a tag is only a number that code
 * elsewhere hands over where an attribute is wanted by tag. Because each member is const, its
 * value is copied into every place that uses it at build time. The System import is needed only
 * for the Obsolete attributes below.
 */
using System;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and its members are read as
    /// AttributeTag.Name. The tags are plain int, not an enum, so any int is accepted where a tag
    /// is expected. The compiler also does not flag two names that share a value.
    /// </summary>
    static class AttributeTag
    {
        /// <summary>
        /// ItemURI holds 16777216, the smallest value in the class. The declaration order does not
        /// follow numeric order: LastConflict (16830464) comes before ItemIsDevice (16781312). Code
        /// that sorts tags or checks ranges must therefore use the numbers, not their place in this
        /// list.
        /// </summary>
        internal const int ItemURI = 16777216;
        internal const int LastConflict = 16830464;
        internal const int ItemIsDevice = 16781312;
        /// <summary>
        /// ItemIsChassis (16941056) is 159744 above ItemIsDevice (16781312), even though their
        /// names read as a pair. A related tag cannot be found by adding a fixed step to another.
        /// </summary>
        internal const int ItemIsChassis = 16941056;
        internal const int ConnectsToBusType = 16785408;
        /// <summary>
        /// The ConnectsTo and Provides pairs have no common offset. ProvidesBusType minus
        /// ConnectsToBusType is 16932864 − 16785408 = 147456, but ProvidesLinkName minus
        /// ConnectsToLinkName is 16936960 − 16818176 = 118784.
        /// </summary>
        internal const int ProvidesBusType = 16932864;
        internal const int VendorNumber = 16789504;
        internal const int VendorName = 16793600;
        internal const int ModelNumber = 16797696;
        internal const int HardwareCodeNIDNA = 17031168;
        internal const int ModelName = 16801792;
        internal const int SerialNumber = 16805888;
        internal const int IsProductNI = 16809984;
        internal const int SimulatedVirtual = 16814080;
        internal const int ConnectsToLinkName = 16818176;
        internal const int ProvidesLinkName = 16936960;
        internal const int SlotNumber = 16822272;
        internal const int ProvidesNumSlots = 16826368;
        /// <summary>
        /// ConnectsToNumSlots (17072128) lies far from ProvidesNumSlots (16826368), which follows
        /// the same pattern of unrelated numbers within a pair.
        /// </summary>
        internal const int ConnectsToNumSlots = 17072128;
        internal const int ProvidesFirstSlotNumber = 17018880;
        internal const int FirmwareRevision = 16969728;
        internal const int SupportCalAny = 16908288;
        internal const int CalIntSupport = 16842752;
        /// <summary>
        /// The value is kept so the name still compiles. Because the attribute is given a message
        /// but no error flag, each use raises a build warning carrying that message rather than an
        /// error. The same applies to every member marked Obsolete here.
        /// </summary>
        [Obsolete("CalIntExpire is no longer supported")]
        internal const int CalIntExpire = 16855040;
        internal const int CalIntLastLimited = 17420288;
        internal const int CalExtSupport = 16859136;
        internal const int CalExtLastTime = 16863232;
        /// <summary>
        /// CalExtLastAdjustTime is declared among the external calibration tags, but its value
        /// 17502208 falls numerically between SupportedInstrumentAlarms (17498112) and
        /// SystemCpuCoreCount (17506304), 4096 from each.
        /// </summary>
        internal const int CalExtLastAdjustTime = 17502208;
        [Obsolete("CalExtLastVerifyOrAdjustTime is no longer supported")]
        internal const int CalExtLastVerifyOrAdjustTime = 17203200;
        internal const int CalExtLastTempC = 16867328;
        internal const int CalExtNextTime = 16871424;
        internal const int CalExtRecommendedInterval = 17207296;
        [Obsolete("CalExtUserInterval is no longer supported")]
        internal const int CalExtUserInterval = 17211392;
        internal const int CalMiscComments = 16961536;
        internal const int CalExtSupportsWrite = 17215488;
        [Obsolete("CalExtSupportsPassword is no longer supported")]
        internal const int CalExtSupportsPassword = 17219584;
        internal const int CalExtPassword = 17223680;
        internal const int CalExtNewPassword = 17227776;
        internal const int CalExtSupportsLimited = 17424384;
        internal const int CalExtLastLimited = 17428480;
        internal const int CalExtChecksum = 17432576;
        internal const int PciPxiBus = 16875520;
        internal const int PciPxiDevice = 16879616;
        internal const int PciPxiFunction = 16883712;
        internal const int PciPxiLWidthActual = 16973824;
        internal const int PciPxiLWidthMax = 16977920;
        [Obsolete("PciPxiLWidthSlot is no longer supported")]
        internal const int PciPxiLWidthSlot = 16982016;
        internal const int PciPxiTrigBusNumber = 17035264;
        internal const int UsbInterface = 16887808;
        internal const int TcpPrimaryHostname = 16928768;
        internal const int TcpNumberOfAddr = 16953344;
        internal const int TcpAddrIP0 = 16957440;
        internal const int TcpDefaultPrimaryMAC = 16986112;
        internal const int TcpCanMergeUsingMAC = 16990208;
        internal const int GpibPrimary = 16994304;
        internal const int GpibSecondary = 16998400;
        internal const int SerialPortBinding = 17076224;
        internal const int NumberOfDrivers = 16891904;
        internal const int DriverItemName0 = 16896000;
        internal const int DriverWeight0 = 16949248;
        internal const int DriverProgName0 = 16900096;
        internal const int DriverUserAlias0 = 16904192;
        internal const int DriverUniqueID0 = 16916480;
        internal const int DriverSysapiSchema0 = 17002496;
        internal const int HasDriver = 16920576;
        internal const int IsPresentStatus = 16924672;
        internal const int ItemHasService = 17006592;
        internal const int NumberOfServices = 17010688;
        internal const int ServiceType0 = 17014784;
        internal const int SystemDeviceClass = 17022976;
        internal const int SystemUserComment = 17027072;
        internal const int LastSystemShutdown = 17039360;
        internal const int NumSyncConnections = 17043456;
        internal const int ConnectsToSyncTypes = 17047552;
        internal const int ConnectsToSyncNames = 17051648;
        internal const int ProvidesSyncType = 17055744;
        internal const int ProvidesSyncName = 17059840;
        internal const int NumSyncLines = 17063936;
        internal const int StaticSyncReservations = 17068032;
        internal const int FirmwareSupportUpdate = 17080320;
        internal const int FirmwareFilePattern = 17084416;
        internal const int FirmwareAvailVerCount = 17088512;
        internal const int FirmwareAvailVer0 = 17092608;
        internal const int OperatingSystemArch = 17096704;
        internal const int OperatingSystemVersion = 17100800;
        internal const int OperatingSystemDesc = 17104896;
        internal const int SystemBootTime = 17108992;
        internal const int SystemBootSafeMode = 17113088;
        internal const int SystemBootDetails = 17117184;
        internal const int DriverSupportRenameAlias0 = 17121280;
        [Obsolete("SupportDeviceReset is no longer supported")]
        internal const int SupportDeviceReset = 17125376;
        [Obsolete("SupportSelfTest is no longer supported")]
        internal const int SupportSelfTest = 17129472;
        internal const int SystemCpuMaxSpeed = 17133568;
        internal const int SystemCpuCount = 17137664;
        internal const int SystemCpuLoadTotal0 = 17141760;
        internal const int SystemCpuLoadIntr0 = 17145856;
        internal const int SensorVoltCount = 17149952;
        internal const int SensorVoltName0 = 17154048;
        internal const int SensorVoltReading0 = 17158144;
        internal const int SensorVoltNominal0 = 17162240;
        internal const int SensorVoltLowerCritical0 = 17166336;
        internal const int SensorVoltUpperCritical0 = 17170432;
        internal const int SensorFanCount = 17174528;
        internal const int SensorFanName0 = 17178624;
        internal const int SensorFanReading0 = 17182720;
        internal const int SensorTempCount = 17186816;
        internal const int SensorTempName0 = 17190912;
        /// <summary>
        /// SensorTempReading0 (16965632) is far below the temperature tags around it, which are in
        /// the 1719xxxx range. A numeric range over the temperature sensor tags would therefore
        /// miss this reading tag.
        /// </summary>
        internal const int SensorTempReading0 = 16965632;
        internal const int SensorTempLowerCritical0 = 17195008;
        internal const int SensorTempUpperCritical0 = 17199104;
        internal const int UniqueAliasRequired = 17231872;
        internal const int RegiInterfacePath = 17235968;
        internal const int TcpSupportUpdateSystemSettings = 17240064;
        internal const int SupportItemDelete = 17244160;
        internal const int OperationalState = 17248256;
        internal const int AssemblyPartNumber = 17252352;
        internal const int HardwareRevision = 17256448;
        internal const int LifetimePowerOnHours = 17260544;
        internal const int PciPxiLSpeedMax = 17268736;
        internal const int PciPxiLSpeedActual = 17272832;
        internal const int SlotOffsetLeft = 17276928;
        internal const int PhysElementLedCount = 17281024;
        internal const int PhysElementLedName0 = 17285120;
        internal const int PhysElementLedState0 = 17289216;
        internal const int PhysElementSwitchCount = 17293312;
        internal const int PhysElementSwitchName0 = 17297408;
        internal const int PhysElementSwitchState0 = 17301504;
        internal const int IconIdentifier = 17305600;
        internal const int SystemCpuSpeed0 = 17309696;
        internal const int SystemCpuModelName = 17313792;
        internal const int SystemCpuSteppingRevision = 17317888;
        internal const int SupportDeviceResetModes = 17321984;
        internal const int SupportSelfTestModes = 17326080;
        internal const int SensorVoltHealthState0 = 17330176;
        internal const int SensorFanHealthState0 = 17334272;
        internal const int SensorTempHealthState0 = 17338368;
        [Obsolete("CoolingHealthSummary is no longer supported")]
        internal const int CoolingHealthSummary = 17342464;
        /// <summary>
        /// ProvidesPciPxiLWidthSlot0 (17346560) and ProvidesPciPxiLSpeedSlot0 (17350656) differ by
        /// 4096 and sit right after CoolingHealthSummary (17342464).
        /// </summary>
        internal const int ProvidesPciPxiLWidthSlot0 = 17346560;
        internal const int ProvidesPciPxiLSpeedSlot0 = 17350656;
        internal const int FirmwareUpdateMode = 17354752;
        internal const int SupportFirmwareUpdateModes = 17358848;
        internal const int SensorTempLowerDamageRisk0 = 17362944;
        internal const int SensorTempUpperDamageRisk0 = 17367040;
        internal const int SensorTempLowerUser0 = 17371136;
        internal const int SensorTempUpperUser0 = 17375232;
        internal const int SensorTempAlarm0 = 17379328;
        internal const int SensorTempAlarmPollingInterval0 = 17383424;
        internal const int SensorTempAccuracy0 = 17387520;
        internal const int SensorVoltLowerDamageRisk0 = 17391616;
        internal const int SensorVoltUpperDamageRisk0 = 17395712;
        internal const int SensorVoltLowerUser0 = 17399808;
        internal const int SensorVoltUpperUser0 = 17403904;
        internal const int SensorVoltAlarm0 = 17408000;
        internal const int SensorVoltAlarmPollingInterval0 = 17412096;
        internal const int SensorVoltAccuracy0 = 17416192;
        internal const int ModelNameNumber = 17436672;
        internal const int ModuleProgramMode = 17440768;
        internal const int SupportModuleProgramModes = 17444864;
        internal const int SensorPowerCount = 17448960;
        internal const int SensorPowerName0 = 17453056;
        internal const int SensorPowerReading0 = 17457152;
        internal const int SensorPowerUpperCritical0 = 17461248;
        internal const int SensorPowerUpperDamageRisk0 = 17465344;
        internal const int SensorPowerHealthState0 = 17469440;
        internal const int SensorPowerUpperUser0 = 17473536;
        internal const int SensorPowerAlarm0 = 17477632;
        internal const int SensorPowerAlarmPollingInterval0 = 17481728;
        internal const int SensorPowerAccuracy0 = 17485824;
        internal const int CalIntValuesInRange = 17489920;
        internal const int FirmwareDeviceCategory = 17494016;
        internal const int SupportedInstrumentAlarms = 17498112;
        internal const int SystemCpuCoreCount = 17506304;
        internal const int CalIntDetailsCount = 17510400;
        internal const int CalIntName0 = 17514496;
        /// <summary>
        /// CalIntLastTime0 (16846848) and CalIntLastTempC0 (16850944) are declared after
        /// CalIntName0 (17514496). Numerically, though, they lie between CalIntSupport (16842752)
        /// and CalIntExpire (16855040), 4096 apart each time. This puts them near the other
        /// internal calibration numbers rather than near CalIntDetailsCount (17510400).
        /// </summary>
        internal const int CalIntLastTime0 = 16846848;
        internal const int CalIntLastTempC0 = 16850944;
        internal const int ActivatedFeatureCount = 17518592;
        internal const int ActivatedFeatureID = 17522688;
        internal const int ActivatedFeatureName = 17526784;
        internal const int SupportFeatureActivation = 17530880;
        internal const int FeatureActivationState = 17534976;
        /// <summary>
        /// DriverConnectsToLinkName0 is both the last member declared and the largest value in the
        /// class. At 17539072, it is 761856 above ItemURI.
        /// </summary>
        internal const int DriverConnectsToLinkName0 = 17539072;


    }
}
