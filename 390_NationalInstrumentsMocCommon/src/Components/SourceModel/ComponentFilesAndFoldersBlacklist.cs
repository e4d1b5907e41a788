using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Determines which files and folders are included for component distribution members.
    /// </summary>
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal class ComponentFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        /// <summary>
        /// The file names and file extensions that will not be included in the distribution.
        /// </summary>
        public IEnumerable<string> BlacklistedFilesAndFolders => ".gll".ToEnumerable();
    }
}
