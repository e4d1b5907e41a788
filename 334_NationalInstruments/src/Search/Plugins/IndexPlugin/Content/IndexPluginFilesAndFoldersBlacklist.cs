/*
 * Exports through MEF an IFilesAndFoldersBlacklist whose one entry is the name ".lvindexcache",
 * returned as a single-item sequence each time the property is read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Search.Plugins.IndexPlugin.Content
{
    [Export(typeof(IFilesAndFoldersBlacklist))]
    sealed class IndexPluginFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        public IEnumerable<string> BlacklistedFilesAndFolders
        {
            get
            {
                return ".lvindexcache".ToEnumerable();
            }
        }
    }
}
