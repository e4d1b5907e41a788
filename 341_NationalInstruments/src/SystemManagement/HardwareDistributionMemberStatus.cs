namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The state of a hardware member of a distribution (written new: the distribution members report it and the
    /// add dialog and member view models show it).
    /// </summary>
    public enum HardwareDistributionMemberStatus
    {
        NoError,
        Warning,
        WarningNonDeployableConfiguration,
        Missing,
        Ambiguous,
        ConnectedToOtherTarget,
        NoBuildTarget,
        Custom,
    }
}
