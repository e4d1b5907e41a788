/*
 * Exports a factory that, for envoys bound to the system management definition, creates a service
 * that runs the System Explorer error detectors. The service connects to the envoy's reference
 * definition when it is attached or when the model loads, and subscribes to transaction state
 * changes. On each successful, non-preview commit that holds a semantic transaction, it clears its
 * own messages and rechecks every descendant process alias. Detaching or closing the model
 * unsubscribes and drops the definition.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Runs all of the error detectors which report errors directly in the System Explorer tree 
    /// when the Live SystemManagementDefinition is modified.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(SystemExplorerErrorDetectorRunner)), BindsToModelDefinitionType("SystemManagementDefinition"), BindOnLoaded]
    internal class SystemExplorerErrorDetectorRunnerFactory : EnvoyServiceFactory
    {
        /// <inheritdocs/>
        protected override EnvoyService CreateService()
        {
            // The translator is fetched once per created service and shared by every reporter that
            // service builds.
            return new SystemExplorerErrorDetectorRunner(Host.GetSharedExportedValue<IMessageDescriptorTranslator>());
        }

        private class SystemExplorerErrorDetectorRunner : EnvoyService
        {
            /// <summary>
            /// Only messages in this category are cleared before a recheck, so messages from other
            /// sources stay.
            /// </summary>
            private const string MessageCategory = "SystemManagementMessageCategory";
            private readonly IMessageDescriptorTranslator _messageTranslator;
            /// <summary>
            /// Null while disconnected; otherwise the definition whose transaction manager may hold
            /// this service's handler.
            /// </summary>
            private SystemManagementDefinition _definition;

            public SystemExplorerErrorDetectorRunner(IMessageDescriptorTranslator messageTranslator)
            {
                _messageTranslator = messageTranslator;
            }

            /// <inheritdocs/>
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // Attach and model load both connect; the early return in ConnectToDefinition
                // keeps the second call from subscribing twice.
                ConnectToDefinition();
            }

            /// <inheritdocs/>
            protected override void OnDetach(Envoy associatedEnvoy)
            {
                DisconnectFromDefinition();
                base.OnDetach(associatedEnvoy);
            }

            /// <inheritdocs/>
            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                base.OnModelLoaded(associatedEnvoy);
                ConnectToDefinition();
            }

            /// <inheritdocs/>
            protected override void OnModelClosed(Envoy associatedEnvoy)
            {
                DisconnectFromDefinition();
                base.OnModelClosed(associatedEnvoy);
            }

            private void ConnectToDefinition()
            {
                // An unchanged reference definition, including null on both sides, leaves the
                // current subscription as it is.
                if (_definition == AssociatedEnvoy.ReferenceDefinition)
                {
                    return;
                }

                // When the definition changes, the handler is removed from the old one first.
                DisconnectFromDefinition();

                // A null reference definition passes the cast; any other type throws
                // InvalidCastException.
                _definition = (SystemManagementDefinition)AssociatedEnvoy.ReferenceDefinition;

                // Without a definition or transaction manager, nothing is subscribed and no check
                // runs.
                if (_definition?.TransactionManager == null)
                {
                    return;
                }

                _definition.TransactionManager.TransactionStateChanged += TransactionStateChanged;
                // Runs a first check so errors appear without waiting for a commit.
                CheckAllSystemModelContents();
            }

            private void DisconnectFromDefinition()
            {
                if (_definition == null)
                {
                    return;
                }

                // A handler is only removed when the definition being detached has a transaction manager.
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
                var eventIsCommit = e.Scope == TransactionScope.Commit;
                var isNotPreview = e.TransactionInfo.Purpose != TransactionPurpose.Preview;
                // For example, a successful commit whose transactions all lack the Semantic hint
                // triggers no recheck; a preview transaction never does.
                return TransactionManager.IsSuccessfulReason(e.Reason) && eventIsCommit && isNotPreview && 
                    ContainsSemanticTransactions(e);
            }

            private static bool ContainsSemanticTransactions(TransactionEventArgs e)
            {
                return e.Transactions.Any(t => t.Hints.Has(TransactionHints.Semantic));
            }

            private void CheckAllSystemModelContents()
            {
                // Stale results are removed first, so errors that are fixed disappear on the next
                // check.
                _definition.MessageScope.AllMessages.ClearBy(m => m.Category == MessageCategory);

                var systemModelFacade = _definition.FindSystemModelFacade();
                // ToList to avoid a collection modified exception during enumeration
                var descendantProcesses = systemModelFacade.RootTree.DescendantProcesses.ToList();
                foreach (var alias in descendantProcesses)
                {
                    // Aliases without system document content are skipped.
                    if (_definition.TryGetSystemDocumentContent(alias, out var systemModelContents))
                    {
                        // Messages for the alias are reported against the first of its contents.
                        var messageReporter = new SystemExplorerErrorReporter(systemModelContents.First(), _messageTranslator, MessageCategory);
                        ErrorDetector.Check(alias, messageReporter);
                    }
                }
            }
        }
    }
}
