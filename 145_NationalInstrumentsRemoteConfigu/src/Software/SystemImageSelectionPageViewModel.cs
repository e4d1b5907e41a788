/*
 * View model for the page that lists the images and software a target can be formatted with.
 * InitializeAsync loads repository software through the shared SoftwareManagementModel. It then
 * builds the flat Choices list, where category header entries sit among the selectable entries,
 * and checks whether SSH must be enabled before registering the page. Changing SelectedChoice
 * controls whether Next is enabled. OnNextAsync then picks one of three follow-up pages from the
 * selection and what is already installed. Enabling SSH bypasses this flow and jumps to the
 * offline feed prompt once the feed model is reinitialized.
 */
using NationalInstruments.RemoteConfiguration.Software;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.SystemConfiguration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class SystemImageSelectionPageViewModel : BasePageViewModel
    {
        internal SystemImageSelectionPageViewModel(IPageNavigator pageNavigator, SoftwareManagementModel softwareManagementModel)
            : base(pageNavigator, SoftwareDialogPage.SystemImageSelection)
        {
            SoftwareManagementModel = softwareManagementModel;
            // The base constructor's command states are overridden here. Next is shown but
            // disabled until SelectedChoice is set to an entry with a SystemImage.
            NavigateBackCommand.SetCanExecute(false, Visibility.Collapsed);
            NavigateNextCommand.SetCanExecute(false, Visibility.Visible);
            NavigateNextCommand.Text = LocalizedResources.Dialog_OkButton;
            CloseCommand.CanExecute = true;
            EnableSshCommand = new AsyncCommandWithText(() => EnableSshAsync(), LocalizedResources.FormatDialog_EnableSSHButtonText, Visibility.Visible, false);
        }

        /// <summary>
        /// Static, so every instance shares this one object. InitializeChoices overwrites its
        /// IsCurrentlyInstalled flag on each call, so the last page built decides the value.
        /// </summary>
        public static SystemImageChoice CustomInstallationChoice { get; } = CreateCustomInstallationChoice();

        private static SystemImageChoice CreateCustomInstallationChoice()
        {
            return new SystemImageChoice(new SoftwareComponent(null, null, LocalizedResources.CustomInstall_Title, ComponentType.ApplicationInstaller, LocalizedResources.CustomInstall_Description), null);
        }

        public IEnumerable<SystemImageChoice> Choices { get; private set; } = Enumerable.Empty<SystemImageChoice>();

        public SoftwareManagementModel SoftwareManagementModel { get; }

        private SystemImageChoice _selectedChoice;

        public SystemImageChoice SelectedChoice
        {
            get => _selectedChoice;
            set
            {
                if (this.SetPropertyValue(ref _selectedChoice, value))
                {
                    // A null choice or a choice with no SystemImage leaves Next disabled, which
                    // OnNextAsync relies on before dereferencing SystemImage.
                    bool selectedChoiceContainsJunctionSystemImage = _selectedChoice?.SystemImage is null;
                    NavigateNextCommand.CanExecute = !selectedChoiceContainsJunctionSystemImage;
                }
            }
        }

        public override string LearnMorePage => "html/formatrt.html";

        private bool _showSshDisabledWarning;

        public bool ShowSshDisabledWarning
        {
            get => _showSshDisabledWarning;
            set => this.SetPropertyValue(ref _showSshDisabledWarning, value);
        }

        public AsyncCommandWithText EnableSshCommand { get; private set; }

        private void CheckSshSupport()
        {
            ISystemConfigurationSession session = SoftwareManagementModel.Session;
            // The warning appears only when the feature toggle is on, SSH is off, and the target
            // is not in unsupported safe mode. The enable command follows the warning.
            ShowSshDisabledWarning = FeatureToggles.AllowIncompleteFeatures && !session.IsSshEnabled && !session.IsTargetInUnsupportedSafeMode();
            EnableSshCommand.CanExecute = ShowSshDisabledWarning;
        }

        private async Task EnableSshAsync()
        {
            PageNavigator.ShowProgress(LocalizedResources.FormatDialog_EnableSSHProgressText);

            try
            {
                // A SystemConfigurationException is shown to the user and is not rethrown, so the
                // feed model reload and page change below still run after a failed enable.
                await SoftwareManagementModel.Session.EnableSshAsync();
            }
            catch (SystemConfigurationException ex)
            {
                PageNavigator.ShowMessageBox(ex.Message, MessageBoxButton.OK);
            }

            await SoftwareManagementModel.InitializeOfflineFeedModelAsync();

            // Don't return The EnableSSH page which was shown before we gained knowledge that OriginModel is offline. Better show the Setup Feed page!
            var setupFeedPage = new OfflineFeedPromptPageViewModel(PageNavigator, SoftwareManagementModel);
            await setupFeedPage.InitializeAsync();
        }

        /// <summary>
        /// Progress is shown only when requested. The page registers itself last, after choices and
        /// SSH state are ready.
        /// </summary>
        public override async Task InitializeAsync(bool showProgress)
        {
            if (showProgress)
            {
                PageNavigator.ShowProgress(LocalizedResources.InstallDialog_Format_CheckingLocal);
            }

            await SoftwareManagementModel.InitializeRepositorySoftwareAsync();

            InitializeChoices();
            CheckSshSupport();

            PageNavigator.SetActiveViewModel(this);
        }

        public void InitializeChoices()
        {
            // The HashSet drops duplicates under SoftwareComponent equality, so an installed image
            // that is also offered appears once.
            var systemImages = new HashSet<SoftwareComponent>(SoftwareManagementModel.CachedAvailableSystemImages);

            if (!(SoftwareManagementModel.InstalledSystemImage is null))
            {
                systemImages.Add(SoftwareManagementModel.InstalledSystemImage);
            }

            var systemImageChoices = GenerateSystemImageChoices(systemImages);

            var choices = new List<SystemImageChoice>();
            // Choices is built in fixed order: base images header, base images, then legacy
            // sections only if the session supports legacy installation. Each legacy subsection
            // header is added only when that subsection has entries, and the custom install entry
            // always comes last.
            choices.Add(CreateCategoryChoice(
                LocalizedResources.FormatDialog_BaseSystemImagesTitle,
                LocalizedResources.FormatDialog_BaseSystemImagesDetails));
            choices.AddRange(systemImageChoices);

            if (SoftwareManagementModel.Session.SupportsLegacyInstallation)
            {
                choices.Add(CreateCategoryChoice(
                    LocalizedResources.FormatDialog_LegacyInstallationTitle,
                    LocalizedResources.FormatDialog_LegacyInstallationDetails));

                var startupApplications = FilterApplicationVersions(SoftwareManagementModel.CachedAvailableLegacyStartupComponents, SoftwareManagementModel.InstalledLegacySoftware);
                var startupApplicationsChoices = GenerateSystemImageChoices(startupApplications);
                if (startupApplicationsChoices.Any())
                {
                    choices.Add(CreateCategoryChoice(LocalizedResources.FormatDialog_StartupApplicationSectionTitle));
                    choices.AddRange(startupApplicationsChoices);
                }

                var legacySoftwareSets = new HashSet<SoftwareComponent>(SoftwareManagementModel.CachedAvailableLegacySoftwareSets);

                // Installed legacy software is added to the software sets only when its type is
                // ApplicationInstaller. Other installed legacy components reach the startup list
                // through FilterApplicationVersions.
                var nonDecoratedInstalledLegacySoftware = SoftwareManagementModel.InstalledLegacySoftware?.ComponentType == ComponentType.ApplicationInstaller ? SoftwareManagementModel.InstalledLegacySoftware : null;
                if (!(nonDecoratedInstalledLegacySoftware is null))
                {
                    legacySoftwareSets.Add(nonDecoratedInstalledLegacySoftware);
                }

                var legacyApplicationsAndSets = GenerateSystemImageChoices(legacySoftwareSets);
                if (legacyApplicationsAndSets.Any())
                {
                    choices.Add(CreateCategoryChoice(LocalizedResources.FormatDialog_SoftwareSetSectionTitle));
                    choices.AddRange(legacyApplicationsAndSets);
                }

                CustomInstallationChoice.IsCurrentlyInstalled = SoftwareManagementModel.HasCustomInstall;
                choices.Add(CustomInstallationChoice);
            }

            Choices = choices;

            // The installed entry wins the initial selection. Otherwise the first base image is
            // chosen, which is the highest version under the ordering in
            // GenerateSystemImageChoices. If both are missing the selection is null and Next stays
            // disabled.
            var installedChoice = choices.FirstOrDefault(c => c.IsCurrentlyInstalled);

            SelectedChoice = installedChoice ?? systemImageChoices.FirstOrDefault();
        }

        /// <summary>
        /// When we replace font-stm2 in the full stack, we want to show it, but hide font-stm1.
        /// </summary>
        private IReadOnlyList<SoftwareComponent> FilterApplicationVersions(IEnumerable<SoftwareComponent> applications,
            SoftwareComponent installedLegacySoftware)
        {
            // Components are grouped by Id and only the highest PackageVersion per Id is kept. For
            // example, Id A at 1.0 and 1.2 leaves just 1.2. Each Version is parsed by
            // PackageVersion, which throws on null, empty or non-matching strings.
            var filteredApplications = applications
                .ToLookup(c => c.Id)
                .Select(g => g.OrderByDescending(c => new PackageVersion(c.Version)).First())
                .ToList();

            // Add the installed legacy software from target to the list to capture its availbility
            if (!(installedLegacySoftware is null))
            {
                // The installed component replaces the kept entry with the same Id, even if that
                // entry is newer. If no entry shares its Id, it is appended.
                var index = filteredApplications.FindIndex(c => c.Id == installedLegacySoftware.Id);
                if (index == -1)
                {
                    filteredApplications.Add(installedLegacySoftware);
                }
                else
                {
                    filteredApplications[index] = installedLegacySoftware;
                }
            }

            return filteredApplications;
        }

        private IReadOnlyList<SystemImageChoice> GenerateSystemImageChoices(IEnumerable<SoftwareComponent> components)
        {
            // Sorted by version descending with the natural string comparer, then by title
            // ascending for equal versions.
            return components
                .OrderByDescending(x => x.Version, NaturalStringComparer.Instance)
                .ThenBy(x => x.Title)
                .Select(x => new SystemImageChoice(x, null)
                {
                    IsCurrentlyInstalled = IsInstalledComponent(x)
                })
                .ToList();
        }

        private bool IsInstalledComponent(SoftwareComponent component)
        {
            // A component counts as installed if it equals either the installed system image or
            // the installed legacy software.
            return component.Equals(SoftwareManagementModel.InstalledSystemImage) ||
                component.Equals(SoftwareManagementModel.InstalledLegacySoftware);
        }

        private SystemImageChoice CreateCategoryChoice(string title, string description = null)
        {
            return new SystemImageChoice(new SoftwareComponent(null, null, title, ComponentType.Unknown, description), null);
        }

        protected override Task OnNextAsync()
        {
            BasePageViewModel nextPage;
            SoftwareComponent selectedImage = SelectedChoice.SystemImage;

            // Re-selecting the installed image skips formatting and goes straight to the offline
            // feed prompt. Any other choice formats, with or without the warning page first.
            if (selectedImage.Equals(SoftwareManagementModel.InstalledSystemImage))
            {
                nextPage = new OfflineFeedPromptPageViewModel(PageNavigator, SoftwareManagementModel);
            }
            else if (ShouldWarnOnNextPage(selectedImage))
            {
                nextPage = new FormatWarningPageViewModel(SoftwareManagementModel, this, selectedImage);
            }
            else
            {
                nextPage = new FormatPageViewModel(PageNavigator, SoftwareManagementModel, selectedImage);
            }

            return nextPage.InitializeAsync();
        }

        /// <summary>
        /// Determines if we should open FormatWarningPageViewModel page or skip it and move on to FormatPageViewModel
        /// </summary>
        /// <param name="selectedImage">The selected system image or legacy startup we are trying to install</param>
        /// <returns>True if we should show the formatting warning page</returns>
        private bool ShouldWarnOnNextPage(SoftwareComponent selectedImage)
        {
            // The warning is needed when any system image is already installed, or when formatting
            // to the selection requires boot flow migration, even on an empty target.
            return !(SoftwareManagementModel.InstalledSystemImage is null) // existing software is installed
                || SoftwareManagementModel.FormatRequiresBootFlowMigration(selectedImage);
        }
    }
}
