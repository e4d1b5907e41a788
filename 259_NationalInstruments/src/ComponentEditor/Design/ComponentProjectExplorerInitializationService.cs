using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides a service for customizing the Project Explorer
    /// </summary>
    [Export(typeof(IProjectExplorerInitialization))]
    public class ComponentProjectExplorerInitializationService : IProjectExplorerInitialization
    {
        /// <inheritdoc />
        public IList<string> HiddenFilesAndFolders => new[]
        {
            ".gcompcache"
        };
        /// <inheritdoc/>
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        /// <inheritdoc/>
        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }
    }
}
