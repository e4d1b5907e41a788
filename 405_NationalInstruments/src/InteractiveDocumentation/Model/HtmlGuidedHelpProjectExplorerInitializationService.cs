using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.InteractiveDocumentation.Model
{
    /// <summary>
    /// Makes selected files and folder in the project hidden from end users i.e. in the project explorer.
    /// </summary>
    [Export(typeof(IProjectExplorerInitialization))]
    internal class HtmlGuidedHelpProjectExplorerInitializationService : IProjectExplorerInitialization
    {
        public void OnProjectExplorerCreated(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }

        /// <summary>
        /// A new list is returned on each read, so callers cannot change the hidden set for later
        /// readers.
        /// </summary>
        public IList<string> HiddenFilesAndFolders
        {
            get
            {
                return new List<string>()
                {
                    ".wbassets",
                };
            }
        }

        public void OnValidateStateChanged(ProjectExplorerViewModel projectExplorerViewModel)
        {
        }
    }
}
