using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Names files and folders beside a project that are not the user's (the program's own data), which are kept out of
    /// the project's files (written new from its exporters).
    /// </summary>
    public interface IFilesAndFoldersBlacklist
    {
        /// <summary>Gets the names (or wildcard patterns) of the files and folders.</summary>
        IEnumerable<string> BlacklistedFilesAndFolders { get; }
    }
}
