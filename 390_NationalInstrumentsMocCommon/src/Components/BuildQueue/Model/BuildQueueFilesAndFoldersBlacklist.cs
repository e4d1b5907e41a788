using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Adds the Build Queue .lvcompile files to the file system service blacklist 
    /// </summary>
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal class BuildQueueFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        /// <summary>
        /// Currently just black listing Build Queue Job cache files
        /// </summary>
        public IEnumerable<string> BlacklistedFilesAndFolders => ".lvcompile".ToEnumerable();
    }
}
