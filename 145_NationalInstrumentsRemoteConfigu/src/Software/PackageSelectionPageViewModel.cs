/*
 * Loads the target's installed and available software components, splits them into three
 * selectable lists (remove, update, add), and keeps the selection counts and the Next button in
 * step as the user checks items. InitializeAsync must run first: it fetches both component lists,
 * fills the collections through setters that subscribe to each item's SelectionUpdated event, and
 * picks the starting tab. Any selection change, or a toggle of IncludeRecommendedPackages, drops
 * the cached review page, so OnNextAsync builds a new InstallReviewPageViewModel only when
 * something changed since the last one.
 */
using System.Collections.Generic;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.RemoteConfiguration.Software;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.SystemConfiguration;
using System.Threading.Tasks;
using System.Globalization;
using System.Windows;
using System;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <remarks>
    /// All collection property types use <see cref="IReadOnlyCollection{T}"/> because some adapters don't provide
    /// change notification.
    /// </remarks>
    internal class PackageSelectionPageViewModel : BasePageViewModel
    {
        private int _selectedIndex;
        /// <summary>
        /// Cached review page, set back to null by InvalidateReviewResults and rebuilt lazily by
        /// OnNextAsync.
        /// </summary>
        private InstallReviewPageViewModel _reviewPageViewModel;
        /// <summary>
        /// The lists start as empty arrays rather than null, so the counting and Any queries work
        /// before InitializeAsync fills them.
        /// </summary>
        private IReadOnlyCollection<SelectableComponentViewModel> _removableSoftware = Array.Empty<SelectableComponentViewModel>();
        private IReadOnlyCollection<SelectableComponentViewModel> _updatableSoftware = Array.Empty<SelectableComponentViewModel>();
        private IReadOnlyCollection<SelectableComponentViewModel> _addableSoftware = Array.Empty<SelectableComponentViewModel>();
        private string _updateTabHeader = LocalizedResources.TabHeader_Update;
        private bool _includeRecommendedPackages = true;

        public PackageSelectionPageViewModel(IPageNavigator pageNavigator, SoftwareManagementModel softwareManagementModel) : base(pageNavigator, SoftwareDialogPage.PackageSelection)
        {
            SoftwareManagementModel = softwareManagementModel;

            // Next stays disabled until at least one component is selected;
            // UpdatePropertiesForSelectionChange turns it on.
            NavigateBackCommand.SetCanExecute(false, Visibility.Collapsed);
            NavigateNextCommand.SetCanExecute(false, Visibility.Visible);
            NavigateNextCommand.Text = LocalizedResources.InstallDialog_ReviewChangesButton;
            CloseCommand.CanExecute = true;
        }

        public override bool ShowSystemImageHeader => true;

        public SoftwareManagementModel SoftwareManagementModel { get; }

        public ISystemConfigurationSession Session => SoftwareManagementModel.Session;

        public string UpdateTabHeader
        {
            get => _updateTabHeader;
            private set => this.SetPropertyValue(ref _updateTabHeader, value);
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => this.SetPropertyValue(ref _selectedIndex, value);
        }

        internal PackageSelectionTab SelectedTab
        {
            // The tab enum is cast straight to the index, so its values must follow the order of
            // the tabs bound to SelectedIndex.
            get => (PackageSelectionTab)SelectedIndex;
            set => SelectedIndex = (int)value;
        }

        public bool IncludeRecommendedPackages
        {
            get => _includeRecommendedPackages;
            set
            {
                // The review is discarded only when the value really changed, not on every
                // assignment of the same value.
                if (this.SetPropertyValue(ref _includeRecommendedPackages, value))
                {
                    InvalidateReviewResults();
                }
            }
        }

        public IReadOnlyCollection<SelectableComponentViewModel> RemovableSoftware
        {
            get => _removableSoftware;
            private set => SetSelectableSoftwareProperty(ref _removableSoftware, value);
        }

        public IReadOnlyCollection<SelectableComponentViewModel> UpdatableSoftware
        {
            get => _updatableSoftware;
            private set => SetSelectableSoftwareProperty(ref _updatableSoftware, value);
        }

        public IReadOnlyCollection<SelectableComponentViewModel> AddableSoftware
        {
            get => _addableSoftware;
            private set => SetSelectableSoftwareProperty(ref _addableSoftware, value);
        }

        public int NumberOfComponentsToAdd =>
            _addableSoftware.Count(x => x.IsSelected);

        public int NumberOfComponentsToUpdate =>
            _updatableSoftware.Count(x => x.IsSelected);

        public int NumberOfComponentsToRemove =>
            _removableSoftware.Count(x => x.IsSelected);

        /// <summary>
        /// Stores a new list and moves the SelectionUpdated subscription from the old items to the
        /// new ones, so items that were replaced no longer touch this page. If the value is
        /// unchanged nothing is re-subscribed, and a null old or new list is skipped.
        /// </summary>
        private void SetSelectableSoftwareProperty(
                ref IReadOnlyCollection<SelectableComponentViewModel> member,
                IReadOnlyCollection<SelectableComponentViewModel> newValue,
                [CallerMemberName] string propertyName = null)
        {
            // Captured before SetPropertyValue overwrites the field through the ref, so the old
            // items can still be unsubscribed.
            var oldValue = member;
            if (!this.SetPropertyValue(ref member, newValue, propertyName))
            {
                return;
            }

            if (oldValue != null)
            {
                foreach (var component in oldValue)
                {
                    component.SelectionUpdated -= HandleSoftwareComponentSelectionUpdate;
                }
            }

            if (newValue != null)
            {
                foreach (var component in newValue)
                {
                    component.SelectionUpdated += HandleSoftwareComponentSelectionUpdate;
                }
            }
        }

        private void HandleSoftwareComponentSelectionUpdate(object sender, EventArgs e)
        {
            InvalidateReviewResults();
            UpdatePropertiesForSelectionChange();
        }

        private void InvalidateReviewResults()
        {
            _reviewPageViewModel = null;
        }

        private void UpdatePropertiesForSelectionChange()
        {
            // Counts and the Next button are refreshed only while this view model's Page is
            // PackageSelection.
            if (Page == SoftwareDialogPage.PackageSelection)
            {
                RaisePropertyChanged(nameof(NumberOfComponentsToAdd));
                RaisePropertyChanged(nameof(NumberOfComponentsToUpdate));
                RaisePropertyChanged(nameof(NumberOfComponentsToRemove));
                // Next is enabled when any of the three lists has a selected item; for example,
                // one checked update and nothing else is enough.
                NavigateNextCommand.CanExecute = _addableSoftware.Any(x => x.IsSelected) || _updatableSoftware.Any(x => x.IsSelected) || _removableSoftware.Any(x => x.IsSelected);
            }
        }

        public override async Task InitializeAsync(bool showProgress)
        {
            if (showProgress)
            {
                PageNavigator.ShowProgress(LocalizedResources.InstallDialog_LoadingMessage);
            }

            // The available-components request starts without being awaited, so it runs alongside
            // the installed-components request. It is awaited before its Result is read further
            // down, so reading that Result does not block.
            var availableTask = Session.GetAvailableSoftwareComponentsAsync();
            var installedComponents = await Session.GetInstalledSoftwareComponentsAsync();
            await availableTask;

            // Every installed component is offered for removal.
            RemovableSoftware = installedComponents.Select(SelectableComponentViewModel.CreateForRemove).ToList();

            // A null result here means no package is pre-checked as recommended.
            var packagesToPreCheck = await GetInitialRecommendedPackagesAsync(installedComponents);

            SplitAvailableSoftwareIntoAddAndUpdate(installedComponents, availableTask.Result, packagesToPreCheck);

            // The header shows a count only when there are updates; otherwise it keeps its default
            // text.
            if (UpdatableSoftware.Any())
            {
                UpdateTabHeader = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedResources.TabHeader_UpdateWithCount,
                    UpdatableSoftware.Count());
            }

            SelectInitialTab();

            UpdatePropertiesForSelectionChange();
            PageNavigator.SetActiveViewModel(this);
        }

        /// <summary>
        /// Returns the model's recommended package IDs, or null when any of them is already
        /// installed, when SSH fails, or on another SystemConfigurationException. Failures are
        /// shown in a message box instead of thrown, so loading goes on. Example: installed {A, B}
        /// and recommended {B, C} share B, so null is returned and neither B nor C is pre-checked.
        /// </summary>
        private async Task<IEnumerable<string>> GetInitialRecommendedPackagesAsync(
                IEnumerable<SoftwareComponent> installedComponents)
        {
            try
            {
                var initialSelection = await SoftwareManagementModel.GetInitialRecommendedPackagesAsync();
                if (installedComponents.Select(c => c.Id).Intersect(initialSelection).Any())
                {
                    // Don't pre-check packages that are already installed
                    return null;
                }

                return initialSelection;
            }
            catch (SshSessionException e)
            {
                // An empty Command means the SSH login itself failed; otherwise the message names
                // the command that failed.
                var message = string.IsNullOrEmpty(e.Command) ?
                    LocalizedResources.InstallDialog_FailedSshLogin :
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedResources.InstallDialog_FailedToRunSshCommand,
                        e.Command);
                PageNavigator.ShowMessageBox(message, MessageBoxButton.OK);
                return null;
            }
            catch (SystemConfigurationException e)
            {
                PageNavigator.ShowMessageBox(e.Message, MessageBoxButton.OK);
                return null;
            }
        }

        private void SplitAvailableSoftwareIntoAddAndUpdate(
                IEnumerable<SoftwareComponent> installed,
                IEnumerable<SoftwareComponent> available,
                IEnumerable<string> packagesToPreCheck)
        {
            // Pairs each installed component with every available component that has the same Id;
            // the group is empty when none is available.
            var installedWithAvailableVersions = installed
                .GroupJoin(available, i => i.Id, a => a.Id, (i, a) => new { Installed = i, AllAvailable = a })
                .ToList();

            // Addable items are the available components whose Id is not installed, grouped by Id
            // so that each package appears once with all its versions. Example: with A 1.0
            // installed and A 1.0, A 2.0 and C 1.0 available, both A versions are excluded and
            // only C is left to add.
            AddableSoftware = available
                .Except(installedWithAvailableVersions.SelectMany(x => x.AllAvailable))
                .GroupBy(x => x.Id)
                .Select(x => SelectableComponentViewModel.CreateForAdd(x, packagesToPreCheck))
                .ToList();

            // Entries for which CreateForUpdate returns null are dropped from the update list.
            UpdatableSoftware = installedWithAvailableVersions
                .Select(x => SelectableComponentViewModel.CreateForUpdate(x.Installed, x.AllAvailable))
                .Where(x => x != null)
                .ToList();
        }

        private void SelectInitialTab()
        {
            // The Update tab is chosen whenever there is at least one update; otherwise the Add
            // tab.
            SelectedTab = UpdatableSoftware.Any() ? PackageSelectionTab.Update : PackageSelectionTab.Add;
        }

        /// <summary>
        /// Reuses the cached review page if the selection has not changed since it was built; in
        /// both cases the page is initialized again on every Next.
        /// </summary>
        protected override Task OnNextAsync()
        {
            if (_reviewPageViewModel == null)
            {
                _reviewPageViewModel = new InstallReviewPageViewModel(PageNavigator, this);
            }

            return _reviewPageViewModel.InitializeAsync();
        }
    }
}
