using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using System.Collections.ObjectModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Associates configuration data with the view and the node to configure.
    /// </summary>
    public class MemoryConfigDialogViewModel : IConfigurableNodeDialogViewModel
    {
        /// <summary>
        /// Constructs a new dialog view model where the node's configuration changes
        /// are performed.
        /// </summary>
        /// <param name="node">Node to manipulate.</param>
        public MemoryConfigDialogViewModel(MemoryNode node)
        {
            // The dialog has a single page. It wraps the same node, so edits made on that page are
            // written straight to the node.
            Pages.Add(new MemoryConfigPageViewModel(node));
        }

        /// <summary>
        /// Localized text used to provide a caption for the configuration dialog.
        /// </summary>
        /// <value>A String containing the caption of the dialog box.</value>
        public string Title
        {
            // The caption is read from the resource table, so it follows the UI culture rather
            // than being fixed in code.
            get { return LocalizedStrings.MemoryConfigDialogViewModel_Title; }
        }

        /// <summary>
        /// The collection of viewmodels that provide the dialog UI. For this case, only one
        /// tab and configuration page are provided.
        /// </summary>
        /// <value>A collection of the view models configuration pages.</value>
        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages { get; } = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();
    }
}
