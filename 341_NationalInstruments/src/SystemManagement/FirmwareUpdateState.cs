namespace NationalInstruments.SystemManagement
{
    // Written new (declared in no part): the state of a device's firmware update, as the discovery back ends (339)
    // report it and 341's error detector and FirmwareUpdateStateExtensions read it. The extensions' rule is kept:
    // terminal states are non-negative, states still in progress negative. The back ends' Error, Failed and Corrupt
    // read as the failure and corrupt states (339 shows the update-failure and corrupt messages for them).

    /// <summary>
    /// The state of a firmware update.
    /// </summary>
    public enum FirmwareUpdateState
    {
        /// <summary>The update is being written (or the image erased).</summary>
        InProgress = -1,

        /// <summary>The new image is being verified.</summary>
        Verifying = -2,

        /// <summary>The device is in update mode, waiting for an image.</summary>
        Waiting = -3,

        /// <summary>The update is ready and the device restarts by itself.</summary>
        ReadyPendingAutoRestart = -4,

        /// <summary>The firmware is installed and runs normally.</summary>
        InstalledNormalOperation = 0,

        /// <summary>No firmware is installed.</summary>
        NoneInstalled = 1,

        /// <summary>The update failed.</summary>
        UpdateFailure = 2,

        /// <summary>The update failed (as a back end reports it).</summary>
        Error = UpdateFailure,

        /// <summary>The update call failed.</summary>
        Failed = UpdateFailure,

        /// <summary>The firmware is corrupt and can't run.</summary>
        CorruptCannotRun = 3,

        /// <summary>The firmware is corrupt (as a back end reports it).</summary>
        Corrupt = CorruptCannotRun,

        /// <summary>The update is ready; the user must restart the device.</summary>
        ReadyPendingUserRestart = 4,

        /// <summary>The update is ready; the user must act on the device.</summary>
        ReadyPendingUserAction = 5,

        /// <summary>The device was not found.</summary>
        DeviceNotFound = 6,

        /// <summary>The device has no interfaces to update.</summary>
        NoInterfaces = 7,
    }
}
