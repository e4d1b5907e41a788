/*
 * Drives the conversion wizard by keeping one view model per wizard stage and switching
 * ActiveViewModel among them as the user and the background conversion task move forward. The
 * constructor gives the background task a dedicated dispatcher for standalone conversion, or a
 * shared dispatcher built on the current dispatcher for in-product conversion.
 * InitializeForLoadPhase must be called on the UI thread before the task reports back, because the
 * completion and load-finished handlers post their work to the dispatcher captured there. When the
 * load phase finishes, an auto-run starts conversion at once. Otherwise the required packages are
 * gathered and checked, which leads to either the packages view or the preview. When the worker
 * completes, the two cancel flags decide which view follows, and Reset then unhooks the handlers
 * and clears the flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using NationalInstruments.Restricted.Conversion.Classic.ConversionWizard;
using NationalInstruments.Shell;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    using AllowSharp = NationalInstruments.Restricted.Conversion.Classic.ConversionWizard.AllowSharp;

    /// <summary>
    /// The ApplicationViewModel class controls which ViewModel is active.
    /// Any other class may call its public properties and methods to communicate
    /// commands between viewmodels.
    /// </summary>
    [AllowSharp(NationalInstruments.Restricted.RestrictionLevels.Sharp11)]
    internal class ApplicationViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled during each load phase from the task's necessary packages, with at most one entry
        /// per title (case-insensitive), and cleared again when the next load phase finishes.
        /// </summary>
        private readonly ObservableCollection<PackageReference> _packageReferences = new ObservableCollection<PackageReference>();
        private NationalInstruments.Core.ViewModelBase _activeViewModel;
        /// <summary>
        /// Records the view model shown when ShowSettings was called, so CloseSettings can return
        /// to it.
        /// </summary>
        private NationalInstruments.Core.ViewModelBase _previousStage;
        /// <summary>
        /// Names the stage whose view model ActiveViewModel returns until a view model is assigned
        /// explicitly.
        /// </summary>
        private readonly WizardStage _initialStage;
        /// <summary>
        /// Set by CancelConversion and read by the completion handler; Reset sets it back to false.
        /// </summary>
        private bool _canceledFromPreview;
        /// <summary>
        /// Set from the task's LoadPhaseCanceled event; in the completion handler it takes
        /// precedence over _canceledFromPreview.
        /// </summary>
        private bool _canceledDuringLoadPhase;
        /// <summary>
        /// Captured by InitializeForLoadPhase, used as the target for marshalled task events, and
        /// set to null by Reset.
        /// </summary>
        private Dispatcher _dispatcher;
        private bool _backgroundOperationPending;
        private bool _anyPackagesNotInstalled;

        internal const string ActiveViewModelPropertyName = "ActiveViewModel";
        internal const string BackgroundOperationPendingPropertyName = "BackgroundOperationPending";
        internal const string AnyPackagesNotInstalledPropertyName = "AnyPackagesNotInstalled";
        
        /// <summary>
        /// The conversion info to use for conversion
        /// </summary>
        public ConversionInfo ConversionData { get; set; }

        /// <summary>
        /// Whether we have any background operations pending which require
        /// blocking the UI
        /// </summary>
        public bool BackgroundOperationPending
        {
            get
            {
                return _backgroundOperationPending;
            }
            set
            {
                // PropertyChanged is raised only on an actual change, so assigning the same value
                // twice produces one notification.
                if (value != _backgroundOperationPending)
                {
                    _backgroundOperationPending = value;
                    NotifyPropertyChanged(BackgroundOperationPendingPropertyName);
                }
            }
        }

        /// <summary>
        /// All of the packages that are necessary for conversion.
        /// </summary>
        public ObservableCollection<PackageReference> NecessaryPackageReferences
        {
            get
            {
                return _packageReferences;
            }
        }

        public bool AnyPackagesNotInstalled
        {
            get
            {
                return _anyPackagesNotInstalled;
            }
            set
            {
                if (value != _anyPackagesNotInstalled)
                {
                    _anyPackagesNotInstalled = value;
                    NotifyPropertyChanged(AnyPackagesNotInstalledPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the current viewmodel.
        /// </summary>
        public ViewModelBase ActiveViewModel
        {
            get
            {
                // Before any stage change, this falls back to the initial stage's view model
                // without storing it, so _activeViewModel stays null until the setter runs.
                if (_activeViewModel == null)
                {
                    return GetViewModel(_initialStage);
                }
                return _activeViewModel;
            }
            set
            {
                // Unlike the other properties, this setter raises PropertyChanged even when the
                // value is unchanged.
                _activeViewModel = value;
                NotifyPropertyChanged(ActiveViewModelPropertyName);
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes an instance of the AppViewModel class.
        /// </summary>
        /// <param name="wizardStage">Decides what the first stage is.</param>
        /// <param name="inputStage">Which input stage we should be using.</param>
        /// <param name="conversionInfo">The conversion info.</param>
        public ApplicationViewModel(WizardStage wizardStage, InputViewStage inputStage, ConversionInfo conversionInfo)
        {
            // Sets up the different ViewModels for this application.
            ConversionData = conversionInfo;

            // Initialize background task communications and controls.
            ConversionData.ConversionTask = new NationalInstruments.Restricted.Conversion.Classic.ConversionWizard.ConversionWizardBackgroundTask(ConversionData.HostConfiguration, !ConversionData.UserInterfaceSettings.InProductConversion ? (DispatcherManager)new DedicatedDispatcherManager(ConversionApplication.LicenseActivationStorage) : (DispatcherManager)new SharedDispatcherManager(Dispatcher.CurrentDispatcher));

            CreateWizardViewModels();

            _initialStage = wizardStage;
            // The enum value is cast directly to the input view's index, so the order of
            // InputViewStage decides which input view shows first.
            InputViewModel.CurrentViewIndex = (int)inputStage;
        }

        #endregion

        #region Wizard Commands

        public void ShowConversionView()
        {
            ChangeWizardView(WizardStage.ConversionView);
        }

        /// <summary>
        /// Called to initialize background tasks and show the conversion view
        /// </summary>
        public void InitializeForLoadPhase()
        {
            // The Invoke_ handlers post to this dispatcher, so this method must run on the UI
            // thread before the task raises its events.
            _dispatcher = Dispatcher.CurrentDispatcher;
            ConversionData.ConversionTask.RunWorkerCompleted += Invoke_BackgroundWorker_RunWorkerCompleted;
            // The cancel handler is not marshalled; it only sets a flag on whichever thread raises
            // the event.
            ConversionData.ConversionTask.LoadPhaseCanceled += HandleLoadPhaseCanceled;
            ConversionData.ConversionTask.LoadPhaseFinished += Invoke_BackgroundWorker_LoadPhaseFinished;
        }

        /// <summary>
        /// Proceeds with actual conversion process after moving to conversion tab.
        /// </summary>
        public void StartConversionPhase()
        {
            // The task resumes first; the conversion view model is then prepared and shown.
            ConversionData.ConversionTask.ProceedWithConversion();
            ConversionViewModel.InitializeForConversionPhase();
            ChangeWizardView(WizardStage.ConversionView);
        }

        /// <summary>
        /// Cancel button pressed, start the cancel process and prepare for showing the
        /// drag and drop UI.
        /// </summary>
        public void CancelConversion()
        {
            // Both flags are read later: the completion handler clears BackgroundOperationPending
            // and resets the task, so the UI stays blocked until the cancel actually finishes.
            _canceledFromPreview = true;
            BackgroundOperationPending = true;
            ConversionData.ConversionTask.Cancel();
            // The input view appears immediately, while the cancel completes in the background.
            ChangeWizardView(WizardStage.InputView);
        }

        /// <summary>
        /// Opens the conversion help site.
        /// </summary>
        public void OpenHelp()
        {
            // Builds the link as the base product URL, then the general link resource, then a
            // trailing slash.
            string link = string.Format(CultureInfo.InvariantCulture, "{0}{1}/",
                ConversionWizardHelpers.GetBaseProductUrl(),
                ConversionIdUrlResources.GeneralLink);

            // If ConversionTask is null, the ?. operator passes a null host.
            NationalInstruments.Core.LaunchProductWebRequestHelpers.LaunchProductWebRequest(
                ConversionData.ConversionTask?.Host, link);
        }

        /// <summary>
        /// Navigate to the input view.
        /// </summary>
        private void ChangeToInputView(InputViewStage newInputStage)
        {
            InputViewModel.ChangeInputView(newInputStage);
            ChangeWizardView(WizardStage.InputView);
        }

        # region Settings

        /// <summary>
        /// Shows the conversion settings for the user to change.
        /// </summary>
        public void ShowSettings()
        {
            // Saves the current stage so CloseSettings can restore it.
            _previousStage = ActiveViewModel;
            ChangeWizardView(WizardStage.SettingsView);
        }
        #endregion

        #region Preview

        /// <summary>
        /// Initializes and shows the preview view.
        /// </summary>
        public async Task ShowPreviewViewAsync()
        {
            // The output tree is calculated before the view switches, so the preview opens with it
            // already computed.
            await ConversionData.ConversionTask.CalculateOutputTreeAsync();
            ChangeWizardView(WizardStage.PreviewView);
        }

        /// <summary>
        /// Closes the conversion settings (and keeps any modified values).
        /// </summary>
        public void CloseSettings()
        {
            // If ShowSettings was never called, this assigns null, and the ActiveViewModel getter
            // then falls back to the initial stage's view model.
            ActiveViewModel = _previousStage;
        }
        #endregion

        #endregion

        #region CreateWizard Commands

        /// <summary>
        /// Resets the wizard and switches to the drag and drop view.
        /// </summary>
        public void ConvertMore()
        {
            // Both the conversion data and the task are reset before returning to the
            // drag-and-drop input view.
            ConversionData.Reset();
            ConversionData.ConversionTask.Reset();
            ChangeToInputView(InputViewStage.DragAndDropView);
        }
        #endregion

        # region Package Management

        public Task InvalidateInstalledPackagesAsync()
        {
            // Delegates to the PackageLocatorServiceHelper shared by the task's host and returns
            // its task without awaiting it.
            return ConversionData.ConversionTask.Host.GetSharedExportedValue<PackageLocatorServiceHelper>().InvalidateInstalledPackagesAsync();
        }

        public async Task DetermineWhetherPackagesAreInstalledAsync()
        {
            // Packages are checked one at a time, each awaited, while the UI is blocked. For
            // example, three packages with one missing give AnyPackagesNotInstalled = true, and an
            // empty list gives false.
            BackgroundOperationPending = true;
            foreach (var packageReference in _packageReferences)
            {
                await packageReference.SetWhetherInstalledAsync();
            }
            AnyPackagesNotInstalled = _packageReferences.Any(package => !package.IsInstalled);
            BackgroundOperationPending = false;
        }
        #endregion

        #region Private Methods

        private void RecalculateOutputPathsFinishedHandler(object sender, EventArgs args)
        {
            BackgroundOperationPending = false;
        }

        private void HandleLoadPhaseCanceled(object sender, EventArgs e)
        {
            // Runs on the thread that raises the event; it only records the cancel for the
            // completion handler.
            _canceledDuringLoadPhase = true;
        }

        private void Invoke_BackgroundWorker_LoadPhaseFinished(object sender, EventArgs e)
        {
            // BeginInvoke queues the handler on the captured dispatcher and returns without
            // waiting for it.
            _dispatcher.BeginInvoke(new Action(() => BackgroundWorker_LoadPhaseFinished(sender, e)));
        }

        private void BackgroundWorker_LoadPhaseFinished(object sender, EventArgs e)
        {
            // Clears the packages from any earlier load, so stale entries do not carry into this
            // check.
            _packageReferences.Clear();
            AnyPackagesNotInstalled = false;
            // Auto-run skips both the package check and the preview and goes straight to
            // conversion.
            if (ConversionData.UserInterfaceSettings.AutoRun)
            {
                StartConversionPhase();
            }
            else
            {
                // The package check runs fire-and-forget; the string labels it for IgnoreAwait.
                AsyncHelpers.IgnoreAwait(CheckIfPackagesAreInstalledAndProceedAsync(),
                     "BackgroundWorker_LoadPhaseFinished");
            }
        }

        private async Task CheckIfPackagesAreInstalledAndProceedAsync()
        {
            // Duplicates are dropped by title, ignoring case. For example, two URIs whose titles
            // are "Foo Bar" and "foo bar" keep only the first.
            foreach (string packageUri in ConversionData.ConversionTask.GatherNecessaryPackages())
            {
                var packageReference = new PackageReference(packageUri, ConversionData.ConversionTask.Host);
                if (!_packageReferences.Contains(packageReference, new PackageReferenceTitleComparer()))
                {
                    _packageReferences.Add(packageReference);
                }
            }
            await DetermineWhetherPackagesAreInstalledAsync();
            // Missing packages lead to the packages view; otherwise the output tree is calculated
            // and the preview is shown.
            if (AnyPackagesNotInstalled)
            {
                ChangeWizardView(WizardStage.PackagesView);
            }
            else
            {
                await ShowPreviewViewAsync();
            }
        }

        private void Invoke_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _dispatcher.BeginInvoke(new Action(() => BackgroundWorker_RunWorkerCompleted(sender, e)));
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancel during the load phase resets the task and conversion view model, then
            // returns to the drop view. A cancel from the preview resets them and unblocks the UI,
            // leaving the input view already shown by CancelConversion in place. With no cancel,
            // conversion finished is shown.
            if (_canceledDuringLoadPhase)
            {
                HandleCancelFinished();
                ChangeToInputView(InputViewStage.DropView);
            }
            else if (_canceledFromPreview)
            {
                BackgroundOperationPending = false;
                HandleCancelFinished();
            }
            else
            {
                ConversionViewModel.ShowConversionFinished();
            }
            // Unsubscribing here means the next InitializeForLoadPhase does not attach the
            // handlers a second time.
            Reset();
        }

        private void HandleCancelFinished()
        {
            ConversionData.ConversionTask.Reset();
            ConversionViewModel.Reset();
        }

        private void Reset()
        {
            _dispatcher = null;
            ConversionData.ConversionTask.RunWorkerCompleted -= Invoke_BackgroundWorker_RunWorkerCompleted;
            ConversionData.ConversionTask.LoadPhaseCanceled -= HandleLoadPhaseCanceled;
            ConversionData.ConversionTask.LoadPhaseFinished -= Invoke_BackgroundWorker_LoadPhaseFinished;
            _canceledFromPreview = false;
            _canceledDuringLoadPhase = false;
        }

        /// <summary>
        /// Determines which ViewModel is relevant based on the provided wizard stage
        /// and package management stage.
        /// </summary>
        /// <param name="stage">The wizard stage of the application.</param>
        /// <returns>The ViewModel associated with the given stage.</returns>
        private ViewModelBase GetViewModel(WizardStage stage)
        {
            // Any stage not listed returns null, which ActiveViewModel then exposes as is.
            switch (stage)
            {
                case WizardStage.InputView:
                    return InputViewModel;

                case WizardStage.ConversionView:
                    return ConversionViewModel;

                case WizardStage.PreviewView:
                    return PreviewViewModel;

                case WizardStage.SettingsView:
                    return SettingsViewModel;

                case WizardStage.PackagesView:
                    return PackagesViewModel;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets up all of the view models for this wizard.
        /// </summary>
        private void CreateWizardViewModels()
        {
            // Set up the initial StageViewModels.
            InputViewModel = new InputViewModel(InputViewStage.DragAndDropView, ConversionData, this);
            // Each stage view model is given this instance so it can call back into the wizard's
            // commands.
            SettingsViewModel = new SettingsViewModel(ConversionData, this);
            ConversionViewModel = new ConversionViewModel(ConversionData, this);
            PreviewViewModel = new PreviewViewModel(ConversionData, this);
            PackagesViewModel = new PackagesViewModel(this);
        }

        /// <summary>
        /// Change the overall stage of the UI.
        /// </summary>
        private void ChangeWizardView(WizardStage newStage)
        {
            // Goes through the ActiveViewModel setter, so bound views receive PropertyChanged.
            ActiveViewModel = GetViewModel(newStage);
        }
        #endregion

        internal InputViewModel InputViewModel { get; private set; }

        internal SettingsViewModel SettingsViewModel { get; private set; }

        internal PreviewViewModel PreviewViewModel { get; private set; }

        internal PackagesViewModel PackagesViewModel { get; private set; }

        internal ConversionViewModel ConversionViewModel { get; private set; }

        /// <summary>
        /// Treats two references as equal when their titles match under a case-insensitive
        /// current-culture comparison; it is used only for the Contains check in the package
        /// gathering.
        /// </summary>
        private class PackageReferenceTitleComparer : EqualityComparer<PackageReference>
        {
            public override bool Equals(PackageReference x, PackageReference y)
            {
                return x.Title.Equals(y.Title, StringComparison.CurrentCultureIgnoreCase);
            }

            public override int GetHashCode(PackageReference obj)
            {
                return obj.GetHashCode();
            }
        }
    }
}
