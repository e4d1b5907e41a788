/*
 * Drives the wizard's package-check page by forwarding actions to the shared ApplicationViewModel.
 * Next either moves straight to the preview or, when packages are missing, shows
 * MissingPackagesDialog modally and moves on only if the user chose Continue. Refresh invalidates
 * the installed-package information and then determines it again. Install finds the package
 * manager executable through the 64-bit registry view and launches it, or shows a message when it
 * cannot be found.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    internal class PackagesViewModel : ViewModelBase
    {
        public ApplicationViewModel ApplicationViewModel => _applicationViewModel;
        readonly ApplicationViewModel _applicationViewModel;

        public string ErrorImageSource => ConversionWizardHelpers.ErrorImage;

        public System.Windows.Input.ICommand NextCommand { get; protected set; }
        public System.Windows.Input.ICommand UpdateListCommand { get; protected set; }
        public System.Windows.Input.ICommand CancelCommand { get; protected set; }
        public System.Windows.Input.ICommand SettingsCommand { get; protected set; }
        public System.Windows.Input.ICommand InstallCommand { get; protected set; }

        public PackagesViewModel(ApplicationViewModel applicationViewModel)
        {
            _applicationViewModel = applicationViewModel;
            NextCommand = new RelayCommand(NextCommandHandler);
            CancelCommand = new RelayCommand(CancelCommandHandler);
            UpdateListCommand = new RelayCommand(UpdateListCommandHandler);
            SettingsCommand = new RelayCommandEx(SettingsCommandHandler)
            {
                LabelTitle = ConversionWizardResources.DropViewSettingsButtonText,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DragAndDropViewModel), ConversionWizardHelpers.SettingsButtonImage)
            };
            InstallCommand = new RelayCommand(InstallCommandHandler);
        }

        private void NextCommandHandler(object obj)
        {
            // The preview is started without waiting for it to finish, so this handler returns at
            // once.
            if (_applicationViewModel.AnyPackagesNotInstalled)
            {
                var window = new MissingPackagesDialog();
                // The callback runs when the dialog closes; it receives the dialog window, which
                // DialogCloseHandler casts back to read the user's choice.
                window.ShowModal(ApplicationViewModel.ConversionData.ConversionWindow, (who, _) => DialogCloseHandler(who), null);
            }
            else
            {
                AsyncHelpers.IgnoreAwait(_applicationViewModel.ShowPreviewViewAsync());
            }
        }

        private void DialogCloseHandler(BaseWindow who)
        {
            MissingPackagesDialogAction action = ((MissingPackagesDialog)who).UserAction;
            // Closing the dialog any way other than Continue records Cancel, so the page stays
            // where it is.
            if (action == MissingPackagesDialogAction.Continue)
                AsyncHelpers.IgnoreAwait(_applicationViewModel.ShowPreviewViewAsync());
        }

        private void CancelCommandHandler(object obj)
        {
            _applicationViewModel.CancelConversion();
        }

        private void UpdateListCommandHandler(Object obj)
        {
            AsyncHelpers.IgnoreAwait(RefreshPackageViewAsync());
        }

        /// <summary>
        /// The second call starts only after the first has completed, so the installed-package
        /// check runs after the invalidation has finished.
        /// </summary>
        private async Task RefreshPackageViewAsync()
        {
            await _applicationViewModel.InvalidateInstalledPackagesAsync();
            await _applicationViewModel.DetermineWhetherPackagesAreInstalledAsync();
        }

        private void SettingsCommandHandler(NationalInstruments.Core.ICommandParameter obj)
        {
            _applicationViewModel.ShowSettings();
        }

        private void InstallCommandHandler(Object obj)
        {
            // Stays null if the registry key is absent or either value is missing or is not a
            // string.
            string packageManagerLocation = null;

            // The package manager records its install folder and executable name in the 64-bit registry view.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey currentVersionKey = baseKey.OpenSubKey(@"SOFTWARE\National Instruments\NI Package Manager\CurrentVersion"))
            {
                if (currentVersionKey != null)
                {
                    string installPath = currentVersionKey.GetValue("Path") as string;
                    string executableName = currentVersionKey.GetValue("GUIExecutableName") as string;
                    if (installPath != null && executableName != null)
                    {
                        packageManagerLocation = LongPath.Combine(installPath, executableName);
                    }
                }
            }

            // A registry entry that points to a file that no longer exists is treated the same as
            // no entry at all.
            if (packageManagerLocation == null || !LongPathFile.Exists(packageManagerLocation))
            {
                MessageBox.Show(ConversionWizardResources.NIPackageManagerNotInstalledText);
                return;
            }
            ProcessHelpers.LaunchLocationAndIgnorePrivilegeEscalation(packageManagerLocation);
        }
    }
}
