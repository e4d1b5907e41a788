using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Blacklist for SystemDesigner projects.
    /// </summary>
    [Export(typeof(IFilesAndFoldersBlacklist))]
    internal sealed class SystemDesignerFilesAndFoldersBlacklist : IFilesAndFoldersBlacklist
    {
        /// <inheritdoc/>
        public IEnumerable<string> BlacklistedFilesAndFolders => "ProjectMedia".ToEnumerable();
    }
}
