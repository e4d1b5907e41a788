namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The severity of a message reported on an element.
    /// </summary>
    public enum MessageSeverity
    {
        /// <summary>An error.</summary>
        Error,

        /// <summary>A warning.</summary>
        Warning,

        /// <summary>A warning that a terminal is not wired.</summary>
        UnwiredTerminalWarning,

        /// <summary>A warning that shows only when the item is deployed.</summary>
        DeploymentWarning,

        /// <summary>Information only.</summary>
        Information,

        /// <summary>Information only (another name of <see cref="Information"/>).</summary>
        Info = Information,

        /// <summary>Information only (another name of <see cref="Information"/>).</summary>
        Informational = Information,

        /// <summary>An error of a target's compile (the back end).</summary>
        BackEndError,

        /// <summary>A warning of a target's compile (the back end).</summary>
        BackEndWarning,

        /// <summary>An advice: something that works but had better change.</summary>
        Advisory,

        /// <summary>An error the user must fix (a dependency that doesn't resolve).</summary>
        ErrorRequiringFix,

        /// <summary>An error the user may suppress.</summary>
        ErrorSuppressible,

        /// <summary>The message of a disabled dependency (shown, not counted).</summary>
        Disabled,

        /// <summary>A failure of an operation (a run that couldn't start).</summary>
        Failure,

        /// <summary>A note.</summary>
        Note,

        /// <summary>A comment.</summary>
        Comment,

        /// <summary>No message.</summary>
        NoMessage,

        /// <summary>An exception a tool threw.</summary>
        Exception,

        /// <summary>Detailed information.</summary>
        Verbose
    }
}
