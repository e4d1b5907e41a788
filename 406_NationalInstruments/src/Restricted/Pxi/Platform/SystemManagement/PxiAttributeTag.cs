/*
 * Gives PXI chassis and system attributes fixed identifiers for use with the system API. Each
 * field pairs a numeric identifier with the PropertyType of its value, and the struct holds
 * nothing else. The fields are static readonly rather than const because each AttributeTag is
 * built by a constructor call, so it is created when the struct's static fields are first
 * initialized. Callers read a field and pass the tag on, and nothing here reads or writes
 * attribute values. Every identifier is larger than the one above it: most runs step by 4096, with
 * larger gaps between runs.
 */
using NationalInstruments.SystemApi;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Serves only as a holder for the static tags; it has no instance members, so a value of this
    /// struct carries nothing of use.
    /// </summary>
    internal struct PxiAttributeTag
    {
        /// <summary>
        /// Within a run, each identifier is 4096 above the one before it, as 184553472 is followed
        /// by 184557568. A tag added to a run should keep that step and must not reuse any
        /// identifier already in this file, so that every tag stays distinct.
        /// </summary>
        public static readonly AttributeTag IsPxieChassis = new AttributeTag(184553472, PropertyType.Bool);
        public static readonly AttributeTag IsPxi1Chassis = new AttributeTag(184557568, PropertyType.Bool);
        /// <summary>
        /// Count tags such as this one, PxiChassisTrigLineCount, PowerSupplyBayCount,
        /// SystemLinkCount and HighDensityTrigPortCount are all Int.
        /// </summary>
        public static readonly AttributeTag PxiChassisTrigBusSegmentCount = new AttributeTag(184561664, PropertyType.Int);
        public static readonly AttributeTag PxiChassisNumber = new AttributeTag(184565760, PropertyType.Int);
        public static readonly AttributeTag IsManuallyIdentifiable = new AttributeTag(184569856, PropertyType.Bool);
        public static readonly AttributeTag IsUserCreated = new AttributeTag(184573952, PropertyType.Bool);
        public static readonly AttributeTag PxiObjectType = new AttributeTag(184578048, PropertyType.Int);

        /// <summary>
        /// Obsolete without the error flag only raises a build warning where the field is used, so
        /// existing callers still build. Keeping the field also keeps 184582144 taken within the
        /// ascending run.
        /// </summary>
        [System.Obsolete("ProvidesMXILinkName is no longer supported")]
        public static readonly AttributeTag ProvidesMXILinkName = new AttributeTag(184582144, PropertyType.UnicodeString);

        [System.Obsolete("ConnectsToMXILinkName is no longer supported")]
        public static readonly AttributeTag ConnectsToMXILinkName = new AttributeTag(184586240, PropertyType.UnicodeString);

        public static readonly AttributeTag SupportsMonitoring = new AttributeTag(184590336, PropertyType.Bool);
        public static readonly AttributeTag ResourceManagerMethod = new AttributeTag(184594432, PropertyType.Int);
        /// <summary>
        /// The List suffix does not fix the type: ResourceManagerMethodList and
        /// TriggerManagerMethodList are Int, while ResourceManagerList and TriggerManagerList are
        /// UnicodeString. Go by the PropertyType, not the name, when handling a value.
        /// </summary>
        public static readonly AttributeTag ResourceManagerMethodList = new AttributeTag(184598528, PropertyType.Int);
        public static readonly AttributeTag CurrentResourceManager = new AttributeTag(184602624, PropertyType.UnicodeString);
        public static readonly AttributeTag ResourceManagerList = new AttributeTag(184606720, PropertyType.UnicodeString);
        public static readonly AttributeTag TriggerManagerMethod = new AttributeTag(184610816, PropertyType.Int);
        public static readonly AttributeTag TriggerManagerMethodList = new AttributeTag(184614912, PropertyType.Int);
        public static readonly AttributeTag DefaultTriggerManager = new AttributeTag(184619008, PropertyType.UnicodeString);
        public static readonly AttributeTag TriggerManagerList = new AttributeTag(184623104, PropertyType.UnicodeString);
        public static readonly AttributeTag PxiRmStatus = new AttributeTag(184627200, PropertyType.Int);
        public static readonly AttributeTag PxiPsOldestCompatibleVersion = new AttributeTag(184631296, PropertyType.UnicodeString);
        public static readonly AttributeTag PxiClock10Source = new AttributeTag(184635392, PropertyType.Int);
        public static readonly AttributeTag PxiClock10ExternalOutputSource = new AttributeTag(184639488, PropertyType.Int);
        public static readonly AttributeTag PxiInternalOscillator = new AttributeTag(184643584, PropertyType.Int);
        public static readonly AttributeTag ManuallyIdentifiableChassisModelList = new AttributeTag(184647680, PropertyType.UnicodeString);
        public static readonly AttributeTag PxiChassisFrontLedsLabelId = new AttributeTag(184651776, PropertyType.Int);
        public static readonly AttributeTag PxiChassisLedBlinkPattern = new AttributeTag(184655872, PropertyType.Int);
        public static readonly AttributeTag PxiChassisLedBlinkPatternList = new AttributeTag(184659968, PropertyType.Int);
        /// <summary>
        /// The identifier jumps here from 184659968 to 184754176, which starts a new run of trigger
        /// tags. No field in this file uses the numbers in between.
        /// </summary>
        public static readonly AttributeTag PxiChassisTrigLineCount = new AttributeTag(184754176, PropertyType.Int);
        /// <summary>
        /// The three TriggerBus Line0 tags are separate Int attributes with consecutive identifiers
        /// 184758272, 184762368 and 184766464.
        /// </summary>
        public static readonly AttributeTag TriggerBus1_Line0 = new AttributeTag(184758272, PropertyType.Int);
        public static readonly AttributeTag TriggerBus2_Line0 = new AttributeTag(184762368, PropertyType.Int);
        public static readonly AttributeTag TriggerBus3_Line0 = new AttributeTag(184766464, PropertyType.Int);
        public static readonly AttributeTag TriggerOpenAndHoldChassisSession = new AttributeTag(184770560, PropertyType.Bool);
        public static readonly AttributeTag TriggerBusSlotList0 = new AttributeTag(184774656, PropertyType.UnicodeString);
        public static readonly AttributeTag SupportsTriggerRouting = new AttributeTag(184778752, PropertyType.Bool);
        /// <summary>
        /// HiddenModeEnable holds a UnicodeString, not a Bool, despite its name, while
        /// HiddenFeatureToggles below is an Int.
        /// </summary>
        public static readonly AttributeTag HiddenModeEnable = new AttributeTag(184958976, PropertyType.UnicodeString);
        public static readonly AttributeTag HiddenFeatureToggles = new AttributeTag(184963072, PropertyType.Int);
        /// <summary>
        /// Fan, cooling and inhibit settings come in pairs of a plain tag and a UI tag, such as
        /// FanMode and FanModeUI. Each tag of a pair has its own identifier, so the two are
        /// distinct tags and not aliases of each other.
        /// </summary>
        public static readonly AttributeTag FanMode = new AttributeTag(185597952, PropertyType.Int);
        public static readonly AttributeTag FanUserRpm = new AttributeTag(185602048, PropertyType.Int);
        public static readonly AttributeTag SupportedFanModes = new AttributeTag(185606144, PropertyType.Int);
        public static readonly AttributeTag CoolingProfile = new AttributeTag(185610240, PropertyType.Int);
        public static readonly AttributeTag SupportedCoolingProfiles = new AttributeTag(185614336, PropertyType.Int);
        public static readonly AttributeTag FanModeUI = new AttributeTag(185618432, PropertyType.Int);
        public static readonly AttributeTag SupportedFanModesUI = new AttributeTag(185622528, PropertyType.Int);
        public static readonly AttributeTag CoolingProfileUI = new AttributeTag(185626624, PropertyType.Int);
        public static readonly AttributeTag SupportedCoolingProfilesUI = new AttributeTag(185630720, PropertyType.Int);
        public static readonly AttributeTag FanManualRpmLowerBound = new AttributeTag(185634816, PropertyType.Int);
        public static readonly AttributeTag FanManualRpmUpperBound = new AttributeTag(185638912, PropertyType.Int);
        /// <summary>
        /// The custom cooling profile temperature and rpm tags are declared Int, unlike the Double
        /// readings further down such as PowerIntakeTemp0.
        /// </summary>
        public static readonly AttributeTag CoolingCustomProfileHighInflectTempDegC = new AttributeTag(185643008, PropertyType.Int);
        public static readonly AttributeTag CoolingCustomProfileHighInflectRpm = new AttributeTag(185647104, PropertyType.Int);
        public static readonly AttributeTag CoolingCustomProfileLowInflectTempDegC = new AttributeTag(185651200, PropertyType.Int);
        public static readonly AttributeTag CoolingCustomProfileLowInflectRpm = new AttributeTag(185655296, PropertyType.Int);

        /// <summary>
        /// The blank line does not start a new run: 185655296 above and 185659392 here still differ
        /// by 4096.
        /// </summary>
        public static readonly AttributeTag EnableUserOverrideOfCoolingProfile = new AttributeTag(185659392, PropertyType.Bool);
        public static readonly AttributeTag CoolingProfileSource = new AttributeTag(185663488, PropertyType.Int);
        public static readonly AttributeTag RequestedModuleMinimumCooling = new AttributeTag(185667584, PropertyType.Int);
        public static readonly AttributeTag NegotiatedModuleMinimumCooling = new AttributeTag(185671680, PropertyType.Int);
        public static readonly AttributeTag ModuleCoolingState = new AttributeTag(185675776, PropertyType.Int);
        public static readonly AttributeTag UserSelectedPerformanceProfile = new AttributeTag(185679872, PropertyType.Int);

        /// <summary>
        /// A new run of system slot and link tags starts at 186646528 and keeps the 4096 step up to
        /// 186662912.
        /// </summary>
        public static readonly AttributeTag ProvidesSystemSlotLConfig = new AttributeTag(186646528, PropertyType.Int);
        public static readonly AttributeTag ProvidesSystemSlotLWidth0 = new AttributeTag(186650624, PropertyType.Int);
        public static readonly AttributeTag ProvidesSystemSlotLSpeed0 = new AttributeTag(186654720, PropertyType.Int);
        public static readonly AttributeTag ProvidesPciPxiSlotType0 = new AttributeTag(186658816, PropertyType.Int);
        public static readonly AttributeTag ProvidesPxiExpressLOriginSlot0 = new AttributeTag(186662912, PropertyType.Int);
        /// <summary>
        /// Another run starts at 186777600 for power supply tags and continues through
        /// PowerSupplyFanReading0 at 186843136.
        /// </summary>
        public static readonly AttributeTag PowerSupplyBayCount = new AttributeTag(186777600, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyName0 = new AttributeTag(186781696, PropertyType.UnicodeString);
        public static readonly AttributeTag PowerLineFrequency0 = new AttributeTag(186785792, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyState0 = new AttributeTag(186789888, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyMaximumPower0 = new AttributeTag(186793984, PropertyType.Int);
        /// <summary>
        /// PowerSuppliesRedundant is declared Int rather than Bool, so its value is read as an
        /// integer.
        /// </summary>
        public static readonly AttributeTag PowerSuppliesRedundant = new AttributeTag(186798080, PropertyType.Int);
        /// <summary>
        /// PowerIntakeTemp0 and the four power supply readings below are the only Double tags in
        /// this run; the counts, states and modes around them are Int.
        /// </summary>
        public static readonly AttributeTag PowerIntakeTemp0 = new AttributeTag(186802176, PropertyType.Double);
        public static readonly AttributeTag InhibitMode = new AttributeTag(186806272, PropertyType.Int);
        public static readonly AttributeTag SupportedInhibitModes = new AttributeTag(186810368, PropertyType.Int);
        public static readonly AttributeTag InhibitModeUI = new AttributeTag(186814464, PropertyType.Int);
        public static readonly AttributeTag SupportedInhibitModesUI = new AttributeTag(186818560, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyPowerReading0 = new AttributeTag(186822656, PropertyType.Double);
        public static readonly AttributeTag PowerSupplyACVoltageReading0 = new AttributeTag(186826752, PropertyType.Double);
        public static readonly AttributeTag PowerSupplyACCurrentReading0 = new AttributeTag(186830848, PropertyType.Double);
        public static readonly AttributeTag PowerSupplyACPowerReading0 = new AttributeTag(186834944, PropertyType.Double);
        public static readonly AttributeTag PowerSupplyFanCount0 = new AttributeTag(186839040, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyFanReading0 = new AttributeTag(186843136, PropertyType.Int);
        /// <summary>
        /// The CalExt tags mix types: CalExtDacSlope is Double while the other four are Int.
        /// </summary>
        public static readonly AttributeTag CalExtAction = new AttributeTag(186908672, PropertyType.Int);
        public static readonly AttributeTag CalExtDacPullPpb = new AttributeTag(186912768, PropertyType.Int);
        public static readonly AttributeTag CalExtDacCenter = new AttributeTag(186916864, PropertyType.Int);
        public static readonly AttributeTag CalExtDacSlope = new AttributeTag(186920960, PropertyType.Double);
        public static readonly AttributeTag CalExtDacValue = new AttributeTag(186925056, PropertyType.Int);

        /// <summary>
        /// This continues the run above despite the blank line: 186925056 to 186929152 is one 4096
        /// step.
        /// </summary>
        public static readonly AttributeTag PxieSlotHidingMode = new AttributeTag(186929152, PropertyType.Int);
        public static readonly AttributeTag PcieSwitchEepromValidationMode = new AttributeTag(186933248, PropertyType.Int);
        public static readonly AttributeTag EventLogFolderPath = new AttributeTag(186937344, PropertyType.UnicodeString);
        public static readonly AttributeTag SystemLinkCount = new AttributeTag(186941440, PropertyType.Int);
        public static readonly AttributeTag SystemLWidthActual0 = new AttributeTag(186945536, PropertyType.Int);
        public static readonly AttributeTag SystemLWidthMax0 = new AttributeTag(186949632, PropertyType.Int);
        public static readonly AttributeTag SystemLSpeedActual0 = new AttributeTag(186953728, PropertyType.Int);
        public static readonly AttributeTag SystemLSpeedMax0 = new AttributeTag(186957824, PropertyType.Int);
        /// <summary>
        /// This is the largest jump in the file, from 186957824 to 200278016. The tags from here to
        /// the end form one run that ends at AlternateDnsServer.
        /// </summary>
        public static readonly AttributeTag CoolingOperationalState = new AttributeTag(200278016, PropertyType.Int);
        public static readonly AttributeTag PowerSupplyOperationalState = new AttributeTag(200282112, PropertyType.Int);
        public static readonly AttributeTag HighDensityTrigPortCount = new AttributeTag(200286208, PropertyType.Int);
        public static readonly AttributeTag HighDensityTrigPortName0 = new AttributeTag(200290304, PropertyType.UnicodeString);
        public static readonly AttributeTag HighDensityTrigPortState0 = new AttributeTag(200294400, PropertyType.Int);
        public static readonly AttributeTag HighDensityTrigPortRemoteDeviceAlias0 = new AttributeTag(200298496, PropertyType.UnicodeString);
        /// <summary>
        /// This field keeps the 4096 step, so the next identifier after 200302592 is 200306688,
        /// which AlternateDnsServer uses.
        /// </summary>
        public static readonly AttributeTag HighDensityTrigPortConnectedRemoteDeviceInfoUI0 = new AttributeTag(200302592, PropertyType.UnicodeString);
        /// <summary>
        /// The chassis's alternate DNS server (PxiChassisNetworkInterfaceResourceChangeService): the table's next free
        /// identifier, number not in the tree.
        /// </summary>
        public static readonly AttributeTag AlternateDnsServer = new AttributeTag(200306688, PropertyType.UnicodeString);
    }
}
