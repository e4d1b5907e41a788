namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents whether a package reference project will configure viewpoints to display.
    /// </summary>
    internal enum PackageReferencesDisplayOption
    {
        /// <summary>
        /// All shows every project; Enabled and Disabled filter by state.
        /// </summary>
        All,
        Enabled,
        Disabled,
    }
}
