/*
 * Gives names to fixed integer identifiers for switch properties. Every member has an explicit
 * value, so adding, removing or reordering members leaves the other values unchanged.
 */
namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// Backed by int, and no two members share a value. Converting a value back with ToString or
    /// Enum.GetName therefore gives one name. An int cast to this type that matches no member still
    /// converts, but it has no name and Enum.IsDefined returns false.
    /// </summary>
    internal enum SwitchPropertyId
    {
        AnalogBusSharingEnable = 1150018,
        Bandwidth = 1250005,
        CabledModuleScanAdvancedBus = 1150009,
        CabledModuleTriggerBus = 1150008,
        Cache = 1050004,
        ChannelCount = 1050203,
        CharacteristicImpedance = 1250016,
        ContinuousScan = 1250026,
        DigitalFilterEnable = 1150016,
        DriverSetup = 1050007,
        GroupCapabilities = 1050401,
        HandshakingInitiation = 1150013,
        InstrumentFirmwareRevision = 1050510,
        InstrumentManufacturer = 1050511,
        InstrumentModel = 1050512,
        InterchangeCheck = 1050021,
        IoResourceDescriptor = 1050304,
        IsConfigurationChannel = 1250003,
        IsDebounced = 1250002,
        IsScanning = 1250024,
        IsSourceChannel = 1250001,
        IsWaitingForTrig = 1150004,
        LogicalName = 1050305,
        MasterSlaveScanAdvancedBus = 1150007,
        MasterSlaveTriggerBus = 1150006,
        MaxAcVoltage = 1250007,
        MaxCarryAcCurrent = 1250011,
        MaxCarryAcPower = 1250015,
        MaxCarryDcCurrent = 1250010,
        MaxCarryDcPower = 1250014,
        MaxDcVoltage = 1250006,
        MaxSwitchingAcCurrent = 1250009,
        MaxSwitchingAcPower = 1250013,
        MaxSwitchingDcCurrent = 1250008,
        MaxSwitchingDcPower = 1250012,
        NumberOfRelays = 1150014,
        NumOfColumns = 1250019,
        NumOfRows = 1250018,
        ParsedScanList = 1150012,
        PowerDownLatchingRelaysAfterDebounce = 1150017,
        QueryInstrumentStatus = 1050003,
        RangeCheck = 1050002,
        RecordCoercions = 1050006,
        /// <summary>
        /// Sits outside the alphabetical order of its neighbours. Its position has no effect
        /// because its value is explicit.
        /// </summary>
        AdvancedOutput = 1250023, 
        ScanAdvancedPolarity = 1150011,
        ScanDelay = 1250025,
        ScanList = 1250020,
        ScanMode = 1250021,
        SerialNumber = 1150015,
        /// <summary>
        /// Has its own value, separate from SerialNumber, so the two members are not aliases.
        /// </summary>
        SerialNumberI32 = 1150001,
        SettlingTime = 1250004,
        Simulate = 1050005,
        SpecificDriverClassSpecMajorVersion = 1050515,
        SpecificDriverClassSpecMinorVersion = 1050516,
        SpecificDriverDescription = 1050514,
        SpecificDriverPrefix = 1050302,
        SpecificDriverRevision = 1050551,
        SpecificDriverVendor = 1050513,
        SupportedInstrumentModels = 1050327,
        Temperature = 1150019,
        TriggerInput = 1250022,
        TriggerInputPolarity = 1150010,
        TriggerMode = 1150005,
        WireMode = 1250017
    }
}
