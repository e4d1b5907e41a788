using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// A user control for showing the package references on a project.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.SpacingRules", "SA1025:CodeMustNotContainMultipleWhitespaceInARow", Justification = "Reviewed")]
	public partial class PackageReferencesControl : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PackageReferencesControl"/> class.
		/// </summary>
		public PackageReferencesControl()
		{
			ContextMenuSupport.AddCreateContextMenuHandler(this, HandleContextMenuCreation);
			InitializeComponent();
		}

		/// <summary>
		/// Called once the view model is assigned to the instance.
		/// </summary>
		public void Initialize()
		{
			// Call only after ViewModel is set; every step reads ViewModel, which is null until
			// DataContext holds a PackageReferencesViewModel.
			ViewModelBase.SetViewModel(this, ViewModel);
			ViewModel.BindToView(this);
			DesignerNodeProperties.SetModelElement(this, ViewModel.Model);
			_referencesTree.DataContext = ViewModel;
		}

		/// <summary>
		/// Handles dynamic population of a context menu.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="routedEventArgs">Event arguments.</param>
		private void HandleContextMenuCreation(object sender, RoutedEventArgs routedEventArgs)
		{
		}

		#region Properties

		/// <summary>
		/// Gets and sets the ViewModel.
		/// </summary>
		public PackageReferencesViewModel ViewModel
		{
			// Null when DataContext is unset or holds another type.
			get { return DataContext as PackageReferencesViewModel; }
			// The global:: name is needed because DataContext alone resolves to the inherited
			// FrameworkElement property, not to the Core helper type.
			set { global::NationalInstruments.Core.DataContext.SetDataContext(this, value); }
		}
		#endregion

		private void AddPackageReferenceButton_OnClick(object sender, RoutedEventArgs e)
		{
            // A direct cast, so this throws if DataContext is not a PackageReferencesViewModel,
            // unlike the ViewModel property, which yields null.
            var packageReferencesViewModel = (PackageReferencesViewModel)DataContext;
		    var editSite = packageReferencesViewModel.View.GetEditSite();
            const string title = "Select packages to import";
            // Opens a modal dialog; each package the user picks is passed by path to
            // AddPackageReferenceAsync.
            PackageReferencesSelectorControl.ShowPackageSelectorInNewWindow(
                title,
                editSite,
                packageReferencesViewModel.Project,
                path => packageReferencesViewModel.AddPackageReferenceAsync(path));
        }
        
        private void LaunchVELLEVIA_OnClick(object sender, RoutedEventArgs e)
        {
            // Default parameters with no filter; LaunchVelleviaForMissingPackage adds a filter for one
            // package.
            var parameters = VelleviaGuiInputParameters.CreateBuilder().WithDefaults().Build();
            LaunchVelleviaApplication(parameters);
        }

        /// <summary>
        /// Returns null when the sender is not a visual or its DataContext is not a package
        /// reference item, so callers must check.
        /// </summary>
        private PackageReferenceItemViewModel GetViewModelFromSender(object sender)
        {
            var visual = PlatformVisual.CastToVisual(sender);
            if (visual.IsEmpty)
            {
                return null;
            }
            return visual.DataContext as PackageReferenceItemViewModel;
        }

        /// <summary>
        /// Calls GetViewModelFromSender
        /// </summary>
        /// <param name="sender">The sender param is what was passed into a callback through the delegate/lambda</param>
        /// <param name="e">Arguments passed in through this delegate/lambda</param>
        private void RemoveReferenceButtonClick(object sender, RoutedEventArgs e)
        {
            var viewModel = GetViewModelFromSender(sender) as PackageReferencePackageItemViewModel;
            // Removal happens only when the item's parent is the PackageReferencesViewModel; the
            // reference is keyed by its relative storage path.
            var itemReferenceControl = viewModel?.ParentViewModel as PackageReferencesViewModel;
            if (itemReferenceControl != null)
            {
                var storagePath = viewModel.AssociatedEnvoy.GetReferencedFileService().RelativeStoragePath;
                itemReferenceControl.RemovePackageReference(storagePath);
            }
        }

		private void LaunchVelleviaForMissingPackage(object sender, RoutedEventArgs e)
		{
			var viewModel = GetViewModelFromSender(sender) as PackageReferencePackageItemViewModel;
			if (viewModel != null)
			{
				var storagePath = viewModel.AssociatedEnvoy.GetFilePath();
				// Strips the scheme from storagePath in place.
				StorageManagerHelpers.SplitSchemeFromStoragePath(ref storagePath);
				// With the scheme gone, a path such as "/Foo/2.1/7" splits into "", "Foo", "2.1",
				// "7"; element 0 is skipped and the filter becomes "Foo-2.1-7". Fewer than four
				// parts throws IndexOutOfRangeException.
				var pathParts = storagePath.Split('/');
                var name = pathParts[1];
                var revision = pathParts[2];
                var buildNumber = pathParts[3];
				var filter = name + "-" + revision + "-" + buildNumber;
				var velleviaParams = VelleviaGuiInputParameters.CreateBuilder().WithDefaults().WithFilter(filter).Build();
				LaunchVelleviaApplication(velleviaParams);
			}
		}

		/// <summary>
		/// Launches Vellevia application with the specified parameters.
		/// </summary>
		/// <param name="parameters">The input parameters for the application</param>
		private void LaunchVelleviaApplication(VelleviaGuiInputParameters parameters)
        {
            var packageManagerUserInterface = DesignerExtensions.GetHost(this).GetSharedExportedValue<IPackageManagerUserInterface>();
            // Only PackageManagerExecutionException is shown to the user; any other exception
            // propagates out of the click handler.
            try
            {
                packageManagerUserInterface.LaunchApplication(parameters);
            }
            catch (PackageManagerExecutionException ex)
            {
                // show an error
                var branding = DesignerExtensions.GetHost(this).GetSharedExportedValue<IApplicationFeatureSet>().ApplicationDisplayName;
                // With no inner exception the null argument formats as an empty string.
                var text = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageManagerLaunchFailure, ex.InnerException?.Message);
                NIMessageBox.Show(DesignerExtensions.GetEditSite(this).RootVisual.Window, text, branding);
            }
        }
	}
}
