namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Identifies the kind of installed path of a driver map.
    /// </summary>
    internal enum DriverMapInstalledPathType
    {
        /// <summary>
        /// The path points to a file.
        /// </summary>
        File,

        /// <summary>
        /// The path points to a folder.
        /// </summary>
        Folder
    }
}
