/*
 * Builds the project ribbon group for a given composition host. After the markup loads, five
 * buttons are bound to the standard document commands: open, remove from project, delete, export
 * and save. The remove button is made visible only when the active project has a storage manager
 * that supports file browsing.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Standard Project ribbon bar implementation.
    /// </summary>
	public partial class StandardProjectRibbonGroup : RibbonGroup
	{
        private ICompositionHost _host;

        /// <summary>
        /// Initializes a new instance of the <see cref="StandardProjectRibbonGroup"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        public StandardProjectRibbonGroup(ICompositionHost host)
        {
            _host = host;
			this.InitializeComponent();

            // These assignments follow InitializeComponent because the buttons are created by the
            // markup.
            _projectEditButton.Command = DocumentCommands.OpenDocument;
            _projectRemoveButton.Command = DocumentCommands.RemoveFromProject;
            _projectDeleteButton.Command = DocumentCommands.DeleteDocument;
            _projectExportButton.Command = DocumentCommands.ExportDocument;
            _projectSaveButton.Command = DocumentCommands.SaveDocument;

            Project project = _host.CompositionContainer.GetExportedValueOrDefault<IDocumentManager>().ActiveProject;
            // Visibility is only ever raised here, so when the check fails the remove button keeps
            // the visibility set in the markup.
            if (project.StorageManager != null && project.StorageManager.SupportsFileBrowsing)
            {
                _projectRemoveButton.Visibility = Visibility.Visible;
            }
        }
    }
}
