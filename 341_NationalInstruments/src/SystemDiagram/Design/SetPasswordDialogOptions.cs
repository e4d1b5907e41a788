namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines configurable options for the Set System Password dialog and its view model.
    /// </summary>
    public sealed class SetPasswordDialogOptions
    {
        /// <summary>
        /// Defines whether or not the dialog and view model should include the option to enter the "old" password
        /// to be changed. By default, set to <see langword="true"/>.
        /// </summary>
        public bool IncludeOldPassword { get; set; } = true;
    }
}
