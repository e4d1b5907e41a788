using NationalInstruments.Compiler;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Compiler
{
    /// <summary>
    /// Implementation for <see cref="IProjectExplorerInitialization"/>
    /// </summary>
    [Export(typeof(ProjectInitialization))]
    [Export(typeof(IProjectExplorerInitialization))]
    public class ProjectInitialization : IProjectExplorerInitialization
    {
        /// <summary>
        /// Called when the ProjectExplorer is created.
        /// </summary>
        /// <param name="projectExplorerViewModel">The viewmodel for this ProjectExplorer</param>
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        /// <summary>
        /// Gets the hidden files and folders which should not be shown in the ProjectExplorer
        /// </summary>
        public IList<string> HiddenFilesAndFolders => new List<string>()
        {
            CompiledCodeCacheService.FileExtension,
            CompiledCodeCacheService.TempFileExtension,
        };

        /// <summary>
        /// Called when ValidateState changes so that the model can be refreshed.
        /// </summary>
        /// <param name="projectExplorerViewModel">The viewmodel for this ProjectExplorer</param>
        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }
    }
}
