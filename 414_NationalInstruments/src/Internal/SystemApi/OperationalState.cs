using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum that represents a combination of Normal, Warnings, and Errors
    /// </summary>
    [Flags]
    public enum OperationalState : uint
    {
        /// <summary>
        /// Unknown operational state
        /// </summary>
        Unknown = 0x00000000,

        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0x00000001,

        /// <summary>
        /// Warning: operational state is degraded
        /// </summary>
        Degraded = 0x00000100,

        /// <summary>
        /// Warning: configuration issue
        /// </summary>
        ConfigWarning = 0x00000200,

        /// <summary>
        /// Warning: impending unavoidable failure predicted
        /// </summary>
        PredictiveFailure = 0x00000400,

        /// <summary>
        /// Error: recoverable programmatically by user application
        /// </summary>
        RecoverableErrorProgrammatic = 0x00010000,

        /// <summary>
        /// Error: recoverable interactively by user action
        /// </summary>
        RecoverableErrorUserAction = 0x00020000,

        /// <summary>
        /// Error: nonrecoverable, must repair and restart
        /// </summary>
        NonRecoverableError = 0x00040000,

        /// <summary>
        /// Mask to cover Normal bit(s)
        /// </summary>
        NormalMask = 0x000000FF,

        /// <summary>
        /// Mask to cover warning bit(s)
        /// </summary>
        WarningMask = 0x0000FF00,

        /// <summary>
        /// Mask to cover errors bit(s)
        /// </summary>
        ErrorMask = 0x00FF0000

    }
}
