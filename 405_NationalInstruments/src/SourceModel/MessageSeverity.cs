namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The severity of a message reported on an element. The values rise with the severity (the compiler takes the most
    /// severe message of an element as the highest value, and counts a graph broken by messages at or above
    /// <see cref="Error"/>): notes below information, then the warnings, then the errors.
    /// </summary>
    public enum MessageSeverity
    {
        /// <summary>An error.</summary>
        Error = 8,

        /// <summary>A warning.</summary>
        Warning = 7,

        /// <summary>A warning that a terminal is not wired.</summary>
        UnwiredTerminalWarning = 4,

        /// <summary>A warning that shows only when the item is deployed.</summary>
        DeploymentWarning = 3,

        /// <summary>Information only.</summary>
        Information = 0,

        /// <summary>Information only (another name of <see cref="Information"/>).</summary>
        Info = Information,

        /// <summary>Information only (another name of <see cref="Information"/>).</summary>
        Informational = Information,

        /// <summary>An error of a target's compile (the back end).</summary>
        BackEndError = 11,

        /// <summary>A warning of a target's compile (the back end).</summary>
        BackEndWarning = 6,

        /// <summary>An advice: something that works but had better change.</summary>
        Advisory = 2,

        /// <summary>An error the user must fix (a dependency that doesn't resolve).</summary>
        ErrorRequiringFix = 10,

        /// <summary>An error the user may suppress.</summary>
        ErrorSuppressible = 9,

        /// <summary>The message of a disabled dependency (shown, not counted).</summary>
        Disabled = 1,

        /// <summary>A failure of an operation (a run that couldn't start).</summary>
        Failure = 12,

        /// <summary>A note.</summary>
        Note = -1,

        /// <summary>A comment.</summary>
        Comment = -2,

        /// <summary>No message.</summary>
        NoMessage = -4,

        /// <summary>An exception a tool threw.</summary>
        Exception = 13,

        // The name 313's native target checker and 267's text-code markers give a message that stops the compile (a plain value).
        Fatal = 14,

        // 267's text-code markers name a caution (shown as a warning) and an unspecified severity (shown as information),
        // beside the others (plain values).
        Caution = 5,

        Unspecified = -5,

        /// <summary>Detailed information.</summary>
        Verbose = -3,
        // The name 390's build monitor uses for its most detailed messages.
        Debug = Verbose,

        // Named by 371's DAQmx error handlers: an error that invalidates the task (number not in the tree: the next free value).
        MajorError = 15,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Critical = 16,
        CriticalError = 17,
        ErrorIndependent = 18,
        PrestoError = 19,
        // Named by 372's statistics controller: a message shown with the control it is about (next free value, number not
        // in the tree).
        ToolBoxInformation = 20,
        // Named by 263's linear-algebra nodes: an input of a type the node can't take (next free value, number not in the tree).
        InternalError = 21,
    }
}
