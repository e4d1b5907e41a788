using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provide customization to the RTP Project Explorer to hide certain file/folders.
    /// </summary>
#pragma warning disable CS0618
    [Export(typeof(IProjectExplorerInitialization))]
#pragma warning restore CS0618
    internal class ProjectExplorerInitializationService : IProjectExplorerInitialization
    {
        /// <summary>
        /// Called with the new <see cref="ProjectExplorerViewModel"/> when a <see cref="NationalInstruments.ProjectExplorer.Design.ProjectExplorerView"/>
        /// is created.
        /// </summary>
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        /// <summary>
        /// Returns the list of Full Path names of items that we dont want to be visible on the File Tree
        /// </summary>
        public IList<string> HiddenFilesAndFolders => new List<string> {TdmsFileManagement.DataFolderName};

        /// <summary>
        /// Called any time the validate state of the project was changed.
        /// Use this to fix validate problem. For example update the FileSystem of some virtual folders
        /// when we know the project is valid.
        /// </summary>
        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }
    }
}
