namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Usage information about a source file.
    /// </summary>
    public interface ISourceFileUsageInfo
    {
        /// <summary>
        /// Gets the type of the source file.
        /// </summary>
        string FileType { get; }

        /// <summary>
        /// Gets a hash of the file's name, logged in place of the name.
        /// </summary>
        string NameHash { get; }

        /// <summary>
        /// Gets a hash of the file's path, logged in place of the path.
        /// </summary>
        string PathHash { get; }

        /// <summary>
        /// Gets the id of the file.
        /// </summary>
        string FileId { get; }
    }
}
