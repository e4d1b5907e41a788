using System;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Provides constants for Attribute Tags
    /// </summary>
    static class AttributeTag
    {
        /// <summary>
        ///  string : item urI
        /// </summary>
        internal const int ItemURI = 0x1000000;

        /// <summary>
        ///  string :(devices) the last occupied chassis or slot position occupied by this device
        /// </summary>
        internal const int LastConflict = 0x100D000;

        /// <summary>
        ///  boolean : item is a device
        /// </summary>
        internal const int ItemIsDevice = 0x1001000;

        /// <summary>
        ///  boolean : item is a chassis or carrier
        /// </summary>
        internal const int ItemIsChassis = 0x1028000;

        /// <summary>
        ///  int32 : the bus type that this chassis item connects to
        /// </summary>
        internal const int ConnectsToBusType = 0x1002000;

        /// <summary>
        ///  int32 : the bus type that this chassis item provides
        /// </summary>
        internal const int ProvidesBusType = 0x1026000;

        /// <summary>
        ///  int32 : vendor identification number
        /// </summary>
        internal const int VendorNumber = 0x1003000;

        /// <summary>
        ///  string : verndor name
        /// </summary>
        internal const int VendorName = 0x1004000;

        /// <summary>
        ///  int32 : model (hardware type) identification number
        /// </summary>
        internal const int ModelNumber = 0x1005000;

        /// <summary>
        ///  int32 : ModelNumber included in the Hardware Code
        /// </summary>
        internal const int HardwareCodeNIDNA = 0x103E000;

        /// <summary>
        ///  string : model name
        /// </summary>
        internal const int ModelName = 0x1006000;

        /// <summary>
        ///  string : serial number (e.g. "10002873") uniquely identifies a specific device / chassis
        /// </summary>
        internal const int SerialNumber = 0x1007000;

        /// <summary>
        ///  boolean : if true, the device is manufactured by NI
        /// </summary>
        internal const int IsProductNI = 0x1008000;

        /// <summary>
        ///  boolean : if true, the device is simulated and nonfunctional
        /// </summary>
        internal const int SimulatedVirtual = 0x1009000;

        /// <summary>
        ///  int32 : select the link number from this chassis item to a downsteram connected chassis item
        /// </summary>
        internal const int ConnectsToLinkName = 0x100A000;

        /// <summary>
        /// Obsolete.  Changed to ConnectsToLinkName.  string : select this system item by providing a chassis-unique name
        /// </summary>
        [Obsolete("ConnectsToChassisName has been renamed to ConnectsToLinkName")]
        internal const int ConnectsToChassisName = 0x100A000;

        /// <summary>
        ///  int32 : select the link number of an upstream connected chassis item to this one
        /// </summary>
        internal const int ProvidesLinkName = 0x1027000;

        /// <summary>
        /// Obsolete.  Changed to ProvidesLinkName.  string : select this system item by providing a chassis-unique name
        /// </summary>
        [Obsolete("ProvidesChassisName has been renamed to ProvidesLinkName")]
        internal const int ProvidesChassisName = 0x1027000;

        /// <summary>
        ///  int32 : physical slot number of the device
        /// </summary>
        internal const int SlotNumber = 0x100B000;

        /// <summary>
        ///  int32 : total number of slots provided by this chassis item
        /// </summary>
        internal const int ProvidesNumSlots = 0x100C000;

        /// <summary>
        /// Obsolete.  Changed to ProvidesNumSlots.  int32 : total number of slots in the chassis
        /// </summary>
        [Obsolete("NumberOfSlots has been renamed to ProvidesNumSlots")]
        internal const int NumberOfSlots = 0x100C000;

        /// <summary>
        ///  int32 : total number of slots needed by this chassis item
        /// </summary>
        internal const int ConnectsToNumSlots = 0x1048000;

        /// <summary>
        ///  int32 : physical slot number of the first slot in the chassis
        /// </summary>
        internal const int ProvidesFirstSlotNumber = 0x103B000;

        /// <summary>
        /// Obsolete.  Changed to ProvidesFirstSlotNumber.  int32 : physical slot number of the first slot
        /// </summary>
        [Obsolete("FirstSlotNumber has been renamed to ProvidesFirstSlotNumber")]
        internal const int FirstSlotNumber = 0x103B000;

        /// <summary>
        ///  string : current DAQ firmware revision string, e.g. "2.223.23.23b"
        /// </summary>
        internal const int FirmwareRevision = 0x102F000;

        /// <summary>
        /// [R]  boolean  : if true, this device supports internal devive calibration
        /// </summary>
        internal const int SupportCalAny = 0x1020000;

        /// <summary>
        /// [R]  boolean  : calibration support status
        /// </summary>
        internal const int CalIntSupport = 0x1010000;

        /// <summary>
        /// [RW] timestamp: information about last internal calibration adjust time
        /// </summary>
        internal const int CalIntLastTime = 0x1011000;

        /// <summary>
        /// [R]  double   : temperature at last calibration for device
        /// </summary>
        internal const int CalIntLastTempC = 0x1012000;

        /// <summary>
        /// [R]  double   : elasped time until the calibration expires [sec]
        /// </summary>
        [Obsolete("CalIntExpire is no longer supported")]
        internal const int CalIntExpire = 0x1013000;

        /// <summary>
        /// [R]  boolean  : if true, this device supports external device calibration
        /// </summary>
        internal const int CalExtSupport = 0x1014000;

        /// <summary>
        /// [R]  timestamp: date/time that this device was last adjusted externally
        /// </summary>
        internal const int CalExtLastTime = 0x1015000;

        /// <summary>
        /// Obsolete.  Changed to CalExtLastTime.  [R]  timestamp: date/time that this device was last adjusted externally
        /// </summary>
        [Obsolete("CalExtLastAdjustTime has been renamed to CalExtLastTime")]
        internal const int CalExtLastAdjustTime = 0x1015000;
        
        /// <summary>
        /// Obsolete. [R] timestamp: date/time that this device was last verified or adjusted
        /// </summary>
        [Obsolete("CalExtLastVerifyOrAdjustTime is no longer supported")]
        internal const int CalExtLastVerifyOrAdjustTime = 0x1068000;

        /// <summary>
        /// [R]  double   : temperature at last external calibration for device
        /// </summary>
        internal const int CalExtLastTempC = 0x1016000;

        /// <summary>
        /// Obsolete.  Changed to CalExtLastTempC.  [R]  double   : temperature at last adjust external calibration for device
        /// </summary>
        [Obsolete("CalExtLastAdjustTempC has been renamed to CalExtLastTempC")]
        internal const int CalExtLastAdjustTempC = 0x1016000;

        /// <summary>
        /// [R]  timestamp: date and time that device next needs to be adjusted
        /// </summary>
        internal const int CalExtNextTime = 0x1017000;

        /// <summary>
        /// Obsolete.  Changed to CalExtNextTime.  [R]  double   : elapsed time until external adjustment expires [sec]
        /// </summary>
        [Obsolete("CalExtExpire has been renamed to CalExtNextTime")]
        internal const int CalExtExpire = 0x1017000;

        /// <summary>
        /// [RW] int32    : time interval recommended between adjustments
        /// </summary>
        internal const int CalExtRecommendedInterval = 0x1069000;

        /// <summary>
        /// Obsolete. [RW] int32    : time interval between adjustments that is desired by the user
        /// </summary>
        [Obsolete("CalExtUserInterval is no longer supported")]
        internal const int CalExtUserInterval = 0x106A000;

        /// <summary>
        /// [RW] strings  : miscellaneous information about external adjustment calibration
        /// </summary>
        internal const int CalMiscComments = 0x102D000;

        /// <summary>
        /// [R] group attribute only & hide property
        /// </summary>
        internal const int CalExtSupportsWrite = 0x106B000;

        /// <summary>
        /// Obsolete. [R]  boolean  : calibration supports password protection
        /// </summary>
        [Obsolete("CalExtSupportsPassword is no longer supported")]
        internal const int CalExtSupportsPassword = 0x106C000;

        /// <summary>
        /// [RW] password : current Password to access this feature
        /// </summary>
        internal const int CalExtPassword = 0x106D000;

        /// <summary>
        /// [W]  password : new Password to access this feature
        /// </summary>
        internal const int CalExtNewPassword = 0x106E000;

        /// <summary>
        /// PCI: PXI: Bus
        /// </summary>
        internal const int PciPxiBus = 0x1018000;

        /// <summary>
        /// PCI: PXI: Device
        /// </summary>
        internal const int PciPxiDevice = 0x1019000;

        /// <summary>
        /// PCI: PXI: Function
        /// </summary>
        internal const int PciPxiFunction = 0x101A000;

        /// <summary>
        ///  int32 : the actual link width used by this PCI-based device
        /// </summary>
        internal const int PciPxiLWidthActual = 0x1030000;

        /// <summary>
        ///  int32 : the max link width supported by this PCI-based device
        /// </summary>
        internal const int PciPxiLWidthMax = 0x1031000;

        /// <summary>
        ///  int32 : the max link width possible with the current chassis slot
        /// </summary>
        internal const int PciPxiLWidthSlot = 0x1032000;

        /// <summary>
        ///  int32 : the PXI trigger bus number
        /// </summary>
        internal const int PciPxiTrigBusNumber = 0x103F000;

        /// <summary>
        /// USB: Interface Number
        /// </summary>
        internal const int UsbInterface = 0x101B000;

        /// <summary>
        ///  string : primary hostname
        /// </summary>
        internal const int TcpPrimaryHostname = 0x1025000;
        
        /// <summary>
        ///  int32 : number of addresses
        /// </summary>
        internal const int TcpNumberOfAddr = 0x102B000;
        
        /// <summary>
        ///  string : IP address 0
        /// </summary>
        internal const int TcpAddrIP0 = 0x102C000;
        
        /// <summary>
        ///  string : The network device's primary MAC address
        /// </summary>
        internal const int TcpDefaultPrimaryMAC = 0x1033000;
        
        /// <summary>
        /// Obsolete.  Changed to TcpDefaultPrimaryMAC.  string : The network device's primary MAC address
        /// </summary>
        [Obsolete("TcpPrimaryMAC has been renamed to TcpDefaultPrimaryMAC")]
        internal const int TcpPrimaryMAC = 0x1033000;

        /// <summary>
        ///  boolean : True when network device can gain access by more than one MAC Address
        /// </summary>
        internal const int TcpCanMergeUsingMAC = 0x1034000;
        
        /// <summary>
        ///  int32 : primary GPIB address
        /// </summary>
        internal const int GpibPrimary = 0x1035000;
        
        /// <summary>
        ///  int32 : secondary GPIB address
        /// </summary>
        internal const int GpibSecondary = 0x1036000;

        /// <summary>
        /// Serial port binding
        /// </summary>
        internal const int SerialPortBinding = 0x1049000;
        
        /// <summary>
        ///  int32 : number of installed driver products
        /// </summary>
        internal const int NumberOfDrivers = 0x101C000;
        
        /// <summary>
        ///  string : product name of this driver
        /// </summary>
        internal const int DriverItemName0 = 0x101D000;
        
        /// <summary>
        ///  double : relative weight used to determine driver installed sort order
        /// </summary>
        internal const int DriverWeight0 = 0x102A000;
        
        /// <summary>
        ///  string : driver module file name, e.g. nidaq.sys
        /// </summary>
        internal const int DriverProgName0 = 0x101E000;
        
        /// <summary>
        //  string : driver's generic user alias, e.g. Legacy NI-DAQmx
        /// </summary>
        internal const int DriverUserAlias0 = 0x101F000;
        
        /// <summary>
        //  string : driver's unique ID number for installation
        /// </summary>
        internal const int DriverUniqueID0 = 0x1022000;
        
        /// <summary>
        //  string : # of the driver's system API schema definition
        /// </summary>
        internal const int DriverSysapiSchema0 = 0x1037000;
        
        /// <summary>
        //  boolean : session expert reported this item is installed (ie. present) 1:true 0:false
        /// </summary>
        internal const int HasDriver = 0x1023000;
        
        /// <summary>
        //  boolean : driver reported this item is present 1:true 0:false
        /// </summary>
        internal const int IsPresentStatus = 0x1024000;
        
        /// <summary>
        //  boolean : item has at least one service configured
        /// </summary>
        internal const int ItemHasService = 0x1038000;
        
        /// <summary>
        //  int32 : number of services detected on item
        /// </summary>
        internal const int NumberOfServices = 0x1039000;
        
        /// <summary>
        //  int32 : service type enumeration
        /// </summary>
        internal const int ServiceType0 = 0x103A000;
        
        /// <summary>
        //  int32 : identifying device class device class is indicated by DEVCLASS_* constants
        /// </summary>
        internal const int SystemDeviceClass = 0x103C000;
        
        /// <summary>
        //  string : User comment for system item
        /// </summary>
        internal const int SystemUserComment = 0x103D000;
        
        /// <summary>
        //  string : PC last system shutdown
        /// </summary>
        internal const int LastSystemShutdown = 0x1040000;
        
        /// <summary>
        //  int32 : number of sync connections
        /// </summary>
        internal const int NumSyncConnections = 0x1041000;

        /// <summary>
        /// int32 : sync connection types
        /// </summary>
        internal const int ConnectsToSyncTypes = 0x1042000;

        /// <summary>
        /// int32 : sync connection names
        /// </summary>
        internal const int ConnectsToSyncNames = 0x1043000;

        /// <summary>
        /// int32 : provided sync types
        /// </summary>
        internal const int ProvidesSyncType = 0x1044000;

        /// <summary>
        /// int32 : provided sync type line name
        /// </summary>
        internal const int ProvidesSyncName = 0x1045000;

        /// <summary>
        /// int32 : total number of system sync lines
        /// </summary>
        internal const int NumSyncLines = 0x1046000;

        /// <summary>
        /// int32 : static sync connections made in the MAX system configuration store
        /// </summary>
        internal const int StaticSyncReservations = 0x1047000;
        
        /// <summary>
        //  boolean : support firmware image update with rewrite of reserved areas
        /// </summary>
        internal const int FirmwareSupportUpdate = 0x104A000;
        
        /// <summary>
        //  string : fully qualified filename to available firmware iamge
        /// </summary>
        internal const int FirmwareFilePattern = 0x104B000;
        
        /// <summary>
        //  int32 : number of available firmware images
        /// </summary>
        internal const int FirmwareAvailVerCount = 0x104C000;
        
        /// <summary>
        //  string : available firmware version
        /// </summary>
        internal const int FirmwareAvailVer0 = 0x104D000;
        
        /// <summary>
        //  string : computer operating system architecture
        /// </summary>
        internal const int OperatingSystemArch = 0x104E000;
        
        /// <summary>
        //  string : computer operating system name and version
        /// </summary>
        internal const int OperatingSystemVersion = 0x104F000;
        
        /// <summary>
        //  string : computer operating system name and release description
        /// </summary>
        internal const int OperatingSystemDesc = 0x1050000;
        
        /// <summary>
        //  string : computer last boot time
        /// </summary>
        internal const int SystemBootTime = 0x1051000;
        
        /// <summary>
        //  boolean : computer last boot details
        /// </summary>
        internal const int SystemBootSafeMode = 0x1052000;
        
        /// <summary>
        //  string : computer last boot details
        /// </summary>
        internal const int SystemBootDetails = 0x1053000;
        
        /// <summary>
        //  boolean : if true, allow unique user alias editing
        /// </summary>
        internal const int DriverSupportRenameAlias0 = 0x1054000;

        /// <summary>
        /// Obsolete.  Changed to DriverSupportRenameAlias0.  boolean : if true, allow unique user alias editing
        /// </summary>
        [Obsolete("SupportRenameAlias has been renamed to DriverSupportRenameAlias0")]
        internal const int SupportRenameAlias = 0x1054000;
        
        /// <summary>
        //  boolean : if true, one or more reset modes are supported
        /// </summary>
        internal const int SupportDeviceReset = 0x1055000;
        
        /// <summary>
        //  boolean : if true, one more self tests are supported
        /// </summary>
        internal const int SupportSelfTest = 0x1056000;
        
        /// <summary>
        //  double : computer CPU maximum speed
        /// </summary>
        internal const int SystemCpuMaxSpeed = 0x1057000;
        
        /// <summary>
        //  int32 : computer number of cpu installed
        /// </summary>
        internal const int SystemCpuCount = 0x1058000;
        
        /// <summary>
        //  double : computer cpu total load
        /// </summary>
        internal const int SystemCpuLoadTotal0 = 0x1059000;
        
        /// <summary>
        //  double : computer cpu interrupt load
        /// </summary>
        internal const int SystemCpuLoadIntr0 = 0x105A000;
        
        /// <summary>
        //  int32 : number of voltage sensors
        /// </summary>
        internal const int SensorVoltCount = 0x105B000;
        
        /// <summary>
        //  string : name of voltage sensor 0
        /// </summary>
        internal const int SensorVoltName0 = 0x105C000;
        
        /// <summary>
        //  double : voltage sensor 0 input reading
        /// </summary>
        internal const int SensorVoltReading0 = 0x105D000;
        
        /// <summary>
        //  double :  voltage sensor 0 nominal input value
        /// </summary>
        internal const int SensorVoltNominal0 = 0x105E000;
        
        /// <summary>
        //  double : voltage sensor 0 lower critical threshold
        /// </summary>
        internal const int SensorVoltLowerCritical0 = 0x105F000;
        
        /// <summary>
        //  double: voltage sensor 0 upper critical threshold
        /// </summary>
        internal const int SensorVoltUpperCritical0 = 0x1060000;
        
        /// <summary>
        //  int32 : number of temperature cooler fans (and power supplies too)
        /// </summary>
        internal const int SensorFanCount = 0x1061000;
        
        /// <summary>
        //  string : fan 0 name
        /// </summary>
        internal const int SensorFanName0 = 0x1062000;
        
        /// <summary>
        //  double : first fan reading
        /// </summary>
        internal const int SensorFanReading0 = 0x1063000;
        
        /// <summary>
        //  int32 : number of temperature sensors
        /// </summary>
        internal const int SensorTempCount = 0x1064000;
        
        /// <summary>
        //  string : first temperature sensor name
        /// </summary>
        internal const int SensorTempName0 = 0x1065000;

        /// <summary>
        //  double : current temperature in degrees Celsius
        /// </summary>
        internal const int SensorTempReading0 = 0x102E000;

        /// <summary>
        /// Obsolete. Changed to SensorTempReading0.  double : current temperature in degrees Celsius
        /// </summary>
        [Obsolete("CurrentTempC has been renamed to SensorTempReading0")]
        internal const int CurrentTempC = 0x102E000;

        /// <summary>
        //  double : first temperature sensor lower critical threshold
        /// </summary>
        internal const int SensorTempLowerCritical0 = 0x1066000;
        
        /// <summary>
        //  double : first temperature sensor upper critical threshold
        /// </summary>
        internal const int SensorTempUpperCritical0 = 0x1067000;
        
        /// <summary>
        //  boolean : if true, alias has to be unique and cannot be blank.
        /// </summary>
        internal const int UniqueAliasRequired = 0x106F000;
        
        /// <summary>
        //  string : Registration File Interface File Path.
        /// </summary>
        internal const int RegiInterfacePath = 0x1070000;
        
        /// <summary>
        //  boolean : if true, driver supports updating the primary TCP network settings without affecting associated settings in the operating system.
        /// </summary>
        internal const int TcpSupportUpdateSystemSettings = 0x1071000;
        
        /// <summary>
        //  boolean : platform supports deleting chassis and devices
        /// </summary>
        internal const int SupportItemDelete = 0x1072000;
        
        /// <summary>
        //  int32 : current operational state
        /// </summary>
        internal const int OperationalState = 0x1073000;
            
        /// <summary>
        //  string : item's orderable part number
        /// </summary>
        internal const int OrderablePartNumber = 0x1074000;
            
        /// <summary>
        //  string : module hardware revision
        /// </summary>
        internal const int HardwareRevision = 0x1075000;
        
        /// <summary>
        //  int32 : computer total powered on lifetime
        /// </summary>
        internal const int LifetimePowerOnHours = 0x1076000;
        
        /// <summary>
        //  double : PXI hardware backplane starsync clock frequency
        /// </summary>
        internal const int PciPxiClock10 = 0x1077000;
        
        /// <summary>
        //  int32 : PXI highest supported bus link speed, or 0 for unknown
        /// </summary>
        internal const int PciPxiLSpeedMax = 0x1078000;
        
        /// <summary>
        //  int32 : PXI actual bus link speed
        /// </summary>
        internal const int PciPxiLSpeedActual = 0x1079000;
        
        /// <summary>
        //  double : chassis slot physical left position in inches
        /// </summary>
        internal const int SlotOffsetLeft = 0x107A000;
        
        /// <summary>
        //  int32 : number of physical element LEDs installed
        /// </summary>
        internal const int PhysElementLedCount = 0x107B000;
        
        /// <summary>
        //  string : device port 0 name
        /// </summary>
        internal const int PhysElementLedName0 = 0x107C000;
        
        /// <summary>
        //  int32 : device port 0 state
        /// </summary>
        internal const int PhysElementLedState0 = 0x107D000;
        
        /// <summary>
        //  int32 : number of physical element switches installed
        /// </summary>
        internal const int PhysElementSwitchCount = 0x107E000;
        
        /// <summary>
        //  string : device switch 0 name
        /// </summary>
        internal const int PhysElementSwitchName0 = 0x107F000;
        
        /// <summary>
        //  int32 : device switch 0 state
        /// </summary>
        internal const int PhysElementSwitchState0 = 0x1080000;
        
        /// <summary>
        //  string : icon visual identifier
        /// </summary>
        internal const int IconIdentifier = 0x1081000;
        
        /// <summary>
        //  double : computer CPU speed 0
        /// </summary>
        internal const int SystemCpuSpeed0 = 0x1082000;
        
        /// <summary>
        //  string : computer CPU model name
        /// </summary>
        internal const int SystemCpuModelName = 0x1083000;
        
        /// <summary>
        //  string : computer CPU manufacturer stepping revision level
        /// </summary>
        internal const int SystemCpuSteppingRevision = 0x1084000;
        
        /// <summary>
        //  int32 : Bitmask of supported reset modes. Refer to NISysCfgResetMode enumeration.
        /// </summary>
        internal const int SupportDeviceResetModes = 0x1085000;
        
        /// <summary>
        //  int32 : Bitmask of supported test modes. Refer to NISysCfgSelfTestMode enumeration.
        /// </summary>
        internal const int SupportSelfTestModes = 0x1086000;
        
        /// <summary>
        //  int32 : voltage sensor 0 health
        /// </summary>
        internal const int SensorVoltHealthState0 = 0x1087000;
        
        /// <summary>
        //  int32 : fan sensor 0 health
        /// </summary>
        internal const int SensorFanHealthState0 = 0x1088000;
        
        /// <summary>
        //  int32 : temp sensor 0 health
        /// </summary>
        internal const int SensorTempHealthState0 = 0x1089000;
        
        /// <summary>
        //  int32 : cooling resource summary : available, required, and okay evaluation
        /// </summary>
        internal const int CoolingHealthSummary = 0x108A000;
        
        /// <summary>
        //  int32 : Link width supported from the hardware to the host for the slot
        /// </summary>
        internal const int ProvidesPciPxiLWidthSlot0 = 0x108B000;
        
        /// <summary>
        //  int32 : Link speed supported from the hardware to the host for the slot
        /// </summary>
        internal const int ProvidesPciPxiLSpeedSlot0 = 0x108C000;
        
    }
}
