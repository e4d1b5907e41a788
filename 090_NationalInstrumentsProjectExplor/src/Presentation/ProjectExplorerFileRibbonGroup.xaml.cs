/*
 * Sets up the ribbon group for the active project. Once the XAML is loaded, each button is bound
 * to a shared routed command. The remove button is made visible only when the active project's
 * storage manager supports file browsing. The active project comes from the IDocumentManager
 * exported by the host's composition container.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// RibbonGroup that has commands for active project
    /// </summary>
    public partial class ProjectExplorerFileRibbonGroup
    {
        private NationalInstruments.Composition.ICompositionHost _host;
        /// <summary>
        /// ProjectExplorerFileRibbonGroup constructor
        /// </summary>
        /// <param name="host">The composition container to look for application services in.</param>
        public ProjectExplorerFileRibbonGroup(NationalInstruments.Composition.ICompositionHost host)
        {
            _host = host;
            // InitializeComponent must run first because it creates the button fields that are
            // assigned below.
            InitializeComponent();
            _projectEditButton.Command = ProjectExplorerCommands.EditCommand;
            _projectRemoveButton.Command = ProjectExplorerCommands.RemoveCommand;
            _projectDeleteButton.Command = ProjectExplorerCommands.DeleteCommand;
            _projectExportButton.Command = DocumentCommands.ExportDocument;
            _projectSaveButton.Command = DocumentCommands.SaveDocument;
            // An IDocumentManager export with an active project is required here, and it is read
            // only once, at construction.
            var project = _host.CompositionContainer.GetExportedValueOrDefault<IDocumentManager>().ActiveProject;
            if(project.StorageManager != null && project.StorageManager.SupportsFileBrowsing)
            {
                // Otherwise the button keeps the visibility set in the XAML.
                _projectRemoveButton.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
