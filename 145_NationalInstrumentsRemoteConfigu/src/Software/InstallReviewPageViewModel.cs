/*
 * Runs the review step of a software install. On its first initialization it asks the software
 * management model to preview the selected additions, updates and removals with their
 * dependencies, turns that preview into a sorted list of review entries, and enables Next only if
 * the preview says the change can go ahead. Selections, counts and the session are all read live
 * from the package selection page view model. Next runs the real install and uninstall on the
 * session and then moves to a succeeded or failed page, and both of those routes stop hosting
 * offline feeds and set an HResult on the model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class InstallReviewPageViewModel : BasePageViewModel
    {
        public InstallReviewPageViewModel(IPageNavigator pageNavigator, PackageSelectionPageViewModel packageSelectionViewModel)
            : base(pageNavigator, SoftwareDialogPage.InstallReview)
        {
            SelectionPageViewModel = packageSelectionViewModel;

            // Back and Next stay disabled until InitializeAsync finishes the preview, and both
            // stay visible.
            NavigateBackCommand.SetCanExecute(canExecute: false, Visibility.Visible);
            NavigateNextCommand.SetCanExecute(canExecute: false, Visibility.Visible);
            NavigateNextCommand.Text = Resources.LocalizedResources.InstallDialog_ContinueButton;

            // Prevent the user from cancling the session while we are computing the list of components
            // to be installed
            CloseCommand.CanExecute = false;
        }

        public PackageSelectionPageViewModel SelectionPageViewModel { get; }

        public SoftwareManagementModel SoftwareManagementModel => SelectionPageViewModel.SoftwareManagementModel;

        public ISystemConfigurationSession Session => SelectionPageViewModel.Session;

        public IReadOnlyCollection<SelectableComponentViewModel> RemovableSoftware => SelectionPageViewModel.RemovableSoftware;

        public IReadOnlyCollection<SelectableComponentViewModel> UpdatableSoftware => SelectionPageViewModel.UpdatableSoftware;

        public IReadOnlyCollection<SelectableComponentViewModel> AddableSoftware => SelectionPageViewModel.AddableSoftware;

        public int NumberOfComponentsToAdd => SelectionPageViewModel.NumberOfComponentsToAdd;

        public int NumberOfComponentsToUpdate => SelectionPageViewModel.NumberOfComponentsToUpdate;

        public int NumberOfComponentsToRemove => SelectionPageViewModel.NumberOfComponentsToRemove;

        public bool IncludeRecommendedPackages => SelectionPageViewModel.IncludeRecommendedPackages;

        public IReadOnlyCollection<ReviewComponentViewModel> ChangesToReview
        {
            get
            {
                return _changesToReview;
            }

            set
            {
                // HasChangesToReview is raised only when SetPropertyValue reports that the list
                // really changed.
                if (this.SetPropertyValue(ref _changesToReview, value))
                {
                    RaisePropertyChanged(nameof(HasChangesToReview));
                }
            }
        }

        public bool HasChangesToReview => ChangesToReview.Count > 0;

        public override async Task InitializeAsync(bool showProgress)
        {
            try
            {
                PageNavigator.SetActiveViewModel(this);

                // A list that was already computed is reused, so coming back to this page does not
                // run the preview again. If the preview came back empty, HasChangesToReview is
                // false and the next visit runs the query again.
                if (HasChangesToReview)
                {
                    return;
                }

                // This has to run before SetChangesToReviewFromPreviewResults because it also
                // stores the extra dependencies that GetSoftwareToRemove sends later.
                var result = await QueryCanInstallWithDependenciesAsync();

                var canInstallComponents = SetChangesToReviewFromPreviewResults(result);

                NavigateBackCommand.CanExecute = true;
                NavigateNextCommand.CanExecute = canInstallComponents;
            }
            catch (SystemConfigurationException systemConfigExceptionNotHandled)
            {
                // Default to install failed page if exception from Session.InstallUninstall is not handled
                await ProceedToInstallFailedStateAsync(systemConfigExceptionNotHandled.Message, systemConfigExceptionNotHandled.ErrorCode);
            }
            finally
            {
                // Close is enabled again on every exit, including the early return and the failure
                // route.
                CloseCommand.CanExecute = true;
            }
        }

        private async Task<SoftwareOperationResult> QueryCanInstallWithDependenciesAsync()
        {
            var softwareToRemove = GetSelectedVersionComponents(RemovableSoftware);
            var result = await SoftwareManagementModel.QueryCanInstallWithDependenciesAsync(GetSoftwareToAdd(), softwareToRemove.ToList(), IncludeRecommendedPackages);
            // The uninstall list can name more than the user picked, and whatever is not in the
            // user's own selection is kept as extra removals. Both sequences are deferred, so this
            // filter reads IsSelected at the time GetSoftwareToRemove enumerates it.
            _additionalDependenciesToRemove = result.ComponentsToUninstall.Where(x => !softwareToRemove.Contains(x));
            return result;
        }

        private bool SetChangesToReviewFromPreviewResults(SoftwareOperationResult result)
        {
            // This is an inner join from PackageName to Id, so a preview component with no
            // matching removable row gets no entry. Each entry records whether its row was
            // selected.
            IEnumerable<ReviewComponentViewModel> componentsToUninstall =
                RemovableSoftware.Join(result.ComponentsToUninstall, s => s.PackageName, u => u.Id, (s, u) => ReviewComponentViewModel.FromComponentToUninstall(u, s.IsSelected));
            IEnumerable<ReviewComponentViewModel> componentsToInstall =
                UpdatableSoftware.Concat(AddableSoftware).Join(result.ComponentsToInstall, s => s.PackageName, i => i.Id, (s, i) => ReviewComponentViewModel.FromComponentToInstall(i, s.IsSelected));
            // Broken dependencies have no selection rows, so each one becomes an entry without
            // joining.
            IEnumerable<ReviewComponentViewModel> brokenDependencies = result.BrokenDependencies.Select(d => ReviewComponentViewModel.FromBrokenDependency(d));

            // Entries are sorted by group weight, then by title, so with equal weights "Alpha"
            // comes before "Beta". ToList runs the deferred joins once.
            ChangesToReview = componentsToUninstall.Concat(componentsToInstall).Concat(brokenDependencies).OrderBy(x => x.Group.Weight).ThenBy(x => x.Title).ToList();

            return result.CanInstallUninstall;
        }

        /// <summary>
        /// ChangesToReview is not cleared here, so going forward again shows the cached list.
        /// </summary>
        protected override void OnBack() => PageNavigator.SetActiveViewModel(SelectionPageViewModel);

        protected override async Task OnNextAsync()
        {
            // The progress page is shown before the long-running install call. The finally block
            // stops its tracking on every exit, including exceptions that are not caught here.
            var progressPageViewModel = new InstallProgressPageViewModel(PageNavigator, SelectionPageViewModel.SoftwareManagementModel);
            await progressPageViewModel.InitializeAsync();

            try
            {
                await Session.InstallUninstallComponentsAsync(GetSoftwareToAdd(), GetSoftwareToRemove(), IncludeRecommendedPackages);
                await ProceedToInstallSucceededStateAsync();
            }
            catch (BrokenDependenciesException brokenDependenciesException)
            {
                // The details are the exception message, a blank line, and then one bulleted line
                // for each broken dependency.
                var details =
                    brokenDependenciesException.Message + "\n\n" +
                    string.Join(
                        "\n",
                        brokenDependenciesException.BrokenDependencies.Select(x => Resources.LocalizedResources.BulletPrefix + InstallViewModel.FormatDependency(x)));

                await ProceedToInstallFailedStateAsync(details, brokenDependenciesException.ErrorCode);
            }
            catch (SystemConfigurationException exception)
            {
                await ProceedToInstallFailedStateAsync(exception.Message, exception.ErrorCode);
            }
            finally
            {
                progressPageViewModel.StopTrackingUpdates();
            }
        }

        private async Task ProceedToInstallSucceededStateAsync()
        {
            await SoftwareManagementModel.OfflineFeedModel.StopHostingFeedsAsync();

            // Zero marks success, while the failure path stores the numeric error code instead.
            SoftwareManagementModel.HResult = 0;
            var viewModel = new InstallSucceededPageViewModel(PageNavigator);
            await viewModel.InitializeAsync();
        }

        private async Task ProceedToInstallFailedStateAsync(string details, ErrorCode errorCode)
        {
            await SoftwareManagementModel.OfflineFeedModel.StopHostingFeedsAsync();

            SoftwareManagementModel.HResult = (int)errorCode;

            // If the details are empty, the user sees a localized message that contains the error
            // code.
            var detailsMessage = FormatSystemConfigurationErrorDetails(details, errorCode);
            Ceip.CeipLogging.LogFailedInstallOperation(SoftwareManagementModel.InstalledSystemImage.Title, SoftwareManagementModel.InstalledSystemImage.Version, (int)errorCode, detailsMessage);
            var viewModel = new InstallFailedPageViewModel(PageNavigator, detailsMessage);
            await viewModel.InitializeAsync();
        }

        /// <summary>
        /// A null or empty details string is replaced by the ErrorCode resource formatted with the
        /// code as an integer in the current culture. Any other text is returned unchanged.
        /// </summary>
        private static string FormatSystemConfigurationErrorDetails(string details, ErrorCode errorCode) => string.IsNullOrEmpty(details) 
            ? string.Format(CultureInfo.CurrentCulture, Resources.LocalizedResources.ErrorCode, (int)errorCode)
            : details;

        private IReadOnlyList<SoftwareComponent> GetSoftwareToAdd()
        {
            // Additions come before updates, and both go to the install call as one list.
            return GetSelectedVersionComponents(AddableSoftware).Concat(GetSelectedVersionComponents(UpdatableSoftware)).ToList();
        }

        private string[] GetSoftwareToRemove()
        {
            // The removal ids combine the user's selected removals with the extra dependencies
            // from the last preview.
            return GetSelectedVersionComponents(RemovableSoftware).Concat(_additionalDependenciesToRemove).Select(x => x.Id).ToArray();
        }

        private IEnumerable<SoftwareComponent> GetSelectedVersionComponents(IEnumerable<SelectableComponentViewModel> software)
        {
            // Each selected row contributes the component of the version chosen on it, not just
            // any version.
            return software.Where(x => x.IsSelected).Select(x => x.SelectedVersionComponent.SoftwareComponent);
        }

        /// <summary>
        /// This starts as an empty array rather than null, so HasChangesToReview can be read before
        /// the first preview.
        /// </summary>
        private IReadOnlyCollection<ReviewComponentViewModel> _changesToReview = Array.Empty<ReviewComponentViewModel>();
        /// <summary>
        /// This stays empty until a preview has run, so an early GetSoftwareToRemove adds nothing
        /// extra.
        /// </summary>
        private IEnumerable<SoftwareComponent> _additionalDependenciesToRemove = Enumerable.Empty<SoftwareComponent>();
    }
}
