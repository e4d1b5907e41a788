namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The state of a multistage dialog.
    /// </summary>
    public enum MultistageDialogState
    {
        /// <summary>No dialog operation is under way (the value of an operation not yet started).</summary>
        None,
        /// <summary>The dialog is open.</summary>
        Open,
        /// <summary>The dialog is waiting for user input.</summary>
        WaitingForUserInput,
        /// <summary>A short operation is running.</summary>
        RunningShortOperation,
        /// <summary>A long operation is running.</summary>
        RunningLongOperation,
        /// <summary>The operation failed.</summary>
        Failed,
        /// <summary>The operation succeeded.</summary>
        Succeeded,
        /// <summary>The dialog is closed.</summary>
        Closed,
    }
}
