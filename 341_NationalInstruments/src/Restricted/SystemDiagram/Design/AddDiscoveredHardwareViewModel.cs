/*
 * Backs the dialog view that lists discovered hardware and hardware lacking support. The
 * constructor takes both collections and the package manager interface from the dialog model it is
 * given. The install command takes one of three routes: it installs a store item through the
 * dialog model, brings an already running package manager window to the front, or launches the
 * package manager filtered to the hardware's support strings. Launch failures and failures to
 * forget hardware are shown in message boxes instead of being passed on.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using Indust = NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class AddDiscoveredHardwareViewModel : AddChosenHardwareViewModel
    {
        #region Constructors
        public AddDiscoveredHardwareViewModel(Indust.AddHardwareDialogModel addHardwareDialogModel)
            : base(addHardwareDialogModel)
        {
            AvailableDiscoveredSystems = addHardwareDialogModel.AvailableDiscoveredHardware;
            // This lets WPF bindings read the collection while other threads change it, provided
            // those writers lock the same object.
            BindingOperations.EnableCollectionSynchronization(AvailableDiscoveredSystems, _lock);
            MissingSystemDesignerSupportHardware = addHardwareDialogModel.UnsupportedHardware;
            PackageManagerUserInterface = addHardwareDialogModel.PackageManagerUserInterface;
        }
        #endregion

        #region Fields
        /// <summary>
        /// The field is static, so every instance of this view model synchronizes on one shared
        /// lock object.
        /// </summary>
        private static object _lock = new object();
        private bool _showAddChosenHardwareGrid;
        #endregion

        #region Properties
        public ObservableCollection<Indust.HardwareDetails> AvailableDiscoveredSystems { get; }

        public ObservableCollection<Indust.HardwareDetails> MissingSystemDesignerSupportHardware { get; }

        public bool ShowAddChosenHardwareGrid
        {
            get
            {
                return _showAddChosenHardwareGrid;
            }
            set
            {
                _showAddChosenHardwareGrid = value;
                NotifyPropertyChanged(nameof(ShowAddChosenHardwareGrid));
            }
        }

        public IPackageManagerUserInterface PackageManagerUserInterface { get; }

        /// <summary>
        /// Each read of this property builds a new RelayCommand.
        /// </summary>
        public ICommand InstallSupportCommand => new RelayCommand(ExecuteInstallSupport, CanInstallSupport);
        #endregion

        /// <summary>
        /// The checks mirror the branches of ExecuteInstallSupportAsync. A store item needs
        /// command-mode support, and any other item needs the interactive application to be
        /// showable. A missing interface, a parameter that is not HardwareDetails, or a null
        /// identifier disables the command.
        /// </summary>
        bool CanInstallSupport(object parameter)
        {
            var hardwareDetails = parameter as Indust.HardwareDetails;
            if (PackageManagerUserInterface is null || hardwareDetails?.HardwareIdentifier is null)
            {
                return false;
            }

            if (hardwareDetails.StoreQueryResults is null)
            {
                return PackageManagerUserInterface.CanShowInteractiveApplication();
            }

            return PackageManagerUserInterface.CanRunCommandModeApplication;
        }

        void ExecuteInstallSupport(object parameter)
        {
            // The returned task is not awaited, so the UI thread is not blocked.
            this.ExecuteInstallSupportAsync(parameter as Indust.HardwareDetails).IgnoreAwait();
        }

        Task ExecuteInstallSupportAsync(Indust.HardwareDetails hardwareDetails)
        {
            try
            {
                if (!(hardwareDetails.StoreQueryResults is null))
                {
                    // The store-item task is returned as is, so this method's catch handles only
                    // exceptions raised before the task is returned.
                    return this.AddHardwareDialogModel.InstallStoreItemAsync(hardwareDetails);
                }

                var windowHandle = PackageManagerUserInterface.FindRunningInteractiveApplicationWindow();
                // A non-zero handle means the interactive application is already open, so it is
                // focused instead of started a second time.
                if (windowHandle != IntPtr.Zero)
                {
                    NativeWindowMethods.SetForegroundWindow(windowHandle);
                    return AsyncHelpers.CompletedTask;
                }

                var supportStrings = PackageManagementUtilities.GetHardwareSupportStrings(hardwareDetails.HardwareIdentifier);
                var velleviaGuiInputParameters = VelleviaGuiInputParameters.CreateBuilder().WithDefaults().WithFilter(supportStrings).Build();
                PackageManagerUserInterface.LaunchApplication(velleviaGuiInputParameters);
            }
            catch (PackageManagerExecutionException e)
            {
                // A null inner exception leaves the message placeholder empty, because
                // string.Format renders a null argument as empty text.
                NIMessageBox.Show(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.PackageManagerLaunchFailure,
                        e.InnerException?.Message),
                    LocalizedStrings.AddHardwareDialog_AddHardwareDialogTitle);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Only RegistrationException is reported to the user; any other exception from the agent
        /// reaches the caller's task.
        /// </summary>
        internal async Task ForgetHardwareAsync(Indust.HardwareDetails hardwareDetails)
        {
            var hardwareInfo = hardwareDetails.HardwareInfo;
            try
            {
                await hardwareDetails.HardwareAgent.ForgetHardwareAsync(hardwareInfo);
            }
            catch (RegistrationException e)
            {
                NIMessageBox.Show(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.AddHardwareDialog_ForgetDialogException,
                        hardwareInfo.DisplayName,
                        e.Message),
                    LocalizedStrings.AddHardwareDialog_ForgetDialogCaption);
            }
        }
    }
}
