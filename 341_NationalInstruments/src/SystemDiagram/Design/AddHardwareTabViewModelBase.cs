using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    internal abstract class AddHardwareTabViewModelBase : ViewModelBase
    {
        protected const string ModelKey = "Model";
        protected const string IsAddedInRemoteSystemKey = "IsAddedInRemoteSystem";

        private IReadOnlyList<SelectableHost> _selectableHosts;
        private bool _isBusy;

        protected AddHardwareTabViewModelBase(AddHardwareDialogViewModel dialogViewModel)
        {
            DialogViewModel = dialogViewModel;
            Host = DialogModel.QueryService<ICompositionHost>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the ICompositionHost
        /// </summary>
        public ICompositionHost Host { get; }

        /// <summary>
        /// Gets the AddHardwareDialogViewModel
        /// </summary>
        public AddHardwareDialogViewModel DialogViewModel { get; }

        /// <summary>
        /// Gets the AddHardwareDialogModel from the AddHardwareDialogViewModel
        /// </summary>
        public AddHardwareDialogModel DialogModel => DialogViewModel.DialogModel;

        /// <summary>
        /// Gets or sets whether or not the busy indicator is shown
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // The dialog and IsIdle are only notified when the value actually changes.
                if (SetProperty(ref _isBusy, value))
                {
                    // Update the dialog when the tab busy state changes
                    DialogViewModel.SetTabIsBusy(this, _isBusy);
                    NotifyPropertyChanged("IsIdle");
                }
            }
        }

        /// <summary>
        /// Gets if the UI is idle
        /// </summary>
        public bool IsIdle => !IsBusy;

        /// <summary>
        /// Gets the available remote systems shown in the host combo box
        /// </summary>
        public IReadOnlyList<SelectableHost> SelectableHosts
        {
            get { return _selectableHosts; }
            set { SetProperty(ref _selectableHosts, value); }
        }

        /// <summary>
        /// This is called when the Add or Cancel buttons are pressed to close the dialog
        /// </summary>
        public void RequestClose()
        {
            DialogViewModel.RequestClose();
        }

        /// <summary>
        /// This is called when the dialog is being closed so that tabs can clean up active processes.
        /// </summary>
        public virtual void OnDialogClosing()
        {
            // Clearing the busy state on close also clears this tab's busy flag in the dialog.
            IsBusy = false;
        }

        protected virtual void UpdateSelectableHosts()
        {
            // The first entry is always a default SelectableHost, present even when no remote
            // system is connected or the manager is null.
            var hosts = new List<SelectableHost> { new SelectableHost() };
            // The null-conditional leaves remotes null when there is no remote systems manager;
            // only connected systems are listed.
            var remotes = DialogModel.RemoteSystemsManager?.RemoteSystems
                .Where(rs => rs.IsConnected());
            if (remotes != null)
            {
                hosts.AddRange(remotes.Select(system => new SelectableHost(system, GetPlatformType(system))));
            }
            SelectableHosts = hosts;
        }

        private PlatformSupportType GetPlatformType(IRemoteSystem system)
        {
            // With no composition host available, every remote system is treated as Linux
            // real-time.
            if (Host == null)
            {
                return PlatformSupportType.LinuxRealTime;
            }
            return Host.GetPlatformType(system.PersistentSystemId);
        }

        /// <summary>
        /// Show the list of missing drivers as well as the minimum required version.
        /// </summary>
        protected string FormatMissingDriversMessage(string persistentSystemId, IEnumerable<HardwareDriverPackageInfo> missingDrivers)
        {
            var driversList = string.Empty;
            foreach (var driver in missingDrivers)
            {
                // A display version takes precedence over the minimum required version; when both
                // are null the line shows the name alone.
                var version = driver.DisplayVersion ?? driver.MinimumRequiredVersion?.ToString();
                if (!String.IsNullOrEmpty(version))
                {
                    version = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_MissingDriverPackage_MinimumVersion, version);
                }
                var driverName = RequiredSoftwarePackageDetails.FormatDriverDisplayAndPackageName(driver.DisplayName, driver.PackageName);
                // Each driver goes on its own line after the heading, so the result reads as the
                // heading followed by one line per driver.
                driversList += $"\n{driverName} {version}";
            }
            // An empty driver list yields an empty string rather than a heading with nothing under
            // it.
            if (string.IsNullOrEmpty(driversList))
            {
                return string.Empty;
            }
            // Unlike GetPlatformType, this assumes Host is not null. If the installed software
            // query has not completed, the heading says the installed software could not be
            // determined instead of claiming the drivers are missing.
            var dialogMessage = Host.GetInstalledSoftwareStatus(persistentSystemId) == InstalledSoftwareQueryStatus.Completed
                ? LocalizedStrings.AddHardwareDialog_MissingDriverPackages
                : LocalizedStrings.AddHardwareDialog_CouldNotDetermineInstalledSoftware;
            return $"{dialogMessage}{driversList}";
        }
    }
}
