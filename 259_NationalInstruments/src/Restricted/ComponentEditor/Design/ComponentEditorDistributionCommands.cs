/*
 * Turns an installed, read-only add-on package reference into an editable copy, and registers the
 * EULA, license and palette support-file kinds for distributions. An envoy service factory
 * attaches an alert service to referenced-file envoys. When a document opens, that service asks
 * the package's duplication service whether copying is supported, then posts a read-only alert on
 * the UI thread; the alert offers the Duplicate Add-On command only when copying is supported. The
 * command makes sure the project is saved, walks up to the package reference envoy, counts its
 * contents and asks the user to confirm. It then hands off to a progress view model, which starts
 * the duplication without awaiting it and shows a modal dialog. The view model advances once per
 * progress callback and completes or cancels its DuplicationTask.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core.IO;
using System;
using System.Windows;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Duplicates a package reference and its contents so they can be edited.
    /// </summary>
    internal sealed class DuplicateAddonProgressDialogViewModel : INotifyPropertyChanged
    {
        private int _totalSteps;
        private int _currentStep;
        double _completePercentage;
        string _taskDescription;
        bool _cancelButtonEnabled;
        /// <summary>
        /// Backs DuplicationTask. AbortProgress cancels it on a user cancel or a duplication error;
        /// otherwise the finally in DuplicateAddonAsync sets it to true. Both use Try* calls, so
        /// whichever comes first decides the outcome and the later call does nothing.
        /// </summary>
        TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();
        ICommand _cancelCommand;
        IPackageReferenceDuplicateSupport _duplicationService;
        /// <summary>
        /// Owned by the caller. DuplicateAddon creates it in a using block and disposes it after
        /// the modal dialog returns; this class only cancels it.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// totalSteps is the package content count from CalculateNumberOfPackageContents and
        /// becomes ProgressMaximum. The three reference arguments are checked for null, but
        /// totalSteps is not checked.
        /// </summary>
        public DuplicateAddonProgressDialogViewModel(int totalSteps, IPackageReferenceDuplicateSupport duplicationService, DocumentEditSite editSite, CancellationTokenSource cancellationTokenSource)
        {
            Verifier.VerifyArgumentIsNotNull(duplicationService, nameof(duplicationService));
            Verifier.VerifyArgumentIsNotNull(editSite, nameof(editSite));
            Verifier.VerifyArgumentIsNotNull(cancellationTokenSource, nameof(cancellationTokenSource));

            ProgressMaximum = totalSteps;
            ProgressValue = 0;
            TaskDescription = FormatTaskDescription(totalSteps, editSite);
            CancelButtonEnabled = true;
            DocumentEditSite = editSite;
            _duplicationService = duplicationService;
            _cancellationTokenSource = cancellationTokenSource;
        }

        /// <summary>
        /// Starts the duplication and then blocks in ShowModal. The duplication keeps running
        /// through its awaits while the modal dialog is up. The caller's using block disposes the
        /// token source only after ShowModal returns.
        /// </summary>
        public void DuplicateAddonAndShowDialog()
        {
            var progressDialog = new DuplicateAddonProgressDialog(this);
            // The returned task is not awaited here; duplicate errors of the
            // PackageReferenceDuplicateException kind are caught inside DuplicateAddonAsync
            // itself.
            AsyncHelpers.IgnoreAwait(DuplicateAddonAsync());

            // synchronous to prevent leaving progress dialog open after async execution
            progressDialog.ShowModal(DocumentEditSite.RootVisual, null, null);
        }

        public DocumentEditSite DocumentEditSite { get; }

        public Task<bool> DuplicationTask => _taskCompletionSource.Task;

        /// <summary>
        /// The RelayCommand is created on first access and cached, so bindings always see the same
        /// instance.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel));

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This and the following bound properties have private setters. Each setter raises
        /// PropertyChanged only when the value actually changes, so re-assigning an equal value
        /// does not refresh the dialog.
        /// </summary>
        public int ProgressMaximum
        {
            get
            {
                return _totalSteps;
            }
            private set
            {
                if (_totalSteps != value)
                {
                    _totalSteps = value;
                    OnPropertyChanged();
                }
            }
        }

        public int ProgressValue
        {
            get
            {
                return _currentStep;
            }
            private set
            {
                if (_currentStep != value)
                {
                    _currentStep = value;
                    OnPropertyChanged();
                }
            }
        }

        public string TaskDescription
        {
            get
            {
                return _taskDescription;
            }
            private set
            {
                if (_taskDescription != value)
                {
                    _taskDescription = value;
                    OnPropertyChanged();
                }
            }
        }

        public double CompletePercentage
        {
            get
            {
                return _completePercentage;
            }
            private set
            {
                if (_completePercentage != value)
                {
                    _completePercentage = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool CancelButtonEnabled
        {
            get
            {
                return _cancelButtonEnabled;
            }
            private set
            {
                if (_cancelButtonEnabled != value)
                {
                    _cancelButtonEnabled = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// argument.
        /// </summary>
        void OnPropertyChanged([CallerMemberName]string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Invoked by the duplication service once per finished item. With a maximum of 4, the
        /// third call gives ProgressValue 3 and CompletePercentage 0.75. The fourth call gives 1.0
        /// and disables Cancel, since nothing is left to cancel. The percentage is a 0–1 fraction,
        /// not 0–100.
        /// </summary>
        void UpdateProgress()
        {
            ++ProgressValue;
            CompletePercentage = (double)ProgressValue / ProgressMaximum;
            if (ProgressValue == ProgressMaximum)
            {
                CancelButtonEnabled = false;
            }
        }

        async Task DuplicateAddonAsync()
        {
            // Editor type, absolute qualified name and project are read before the await.
            // Afterwards they are used to resolve the item by the same name and reopen it with the
            // same editor type.
            var documentType = DocumentEditSite.EditControl.EditorInfo.EditorType;
            var qualifiedName = DocumentEditSite.EditControl.Document.Envoy.MakeAbsoluteQualifiedName();
            var project = DocumentEditSite.EditControl.Document.Envoy.Project;
            
            try
            {
                await _duplicationService.DuplicatePackageReferenceAsync(_cancellationTokenSource.Token, () => UpdateProgress());
                    
                // The copy is opened only when the project is rooted; otherwise the method just
                // finishes.
                if (project.IsRooted)
                {
                    await OpenDuplicatedDocumentAsync(qualifiedName, documentType, project);
                }
            }
            catch (PackageReferenceDuplicateException e)
            {
                // After the error is shown, AbortProgress cancels DuplicationTask, so the
                // TrySetResult in the finally block has no effect.
                await PackageReferenceDuplicateExceptionHelpers.ShowErrorMessageAsync(e, DocumentEditSite.Host);
                AbortProgress();
            }
            finally
            {
                // Runs on every exit from the method, so DuplicationTask is finished even when
                // nothing cancelled it first.
                _taskCompletionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Resolves the qualified name in the project and opens the first resolved envoy.
        /// ActivateExistingMode.Always brings forward an editor that is already open instead of
        /// opening another.
        /// </summary>
        static async Task OpenDuplicatedDocumentAsync(QualifiedName qualifiedName, Type documentType, Project project)
        {
            var envoys = await project.ResolveAsync(qualifiedName);
            await envoys.First().EditAsync(new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.Always,
                EditorType = documentType
            });
        }

        /// <summary>
        /// Cancels DuplicationTask only; it does not touch the cancellation token.
        /// </summary>
        void AbortProgress()
        {
            _taskCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// First signals the token passed to DuplicatePackageReferenceAsync, then cancels
        /// DuplicationTask at once, without waiting for the service to stop.
        /// </summary>
        void Cancel(object param)
        {
            _cancellationTokenSource.Cancel();
            AbortProgress();
        }

        /// <summary>
        /// The name is the project storage path's file name without extension; for example, a
        /// storage path ending in "Demo.proj" gives "Demo", which is formatted together with the
        /// step count.
        /// </summary>
        static string FormatTaskDescription(int totalSteps, DocumentEditSite editSite)
        {
            string name = LongPath.GetFileNameWithoutExtension(editSite.EditControl.Document.Envoy.Project.StoragePath);
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_ProgressDialog_TaskDescription, totalSteps, name);
        }
    }

    /// <summary>
    /// Binds content type "Eula" into the other-files distribution group for files with the
    /// FileExtension extension; Shared creation means one instance is reused.
    /// </summary>
    [ExportDistributionMemberItemGroupBinding("Eula", nameof(OtherFilesDistributionGroupViewModel), EulaDistributionMemberItemViewModelInfo.FileExtension)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class EulaDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        public const string FileExtension = ".rtf";

        public override string MemberContentTypeId => "Eula";

        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_Eula;

        /// <summary>
        /// Keeps the base class's content-type choices and adds the Eula choice at the end.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            var eulaChoice = new ChoiceCommandParameterChoice("Eula", null, LocalizedStrings.DistributionMember_ContentType_Eula);
            return base.GetContentTypeChoices(associatedMemberItem).Append(eulaChoice);
        }        
    }

    /// <summary>
    /// Helpers for command parameters whose availability depends on document locks.
    /// </summary>
    static class DistributionLockedDocumentCommandExtensions
    {
        public static bool IsLocked(this IDistributionLockedDocumentCommandParameter commandParameter)
        {
            // ORs IsLocked across all locks. The result is true if any lock reports locked and
            // false for an empty sequence.
            return commandParameter.DocumentLocks.Aggregate(false, (b, document) => b || document.IsLocked);
        }

        public static IEnumerable<ILockDocument> GetDocumentLocks<T>(this T commandParameter)
            where T : ViewModelBase, IDistributionLockedDocumentCommandParameter
        {
            // Returns an empty sequence when Model is not an Element or no service scope exists,
            // which makes IsLocked report false.
            return (commandParameter.Model as Element)?.ElementServices.ServiceScope?.QueryService<ILockDocument>()
                ?? Enumerable.Empty<ILockDocument>();
        }
        /// <summary>
        /// Reacts only to IsLocked changes and asks command bindings to re-evaluate CanExecute.
        /// With a host, the invalidation is scheduled onto the UI thread and not awaited. Without a
        /// host, it runs only if the current thread already has dispatcher access; otherwise the
        /// change is ignored.
        /// </summary>
        public static void HandleIsLockedChanged(this NationalInstruments.Composition.ICompositionHost host, object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ILockDocument.IsLocked))
            {
                if (host != null)
                {
                    // This may not happen on the UI thread like the SourceModel unlock events were
                    // because it could be coming from the IPushDocumentAlert service. That service requires
                    // the host, so the only way to correctly determine the right thread to work on is
                    // by checking it's existence.
                    host.GetSharedExportedValue<IScheduledActivityManager>()
                        .RunUIActivityIfNecessaryAsync(
                            nameof(HandleIsLockedChanged),
                            () => CommandExtensions.InvalidateRequerySuggested());
                }
                else
                {
                    // Without a host there is no scheduler to marshal the call, so work happens
                    // only when already on the dispatcher thread.
                    if (PlatformDispatcher.Current.CheckAccess())
                    {
                        CommandExtensions.InvalidateRequerySuggested();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Binds content type "License" into the other-files group for files with the ".lc" extension.
    /// </summary>
    [ExportDistributionMemberItemGroupBinding("License", nameof(OtherFilesDistributionGroupViewModel), LicenseDistributionMemberItemViewModelInfo.FileExtension)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class LicenseDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        public const string FileExtension = ".lc";

        public override string MemberContentTypeId => "License";

        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_License;

        /// <summary>
        /// Offers exactly one root location, VelleviaRootLocation.IxridexLicensesDirectory, so
        /// license files cannot be placed anywhere else.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(DistributionDefinition distributionDefinition)
        {
            return new ChoiceCommandParameterChoice(VelleviaRootLocation.IxridexLicensesDirectory, null, VelleviaRootLocationToLocalizedString(VelleviaRootLocation.IxridexLicensesDirectory)).ToEnumerable();
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            // Adds the License choice after the base class's content-type choices.
            var licenseChoice = new ChoiceCommandParameterChoice("License", null, LocalizedStrings.DistributionMember_ContentType_License);
            return base.GetContentTypeChoices(associatedMemberItem).Append(licenseChoice);
        }
    }

    /// <summary>
    /// Binds content type "Palette" into the other-files group for ".pal" files, following the same
    /// pattern as the EULA and license bindings.
    /// </summary>
    [ExportDistributionMemberItemGroupBinding("Palette", nameof(OtherFilesDistributionGroupViewModel), ".pal")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class PaletteDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        public override string MemberContentTypeId => "Palette";

        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_Palette;

        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            var supportFileChoice = new ChoiceCommandParameterChoice("Palette", null, LocalizedStrings.DistributionMember_ContentType_Palette);
            return base.GetContentTypeChoices(associatedMemberItem).Append(supportFileChoice);
        }
    }

    /// <summary>
    /// Registers the alert service per envoy. The part metadata ties it to the
    /// DisplayAlertForInstalledContent feature toggle.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPushDocumentAlert))]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DisplayAlertForInstalledContent")]
    public sealed class PackageReferenceContentsDocumentAlertServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new PackageReferenceContentsDocumentAlertService();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // A service is created only for referenced-file envoys that are associated with a
            // by-reference root and belong to a project that can edit components.
            return ReferencedFileServiceHelpers.IsReferencedFileEnvoy(envoy)
                && envoy.IsAssociatedWithByReferenceRoot()
                && FeatureSetSupportsComponentEditing(envoy);
        }

        private static bool FeatureSetSupportsComponentEditing(Envoy envoy)
        {
            // Treats a registered file type for ".gcomp" as the sign that the project's feature
            // set supports component editing.
            return envoy.Project.FileTypeManager.GetFileTypeForExtension(".gcomp") != null;
        }

        /// <summary>
        /// Adds a read-only alert to installed add-on documents when they open, and supplies the
        /// command that duplicates the add-on.
        /// </summary>
        private class PackageReferenceContentsDocumentAlertService : EnvoyService, IPushDocumentAlert, IDisposable
        {
            /// <summary>
            /// Shown as the learn-more hyperlink in the duplicate confirmation prompt.
            /// </summary>
            static readonly Uri LearnMoreAboutAddonsUri = new Uri("http://support.example/express.nsf/bycode/exumsm");

            /// <summary>
            /// ICommand for the "Duplicate Add-On" button on the document alert.
            /// </summary>
            public static readonly ICommandEx DuplicateAddOnCommand = new ShellRelayCommand(OnDuplicateAddOn)
            {
                UniqueId = "NI.DocumentCommands:DuplicateAddOn",
                LabelTitle = LocalizedStrings.DocumentCommands_DuplicateAddonCommandName
            };

            /// <summary>
            /// Guards _cancellationTokenSource between AddAlertAsync, which creates and disposes
            /// it, and OnDocumentClosed, which cancels it.
            /// </summary>
            private object _lock = new object();
            private CancellationTokenSource _cancellationTokenSource;

            /// <inheritdoc />
            public void OnDocumentOpened(Document document)
            {
                // Fire-and-forget, so opening the document is not held up by the
                // duplication-support query.
                AsyncHelpers.IgnoreAwait(AddAlertAsync(document));
            }

            async Task AddAlertAsync(Document document)
            {
                lock (_lock)
                {
                    // A fresh token source for each open lets OnDocumentClosed cancel this
                    // particular alert's pending work.
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                try
                {
                    // Stays true when the package has no duplication service; only that service's
                    // answer can make it false. A false answer gives the licensed-content alert,
                    // which cannot be closed and has no command.
                    bool supportsDuplication = true;
                    // The service is looked up on the package reference envoy, not on the
                    // document's own envoy, which may be a child resource.
                    var duplicationService = FindPackageReference(AssociatedEnvoy).QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();
                    if (duplicationService != null)
                    {
                        // Uses the token so that closing the document cancels the query. The
                        // resulting OperationCanceledException is swallowed below, and no alert is
                        // added.
                        supportsDuplication &= await duplicationService.SupportsConvertPackageReferenceToEditableCopyAsync(_cancellationTokenSource.Token);
                    }

                    // The alert is built and added on the UI thread through the scheduled activity
                    // manager.
                    await Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(
                        AsyncTaskPriorityToken.WorkerNormal,
                        "Display document alert for installed content",
                        () =>
                        {
                            var image = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "Shell/Images/LockImage2.png");
                            // Each argument switches on supportsDuplication: message, alert id,
                            // close behavior, and whether the Duplicate Add-On command is
                            // attached.
                            document.AddAlert(image, supportsDuplication ? LocalizedStrings.Document_AlertWhenOpeningInstalledContent : LocalizedStrings.Document_AlertWhenOpeningLicensedContent, null,
                                0.5, Guid.Empty,
                                supportsDuplication ? "READ_ONLY_INSTALLED_CONTENT" : "READ_ONLY_LICENSED_CONTENT",
                                AlertCategory.ProvidesReadOnlyModeAndUserAlerts,
                                supportsDuplication ? AlertCloseBehavior.AlertCanBeClosed : AlertCloseBehavior.AlertCannotBeClosed,
                                false,
                                supportsDuplication ? DuplicateAddOnCommand : null);
                        });
                }
                catch (OperationCanceledException)
                {
                }

                // Once the alert work has finished or been cancelled, the token source is disposed
                // and cleared under the lock. A later OnDocumentClosed then finds null and does
                // nothing.
                lock (_lock)
                {
                    DisposeCancellationToken();
                }
            }

            /// <inheritdoc />
            public void OnDocumentClosed()
            {
                lock (_lock)
                {
                    // Cancels any alert work still pending for this document.
                    _cancellationTokenSource?.Cancel();
                }
            }

            /// <inheritdoc />
            public void Dispose()
            {
                DisposeCancellationToken();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Handles the alert button. If the project is new and unsaved, the user must agree to
            /// save and the save must return true; otherwise nothing happens.
            /// </summary>
            private static async void OnDuplicateAddOn(ICommandParameter parameter, ICompositionHost host, DocumentEditSite editSite)
            {
                // Check that the document is saved before letting the user make a copy
                if (IsProjectNewAndUnsaved(editSite) && !await PromptToSaveProjectAsync(editSite))
                {
                    return;
                }

                var documentEnvoy = editSite.EditControl.Document.Envoy;
                // Get Package Reference Envoy because the command might get invoked from a child resource
                var packageEnvoy = FindPackageReference(documentEnvoy);
                // A missing service has already been logged by GetDuplicationService, so the
                // handler simply stops.
                var duplicationService = GetDuplicationService(packageEnvoy);
                if (duplicationService == null)
                {
                    return;
                }

                int numberOfContents;
                try
                {
                    // Counting can fail with PackageReferenceDuplicateException, which is shown to
                    // the user before returning.
                    numberOfContents = duplicationService.CalculateNumberOfPackageContents();
                }
                catch (PackageReferenceDuplicateException e)
                {
                    await PackageReferenceDuplicateExceptionHelpers.ShowErrorMessageAsync(e, host);
                    return;
                }

                // Prompt the user with the number of files that will be duplicated
                if (PromptToDuplicateAddon(packageEnvoy, numberOfContents) == MessageBoxResult.OK)
                {
                    // Duplication starts only when the user confirms with OK; Cancel leaves
                    // everything unchanged.
                    DuplicateAddon(duplicationService, editSite, numberOfContents);
                }
            }

            /// <summary>
            /// Starts at the envoy itself if its manager references another envoy manager, and
            /// otherwise at its referencing envoy. It then climbs the ReferencingEnvoy chain to the
            /// first envoy that references a package interface definition. Returns null if the
            /// chain ends first.
            /// </summary>
            static Envoy FindPackageReference(Envoy envoy)
            {
                for (Envoy currentEnvoy = envoy.EnvoyManager.ReferencesEnvoyManager() ? envoy : envoy.EnvoyManager.ReferencingEnvoy;
                    currentEnvoy != null;
                    currentEnvoy = currentEnvoy.EnvoyManager.ReferencingEnvoy)
                {
                    if (currentEnvoy.ReferencesPackageInterfaceDefinition())
                    {
                        return currentEnvoy;
                    }
                }

                return null;
            }

            /// <summary>
            /// Does not lock by itself; the calls in AddAlertAsync take _lock around it.
            /// </summary>
            private void DisposeCancellationToken()
            {
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
            }

            static bool IsProjectNewAndUnsaved(DocumentEditSite editSite)
            {
                return editSite.EditControl.Document.Envoy.Project.IsNewAndUnsaved;
            }

            static IPackageReferenceDuplicateSupport GetDuplicationService(Envoy packageEnvoy)
            {
                var duplicationService = packageEnvoy.QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();

                if (duplicationService == null)
                {
                    var message = $"{nameof(IPackageReferenceDuplicateSupport)} service is required to duplicate add-ons.";
                    // Logged with a fixed numeric tag; the caller treats the null result as a
                    // reason to stop.
                    Log.ReportError(620134017u /*Tag for IPackageReferenceDuplicateSupport*/, message);
                }

                return duplicationService;
            }

            static MessageBoxResult PromptToDuplicateAddon(Envoy packageEnvoy, int numberOfContents)
            {
                // The prompt shows the last segment of the envoy name with its extension removed,
                // together with the content count.
                string packageName = StringUtilities.GetFileNameWithoutExtension(packageEnvoy.Name.Last);

                return (MessageBoxResult)new NIMessageBox(new MessageBoxShowOptions
                {
                    MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_PromptDialog_Message, packageName, numberOfContents),
                    Caption = LocalizedStrings.DuplicateAddon_PromptDialog_Title,
                    Button = NIMessageBoxButton.OKCancel,
                    OkayButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_OKButton,
                    Hyperlink = LearnMoreAboutAddonsUri,
                    HyperlinkButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_LearnMore
                }).Show();
            }

            static Task<bool> PromptToSaveProjectAsync(DocumentEditSite editSite)
            {
                // OK here means "save". The save task's result is returned, and Cancel yields
                // false, so the caller returns without duplicating.
                var allowCancel = (NIMessageBoxResult)new NIMessageBox(new MessageBoxShowOptions
                {
                    MessageBoxText = LocalizedStrings.DuplicateAddon_ProjectMustBeSaved,
                    Button = NIMessageBoxButton.OKCancel,
                    OkayButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_SaveButton
                }).Show();

                if (allowCancel == (NIMessageBoxResult)MessageBoxResult.OK)
                {
                    var documentManager = editSite.Host.GetSharedExportedValue<IDocumentManager>();
                    return documentManager.SaveProjectAsync();
                }

                return Task.FromResult(false);
            }

            static void DuplicateAddon(IPackageReferenceDuplicateSupport duplicationService, DocumentEditSite editSite, int numberOfContents)
            {
                // The token source lives only while the modal progress dialog is shown and is
                // disposed as soon as ShowModal returns.
                using (var cancellationTokenSource = new CancellationTokenSource())
                {
                    var viewModel = new DuplicateAddonProgressDialogViewModel(numberOfContents, duplicationService,
                                                                              editSite, cancellationTokenSource);

                    viewModel.DuplicateAddonAndShowDialog();
                }
            }
        }
    }
}
