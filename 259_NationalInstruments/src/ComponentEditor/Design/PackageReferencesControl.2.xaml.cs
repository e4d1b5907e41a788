/*
 * Provides the tool window for a project's package references, plus the control that shows them as
 * a tree. The exported window type builds a PackageReferencesViewModel from the active project's
 * references definition under the null target and gives it the edit site. Initialize must be
 * called on the control before the tree works, since it applies and binds the view model and sets
 * the model element. Button handlers add references through a package selector window and remove a
 * reference by its relative storage path. Others launch the package manager interface with
 * defaults, or filtered to a missing package parsed from its file path. Launch failures of the
 * package manager type are reported in a message box.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Tool window where packages can be imported into the current project.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", WindowIdValue)]
    [Name(typeof(PackageReferencesControl))]
    [ExportMetadata("SmallImagePath", "Resources/ProjectReferences_16x16.png")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.DuringApplicationStartup)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.AlwaysAvailable)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Docked)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("ForceOpenPinned", true)]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Always)]
    public class PackageReferencesControlType : ToolWindowType
    {
        /// <summary>
        /// Identifier for the Package references tool window.
        /// </summary>
        public static readonly Guid WindowId = new Guid(WindowIdValue);
        /// <summary>
        /// WindowId expressed as a string
        /// </summary>
        public const string WindowIdValue = "{9AF82915-EBBC-4DAA-BBB5-C83432FFABA4}";

        /// <inheritdoc />
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // Reads the active project at the moment the window is created, so the view model is
            // tied to that project's null-target references definition.
            var noTargetModel = editSite.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.GetPackageReferencesDefinitionUnderNullTarget();
            var packageReferencesViewModel = new PackageReferencesViewModel(noTargetModel)
            {
                EditSite = editSite
            };
            return packageReferencesViewModel;
        }
    }

	/// <summary>
	/// Interaction logic for PackageReferencesControl.xaml
	/// </summary>
	public partial class PackageReferencesControl
    {
        /// <summary>
        /// Create new Instance.
        /// </summary>
        public PackageReferencesControl()
		{
            ContextMenuSupport.AddCreateContextMenuHandler(this, HandleContextMenuCreation);
            InitializeComponent();
        }

        /// <summary>
        /// Centralized initialization, so that we can initialize this control at the shell boot-up time.
        /// </summary>
        public void Initialize()
        {
            // View models must be applied to hierarchy or else the typed view models won't operate correctly.
            ViewModelBase.SetViewModel(this, ViewModel);

            // This allows visuals to exchange context with their models. It's used by envoys' helpers.
            ViewModel.BindToView(this);

            // Set the model that is associated with the view. This will assign ModelElements in AssociatedEnvoy of our ReferenceItemViewModels 
            DesignerNodeProperties.SetModelElement(this, (Element)ViewModel.Model);
            // The tree's data context is set explicitly to the same view model the control holds.
            _referencesTree.DataContext = ViewModel;
        }

        private void HandleContextMenuCreation(object sender, RoutedEventArgs routedEventArgs)
        {
        }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        public PackageReferencesViewModel ViewModel
        {
            // Returns null when the data context is not a PackageReferencesViewModel; the setter
            // goes through the shared data-context helper rather than assigning DataContext
            // directly.
            get { return DataContext as PackageReferencesViewModel; }
            set { NationalInstruments.Core.DataContext.SetDataContext((FrameworkElement)this, value); }
        }

        private void AddPackageReferenceButton_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = (PackageReferencesViewModel)DataContext;
            // The last argument is called for each chosen path and hands back the task from
            // AddPackageReferenceAsync.
            PackageReferencesSelectorControl.ShowPackageSelectorInNewWindow(
                "Select packages to import",
                viewModel.View.GetEditSite(),
                viewModel.Project,
                path => viewModel.AddPackageReferenceAsync(path));
        }

        private void LaunchVELLEVIA_OnClick(object sender, RoutedEventArgs e)
        {
            var parameters = VelleviaGuiInputParameters.CreateBuilder()
                .WithDefaults()
                .Build();

            LaunchVelleviaApplication(parameters);
        }

        PackageReferenceItemViewModel GetViewModelFromSender(object sender)
        {
            var parentVisual = PlatformVisual.CastToVisual(sender);
            // Null when the sender is not a visual or its data context is not a package reference
            // item.
            return parentVisual.IsEmpty ? null : parentVisual.DataContext as PackageReferenceItemViewModel;
        }

        private void RemoveReferenceButtonClick(object sender, RoutedEventArgs e)
        {
            var viewModelFromSender = GetViewModelFromSender(sender) as PackageReferencePackageItemViewModel;
            // Only package items whose parent is the references view model are removed; any other
            // sender is ignored.
            var packageReferencesViewModel = viewModelFromSender?.ParentViewModel as PackageReferencesViewModel;
            if (packageReferencesViewModel != null)
            {
                // Removal is keyed by the reference's relative storage path, not by its full file
                // path.
                var referenceFilePath = viewModelFromSender.AssociatedEnvoy.GetReferencedFileService().RelativeStoragePath;
                packageReferencesViewModel.RemovePackageReference(referenceFilePath);
            }
        }

        private void LaunchVelleviaForMissingPackage(object sender, RoutedEventArgs e)
        {
            var viewModelFromSender = GetViewModelFromSender(sender) as PackageReferencePackageItemViewModel;
            if (viewModelFromSender != null)
            {
                var filePath = viewModelFromSender.AssociatedEnvoy.GetFilePath();
                // Removing the scheme preserves the storage path
                StorageManagerHelpers.SplitSchemeFromStoragePath(ref filePath);

                // After the scheme is removed, segments 1 to 3 are read as organization, name and
                // version, and segment 0 is whatever precedes the first slash. For example,
                // "/acme/pkg/1.0" splits into "", "acme", "pkg", "1.0" and gives the filter
                // "acme-pkg-1.0".
                var slashSplited = filePath.Split('/');

                var organization = slashSplited[1];
                var name = slashSplited[2];
                var version = slashSplited[3];

                var filter = organization + "-" + name + "-" + version;

                var parameters = VelleviaGuiInputParameters.CreateBuilder()
                    .WithDefaults()
                    .WithFilter(filter)
                    .Build();

                LaunchVelleviaApplication(parameters);
            }
        }

        private void LaunchVelleviaApplication(VelleviaGuiInputParameters parameters)
        {
            var host = this.GetHost();
            var vellevia = host.GetSharedExportedValue<IPackageManagerUserInterface>();
            // Only PackageManagerExecutionException is caught; its inner exception's message,
            // possibly null, is placed into the localized failure text and shown under the
            // application's display name.
            try
            {
                vellevia.LaunchApplication(parameters);
            }
            catch (PackageManagerExecutionException ex)
            {
                var applicationDisplayName = host.GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName;
                var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.PackageManagerLaunchFailure, ex.InnerException?.Message);
                NIMessageBox.Show(this.GetEditSite().RootVisual.Window, message, applicationDisplayName);
            }
        }
    }
}
