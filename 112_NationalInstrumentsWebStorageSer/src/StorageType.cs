namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// Describes the type of persistent storage available for a project.
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// Usage of an unknown storage mechanism.
        /// </summary>
        UnknownStorage,

        /// <summary>
        /// Usage of the LocalApplicationData storage mechanism that directly manipulates files and folders on the local file system.
        /// </summary>
        LocalStorage,

        /// <summary>
        /// Usage of storage on the web server.
        /// </summary>
        WebStorage,

        /// <summary>
        /// Read-only usage of storage within a zip file sent/received over the web.
        /// </summary>
        ZipStorage
    }
}
