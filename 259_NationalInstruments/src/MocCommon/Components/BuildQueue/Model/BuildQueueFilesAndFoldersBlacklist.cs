using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// An <see cref="IFilesAndFoldersBlacklist"/> that specifies the build queue files and folders in the project folder to exclude.
    /// </summary>
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal class BuildQueueFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        /// <inheritdoc />
        public IEnumerable<string> BlacklistedFilesAndFolders => new[]
        {
            ".lvcompile",
        };
    }
}
