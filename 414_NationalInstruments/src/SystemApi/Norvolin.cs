using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// mxSys API error code values, possibly returned by API methods.
    /// </summary>
    public enum mxSysErrorCode
    {
        /// <summary>
        /// Success codes are zero or positive and every error member below is negative, so a sign
        /// test separates success from failure. S_FALSE must not be treated as an error.
        /// </summary>
        S_OK = 0,              // Everything went fine.
        S_FALSE = 1,           // Not everything went fine, but no error.

        /// <summary>
        /// Each value is the signed 32-bit reading of the hex code in its comment. For example,
        /// 0x80004001 is 2147500033 unsigned, and 2147500033 - 4294967296 = -2147467263. Keep the
        /// decimal value and the hex comment in step when editing.
        /// </summary>
        E_SYSAPI_NOTIMPL = -2147467263,         // 0x80004001 Not implemented.
        E_SYSAPI_POINTER = -2147467261,         // 0x80004003 Null pointer.
        E_SYSAPI_FAIL = -2147467259,            // 0x80004005 Unspecified error.
        E_SYSAPI_UNEXPECTED = -2147418113,      // 0x8000FFFF Unexpected internal error.
        E_SYSAPI_OUTOFMEMORY = -2147024882,     // 0x8007000E Ran out of memory.
        E_SYSAPI_INVALIDARG = -2147024809,      // 0x80070057 A parameter was unacceptable.

        /// <summary>
        /// Members are grouped by topic, not by value. This code sits at 0x80040420, while its
        /// neighbours run from 0x80040370 upward.
        /// </summary>
        E_SYSAPI_TIMEOUT = -2147220448,             // 0x80040420
        E_SYSAPI_PROP_MISMATCH = -2147220624,       // 0x80040370
        E_SYSAPI_PROP_NOT_EXIST = -2147220623,      // 0x80040371
        E_SYSAPI_URI_ILLEGAL_SYNTAX = -2147220622,  // 0x80040372
        E_SYSAPI_URI_TARGET_NOT_EXIST = -2147220621,// 0x80040373
        E_SYSAPI_URI_EXPERT_NOT_EXIST = -2147220620,// 0x80040374
        E_SYSAPI_ITEM_NOT_EXIST = -2147220619,      // 0x80040375
        E_SYSAPI_INV_MODE = -2147220618,            // 0x80040376
        E_SYSAPI_REFRESH_PENDING = -2147220617,     // 0x80040377
        E_SYSAPI_NOT_INSTALLED = -2147220616,       // 0x80040378
        E_SYSAPI_CALLBACK_INSTALLED = -2147220615,  // 0x80040379
        E_SYSAPI_NAME_SYNTAX = -2147220614,         // 0x8004037A
        E_SYSAPI_NAME_COLLISION = -2147220613,      // 0x8004037B
        E_SYSAPI_NO_TAG_VALIDATED = -2147220612,    // 0x8004037C
        E_SYSAPI_URI_UNAUTHORIZED = -2147220611,    // 0x8004037D
        E_SYSAPI_NAME_HAS_DEPENDENCIES = -2147220610,  // 0x8004037E
        E_SYSAPI_VALIDATION_VALUE = -2147220609,      // 0x8004037F
        E_SYSAPI_VALIDATION_INCONSISTENT = -2147220608,      // 0x80040380
        E_SYSAPI_CANCELLED = -2147220607,      // 0x80040381
        E_SYSAPI_RESPONSE_SYNTAX = -2147220606,     // 0x80040382
        E_SYSAPI_ITEM_NOT_PRESENT = -2147220605,     // 0x80040383
        E_SYSAPI_ITEM_SIMULATED = -2147220604,       // 0x80040384

        E_SYSAPI_FIRMWARE_WRONG_STATE = -2147220603,        // 0x80040385
        E_SYSAPI_FIRMWARE_WRONG_ITEM = -2147220602,         // 0x80040386
        E_SYSAPI_FIRMWARE_BAD_IMAGE = -2147220601,          // 0x80040387
        E_SYSAPI_FIRMWARE_BAD_VERSION = -2147220600,        // 0x80040388
        E_SYSAPI_FIRMWARE_OLDER_VERSION = -2147220599,      // 0x80040389

        /// <summary>
        /// No member is declared for 0x8004038B, so a received code of that value has no name and
        /// Enum.ToString gives the bare number.
        /// </summary>
        E_SYSAPI_INV_LOGIN_CREDENTIALS = -2147220598,       // 0x8004038A
        E_SYSAPI_ENCRYPTION_FAILED = -2147220596,           // 0x8004038C
        E_SYSAPI_SOME_TAGS_NOT_VALIDATED = -2147220595,     // 0x8004038D

        E_SYSAPI_INV_CAL_CREDENTIALS = -2147220594,         // 0x8004038E
        E_SYSAPI_ITEM_PRESENT_NO_DELETE = -2147220593,      // 0x8004038F

        E_SYSAPI_URI_TRANSMIT_ERROR = -2147220592,          // 0x80040390
        E_SYSAPI_DECRYPTION_FAILED = -2147220591,           // 0x80040391

        E_SYSAPI_FIRMWARE_EXPERT_VERSION = -2147220590,     // 0x80040392

        /// <summary>
        /// Reported when the encryption key cannot be fetched from the server: it cannot be reached
        /// (SERVER_NOT_FOUND) or it answers with another web failure (SERVER_WEBDAV). The codes
        /// follow the last one of either SysApiException table.
        /// </summary>
        E_SYSAPI_SERVER_NOT_FOUND = -2147220585,            // 0x80040397
        E_SYSAPI_SERVER_WEBDAV = -2147220584,               // 0x80040398

        /// <summary>
        /// This group carries no hex comments. By the same conversion, -2147220369 is 0x8004046F.
        /// Not every value in the range has a member.
        /// </summary>
        E_NISYSCFG_ENCRYPT_PHRASE_MISMATCH = -2147220369,
        E_NISYSCFG_INVALID_IP = -2147220368,
        E_NISYSCFG_INVALID_GATEWAY = -2147220367,
        E_NISYSCFG_INVALID_DNS = -2147220366,
        E_NISYSCFG_INVALID_SUBNET = -2147220365,
        E_NISYSCFG_CMD_NOT_SUPPORTED = -2147220364,
        E_NISYSCFG_CONFIG_FAILED = -2147220363,
        E_NISYSCFG_LOCKED = -2147220362,
        E_NISYSCFG_BAD_PASSWORD = -2147220361,
        E_NISYSCFG_NOT_CONFIGURABLE = -2147220360,
        E_NISYSCFG_UNLOCK_FAILED = -2147220359,
        E_NISYSCFG_LOCK_FAILED = -2147220358,
        E_NISYSCFG_INSTALL = -2147220357,
        E_NISYSCFG_INSTALL_CORRUPT = -2147220356,
        E_NISYSCFG_EMPTY_FILE = -2147220355,
        E_NISYSCFG_UNCONFIGURED_IP = -2147220354,
        E_NISYSCFG_INSTALL_GENERIC = -2147220352,
        E_NISYSCFG_DOWNLOAD_STARTED = -2147220350,
        E_NISYSCFG_ABORT = -2147220349,
        E_NISYSCFG_DISK_FULL = -2147220338,
        E_NISYSCFG_HDFORMAT_FAILED = -2147220337,
        E_NISYSCFG_HDFORMAT_SAFE_MODE = -2147220336,
        E_NISYSCFG_HDFORMAT_NO_REBOOT = -2147220335,
        E_NISYSCFG_GET_REMOTE_FILES = -2147220331,
        E_NISYSCFG_PUT_REMOTE_FILES = -2147220330,
        E_NISYSCFG_INVALID_IMAGE = -2147220329,
        E_NISYSCFG_IMAGE_DEVICE_CODE = -2147220328,
        E_NISYSCFG_SYSTEM_MISMATCH = -2147220327,
        E_NISYSCFG_HDFORMAT_WRONG_FS = -2147220326,
        E_NISYSCFG_NO_CUSTOM_INSTALL = -2147220325,
        E_NISYSCFG_FTP_FAILED = -2147220324,
        E_NISYSCFG_TIMEOUT = -2147220323,
        E_NISYSCFG_FILENOTFOUND = -2147220322,
        E_NISYSCFG_DIRNOTFOUND = -2147220321,
        E_NISYSCFG_PATHNOTFOUND = -2147220320,
        E_NISYSCFG_NO_SOFTWARE_AVAILABLE = -2147220319,
        E_NISYSCFG_OVERWRITE_ERROR = -2147220318,
        E_NISYSCFG_HDFORMAT_KEEP_CONFIG = -2147220317,
        E_NISYSCFG_FILE_OR_PATH_TOO_LONG = -2147220316,
        E_NISYSCFG_IOPERMISSIONDENIED = -2147220314,
        E_NISYSCFG_PATHALREADYEXISTS = -2147220313,
        E_NISYSCFG_EXECUTIONFAILURE = -2147220312,
        E_NISYSCFG_DOWNLOADERROR = -2147220311,
        E_NISYSCFG_NETSEND = -2147220309,
        E_NISYSCFG_CONTACTHOST = -2147220308,
        E_NISYSCFG_NETSVC_DOWN = -2147220307,
        E_NISYSCFG_NO_CONFIRM = -2147220306,
        E_NISYSCFG_HOST_RESOLVE = -2147220305,
        E_NISYSCFG_REBOOT_TIMEOUT = -2147220304,
        E_NISYSCFG_NO_CONFIRM_FP1600 = -2147220303,
        E_NISYSCFG_DUPLICATESTARTUP = -2147220300,
        E_NISYSCFG_REMOTEINVALIDARGUMENT = -2147220299,
        E_NISYSCFG_NOTUNINSTALLABLE = -2147220298,
        E_NISYSCFG_DUPLICATESNOTALLOWED = -2147220297,
        E_NISYSCFG_NOTINSTALLABLE = -2147220296,
        E_NISYSCFG_WRONGDEVICE = -2147220295,
        E_NISYSCFG_WRONGOS = -2147220294,
        E_NISYSCFG_OSVERSIONTOOOLD = -2147220293,
        E_NISYSCFG_IOERROR = -2147220292,
        E_NISYSCFG_CORRUPTCONFIG = -2147220291,
        E_NISYSCFG_BUFFEROVERFLOW = -2147220290,
        E_NISYSCFG_UNSUPPORTEDCDFVERSION = -2147220289,
        /// <summary>
        /// Declaration order here does not follow the values: -2147220284 comes before -2147220288.
        /// Nothing should rely on member order, and Enum.GetValues returns members sorted by
        /// underlying value anyway.
        /// </summary>
        E_NISYSCFG_INVALIDADDON = -2147220284,
        E_NISYSCFG_INVALIDSTACK = -2147220288,
        E_NISYSCFG_INCOMPLETESTACK = -2147220287,
        E_NISYSCFG_STACKITEMMISSING = -2147220286,
        E_NISYSCFG_TOPLEVELHIDDENCOMPONENTERROR = -2147220285,
        E_NISYSCFG_NORTIMAGESFOLDER = -2147220283,
        E_NISYSCFG_NORTIMAGESREGISTRY = -2147220282,
        E_NISYSCFG_UNSUPPORTEDOS = -2147220280,
        E_NISYSCFG_EXACTVERSIONREQUIRED = -2147220279,
        E_NISYSCFG_INVALIDSTARTUP = -2147220277,
    }

    /// <summary>
    /// Handler definition for receiving event notifications.  The function is
    /// called for each notification.  Several parameters are provided.
    /// </summary>
    /// <param name="userContext">
    /// The userContext value passed to the RegisterNotifications call, used
    /// to demux registrations.  Handlers may assume that this value will always
    /// be non-null.
    /// </param>
    /// <param name="reason">
    /// The type of notification that occurred.
    /// </param>
    /// <param name="itemURIs">
    /// Contains one or more item URIs associated with the notification.
    /// </param>
    public delegate void mxSysNotificationHandler(Object userContext, NotifyEventType reason, List<string> itemURIs);

    /// <summary>
    /// Types of notifications that can be received.
    /// </summary>
    public enum NotifyEventType
    {
        /// <summary>
        /// Numbering starts at 1, so default(NotifyEventType) is 0 and matches no named reason.
        /// </summary>
        PlugPlayAdd = 1,
        PlugPlayRemove = 2,
        PropertyChange = 3,
        MustReregister = 4,
    }

    /// <summary>
    /// Attribute types.
    /// </summary>
    public enum AttributeType
    {
        None = 0,
        Bool = 1,
        Int = 2, // 32-bit
        UnsignedInt = 3, // 32-bit
        Double = 4,
        Guid = 5,
        UnicodeString = 6,
        Timestamp = 7,
    }

    /// <summary>
    /// Attribute tag identifiers.
    /// </summary>
    public enum AttributeTagID
    {
        None = 0,

        /// <summary>
        /// Every tag identifier has the form 0x01xxx000, with the low 12 bits zero.
        /// </summary>
        ItemURI = 0x01000000,

        LastConflict = 0x0100D000,

        ItemIsDevice = 0x01001000,
        ItemIsChassis = 0x01028000,

        ConnectsToBusType = 0x01002000,
        ProvidesBusType = 0x01026000,

        VendorNumber = 0x01003000,
        VendorName = 0x01004000,
        ModelNumber = 0x01005000,
        HardwareCodeNIDNA = 0x0103E000,
        ModelName = 0x01006000,

        SerialNumber = 0x01007000,

        IsProductNI = 0x01008000,

        SimulatedVirtual = 0x01009000,

        ConnectsToLinkName = 0x0100A000,
        ProvidesLinkName = 0x01027000,
        SlotNumber = 0x0100B000,

        [Obsolete("NumberOfSlots has been renamed to ProvidesNumSlots")]
        NumberOfSlots = 0x0100C000, // Deprecated in favor of "ProvidesNumSlots"
        /// <summary>
        /// ProvidesNumSlots and the obsolete NumberOfSlots share 0x0100C000. They compare equal,
        /// and Enum.ToString may produce either name for this value. Changing one without the other
        /// splits the alias.
        /// </summary>
        ProvidesNumSlots = 0x0100C000,
        ConnectsToNumSlots = 0x01048000,
        FirstSlotNumber = 0x0103B000,
        FirmwareRevision = 0x0102F000,

        SupportCalAny = 0x01020000,

        CalIntSupport = 0x01010000,
        CalIntLastTime = 0x01011000,
        CalIntLastTempC = 0x01012000,
        /// <summary>
        /// Deprecated.
        /// </summary>
        [Obsolete("CalIntExpire is ignored by the framework.")]
        CalIntExpire = 0x01013000,

        CalExtSupport = 0x01014000,
        CalExtLastTime = 0x01015000,
        [Obsolete("CalExtLastVerifyOrAdjustTime is deprecated as of schema 14.0")]
        CalExtLastVerifyOrAdjustTime = 0x01068000,
        CalExtLastTempC = 0x01016000,
        [Obsolete("CalExtExpire has been renamed to CalExtNextTime")]
        CalExtExpire = 0x01017000,
        /// <summary>
        /// Same alias rule applies: CalExtNextTime and the obsolete CalExtExpire are both
        /// 0x01017000.
        /// </summary>
        CalExtNextTime = 0x01017000,
        CalExtRecommendedInterval = 0x01069000,

        CalMiscComments = 0x0102D000,

        CalExtSupportsWrite = 0x0106B000,
        CalExtPassword = 0x0106D000,
        CalExtNewPassword = 0x0106E000,

        [Obsolete("CurrentTempC has been renamed to SensorTempReading0")]
        CurrentTempC = 0x0102E000,

        PciPxiBus = 0x01018000,
        PciPxiDevice = 0x01019000,
        PciPxiFunction = 0x0101A000,
        PciPxiLWidthActual = 0x01030000,
        PciPxiLWidthMax = 0x01031000,
        [Obsolete("PciPxiLWidthSlot is deprecated as of schema 16.0")]
        PciPxiLWidthSlot = 0x01032000,
        PciPxiLSpeedMax = 0x01078000,
        PciPxiLSpeedActual = 0x01079000,
        SlotOffsetLeft = 0x0107A000,

        PciPxiTrigBusNumber = 0x0103F000,

        UsbInterface = 0x0101B000,

        TcpPrimaryHostname = 0x01025000,
        TcpNumberOfAddr = 0x0102B000,
        TcpAddrIP0 = 0x0102C000,
        [Obsolete("TcpPrimaryMAC has been renamed to TcpDefaultPrimaryMAC")]
        TcpPrimaryMAC = 0x01033000,
        /// <summary>
        /// TcpDefaultPrimaryMAC and the obsolete TcpPrimaryMAC are both 0x01033000 and are the same
        /// tag.
        /// </summary>
        TcpDefaultPrimaryMAC = 0x01033000,
        TcpCanMergeUsingMAC = 0x01034000,

        GpibPrimary = 0x01035000,
        GpibSecondary = 0x01036000,
        SerialPortBinding = 0x01049000,

        NumberOfDrivers = 0x0101C000,

        DriverItemName0 = 0x0101D000,
        DriverWeight0 = 0x0102A000,
        DriverProgName0 = 0x0101E000,
        DriverUserAlias0 = 0x0101F000,
        DriverUniqueID0 = 0x01022000,
        DriverSysapiSchema0 = 0x01037000,

        HasDriver = 0x01023000,

        IsPresentStatus = 0x01024000,

        ItemHasService = 0x01038000,
        NumberOfServices = 0x01039000,
        ServiceType0 = 0x0103A000,

        SystemDeviceClass = 0x0103C000,
        SystemUserComment = 0x0103D000,

        LastSystemShutdown = 0x01040000,

        NumSyncConnections = 0x01041000,
        ConnectsToSyncTypes = 0x01042000,
        ConnectsToSyncNames = 0x01043000,
        ProvidesSyncType = 0x01044000,
        ProvidesSyncName = 0x01045000,
        NumSyncLines = 0x01046000,
        StaticSyncReservations = 0x01047000,

        FirmwareSupportUpdate = 0x0104A000,
        FirmwareFilePattern = 0x0104B000,
        FirmwareAvailVerCount = 0x0104C000,
        FirmwareAvailVer0 = 0x0104D000,

        OperatingSystemArch = 0x0104E000,
        OperatingSystemVersion = 0x0104F000,
        OperatingSystemDesc = 0x01050000,
        SystemBootTime = 0x01051000,
        SystemBootSafeMode = 0x01052000,
        SystemBootDetails = 0x01053000,

        SupportRenameAlias = 0x01054000,
        [Obsolete("Use SupportDeviceResetModes rather than SupportDeviceReset")]
        SupportDeviceReset = 0x01055000,
        SupportDeviceResetModes = 0x01085000,
        [Obsolete("Use SupportSelfTestModes rather than SupportSelfTest")]
        SupportSelfTest = 0x01056000,
        SupportSelfTestModes = 0x01086000,

        SystemCpuMaxSpeed = 0x01057000,
        SystemCpuCount = 0x01058000,
        SystemCpuCoreCount = 0x010B2000,

        SystemCpuLoadTotal0 = 0x01059000,
        SystemCpuLoadIntr0 = 0x0105A000,

        SensorVoltCount = 0x0105B000,
        SensorVoltName0 = 0x0105C000,
        SensorVoltReading0 = 0x0105D000,
        SensorVoltNominal0 = 0x0105E000,
        SensorVoltLowerCritical0 = 0x0105F000,
        SensorVoltUpperCritical0 = 0x01060000,

        SensorFanCount = 0x01061000,
        SensorFanName0 = 0x01062000,
        SensorFanReading0 = 0x01063000,

        SensorTempCount = 0x01064000,
        SensorTempName0 = 0x01065000,
        /// <summary>
        /// Shares 0x0102E000 with the obsolete CurrentTempC declared above, so the two names denote
        /// one tag. Renumbering this also moves the obsolete name's meaning apart.
        /// </summary>
        SensorTempReading0 = 0x0102E000,
        SensorTempLowerCritical0 = 0x01066000,
        SensorTempUpperCritical0 = 0x01067000,

        SupportItemDelete = 0x01072000,

        OperationalState = 0x01073000,
        OrderablePartNumber = 0x01074000,
        HardwareRevision = 0x01075000,

        LifetimePowerOnHours = 0x01076000,
    }

    /// <summary>
    /// Unique sync types.
    /// </summary>
    public enum SyncLinkType : uint
    {
        /// <summary>
        /// The underlying type is uint, and zero means no sync link type.
        /// </summary>
        None = 0,
        Rtsi = 1,
        PxiTrig = 2,
    }

    /// <summary>
    /// Unique sync reservation types.
    /// </summary>
    public enum SyncReservationType : uint
    {
        None = 0,
        Explicit = 1,
        Implicit = 2,
    }

    /// <summary>
    /// Shutdown type values.
    /// </summary>
    public enum ShutdownType : uint
    {
        Normal = 0,
        Abnormal = 1,
        AbnormalTemp = 2,
    }

    /// <summary>
    /// Firmware update state constants.
    /// </summary>
    public enum FirmwareUpdateStatus : int
    {
        /// <summary>
        /// Both negative and non-negative values are valid states here, so a negative status is not
        /// an error code and must not be compared against mxSysErrorCode.
        /// </summary>
        ReadyPendingAutoRestart = -4,
        VerifyingNewImage = -3,

        WritingFlashingNewImage = -2,
        UpdateModeWaitingForImage = -1,

        CorruptCannotRun = 0,
        NoneInstalled = 1,

        InstalledNormalOperation = 2,
        ReadyPendingUserRestart = 3,

        ReadyPendingUserAction = 4,
        UpdateFailure = 5,
    }

    /// <summary>
    /// Flags used to enable renaming conflicting or self-consistency problems
    /// </summary>
    [Flags]
    public enum RenameValidationMode
    {
        /// <summary>
        /// Members combine with bitwise OR, and None (0) means no flag is set.
        /// </summary>
        None = 0x0,
        ForceIfNameExists = 0x1, // Force name even if it conflicts
        RenameIfDependenciesExist = 0x2, // Rename devices that are attached to this item
        /// <summary>
        /// 0x6 is 0x4 | 0x2, so it includes the RenameIfDependenciesExist bit.
        /// HasFlag(RenameIfDependenciesExist) is true for UpdateDependencies, and clearing 0x2 from
        /// a combined value also strips part of UpdateDependencies.
        /// </summary>
        UpdateDependencies = 0x6,
    }

    /// <summary>
    /// Used when renaming an item/device to identify what to rename.
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialised FilterMode matches no named mode.
        /// </summary>
        All = 1,
        Any = 2,
        None = 3,
        HasPropertyAll = 4,
    }

    /// <summary>
    /// Used when deleting an item, to identify whether dependencies also need to go.
    /// </summary>
    public enum DeleteValidationMode
    {
        /// <summary>
        /// This is the only negative member. Callers switching on sign should keep it distinct from
        /// the non-negative delete modes.
        /// </summary>
        ValidateOnlyWithoutDeleting = -1,
        Normal = 0,
        DeleteItemAndDependencies = 1,
        LeaveBrokenDependencies = 2,
    }

    /// <summary>
    /// GroupType constants
    /// </summary>
    public enum GroupType
    {
        Reserved = 0,
        SystemAPI = 1,
        DAQ = 2,
        GPIB = 3,
        VISA = 4,
        RIO = 5,
        FieldPoint = 6,
        IMAQ = 7,
        Motion = 8,
        VXI = 9,
        CAN = 10,
        PXI = 11,
        Serial = 12,
        SCS = 13,
        PTP1588 = 14,
        Xnet = 15,
        ModularInstruments = 16,
        Osi = 17,
    }

    /// <summary>
    /// Supported locales for displayable messages.
    /// </summary>
    public enum Locale
    {
        /// <summary>
        /// Values other than Default are Windows locale identifiers (LCIDs). For example, 1033 is
        /// US English and 1031 is German, while 0 names no locale.
        /// </summary>
        Default = 0,
        ChineseTraditional = 1028,
        ChineseSimplified = 2052,
        English = 1033,
        French = 1036,
        German = 1031,
        Japanese = 1041,
        Korean = 1042,
    }

    /// <summary>
    /// Unknown is -1 and 0 is Internal, so a zero-initialised ClockSource reads as Internal, not
    /// Unknown.
    /// </summary>
    public enum ClockSource {
        Unknown = -1,
        Internal = 0,
        ExternalBuiltInConnector = 1,
        ExternalTimingModule = 2,
    }

    /// <summary>
    /// <para>
    /// This factory provides mechanisms for creating different kinds of HTTP
    /// requests depending on the needs of the caller.  It is the main point at
    /// which external code plugs in to the SystemApi's HTTP stack.
    /// </para>
    /// </summary>
    /// <seealso cref="IRequest"/>
    public interface IRequestFactory
    {
        /// <summary>
        /// Create an IRequest suitable for authenticated requests.
        /// </summary>
        /// <param name="host">
        /// Host string in either "hostname" or "hostname:port" format.
        /// </param>
        IRequest CreateAuthenticatedRequest(string host);

        /// <summary>
        /// Create an IRequest suitable for encrypted (login-related) requests.
        /// </summary>
        /// <param name="host">
        /// Host string in either "hostname" or "hostname:port" format.
        /// </param>
        IRequest CreateEncryptedRequest(string host);

        /// <summary>
        /// Create an IRequest suitable for system.ini and other open requests.
        /// </summary>
        /// <param name="host">
        /// Host string in either "hostname" or "hostname:port" format.
        /// </param>
        IRequest CreateOpenRequest(string host);
    }

    /// <summary>
    /// <para>
    /// Extension of the <code>IRequestFactory</code> interface that contains
    /// optional methods.
    /// </para>
    /// </summary>
    public interface IRequestFactory2 : IRequestFactory
    {
        /// <summary>
        /// <para>
        /// Optional method allowing the IRequestFactory to override how
        /// requests for firmware pages are authenticated.
        /// </para>
        /// </summary>
        IRequest CreateFirmwareRequest(string host);
    }

    /// <summary>
    /// <para>
    /// This interface provides a mechanism for controlling HTTP request/response
    /// interactions without needing direct access to the HTTP request directly.
    /// </para>
    /// </summary>
    /// <seealso cref="IUploadRequest"/>
    /// <seealso cref="IRequestFactory"/>
    public interface IRequest
    {
        /// <summary>
        /// Equivalent of
        /// <code>HttpWebRequest.BeginGetRequestStream(callback,state)</code>.
        /// </summary>
        IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state);
        /// <summary>
        /// Equivalent of
        /// <code>HttpWebRequest.EndGetRequestStream(asyncResult)</code>.
        /// </summary>
        Stream EndGetRequestStream(IAsyncResult asyncResult);

        /// <summary>
        /// <para>
        /// This can be used to modify the post-data that is sent to the server
        /// before it is transmitted.  It allows an implementation to properly
        /// encode the post-data.
        /// </para>
        /// </summary>
        string TransformPostData(string postData);

        /// <summary>
        /// Equivalent of
        /// <code>HttpWebRequest.BeginGetResponse(callback,state)</code>.
        /// </summary>
        IAsyncResult BeginGetResponse(AsyncCallback callback, object state);
        /// <summary>
        /// <para>
        /// Reads the contents of a response and returns it as a string.  This
        /// method must return a usable string object.
        /// <code>TransformPostData</code> will not be called after this method
        /// is called.
        /// </para>
        /// <para>
        /// Please make sure that your code throws a <code>WebException</code>
        /// where appropriate, as is the case for a
        /// <code>HttpWebResponse</code>.  This is necessary for proper error
        /// recovery within the <code>SysApi</code>.
        /// </para>
        /// </summary>
        string EndGetResponse(IAsyncResult asyncResult);

        /// <summary>
        /// Terminates and closes the request.  This puts the IRequest into a state
        /// where it is unlikely that any methods other than Abort, BeginGetResponse
        /// and EndGetResponse will be called.
        /// </summary>
        void Abort();
    }

    /// <summary>
    /// Interface that can be implemented by an <see cref="IRequest"/> that also
    /// includes file upload support.
    /// </summary>
    public interface IUploadRequest : IRequest
    {
        /// <summary>
        /// Called to indicate that a file should be uploaded as part of the
        /// request.
        /// </summary>
        /// <param name="filename">
        /// The name of the file that will appear when the upload is received.
        /// </param>
        /// <param name="contents">
        /// The contents of the uploaded file.
        /// </param>
        void SetUploadContents(string filename, Stream contents);
    }

    /// <summary>
    /// Custom set of credentials that can be used in order to replace ICredentials
    /// for the sake of authentication and also provides encryption functions.
    /// </summary>
    /// <seealso cref="IRequestFactory.CreateAuthenticatedRequest(string)"/>
    /// <seealso cref="IRequestFactory.CreateEncryptedRequest(string)"/>
    /// <seealso cref="IRequestFactory.CreateOpenRequest(string)"/>
    public interface IAuthenticator
    {
        bool IsReadyForUse { get; }

        string Username { get; }

        string Password { get; }

        /// <summary>
        /// For an IAuthenticator2 whose PermissionsAreKnown is false, the result of this call is
        /// not expected to be accurate.
        /// </summary>
        bool HasPermission(string permissionString);

        /// <summary>
        /// For an IAuthenticator2 with a non-null RequiredBaseUri, requests made through the
        /// authenticator use that base instead of the current host's address.
        /// </summary>
        WebRequest CreateWebRequest(Uri uri);

        byte[] EncryptKey { get; }

        /// <summary>
        /// The Begin methods return void rather than IAsyncResult. The IAsyncResult needed by
        /// EndOpenEncryptKey is therefore only available inside the callback.
        /// </summary>
        void BeginOpenEncryptKey(AsyncCallback callback, object state);

        byte[] EndOpenEncryptKey(IAsyncResult result);

        /// <summary>
        /// Same rule as opening: the IAsyncResult for EndCloseEncryptKey comes only through the
        /// callback.
        /// </summary>
        void BeginCloseEncryptKey(AsyncCallback callback, object state);

        void EndCloseEncryptKey(IAsyncResult result);

        /// <summary>
        /// The key is passed in explicitly rather than read from EncryptKey, so the caller decides
        /// which key bytes are used, such as the array returned by EndOpenEncryptKey.
        /// </summary>
        byte[] Encrypt(byte[] key, byte[] data);

        byte[] Decrypt(byte[] key, byte[] cipherText);
    }

    /// <summary>
    /// Extension to the IAuthenticator interface that lets certain methods be
    /// rerouted to other hosts.
    /// </summary>
    public interface IAuthenticator2 : IAuthenticator
    {
        /// <summary>
        /// <para>
        /// If the IAuthenticator provides a non-null value here, it will be used
        /// instead of the current host's IP address when making HTTP requests
        /// via the IAuthenticator.
        /// </para>
        /// <para>
        /// The idea behind this property is to send the URIs only to the resource
        /// that requires authentication.  For example, if a header has user data
        /// encoded inside of it (like an HTTPS proxy request), the HTTP request
        /// should be sent to the proxy.
        /// </para>
        /// </summary>
        Uri RequiredBaseUri { get; }

        /// <summary>
        /// <para>
        /// By default, IAuthenticators are expected to return accurate values for
        /// permission information using the HasPermission method.  This property
        /// can be used to override this behavior.  When this property is set to
        /// <code>false</code>, the IAuthenticator is no longer expected to return
        /// accurate permission information.
        /// </para>
        /// </summary>
        bool PermissionsAreKnown { get; }
    }

    /// <summary>
    /// Filter for mDNS searches
    /// </summary>
    public enum ServiceType
    {
        /// Vendor-specific TCP protocol (legacy service)
        mDnsNiTcp = 0,
        /// Vendor-specific Real-Time protocol (legacy service)
        mDnsNiRealtime = 1,
        /// SystemAPI web service (preferred service)
        mDnsNorvoLin = 2,
        /// Generic HTTP service (preferred service)
        mDnsNiHttp = 3,
        /// LXI instrument service (like mDnsNiHttp but geared for instrumentation)
        mDnsLxi = 8,
        /// Local system services
        LocalSystem = 4,
        /// Local network interfaces
        LocalNetInterface = 5,
        /// Local time keeper services
        LocalTimeKeeper = 6,
        /// Local time source services
        LocalTimeSource = 7,
        /// Local non-networked FPGA services
        LocalFpga = 9
    }

}
