using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Control that shows the package references of a project.
    /// </summary>
    public partial class PackageReferenceManagementControl : ContentControl
    {
        /// <summary>
        /// Initializes a new PackageReferenceManagementControl.
        /// </summary>
        /// <param name="project">The project whose package references are shown.</param>
        public PackageReferenceManagementControl(Project project)
        {
            InitializeComponent();
            // The table view model is bound to the inner table, while the control view model wraps
            // it so filter commands can reach the table.
            var sourceTableViewModel = new PackageReferencesSourceTableViewModel(new PackageReferenceItemDataSource(project));
            _sctAddonEditor.DataContext = sourceTableViewModel;
            var viewModel = new PackageReferenceManagementControlViewModel(sourceTableViewModel);
            // Binding to the view happens before DataContext is set; the factory reads the view
            // model back through DataContext.
            viewModel.BindToView((PlatformVisual)this);
            DataContext = viewModel;
        }
    }
}
