/*
 * Exported so the composition container can gather it with other IFilesAndFoldersBlacklist
 * exports. It reports the TDMS data folder name as its single blacklisted entry.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal sealed class DataManagementFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        public IEnumerable<string> BlacklistedFilesAndFolders => TdmsFileManagement.DataFolderName.ToEnumerable();
    }
}
