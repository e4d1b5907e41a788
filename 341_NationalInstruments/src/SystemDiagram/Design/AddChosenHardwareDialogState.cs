namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the current state of the Add Chosen Hardware dialog.
    /// </summary>
    internal enum AddChosenHardwareDialogState
    {
        /// <summary>The dialog has just opened.</summary>
        Initial,
        /// <summary>We are connecting to the system in question.</summary>
        Connecting,
        /// <summary>We have connected but have no credentials, or they are incorrect.</summary>
        PromptForPassword,
        /// <summary>We are connected and still authenticating/creds check.</summary>
        Authenticating,
        /// <summary>We are connected and credentials are valid.</summary>
        ReadyToAdd,
        /// <summary>Waiting for Shell to open the document.</summary>
        Adding,
        /// <summary>Something went sufficiently wrong that we cannot add the selected hardware.</summary>
        AddFailed,
    }
}
