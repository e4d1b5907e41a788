/*
 * Keeps error messages on a live system definition up to date. The factory creates one runner per
 * envoy, and the runner subscribes to the definition's transaction manager. After each qualifying
 * commit the runner clears its earlier messages and runs the error detector over every process.
 * Each process gets a reporter that attaches messages to its first system document content.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [BindsToModelDefinitionType(SourceModel.BindingKeywords.SystemManagementDefinition)]
    [BindOnLoaded]
    [ExportEnvoyServiceFactory(typeof(LiveSystemErrorDetectorRunner))]
    internal class LiveSystemErrorDetectorRunnerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // The runner keeps this translator for its whole life and passes it to every reporter
            // it creates.
            return new LiveSystemErrorDetectorRunner(Host.GetSharedExportedValue<IMessageDescriptorTranslator>());
        }

        private class LiveSystemErrorDetectorRunner : EnvoyService
        {
            /// <summary>
            /// Tags every message this runner reports, and is also the key used to clear them
            /// before each run, so messages in other categories are left alone.
            /// </summary>
            private const string MessageCategory = @"LiveSystemMessageCategory";

            private readonly IMessageDescriptorTranslator _messageTranslator;
            private LiveSystemDefinition _definition;
            public LiveSystemErrorDetectorRunner(IMessageDescriptorTranslator messageTranslator)
            {
                _messageTranslator = messageTranslator;
            }
           
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                ConnectToDefinition();
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                DisconnectFromDefinition();
                base.OnDetach(associatedEnvoy);
            }

            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                base.OnModelLoaded(associatedEnvoy);
                ConnectToDefinition();
            }

            protected override void OnModelClosed(Envoy associatedEnvoy)
            {
                DisconnectFromDefinition();
                base.OnModelClosed(associatedEnvoy);
            }

            private void ConnectToDefinition()
            {
                // OnAttached and OnModelLoaded can both call this. Returning early when the
                // definition is unchanged keeps the handler from being subscribed twice.
                if (ReferenceEquals(_definition, AssociatedEnvoy.ReferenceDefinition))
                {
                    return;
                }

                // Unsubscribes from any previous definition before switching, so events from an
                // old transaction manager stop reaching this runner.
                DisconnectFromDefinition();
                // A null reference stays null. Any other type that is not a LiveSystemDefinition
                // makes the cast throw InvalidCastException.
                _definition = (LiveSystemDefinition)AssociatedEnvoy.ReferenceDefinition;
                // Without a transaction manager the definition is still stored, but nothing is
                // subscribed and no check runs.
                if (_definition?.TransactionManager == null)
                {
                    return;
                }
                _definition.TransactionManager.TransactionStateChanged += TransactionStateChanged;
                // Runs one check right away, so messages exist before the first commit arrives.
                CheckAllSystemModelContents();
            }

            private void DisconnectFromDefinition()
            {
                if (_definition == null)
                {
                    return;
                }

                // Mirrors the null check on connect, so disconnecting a definition that was never
                // subscribed is harmless.
                if (_definition.TransactionManager != null)
                {
                    _definition.TransactionManager.TransactionStateChanged -= TransactionStateChanged;
                }
                _definition = null;
            }

            private void TransactionStateChanged(object sender, TransactionEventArgs e)
            {
                if (ShouldRunErrorDetectors(e))
                {
                    CheckAllSystemModelContents();
                }
            }

            private static bool ShouldRunErrorDetectors(TransactionEventArgs e)
            {
                var isCommit = e.Scope == TransactionScope.LocalDiagramCommit;
                // Transactions whose purpose is Reverting do not trigger a new check.
                var isNotUndoingRedoing = e.TransactionInfo.Purpose != TransactionPurpose.Reverting;
                // All four conditions must hold: a successful reason, local diagram commit scope,
                // not reverting, and at least one transaction hinted as Semantic.
                return TransactionManager.IsSuccessfulReason(e.Reason) && isCommit && isNotUndoingRedoing && ContainsSemanticTransactions(e);
            }

            private static bool ContainsSemanticTransactions(TransactionEventArgs e)
            {
                return e.Transactions.Any(t => t.Hints.Has(TransactionHints.Semantic));
            }
            
            private void CheckAllSystemModelContents()
            {
                // Clearing first stops messages from building up over repeated runs.
                _definition.MessageScope.AllMessages.ClearBy(m => m.Category == MessageCategory);
                // ToList takes a snapshot of the processes before any messages are reported.
                foreach (var process in _definition.FindSystemModelFacade().RootTree.DescendantProcesses.ToList())
                {
                    IEnumerable<ISystemDocumentContent> systemDocumentContents;
                    // Processes with no system document content are skipped and get no messages.
                    if (_definition.TryGetSystemDocumentContent(process, out systemDocumentContents))
                    {
                        var reporter = new LiveSystemErrorReporter(systemDocumentContents.First(), _messageTranslator, MessageCategory);
                        ErrorDetector.Check(process, reporter);
                    }
                }
            }
        }
    }
}
