/*
 * Provides a per-envoy service for a DotNetInterface definition. It tracks the open document and
 * shows one warning alert after any transaction that is not a computed-property update, then
 * removes the alert when the document closes, the envoy detaches, the model closes or a save
 * begins. On save, it collects the definition's uninitialized namespace and type models and the
 * models marked for delete, then initializes or deletes each one in its own transaction, with
 * progress reported to an optional dialog. The shared state is the _document and _documentAlert
 * fields, and a critical section keeps overlapping saves from processing models at the same time.
 */
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using NationalInstruments.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Envoy service for creating model data on demand.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPushDocumentAlert))]
    [BindsToModelDefinitionType("DotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    internal class DotNetInterfaceEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call returns a new service, and the factory itself holds no state.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new DotNetInterfaceEnvoyService();
        }

        /// <summary>
        /// Through IPushDocumentAlert the document arrives in OnDocumentOpened and leaves in
        /// OnDocumentClosed, so an alert can only be shown between those two calls.
        /// </summary>
        private class DotNetInterfaceEnvoyService : TransactionStateChangedEnvoyService, IPushDocumentAlert
        {
            /// <summary>
            /// Makes overlapping calls to UpdateExportedTypesAndShowDialogAsync wait their turn, so
            /// two saves never initialize or delete the same models at once.
            /// </summary>
            private readonly PriorityCriticalSection _modelCreationCriticalSection = new PriorityCriticalSection();
            private Document _document;
            /// <summary>
            /// Not null only while an alert is shown, and disposing it removes the alert;
            /// ShowDocumentAlert uses it as the guard against adding a second alert.
            /// </summary>
            private IDisposable _documentAlert;
            /// <summary>
            /// An unchecked cast, so it throws if the envoy's reference definition is not a
            /// DotNetInterfaceDefinition.
            /// </summary>
            private DotNetInterfaceDefinition DotNetInterfaceDefinition => (DotNetInterfaceDefinition)AssociatedEnvoy.ReferenceDefinition;
            protected override void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
            {
                // The save-time model transactions are opened with this purpose, so skipping it
                // keeps the service's own edits from raising the alert again.
                if (e.TransactionInfo.Purpose == TransactionPurpose.ComputedPropertyUpdate)
                {
                    return;
                }
                ShowDocumentAlert();
            }

            public void OnDocumentOpened(Document document)
            {
                _document = document;
            }

            public void OnDocumentClosed()
            {
                // The alert is removed while _document is still set, so the removal action can
                // still reach the document.
                CloseDocumentAlert();
                _document = null;
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                CloseDocumentAlert();
                base.OnDetach(associatedEnvoy);
            }

            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                CloseDocumentAlert();
                base.OnModelClosing(associatedEnvoy);
            }

            /// <summary>
            /// The alert is closed first, then the model updates run, and the base save starts only
            /// after every model transaction has committed.
            /// </summary>
            protected override async Task OnModelSavingAsync(Envoy associatedEnvoy)
            {
                CloseDocumentAlert();
                await UpdateExportedTypesAndShowDialogAsync(associatedEnvoy);
                await base.OnModelSavingAsync(associatedEnvoy);
            }

            private void ShowDocumentAlert()
            {
                // With no document, or with an alert already up, nothing is added, so the service
                // shows at most one alert at a time.
                if (_document == null || _documentAlert != null)
                {
                    return;
                }

                var alerts = DotNetInterfaceCommandsDescriptions.DelayChangesUntilSaveAlertMessage;
                var alertContent = string.Empty;
                var alertGuid = _document.AddAlert(DocumentAlertIcons.Warning, alerts, alertContent, AlertCloseBehavior.OnSave);
                // Disposing runs this action; the null-conditional makes it do nothing if the
                // document field has already been cleared.
                _documentAlert = new DisposeAction(() => _document?.RemoveAlert(alertGuid));
            }

            private void CloseDocumentAlert()
            {
                _documentAlert?.Dispose();
                _documentAlert = null;
            }

            private DocumentEditSite GetDocumentEditSite()
            {
                // Without an open document there is no edit site, so null is returned.
                if (_document == null)
                {
                    return null;
                }
                return DocumentEditSite.GuessEditSite(_document.Host);
            }

            /// <summary>
            /// Generates .NET Type definitions for entry points that we haven't already
            /// generated during the session when we do our first save after startup. Once these are initailized
            /// we don't want to regenerate them to avoid circular dependencies, very slow save times and to preserve
            /// changes made to them.
            /// </summary>
            /// <param name="associatedEnvoy">The associated DotNetInterfaceDefinition envoy</param>
            /// <returns>A task for when all models are created</returns>
            /// <remarks>This is not meant to be super clever, but instead to not
            /// block save for anyone doing stuff that isn't with .NET, to ensure
            /// second saves are fast and to avoid overlapping save transactions
            /// with lots of builds for namespaces.</remarks>

            private async Task UpdateExportedTypesAndShowDialogAsync(Envoy associatedEnvoy)
            {
                // Waits for the critical section and resumes on the captured context, so the
                // transactions and dialog updates after each await run back on that context.
                using (await _modelCreationCriticalSection.WaitForTurnAsync($"{nameof(UpdateExportedTypesAndShowDialogAsync)}").ConfigureAwait(continueOnCapturedContext: true))
                {
                    // Both lists are materialized before any edits, so initializing or deleting
                    // models cannot change the sequences being looped over, and the total count is
                    // known for progress.
                    var modelsUninitialized = GetDotNetModelsToSave().ToList();
                    var modelsUnlinked = GetDotNeModelsToDelete().ToList();
                    // For example, 3 uninitialized models and 2 marked for delete give a total of
                    // 5, and progress is reported as 1/5 through 5/5 across both loops.
                    var totalModelCountToProcess = modelsUninitialized.Count + modelsUnlinked.Count;

                    if (totalModelCountToProcess == 0)
                    {
                        // No .NET model initialization or deleted entry point so we don't need to do anything.
                        return;
                    }

                    // Null when no edit site is found, which is why every later use is
                    // null-conditional.
                    var progressDialog = TryShowProgressDialogAfterDelay(associatedEnvoy);
                    var processedModelCount = 0;

                    foreach (var dotNetEntryPointModel in modelsUninitialized)
                    {
                        // Each model gets its own committed transaction; the
                        // ComputedPropertyUpdate purpose makes HandleTransactionStateChanged
                        // ignore it.
                        using (var dotNetModelCreationTransaction = DotNetInterfaceDefinition.TransactionManager.
                            BeginTransaction("Create Model for .NET", TransactionPurpose.ComputedPropertyUpdate))
                        {
                            dotNetEntryPointModel.Initialize();
                            dotNetModelCreationTransaction.Commit();
                        }

                        progressDialog?.UpdateProgress(++processedModelCount, totalModelCountToProcess);
                        // Yields after every model so the UI can repaint the progress change
                        // before the next model is processed.
                        await Host.YieldToUI("Yield to show progress update");
                    }

                    // Deletions run only after all initializations, and they use the same
                    // per-model transaction pattern.
                    foreach (var dotNetEntryPointModel in modelsUnlinked)
                    {
                        using (var dotNetModelCreationTransaction = DotNetInterfaceDefinition.TransactionManager.
                            BeginTransaction("Remove Model for .NET", TransactionPurpose.ComputedPropertyUpdate))
                        {
                            ((Element)dotNetEntryPointModel).Delete();
                            dotNetModelCreationTransaction.Commit();
                        }

                        progressDialog?.UpdateProgress(++processedModelCount, totalModelCountToProcess);
                        await Host.YieldToUI("Yield to show progress update");
                    }

                    // Reached only when both loops finish without an exception.
                    progressDialog?.ProgressComplete();
                }
            }

            private SimpleProgressDialog TryShowProgressDialogAfterDelay(Envoy associatedEnvoy)
            {
                // Without an open document there is no edit site, and then no dialog is shown.
                var editSite = GetDocumentEditSite();
                if (editSite == null)
                {
                    return null;
                }
                // The dialog title is the last segment of the envoy's name.
                return BusyDialog.ShowProgressDialogAfterDelay(site: editSite, title: associatedEnvoy.Name.Last,
                    description: DotNetInterfaceDocument.DotNetInterfaceDocument_ProgressDialogMessage);
            }

            /// <summary>
            /// Yields lazily, with a namespace coming before its own types; the types are checked
            /// even when their namespace is already initialized.
            /// </summary>
            private IEnumerable<IDotNetEntryPointModelInitialization> GetDotNetModelsToSave()
            {
                foreach (var namespaceModel in DotNetInterfaceDefinition.NamespaceModels)
                {
                    if (!namespaceModel.IsInitialized())
                    {
                        yield return namespaceModel;
                    }
                    foreach (var typeModel in namespaceModel.TypeModels.Where(x => !x.IsInitialized()))
                    {
                        yield return typeModel;
                    }
                }
            }

            /// <summary>
            /// Only initialized namespaces are searched, so marked types under an uninitialized
            /// namespace are not returned; types come before their namespace, so children are
            /// deleted before the parent.
            /// </summary>
            private IEnumerable<IDotNetEntryPointModelInitialization> GetDotNeModelsToDelete()
            {
                var initializedNamespaces = DotNetInterfaceDefinition.NamespaceModels.Where(x => x.IsInitialized());
                foreach (var namespaceModel in initializedNamespaces)
                {
                    foreach (var typeModel in namespaceModel.TypeModels.Where(x => x.IsMarkedForDelete()))
                    {
                        yield return typeModel;
                    }
                    if (namespaceModel.IsMarkedForDelete())
                    {
                        yield return namespaceModel;
                    }
                }
            }
        }
    }
}
