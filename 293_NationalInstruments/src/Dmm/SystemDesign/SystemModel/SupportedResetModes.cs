namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    /// <summary>
    /// Written new: the reset mode the plug-in's modules declare (as an int, in DiscoverySymbols.SupportedResetModes);
    /// no part declares it. A reset of the one logical device reinitializes the hardware: the value of that flag in
    /// the system diagram's reset modes (1).
    /// </summary>
    public enum SupportedResetModes
    {
        SingleLogicalDeviceReset = 1
    }
}

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    /// <summary>
    /// Written new: the self-test mode the plug-in's modules declare (as an int, in DiscoverySymbols.SupportedSelfTestModes);
    /// no part declares it. A self test of the one logical device: the basic flag of the system API's SelfTestModes (1).
    /// </summary>
    public enum SupportedSelfTestModes
    {
        SingleLogicalDeviceSelfTest = 1
    }
}

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Written new: the reset modes the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedResetModes);
    /// no part declares them. Both reinitialize the hardware: the value of that flag in the system diagram's reset modes (1).
    /// </summary>
    public enum ResetModes
    {
        EmulateRestart = 1
    }

    /// <inheritdoc cref="ResetModes"/>
    public enum ResetMode
    {
        Minimal = 1
    }
}

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// Written new: the self-test modes the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedSelfTestModes);
    /// no part declares them. Both are the basic self test: the basic flag of the system API's SelfTestModes (1).
    /// </summary>
    public enum SelfTestModes
    {
        Quick = 1
    }

    /// <inheritdoc cref="SelfTestModes"/>
    public enum SelfTestMode
    {
        Immediate = 1
    }
}
