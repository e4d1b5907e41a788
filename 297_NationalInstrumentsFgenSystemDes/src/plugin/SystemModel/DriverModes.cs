namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Written new: the reset mode the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedResetModes);
    /// no part declares it. The driver's reset reinitializes the hardware: the value of that flag in the system
    /// diagram's reset modes (1).
    /// </summary>
    public enum DriverResetMode
    {
        RecordOperationsAndResetDigital = 1
    }

    /// <summary>
    /// Written new: the self-test mode the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedSelfTestModes);
    /// no part declares it. The driver's self test: the basic flag of the system API's SelfTestModes (1).
    /// </summary>
    public enum DriverSelfTestControls
    {
        RunTestAndRecordResults = 1
    }
}

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Written new: the reset mode the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedResetModes);
    /// no part declares it. A device reset reinitializes the hardware: the value of that flag in the system diagram's reset modes (1).
    /// </summary>
    public enum SupportedResetModes
    {
        Device = 1
    }

    /// <summary>
    /// Written new: the self-test mode the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedSelfTestModes);
    /// no part declares it. The device's self test: the basic flag of the system API's SelfTestModes (1).
    /// </summary>
    public enum SupportedSelfTestModes
    {
        SelfTest = 1
    }
}
