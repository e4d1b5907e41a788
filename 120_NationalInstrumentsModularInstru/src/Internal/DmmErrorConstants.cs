/*
 * Names the Int32 status codes of the driver layer, so a status can be compared against a name
 * rather than a raw number. Each value is negative, because bit 31 is set in every pattern. Every
 * value has 0xBFFA in its upper 16 bits: most run upward from 0xBFFA0000 one step at a time, a
 * second group starts at 0xBFFA6000, and ExtStatusBase and Extcal stand apart. Many names share a
 * value with another name, so an equality test cannot tell such a pair apart.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// This class contains the required constant from here to the end of the file.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    static class DmmErrorConstants
    {
            /// <summary>
            /// ExtStatusBase (0xBFFA4F00) lies above the low run and below the 0x6000 group. No
            /// other constant here is written relative to it.
            /// </summary>
            internal const Int32 ExtStatusBase = unchecked((Int32)0xBFFA4F00);
            /// <summary>
            /// Written in decimal. As hex its bits are 0xBFFA4200, so it has the same upper half as
            /// the rest and sits below ExtStatusBase.
            /// </summary>
            internal const Int32 Extcal = -1074118144;
            /// <summary>
            /// The hex literal is a uint above Int32.MaxValue, so unchecked is needed to
            /// reinterpret its bits as a negative Int32; without it the constant conversion fails
            /// to compile. CannotLoadIviEngine and CannotRecover share 0xBFFA0000.
            /// </summary>
            internal const Int32 CannotLoadIviEngine = unchecked((Int32)0xBFFA0000);
            internal const Int32 CannotRecover = unchecked((Int32)0xBFFA0000);
            /// <summary>
            /// AlrirenSpecific and InstrumentStatus are both 0xBFFA0001. A switch may name only one
            /// of them as a case label, because equal constant case labels are a compile error.
            /// </summary>
            internal const Int32 AlrirenSpecific = unchecked((Int32)0xBFFA0001);
            internal const Int32 InstrumentStatus = unchecked((Int32)0xBFFA0001);
            /// <summary>
            /// The file codes 0x02 to 0x04 follow the two shared codes at 0x00 and 0x01.
            /// </summary>
            internal const Int32 CannotOpenFile = unchecked((Int32)0xBFFA0002);
            internal const Int32 ReadingFile = unchecked((Int32)0xBFFA0003);
            internal const Int32 WritingFile = unchecked((Int32)0xBFFA0004);
            /// <summary>
            /// The driver-module codes take 0x05 to 0x0A without gaps.
            /// </summary>
            internal const Int32 DriverModuleNotFound = unchecked((Int32)0xBFFA0005);
            internal const Int32 CannotOpenDriverModule = unchecked((Int32)0xBFFA0006);
            internal const Int32 InvalidDriverModule = unchecked((Int32)0xBFFA0007);
            internal const Int32 UndefinedReferences = unchecked((Int32)0xBFFA0008);
            internal const Int32 FunctionNotFound = unchecked((Int32)0xBFFA0009);
            internal const Int32 LoadingDriverModule = unchecked((Int32)0xBFFA000A);
            internal const Int32 InvalidPathname = unchecked((Int32)0xBFFA000B);
            /// <summary>
            /// InvalidAttribute through InvalidType take consecutive codes 0x0C to 0x14.
            /// </summary>
            internal const Int32 InvalidAttribute = unchecked((Int32)0xBFFA000C);
            internal const Int32 IviAttrNotWritable = unchecked((Int32)0xBFFA000D);
            internal const Int32 IviAttrNotReadable = unchecked((Int32)0xBFFA000E);
            internal const Int32 InvalidParameter = unchecked((Int32)0xBFFA000F);
            internal const Int32 InvalidValue = unchecked((Int32)0xBFFA0010);
            internal const Int32 FunctionNotSupported = unchecked((Int32)0xBFFA0011);
            internal const Int32 AttributeNotSupported = unchecked((Int32)0xBFFA0012);
            internal const Int32 ValueNotSupported = unchecked((Int32)0xBFFA0013);
            internal const Int32 InvalidType = unchecked((Int32)0xBFFA0014);
            internal const Int32 TypesDoNotMatch = unchecked((Int32)0xBFFA0015);
            /// <summary>
            /// MultipleDeferredSetting through NoChannelTable continue from 0x16 to 0x1F, each
            /// value used by one name.
            /// </summary>
            internal const Int32 MultipleDeferredSetting = unchecked((Int32)0xBFFA0016);
            internal const Int32 ItemAlreadyExists = unchecked((Int32)0xBFFA0017);
            internal const Int32 InvalidConfiguration = unchecked((Int32)0xBFFA0018);
            internal const Int32 ValueNotAvailable = unchecked((Int32)0xBFFA0019);
            internal const Int32 AttributeValueNotKnown = unchecked((Int32)0xBFFA001A);
            internal const Int32 NoRangeTable = unchecked((Int32)0xBFFA001B);
            internal const Int32 InvalidRangeTable = unchecked((Int32)0xBFFA001C);
            internal const Int32 NotInitialized = unchecked((Int32)0xBFFA001D);
            internal const Int32 NonInterchangeableBehavior = unchecked((Int32)0xBFFA001E);
            internal const Int32 NoChannelTable = unchecked((Int32)0xBFFA001F);
            /// <summary>
            /// UnknownRepeatedCapabilityName and UnknownChannelName are both 0xBFFA0020. Code that
            /// reports this status by name cannot tell which of the two was meant.
            /// </summary>
            internal const Int32 UnknownRepeatedCapabilityName = unchecked((Int32)0xBFFA0020);
            internal const Int32 UnknownChannelName = unchecked((Int32)0xBFFA0020);
            internal const Int32 SysRsrcAlloc = unchecked((Int32)0xBFFA0021);
            internal const Int32 AccessDenied = unchecked((Int32)0xBFFA0022);
            /// <summary>
            /// TooManyOpenFiles and TooManyFilesOpen are two names for 0xBFFA0023, so a comparison
            /// against either gives the same result.
            /// </summary>
            internal const Int32 TooManyOpenFiles = unchecked((Int32)0xBFFA0023);
            internal const Int32 TooManyFilesOpen = unchecked((Int32)0xBFFA0023);
            internal const Int32 UnableToCreateTempFile = unchecked((Int32)0xBFFA0024);
            internal const Int32 NoUnusedTempFilenames = unchecked((Int32)0xBFFA0025);
            internal const Int32 DiskFull = unchecked((Int32)0xBFFA0026);
            /// <summary>
            /// The config-file codes run from 0x27 to 0x2D, one name each.
            /// </summary>
            internal const Int32 ConfigFileNotFound = unchecked((Int32)0xBFFA0027);
            internal const Int32 CannotOpenConfigFile = unchecked((Int32)0xBFFA0028);
            internal const Int32 ErrorReadingConfigFile = unchecked((Int32)0xBFFA0029);
            internal const Int32 BadIntegerInConfigFile = unchecked((Int32)0xBFFA002A);
            internal const Int32 BadDoubleInConfigFile = unchecked((Int32)0xBFFA002B);
            internal const Int32 BadBooleanInConfigFile = unchecked((Int32)0xBFFA002C);
            internal const Int32 ConfigEntryNotFound = unchecked((Int32)0xBFFA002D);
            internal const Int32 DriverDllInitFailed = unchecked((Int32)0xBFFA002E);
            internal const Int32 DriverUnresolvedSymbol = unchecked((Int32)0xBFFA002F);
            /// <summary>
            /// The CviRte codes run from 0x30 to 0x36 without gaps.
            /// </summary>
            internal const Int32 CannotFindCviRte = unchecked((Int32)0xBFFA0030);
            internal const Int32 CannotOpenCviRte = unchecked((Int32)0xBFFA0031);
            internal const Int32 CviRteInvalidFormat = unchecked((Int32)0xBFFA0032);
            internal const Int32 CviRteMissingFunction = unchecked((Int32)0xBFFA0033);
            internal const Int32 CviRteInitFailed = unchecked((Int32)0xBFFA0034);
            internal const Int32 CviRteUnresolvedSymbol = unchecked((Int32)0xBFFA0035);
            internal const Int32 LoadingCviRte = unchecked((Int32)0xBFFA0036);
            internal const Int32 CannotOpenDllForExports = unchecked((Int32)0xBFFA0037);
            internal const Int32 DllCorrupted = unchecked((Int32)0xBFFA0038);
            internal const Int32 NoDllExportTable = unchecked((Int32)0xBFFA0039);
            internal const Int32 UnknownDefaultSetupAttr = unchecked((Int32)0xBFFA003A);
            internal const Int32 InvalidDefaultSetupVal = unchecked((Int32)0xBFFA003B);
            internal const Int32 UnknownMemoryPtr = unchecked((Int32)0xBFFA003C);
            /// <summary>
            /// EmptyRepeatedCapabilityList and EmptyChannelList share 0xBFFA003D. The two
            /// duplicate-name constants below share 0x3E, and the same repeated-capability/channel
            /// pairing recurs at 0x44 to 0x47 and at 0x54.
            /// </summary>
            internal const Int32 EmptyRepeatedCapabilityList = unchecked((Int32)0xBFFA003D);
            internal const Int32 EmptyChannelList = unchecked((Int32)0xBFFA003D);
            internal const Int32 DuplicateRepeatedCapabilityIdentifier = unchecked((Int32)0xBFFA003E);
            internal const Int32 DuplicateChannelString = unchecked((Int32)0xBFFA003E);
            /// <summary>
            /// DuplicateVirtChanName through BadVirtChanAssignment (0x3F to 0x43) each have a value
            /// of their own.
            /// </summary>
            internal const Int32 DuplicateVirtChanName = unchecked((Int32)0xBFFA003F);
            internal const Int32 MissingVirtChanName = unchecked((Int32)0xBFFA0040);
            internal const Int32 BadVirtChanName = unchecked((Int32)0xBFFA0041);
            internal const Int32 UnassignedVirtChanName = unchecked((Int32)0xBFFA0042);
            internal const Int32 BadVirtChanAssignment = unchecked((Int32)0xBFFA0043);
            internal const Int32 ChannelNameRequired = unchecked((Int32)0xBFFA0044);
            internal const Int32 RepeatedCapabilityNameRequired = unchecked((Int32)0xBFFA0044);
            internal const Int32 ChannelNameNotAllowed = unchecked((Int32)0xBFFA0045);
            internal const Int32 RepeatedCapabilityNameNotAllowed = unchecked((Int32)0xBFFA0045);
            /// <summary>
            /// The ForRepeatedCapability and ForChannel forms at 0x46, and the
            /// RepeatedCapabilityBased and ChannelBased forms at 0x47, are aliases. Testing a
            /// status against either member of a pair gives the same answer.
            /// </summary>
            internal const Int32 AttrNotValidForRepeatedCapability = unchecked((Int32)0xBFFA0046);
            internal const Int32 AttrNotValidForChannel = unchecked((Int32)0xBFFA0046);
            internal const Int32 AttrMustBeRepeatedCapabilityBased = unchecked((Int32)0xBFFA0047);
            internal const Int32 AttrMustBeChannelBased = unchecked((Int32)0xBFFA0047);
            internal const Int32 ChannelAlreadyExcluded = unchecked((Int32)0xBFFA0048);
            /// <summary>
            /// MissingOptionName through BadOptionValue take 0x49 to 0x4C in order.
            /// </summary>
            internal const Int32 MissingOptionName = unchecked((Int32)0xBFFA0049);
            internal const Int32 MissingOptionValue = unchecked((Int32)0xBFFA004A);
            internal const Int32 BadOptionName = unchecked((Int32)0xBFFA004B);
            internal const Int32 BadOptionValue = unchecked((Int32)0xBFFA004C);
            internal const Int32 NotCreatedByClass = unchecked((Int32)0xBFFA004D);
            internal const Int32 IviIniIsReserved = unchecked((Int32)0xBFFA004E);
            internal const Int32 DupRuntimeConfigEntry = unchecked((Int32)0xBFFA004F);
            /// <summary>
            /// IndexIsOneBased (0x50) and IndexIsTooHigh (0x51) are adjacent distinct codes.
            /// </summary>
            internal const Int32 IndexIsOneBased = unchecked((Int32)0xBFFA0050);
            internal const Int32 IndexIsTooHigh = unchecked((Int32)0xBFFA0051);
            internal const Int32 AttrNotCacheable = unchecked((Int32)0xBFFA0052);
            internal const Int32 AddrAttrsMustBeHidden = unchecked((Int32)0xBFFA0053);
            /// <summary>
            /// BadRepeatedCapabilityName and BadChannelName are both 0xBFFA0054. A Dictionary keyed
            /// by these codes can hold only one entry per value, because adding the second alias
            /// throws ArgumentException.
            /// </summary>
            internal const Int32 BadRepeatedCapabilityName = unchecked((Int32)0xBFFA0054);
            internal const Int32 BadChannelName = unchecked((Int32)0xBFFA0054);
            internal const Int32 BadPrefixInConfigFile = unchecked((Int32)0xBFFA0055);
            internal const Int32 OutOfMemory = unchecked((Int32)0xBFFA0056);
            internal const Int32 OperationPending = unchecked((Int32)0xBFFA0057);
            internal const Int32 NullPointer = unchecked((Int32)0xBFFA0058);
            /// <summary>
            /// No constant takes 0xBFFA005A, so the run jumps from UnexpectedResponse (0x59) to
            /// FileNotFound (0x5B). Mapping codes by offset from 0xBFFA0000 meets an unnamed value
            /// there.
            /// </summary>
            internal const Int32 UnexpectedResponse = unchecked((Int32)0xBFFA0059);
            internal const Int32 FileNotFound = unchecked((Int32)0xBFFA005B);
            internal const Int32 InvalidFileFormat = unchecked((Int32)0xBFFA005C);
            internal const Int32 StatusNotAvailable = unchecked((Int32)0xBFFA005D);
            internal const Int32 IdQueryFailed = unchecked((Int32)0xBFFA005E);
            internal const Int32 ResetFailed = unchecked((Int32)0xBFFA005F);
            internal const Int32 ResourceUnknown = unchecked((Int32)0xBFFA0060);
            internal const Int32 AlreadyInitialized = unchecked((Int32)0xBFFA0061);
            internal const Int32 CannotChangeSimulationState = unchecked((Int32)0xBFFA0062);
            /// <summary>
            /// The selector codes take 0x63 to 0x66 in order.
            /// </summary>
            internal const Int32 InvalidNumberOfLevelsInSelector = unchecked((Int32)0xBFFA0063);
            internal const Int32 InvalidRangeInSelector = unchecked((Int32)0xBFFA0064);
            internal const Int32 UnkownNameInSelector = unchecked((Int32)0xBFFA0065);
            internal const Int32 BadlyFormedSelector = unchecked((Int32)0xBFFA0066);
            /// <summary>
            /// At 0xBFFA0067, this is the highest code in the low run.
            /// </summary>
            internal const Int32 UnknownPhysicalIdentifier = unchecked((Int32)0xBFFA0067);
            /// <summary>
            /// A separate group starts at 0xBFFA6000 and runs through 0x6004 without gaps.
            /// </summary>
            internal const Int32 CannotModifyRepeatedCapabilityTable = unchecked((Int32)0xBFFA6000);
            internal const Int32 CannotRestrictAttributeTwice = unchecked((Int32)0xBFFA6001);
            internal const Int32 RepeatedCapabilityAlreadyExists = unchecked((Int32)0xBFFA6002);
            internal const Int32 RepeatedCapabilityNotDefined = unchecked((Int32)0xBFFA6003);
            internal const Int32 InvalidRepeatedCapabilityName = unchecked((Int32)0xBFFA6004);
            /// <summary>
            /// ConfigServerNotPresent is 0xBFFA600D. No constant here takes 0x6005 to 0x600C.
            /// </summary>
            internal const Int32 ConfigServerNotPresent = unchecked((Int32)0xBFFA600D);
    }
}
