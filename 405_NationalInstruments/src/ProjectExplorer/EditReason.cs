namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// Defines the reason why we are prompting for edits in the edit window.
    /// </summary>
    public enum EditReason
    {
        /// <summary>
        /// Indicates we are prompting for edits because we are creating a new project and want the
        /// user to name it and make any other edits they choose.
        /// </summary>
        InitialCreation,

        /// <summary>
        /// Indicates we are prompting for edits because the user has explicitly requested that they be able
        /// to change some project properties.
        /// </summary>
        UserRequested,
    }
}
