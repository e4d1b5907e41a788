/*
 * Defines the states a brick recovery-mode operation can report and a callback type,
 * RecoveryModeUpdate, that receives one of those states together with a progress count and a
 * total.
 */
using System;
using NationalInstruments;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.Casper;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using System.Diagnostics.CodeAnalysis;


namespace NationalInstruments.X3.BrickServerService.Core
{
    /// <summary>
    /// The values mix steps of the recovery sequence (downloading, erasing, verifying, starting the
    /// application) with failure, missing-device and abort outcomes, and nothing in the enum marks
    /// which values end an operation.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
             Justification = "TODO")]
    public enum PBrickRecoveryState
    {
        /// <summary>Downloading Image.</summary>
        DownloadingImage,
        /// <summary>Downloading Failed.</summary>
        DownloadingImageFailed,
        /// <summary>Erasing Chip.</summary>
        ErasingChip,
        /// <summary>Starting.</summary>
        StartingApplication,
        /// <summary>File Not Found.</summary>
        FileNotFound,
        /// <summary>Verifying Image.</summary>
        VerifyingImage,
        /// <summary>Verification Failed.</summary>
        ImageVerificationFailed,
        /// <summary>Brick Not Found.</summary>
        DeviceNotFound,
        /// <summary>Brick Not In Recovery Mode.</summary>
        DeviceNotInRecoveryMode,
        /// <summary>Aborted.</summary>
        Aborted,
    }

    /// <summary>Recovery Mode Delegate.</summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    public delegate void RecoveryModeUpdate(PBrickRecoveryState state, Int32 progress, Int32 total);
}
