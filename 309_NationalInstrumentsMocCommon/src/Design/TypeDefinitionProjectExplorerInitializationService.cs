/*
 * Supplies a project explorer initialization that lists ".gtypecache" among hidden files and
 * folders and does nothing on explorer creation or validation changes; each read of the list
 * builds a new array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The export under the interface type lets MEF composition find this class with the other
    /// IProjectExplorerInitialization implementations.
    /// </summary>
    [Export(typeof(IProjectExplorerInitialization))]
    public class TypeDefinitionProjectExplorerInitializationService : IProjectExplorerInitialization
    {
        /// <inheritdoc/>
        public IList<string> HiddenFilesAndFolders => new[] { ".gtypecache" };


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
