/*
 * Puts a read-only alert on documents opened from content inside a package reference, and can
 * offer a command that duplicates that add-on into an editable copy. The factory binds the alert
 * service only to referenced file envoys tied to a by-reference root, in projects whose file type
 * manager knows the .gcomp type. When a document opens, the service asks the package's duplication
 * service, if there is one, whether conversion is supported, then adds the alert on the UI thread;
 * closing the document cancels that query. The duplicate command may ask the user to save a new
 * project, then counts the package contents, asks for confirmation and hands off to the progress
 * dialog view model.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Creates a service that adds a document alert when opening file contents contained within a package reference.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPushDocumentAlert))]
    public sealed class PackageReferenceContentsDocumentAlertServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new service instance is created on every call, so each one holds its own
            // cancellation state.
            return new PackageReferenceContentsDocumentAlertService();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // All three conditions must hold for the alert service to bind; if any one fails, the
            // envoy gets no alert.
            if (envoy.IsReferencedFileEnvoy() &&
                envoy.IsAssociatedWithByReferenceRoot() &&
                FeatureSetSupportsComponentEditing(envoy))
            {
                return true;
            }
            return false;
        }

        private static bool FeatureSetSupportsComponentEditing(Envoy envoy)
        {
            // Component editing counts as supported when the project's file type manager returns a
            // file type for the .gcomp extension; a null lookup means unsupported.
            return envoy.Project.FileTypeManager.GetFileTypeForExtension(".gcomp") != null;
        }
    }

    /// <summary>
    /// Envoy service adding a document alert when opening file contents contained within a package reference.
    /// </summary>
    internal sealed class PackageReferenceContentsDocumentAlertService : EnvoyService, IPushDocumentAlert, IDisposable
    {
        /// <summary>
        /// Guards _cancellationTokenSource, which AddAlertAsync creates and later disposes and
        /// which OnDocumentClosed cancels.
        /// </summary>
        private readonly object _lock = new object();
        private CancellationTokenSource _cancellationTokenSource;

        /// <inheritdoc />
        public void OnDocumentOpened(Document document)
        {
            // Fire and forget, so opening the document does not wait for the duplication-support
            // query or the alert.
            AddAlertAsync(document).IgnoreAwait();
        }

        private async Task AddAlertAsync(Document document)
        {
            lock (_lock)
            {
                // A fresh source is created on each open, so OnDocumentClosed can cancel the query
                // that is still in flight.
                _cancellationTokenSource = new CancellationTokenSource();
            }

            try
            {
                // Defaults to true, so with no duplication service the installed-content alert and
                // the duplicate command are shown.
                var supportsDuplication = true;
                var duplicationService = FindPackageReference(AssociatedEnvoy).QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();
                if (duplicationService != null)
                {
                    // Only this query gets the token. If it throws OperationCanceledException
                    // after the document closes, the alert is never added.
                    supportsDuplication = await duplicationService.SupportsConvertPackageReferenceToEditableCopyAsync(_cancellationTokenSource.Token);
                }
                    
                // AddAlert runs as a UI activity at worker-normal priority.
                await Host.GetSharedExportedValue<IScheduledActivityManager>().
                    RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal, "Display document alert for installed content", () =>
                {
                    var image = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "Shell/Images/LockImage2.png");
                    // When duplication is supported, the alert reads as installed content, stays
                    // until the user closes it and carries DuplicateAddOnCommand. Otherwise it
                    // reads as licensed content, closes when it loses focus and has no command.
                    document.AddAlert(
                        image,
                        supportsDuplication ? LocalizedStrings.Document_AlertWhenOpeningInstalledContent : LocalizedStrings.Document_AlertWhenOpeningLicensedContent,
                        null,
                        0.5,
                        Guid.Empty,
                        supportsDuplication ? "READ_ONLY_INSTALLED_CONTENT" : "READ_ONLY_LICENSED_CONTENT",
                        AlertCategory.Help,
                        supportsDuplication ? AlertCloseBehavior.UserCloseOnly : AlertCloseBehavior.CloseWhenLosingFocus,
                        false,
                        supportsDuplication ? DuplicateAddOnCommand : null);
                });
            }
            catch (OperationCanceledException) { }

            // This runs after both a completed alert and a cancelled one. The source is disposed
            // and cleared, so a later OnDocumentClosed finds null and returns.
            lock(_lock)
            {
                DisposeCancellationToken();
            }
        }

        /// <inheritdoc/>
        public void OnDocumentClosed()
        {
            lock (_lock)
            {
                // Null before the first open and after AddAlertAsync has finished, so there is
                // nothing to cancel.
                if (_cancellationTokenSource == null)
                    return;

                _cancellationTokenSource.Cancel();
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Releases any token source still held by an unfinished AddAlertAsync.
            DisposeCancellationToken();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Static and shared by every service instance; the handler gets the edit site of the
        /// document where the command was invoked.
        /// </summary>
        public static readonly ICommandEx DuplicateAddOnCommand = new ShellRelayCommand(OnDuplicateAddOn)
        {
            UniqueId = "NI.DocumentCommands:DuplicateAddOn",
            LabelTitle = LocalizedStrings.DocumentCommands_DuplicateAddonCommandName
        };

        /// <summary>
        /// Target of the learn-more hyperlink in the duplicate confirmation box.
        /// </summary>
        private static readonly Uri LearnMoreAboutAddonsUri = new Uri("http://help.example/addons");

        /// <summary>
        /// Steps run in this order: save a new project, find the package reference and its
        /// duplication service, count its contents, confirm with the user, then duplicate. Any step
        /// that declines or fails returns without duplicating.
        /// </summary>
        private static async void OnDuplicateAddOn(ICommandParameter parameter, ICompositionHost host, DocumentEditSite editSite)
        {
            // A new, unsaved project must be saved first. Declining the prompt, or a save that
            // yields false, ends the command.
            if (IsProjectNewAndUnsaved(editSite))
            {
                if (!await PromptToSaveProjectAsync(editSite))
                {
                    return;
                }
            }

            // Climbs from the edited document's envoy to the package reference that contains it.
            var packageEnvoy = FindPackageReference(editSite.EditControl.Document.Envoy);
            var duplicationService = GetDuplicationService(packageEnvoy);
            if (duplicationService == null)
            {
                // GetDuplicationService has already logged the missing service.
                return;
            }
            int numberOfContents;
            try
            {
                // The count feeds both the confirmation text and the progress dialog's maximum. A
                // PackageReferenceDuplicateException here is shown to the user and stops the
                // command.
                numberOfContents = duplicationService.CalculateNumberOfPackageContents();
            }
            catch (PackageReferenceDuplicateException ex)
            {
                await PackageReferenceDuplicateExceptionHelpers.ShowErrorMessageAsync(ex, host);
                return;
            }

            // Only OK proceeds; any other result leaves the add-on untouched.
            if (PromptToDuplicateAddon(packageEnvoy, numberOfContents) == MessageBoxResult.OK)
            {
                DuplicateAddon(duplicationService, editSite, numberOfContents);
            }
        }

        /// <summary>
        /// Finds the first package reference envoy in the chain of referencing envoys.
        /// </summary>
        /// <returns>
        /// Package reference envoy or <see langword="null"/>
        /// if a package reference is not part of the chain.
        /// </returns>
        private static Envoy FindPackageReference(Envoy envoy)
        {
            // Starts at the envoy itself if it references an envoy manager, otherwise at its
            // manager's referencing envoy, and climbs one level per loop. For example, in a chain
            // file, then A, then B, where both A and B reference a package interface definition, A
            // is returned.
            var nextEnvoy = envoy.ReferencesEnvoyManager() ? envoy : envoy.EnvoyManager.ReferencingEnvoy;
            while (nextEnvoy != null)
            {
                if (nextEnvoy.ReferencesPackageInterfaceDefinition())
                {
                    return nextEnvoy;
                }

                nextEnvoy = nextEnvoy.EnvoyManager.ReferencingEnvoy;
            }

            // Null when the chain ends without any package reference.
            return null;
        }

        private void DisposeCancellationToken()
        {
            // The null check and the reset let AddAlertAsync and Dispose both call this without
            // double disposal.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }
        }

        private static bool IsProjectNewAndUnsaved(DocumentEditSite editSite)
        {
            return editSite.EditControl.Document.Envoy.Project.IsNewAndUnsaved;
        }

        private static IPackageReferenceDuplicateSupport GetDuplicationService(Envoy packageEnvoy)
        {
            // Takes the first registered service; any further ones are ignored.
            var duplicationService = packageEnvoy.QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();

            if (duplicationService == null)
            {
                var error = $"{nameof(IPackageReferenceDuplicateSupport)} service is required to duplicate add-ons.";
                // Logs an error but still returns null, and the caller stops on null.
                Log.ReportError(620134017, error);
            }

            return duplicationService;
        }

        private static MessageBoxResult PromptToDuplicateAddon(Envoy packageEnvoy, int numberOfContents)
        {
            // Displays the last segment of the package name without its extension; for example, a
            // package named Widgets.pkg is shown as Widgets.
            var addOnFileName = StringUtilities.GetFileNameWithoutExtension(packageEnvoy.Name.Last);
            var resultButton = new NIMessageBox(new MessageBoxShowOptions
            {
                MessageBoxText = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    LocalizedStrings.DuplicateAddon_PromptDialog_Message,
                    addOnFileName,
                    numberOfContents),
                Caption = LocalizedStrings.DuplicateAddon_PromptDialog_Title,
                Button = NIMessageBoxButton.OKCancel,
                OkayButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_OKButton,
                Hyperlink = LearnMoreAboutAddonsUri,
                HyperlinkButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_LearnMore
            }).Show();

            // The NIMessageBox result is cast to the WPF MessageBoxResult so that callers can
            // compare it with OK.
            return (MessageBoxResult)resultButton;
        }

        private static Task<bool> PromptToSaveProjectAsync(DocumentEditSite editSite)
        {
            var resultButton = new NIMessageBox(new MessageBoxShowOptions
            {
                MessageBoxText = LocalizedStrings.DuplicateAddon_ProjectMustBeSaved,
                Button = NIMessageBoxButton.OKCancel,
                OkayButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_SaveButton
            }).Show();

            // Only OK triggers a save, and the task's result tells the caller whether to continue.
            if (resultButton == (NIMessageBoxResult)MessageBoxResult.OK)
            {
                return editSite.Host.GetSharedExportedValue<IDocumentManager>().SaveProjectAsync();
            }

            // Cancel maps to false, which ends the duplicate command.
            return Task.FromResult(false);
        }

        private static void DuplicateAddon(
            IPackageReferenceDuplicateSupport duplicationService,
            DocumentEditSite editSite,
            int numberOfContents)
        {
            // The token source is disposed when this method returns; meanwhile the view model's
            // Cancel command can cancel it.
            using var cancellationTokenSource = new CancellationTokenSource();
            var duplicateAddonDialogViewModel = new DuplicateAddonProgressDialogViewModel(numberOfContents, duplicationService, editSite, cancellationTokenSource);
            // Starts the background duplication and shows the modal progress dialog.
            duplicateAddonDialogViewModel.DuplicateAddonAndShowDialog();
        }
    }
}
