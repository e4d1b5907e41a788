/*
 * Shows a warning alert on the open document whenever a non-background change is made to a .NET
 * interface definition, then applies the pending model changes when the model is saved. On save,
 * namespace and type models that are not yet initialized are initialized first, then models marked
 * for deletion or missing from the assembly are deleted. Each model change runs in its own
 * background transaction, and progress is reported through a dialog when an edit site can be
 * found. The document reference set by OnDocumentOpened and cleared by OnDocumentClosed gates both
 * the alert and the dialog; without it, saving still applies the changes silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.DotNetInterface.Design
{
    /// <summary>
    /// Binds to models whose definition type has this name and namespace, and provides a service
    /// that implements IPushDocumentAlert.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPushDocumentAlert)), BindsToModelDefinitionType("DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    internal class DotNetInterfaceEnvoyServiceFactory : EnvoyServiceFactory
    {
        private class DotNetInterfaceEnvoyService : TransactionStateChangedEnvoyService, IPushDocumentAlert
        {
            /// <summary>
            /// A direct cast, so it throws if the envoy's reference definition is not a
            /// DotNetInterfaceDefinition.
            /// </summary>
            private DotNetInterfaceDefinition DotNetInterfaceDefinition
            {
                get
                {
                    return (DotNetInterfaceDefinition)base.AssociatedEnvoy.ReferenceDefinition;
                }
            }

            protected override void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
            {
                // Background transactions are skipped, including the ones this service opens while
                // saving, so its own initialization and deletion work never re-raises the alert.
                if (e.TransactionInfo.Purpose == TransactionPurpose.Background) { return; }
                ShowDocumentAlert();
            }

            public void OnDocumentOpened(Document document)
            {
                _document = document;
            }

            public void OnDocumentClosed()
            {
                // The alert is removed before _document is cleared because the removal action
                // reads _document when it runs; clearing first would turn removal into a no-op.
                CloseDocumentAlert();
                _document = null;
            }
            
            protected override void OnDetach (Envoy associatedEnvoy)
            {
               CloseDocumentAlert();
               base.OnDetach(associatedEnvoy);
            }
            
            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                CloseDocumentAlert();
                base.OnModelClosing(associatedEnvoy);
            }

            protected override async Task OnModelSavingAsync(Envoy associatedEnvoy)
            {
                // The alert is dropped because the deferred changes are about to be applied, and
                // the export is awaited before the base save so the save sees the updated models.
                CloseDocumentAlert();
                await UpdateExportedTypesAndShowDialogAsync(associatedEnvoy);
                await base.OnModelSavingAsync(associatedEnvoy);
            }
            
            private void ShowDocumentAlert()
            {
                // Keeps at most one alert per document; no alert is added until a document has
                // been opened.
                if (_document == null || _documentAlert != null) { return; }
                var message = DotNetInterfaceCommandsDescriptions.DelayChangesUntilSaveAlertMessage;
                var linkMessage = String.Empty;
                var alertGuid = _document.AddAlert(DocumentAlertIcons.Warning, message, linkMessage, 0, Guid.Empty, null, AlertCategory.Warning, AlertCloseBehavior.UserCanClose, true);
                // Disposing this handle removes the alert by its guid, using whatever document is
                // current at that moment.
                _documentAlert = new NationalInstruments.Core.DisposeAction(() => _document?.RemoveAlert(alertGuid));
            }

            private void CloseDocumentAlert()
            {
                _documentAlert?.Dispose();
                // Nulling the handle lets the next user change add a fresh alert.
                _documentAlert = null;
            }
            
            private async Task UpdateExportedTypesAndShowDialogAsync(Envoy associatedEnvoy)
            {
                // Because the stop event sits in the finally block, the start and stop events
                // bracket the whole export, including the early return when nothing changed and
                // any exception.
                ExternalCodeEventSource.Log.DotNetTypeExportStarted(DotNetInterfaceDefinition.FullyQualifiedAssemblyName);
                try
                {
                    // The lazy sequences are materialized before any transaction runs, so the
                    // counts are fixed and deletions cannot disturb the enumeration.
                    var modelsToInitialize = GetDotNetModelsToInitialize().ToList();
                    var modelsToDelete = GetDotNetModelsToDelete().ToList();
                    var totalNumberOfChanges = modelsToInitialize.Count + modelsToDelete.Count;
                    if (totalNumberOfChanges == 0)
                    {
                        return;
                    }

                    using (DotNetInterfaceSaveUsageEvent.StartLoggingSaveUsageEvent(modelsToDelete.OfType<DotNetTypeModel>(), modelsToInitialize.OfType<DotNetTypeModel>(), DotNetInterfaceDefinition))
                    {
                        var simpleProgressDialog = TryShowProgressDialogAfterDelay(associatedEnvoy);

                        await InitializeModelsAsync(modelsToInitialize, totalNumberOfChanges, simpleProgressDialog);
                        // Progress continues from the number already initialized. For example,
                        // with 3 models to initialize and 2 to delete, the total is 5:
                        // initialization reports 1 to 3, and deletion reports 4 and 5.
                        await DeleteModelsAsync(modelsToDelete, totalNumberOfChanges, simpleProgressDialog, modelsToInitialize.Count);
                        simpleProgressDialog?.ProgressComplete();
                    }
                }
                finally
                {
                    ExternalCodeEventSource.Log.DotNetTypeExportStopped(DotNetInterfaceDefinition.FullyQualifiedAssemblyName);
                }
            }

            private async Task DeleteModelsAsync(List<IDotNetEntryPointModelInitialization> modelsToDelete, int totalNumberOfChanges, SimpleProgressDialog simpleProgressDialog, int progress)
            {
                foreach (var model in modelsToDelete)
                {
                    // Each deletion commits separately as a background transaction, which
                    // HandleTransactionStateChanged ignores.
                    using (var transaction = DotNetInterfaceDefinition.TransactionManager.BeginTransaction("Remove Model for .NET", TransactionPurpose.Background))
                    {
                        ((Element)model).Delete();
                        transaction.Commit();
                    }
                    simpleProgressDialog?.UpdateProgress(++progress, totalNumberOfChanges);
                    // Yielding to the UI between items lets the dialog repaint the updated
                    // progress.
                    await ActivityHelpers.YieldToUI(Host, "Yield to show progress update");
                }
            }

            private async Task InitializeModelsAsync(List<IDotNetEntryPointModelInitialization> modelsToInitialize, int totalNumberOfChanges, SimpleProgressDialog simpleProgressDialog)
            {
                var progress = 0;

                foreach (var model in modelsToInitialize)
                {
                    using (var transaction = DotNetInterfaceDefinition.TransactionManager.BeginTransaction("Create Model for .NET", TransactionPurpose.Background))
                    {
                        model.Initialize();
                        transaction.Commit();
                    }

                    simpleProgressDialog?.UpdateProgress(++progress, totalNumberOfChanges);
                    await ActivityHelpers.YieldToUI(Host, "Yield to show progress update");
                }
            }
            
            private SimpleProgressDialog TryShowProgressDialogAfterDelay(Envoy associatedEnvoy)
            {
                var dialog = GetDocumentEditSite();
                if (dialog == null)
                {
                    return null;
                }

                // The dialog title is the last segment of the envoy's name.
                return BusyDialog.ShowProgressDialogAfterDelay(dialog, associatedEnvoy.Name.Last, DotNetInterfaceDocument.DotNetInterfaceDocument_ProgressDialogMessage);
            }

            private DocumentEditSite GetDocumentEditSite()
            {
                if (_document == null)
                {
                    return null;
                }
                // The edit site is looked up from the document's host; null is returned when no
                // document is open.
                return DocumentEditSite.GuessEditSite(_document.Host);
            }
            
            private IEnumerable<IDotNetEntryPointModelInitialization> GetDotNetModelsToInitialize()
            {
                foreach (var namespaceModel in DotNetInterfaceDefinition.NamespaceModels)
                {
                    // A namespace is yielded before its types, so it is initialized before they
                    // are.
                    if (!namespaceModel.IsInitialized()) { yield return namespaceModel; }
                    foreach (var dotNetTypeModel in namespaceModel.TypeModels.Where(x => !x.IsInitialized())) { yield return dotNetTypeModel; }
                }
            }

            private IEnumerable<IDotNetEntryPointModelInitialization> GetDotNetModelsToDelete()
            {
                // Only initialized namespaces are scanned, so uninitialized namespaces contribute
                // nothing to deletion.
                foreach (var namespaceModel in DotNetInterfaceDefinition.NamespaceModels.Where(x => x.IsInitialized()))
                {
                    foreach (var dotNetTypeModel in namespaceModel.TypeModels.Where(x => x.IsMarkedForDelete() || x.IsMissingFromAssembly())) { yield return dotNetTypeModel; }
                    // Types are yielded before their namespace, the reverse of the initialization
                    // order, so children are deleted before their parent.
                    if (namespaceModel.IsMarkedForDelete() || namespaceModel.IsMissingFromAssembly()) { yield return namespaceModel; }
                }
            }
            /// <summary>
            /// Null when no alert is currently shown.
            /// </summary>
            private IDisposable _documentAlert;
            private Document _document;
        }

        protected override EnvoyService CreateService()
        {
            // Each call returns a new service with no document and no alert.
            return new DotNetInterfaceEnvoyService();
        }
    }
}
