namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    /// <summary>
    /// Written new: the reset mode the plug-in's catalog items declare (as an int, in DiscoverySymbols.SupportedResetModes);
    /// no part declares it. A device reset reinitializes the hardware: the value of that flag in the system diagram's
    /// reset modes (1).
    /// </summary>
    public enum SupportedResetModes
    {
        Device = 1
    }
}
