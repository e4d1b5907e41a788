namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The locations in which installed packages are searched.
    /// </summary>
    public enum PackageSearchLocation
    {
        /// <summary>
        /// Packages installed for the current user.
        /// </summary>
        CurrentUser = 0,

        /// <summary>
        /// Packages installed for all users.
        /// </summary>
        AllUsers = 1,

        /// <summary>
        /// Packages private to the application.
        /// </summary>
        ApplicationPrivate = 2,

        /// <summary>
        /// All locations.
        /// </summary>
        All = 3
    }
}
