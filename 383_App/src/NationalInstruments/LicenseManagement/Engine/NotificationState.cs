// The engine's notification states that the licence manager's user interface reads and no part holds: only the
// values the tree names.
namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>What a licence has to tell its user; NoNotification when it is in force and nothing is due.</summary>
    public enum NotificationState
    {
        NoNotification,
        Activated,
        ActivationNeeded,
        DemoDaysLeft,
        TrialExpiring,
        TrialExpired,
        LicenseExpiring,
        LicenseExpired,
        LicenseCost,
        HardwareChanged,
        BackupNetworkServer,
    }
}
