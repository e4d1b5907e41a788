/*
 * Supplies a project explorer initialization part through MEF export, reporting a fixed one-entry
 * list through HiddenFilesAndFolders. Both explorer callbacks are left empty and do nothing.
 */
using NationalInstruments.ProjectExplorer;
using System.Collections.Generic;
using NationalInstruments.ProjectExplorer.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    [Export(typeof(IProjectExplorerInitialization))]
    public class ProjectExplorerInitialization : IProjectExplorerInitialization
    {
        /// <summary>
        /// Built once per instance, and the getter hands out this same mutable list each time.
        /// </summary>
        private readonly IList<string> _hiddenFileList = new List<string> { ".lvindexcache" };

        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {

        }

        public IList<string> HiddenFilesAndFolders
        {
            get { return _hiddenFileList; }
        }

        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {

        }
    }
}
