namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    // Written new: the reset and self-test modes the plug-in's catalog items declare (as ints, in DiscoverySymbols'
    // SupportedResetModes and SupportedSelfTestModes); no part declares them. The values are the "no mode supported"
    // ones of the tree's reset and self-test flags (0).

    /// <summary>The reset modes a device supports.</summary>
    public enum ResetModes
    {
        NotSupported = 0
    }

    /// <summary>The self-test modes a device supports.</summary>
    public enum SelfTestModes
    {
        NotSupported = 0,
        NoTest = 0
    }
}
