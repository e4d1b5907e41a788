/*
 * Envoy services and helpers bound to the live system definition type. The referenced file service
 * builds the live system in memory from an empty stream instead of a file, reports itself as never
 * dirty, not persistent and hidden, and keeps the loaded file in memory. The error detector runner
 * subscribes to the definition's transaction manager. After each successful, top-level,
 * non-background transaction with semantic edits, it clears its own messages and runs the error
 * detectors again over every process, reporting through LiveSystemErrorReporter. The remaining
 * factories supply the removal policy, the facade and a synchronizing hardware matchmaker
 * controller.
 */
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using System.Threading;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    #region LiveSystemDefinitionReferencedFileService

    /// <summary>
    /// Service to computer the referenced file information on a <see cref="Definition"/> that is bound
    /// to <see cref="LiveSystemDefinition"/>.
    /// </summary>
    [BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService)), Weight(0.75)]
    internal sealed class LiveSystemDefinitionReferencedFileServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new service instance is returned on each call, so every envoy gets its own service
            // and storage helper.
            return new LiveSystemDefinitionReferencedFileService();
        }

        private sealed class LiveSystemDefinitionReferencedFileService : SourceFileReferencedFileService
        {
            /// <inheritdoc />
            public override bool IsDirty
            {
                // The getter always returns false and the setter ignores assignments, so this file
                // never reports unsaved changes.
                get { return false; }
                set { /* do nothing */ }
            }

            /// <inheritdoc />
            public override bool Persistent => false;

            /// <inheritdoc />
            public override bool Hidden => true;

            /// <inheritdoc />
            protected override DefaultReferencedFileStorageHelper CreateFileStorageHelper()
            {
                // Swaps in a helper that produces the live system from nothing instead of reading
                // file contents.
                return new LiveSystemReferencedFileStorageHelper(this);
            }

            private sealed class LiveSystemReferencedFileStorageHelper : SourceFileStorageHelper
            {
                /// <summary>
                /// Held so the service can be told to keep the file in memory once loading
                /// completes.
                /// </summary>
                private readonly LiveSystemDefinitionReferencedFileService _owner;

                public LiveSystemReferencedFileStorageHelper(LiveSystemDefinitionReferencedFileService owner)
                    : base(owner.AssociatedEnvoy)
                {
                    _owner = owner;
                }

                protected override Task<RevisionedStreamWrapper> OpenReadStreamCoreAsync(EnvoyLoadOptions loadOptions, CancellationToken cancellationToken)
                {
                    // Stream.Null yields no bytes, and ReadFromStreamAsync below never reads the
                    // stream it is given.
                    return Task.FromResult(new RevisionedStreamWrapper(Envoy, Stream.Null));
                }

                protected override Task<SourceFile> ReadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
                {
                    SourceFile sourceFile;
                    // The source file is created while the envoy's model read lock is held; the
                    // lock is released before the definition is built.
                    using (Envoy.AcquireModelReadLock())
                    {
                        sourceFile = SourceFile.Create(Host, null, Envoy);
                    }

                    // The definition is created fresh through the same Create factory used for XML
                    // parsing, because the stream carries nothing to parse.
                    var definition = LiveSystemDefinition.Create(new ElementCreateInfo(Host, false, sourceFile));

                    // Recording is disabled so that attaching the definition is not captured as a
                    // transaction.
                    using (sourceFile.TransactionRecruiter.DisableTransactionRecording())
                    {
                        sourceFile.AddDefinition(definition);
                    }

                    // There is no backing file to reload from, so the loaded file is pinned in
                    // memory instead of being reloaded.
                    _owner.KeepReferencedFileInMemory();

                    return Task.FromResult(sourceFile);
                }
            }
        }
    }
    #endregion

    #region LiveSystemDefinitionErrorDetectRunnerFactory
    /// <summary>
    /// Service to run error detectors for <see cref="LiveSystemDefinition"/>.
    /// </summary>
    [BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
    [BindOnLoaded]
    [ExportEnvoyServiceFactory(typeof(LiveSystemErrorDetectorRunner))]
    internal sealed class LiveSystemErrorDetectorRunnerFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // The shared translator is passed on to every error reporter this runner creates.
            return new LiveSystemErrorDetectorRunner(Host.GetSharedExportedValue<IMessageDescriptorTranslator>());
        }

        private sealed class LiveSystemErrorDetectorRunner : EnvoyService
        {
            /// <summary>
            /// Tags every message this runner reports, so the next check can clear only its own
            /// messages and leave other categories alone.
            /// </summary>
            private const string MessageCategory = "LiveSystemMessageCategory";
            private readonly IMessageDescriptorTranslator _messageTranslator;

            /// <summary>
            /// The definition whose transaction events are subscribed to; null while disconnected.
            /// </summary>
            private LiveSystemDefinition _definition;

            public LiveSystemErrorDetectorRunner(IMessageDescriptorTranslator messageTranslator)
            {
                _messageTranslator = messageTranslator;
            }

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // Connection is tried both here and on model load, because the reference
                // definition may not exist yet when the envoy attaches.
                ConnectToDefinition();
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                // Unsubscribing before base teardown keeps the handler from outliving the
                // attachment.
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
                // Returning early makes repeated calls from OnAttached and OnModelLoaded harmless
                // and avoids subscribing the handler twice.
                if (ReferenceEquals(_definition, AssociatedEnvoy.ReferenceDefinition)) { return; }
                DisconnectFromDefinition();

                var definition = (LiveSystemDefinition)AssociatedEnvoy.ReferenceDefinition;
                // With no definition or no transaction manager yet, the runner stays disconnected;
                // a later OnModelLoaded call retries.
                if (definition?.TransactionManager == null) { return; }
                _definition = definition;

                _definition.TransactionManager.TransactionStateChanged += TransactionStateChanged;

                // Runs an initial check so messages exist before any edit is made.
                CheckAllSystemModelContents();
            }

            private void DisconnectFromDefinition()
            {
                // Safe to call repeatedly; nothing happens once disconnected.
                if (_definition == null) { return; }

                // The handler is removed only when a transaction manager exists to remove it from;
                // the definition is dropped either way.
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
                // For example, a committed top-level system transaction containing a semantic edit
                // passes all four tests; the same edit inside a nested scope, or with background
                // purpose, does not.
                var transactionSucceeded = TransactionManager.IsSuccessfulReason(e.Reason);
                // A scope of None marks the outermost transaction, so checks run once per
                // top-level commit and not once per nested step.
                var scopeIsTopLevel = e.Scope == TransactionScope.None;
                var isNotBackground = e.TransactionInfo.Purpose != TransactionPurpose.Background;

                return transactionSucceeded && scopeIsTopLevel && isNotBackground && ContainsSemanticTransactions(e);
            }

            private static bool ContainsSemanticTransactions(TransactionEventArgs e)
            {
                // True if at least one transaction carries the Semantic hint; transactions without
                // that hint do not trigger a check.
                return e.Transactions.Any(t => t.Hints.Has(TransactionHints.Semantic));
            }

            private void CheckAllSystemModelContents()
            {
                // Clearing before re-checking removes errors that no longer apply; messages from
                // other categories stay untouched.
                _definition.MessageScope.AllMessages.ClearBy(m => m.Category == MessageCategory);

                var systemModelFacade = DocumentModelUtilities.FindSystemModelFacade(_definition);
                // The descendant processes are copied to a list first, so the loop runs over a
                // fixed snapshot of them.
                foreach (var process in systemModelFacade.RootTree.DescendantProcesses.ToList())
                {
                    // Processes with no matching system document content are skipped; when there
                    // are several, only the first becomes the message hint.
                    if (_definition.TryGetSystemDocumentContent(process, out var systemDocumentContents))
                    {
                        var systemDocumentContent = systemDocumentContents.First();
                        // Each process gets its own reporter so its messages point at that
                        // process's document content.
                        var errorReporter = new LiveSystemErrorReporter(systemDocumentContent, _messageTranslator, MessageCategory);
                        ErrorDetector.Check(process, errorReporter);
                    }
                }
            }
        }
    }
    #endregion

    #region LiveSystemFacadeBehaviorStrategy

    /// <summary>
    /// Provides the facade behavior strategy for the LiveSystem.
    /// </summary>
    [BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
    [ExportEnvoyServiceFactory(typeof(FacadeBehaviorStrategy))]
    internal sealed class LiveSystemFacadeBehaviorStrategyFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new LiveSystemFacadeBehaviorStrategy();
        }

        private sealed class LiveSystemFacadeBehaviorStrategy : FacadeBehaviorStrategy
        {
            /// <inheritdoc />
            public override bool CanRemove(ISystemModelContent content)
            {
                // The detection kind is read before the simulated flag is checked, though it is
                // only used when the content is not simulated.
                var hardwareDetection = content.GetHardwareDetectionOrDefaultForKind();
                var isSimulated = content.CheckValueIsTrue(DiscoverySymbols.IsSimulated);

                // Simulated content can always be removed, whatever its detection kind.
                if (isSimulated)
                {
                    return true;
                }

                // Manual content is removable; Assisted content is removable only when
                // SupportsItemDelete is true; any other detection kind falls through and returns
                // false.
                switch (hardwareDetection)
                {
                    case HardwareDetection.Manual:
                        return true;
                    case HardwareDetection.Assisted:
                        return content.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete);
                }

                return false;
            }
        }
    }

    #endregion;

    #region LiveSystemFacadeFactory

    /// <summary>
    /// Factory for the <see cref="LiveSystemFacade"/> class.
    /// </summary>
    [Export(typeof(IFacadeFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [BindsToModelDefinitionType(LiveSystemDefinition.ModelDefinitionTypeString)]
    internal sealed class LiveSystemFacadeFactory : IFacadeFactory
    {
        /// <inheritdoc />
        public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
        {
            // No live-system-specific facade is built; creation is delegated to
            // EnvoyFacadeManager.
            return EnvoyFacadeManager.Create(container, host);
        }
    }
    #endregion

    #region LiveSystemHardwareMatchmakerControllerFactory

    /// <summary>
    /// Factory for creating the HardwareMatchmakerController
    /// </summary>
    [BindsToKeyword(LiveSystemDefinition.ModelDefinitionTypeString)]
    [Export(typeof(IHardwareMatchmakerControllerFactory)), PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal sealed class LiveSystemHardwareMatchmakerControllerFactory : IHardwareMatchmakerControllerFactory
    {
        /// <summary>
        /// Injected once into this shared factory, so every controller it creates uses the same
        /// catalog and activity manager.
        /// </summary>
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        [ImportingConstructor]
        public LiveSystemHardwareMatchmakerControllerFactory(IDiscoveryCatalog discoveryCatalog, IScheduledActivityManager scheduledActivityManager)
        {
            _discoveryCatalog = discoveryCatalog;
            _scheduledActivityManager = scheduledActivityManager;
        }

        /// <summary>
        /// Creates an instance of a <see cref="IHardwareMatchmakerController"/>"/>
        /// </summary>
        /// <param name="facade">The facade the HardwareMatchmakerController should be created for.</param>
        /// <param name="observer">The observer for updates from the matched hardware</param>
        /// <returns>The HardwareMatchmakerController</returns>
        public IHardwareMatchmakerController Create(IFacade facade, IMatchedHardwareUpdateObserver observer)
        {
            // Each call builds a new synchronizing controller tied to the given facade and
            // observer.
            return new SynchronizingHardwareMatchmakerController(_discoveryCatalog, facade, observer, _scheduledActivityManager);
        }
    }

    /// <summary>
    /// The errors reporter class for a File Content given the <see cref="IMessageDescriptorTranslator"/> and a category.
    /// </summary>
    internal sealed class LiveSystemErrorReporter : IErrorReporter
    {
        /// <summary>
        /// Used as the hint element of every message this reporter creates.
        /// </summary>
        private readonly ISystemDocumentContent _hardware;
        private readonly IMessageDescriptorTranslator _messageTranslator;
        private readonly string _category;

        public LiveSystemErrorReporter(ISystemDocumentContent hardware, IMessageDescriptorTranslator messageTranslator, string category)
        {
            _hardware = hardware;
            _messageTranslator = messageTranslator;
            _category = category;
        }

        /// <inheritdoc />
        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            // Without an attribute, the translated descriptor text becomes the message's only
            // argument.
            var message = CreateMessage(MessageSeverity.Error, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message, null);
        }

        /// <inheritdoc />
        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            // attributeValue is cast to string, so callers must pass a string or null.
            var message = CreateMessage(MessageSeverity.Error, systemModelContent, messageDescriptor, attributeName, (string)attributeValue);
            ((Element)systemModelContent).ReportMessage(message, null);
        }

        /// <inheritdoc />
        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            var message = CreateMessage(MessageSeverity.Warning, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message, null);
        }

        /// <inheritdoc />
        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            var message = CreateMessage(MessageSeverity.Warning, systemModelContent, messageDescriptor, attributeName, (string)attributeValue);
            ((Element)systemModelContent).ReportMessage(message, null);
        }

        /// <summary>
        /// The translator turns the descriptor into text, which is passed as the single message
        /// argument.
        /// </summary>
        private LiveSystemErrorMessage CreateMessage(MessageSeverity severity, ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            return new LiveSystemErrorMessage(severity, _category, systemModelContent, _hardware, messageDescriptor, _messageTranslator.TranslateError(messageDescriptor));
        }

        private LiveSystemErrorMessage CreateMessage(MessageSeverity severity, ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, string attributeValue)
        {
            // For example, name "Slot" with value "3" gives "Slot: 3"; a null or empty value gives
            // an empty string and drops the name.
            var additionalInfo = string.IsNullOrEmpty(attributeValue) ? string.Empty : attributeName + ": " + attributeValue;
            return new LiveSystemErrorMessage(severity, _category, systemModelContent, _hardware, messageDescriptor, additionalInfo);
        }

        /// <summary>
        /// A message for hardware to live system mismatches.
        /// </summary>
        private sealed class LiveSystemErrorMessage : Message
        {
            /// <summary>
            /// The content element is passed to the base as both of its first two element
            /// arguments, and the document content is kept separately as the hint.
            /// </summary>
            public LiveSystemErrorMessage(
                MessageSeverity severity, 
                string category, 
                ISystemModelContent systemModelContent,
                ISystemDocumentContent systemDocumentContent,
                MessageDescriptor descriptor, 
                params string[] arguments)
                : base((Element)systemModelContent, (Element)systemModelContent, severity, category, descriptor, arguments)
            {
                // Points the message at the system document content, while the message itself
                // stays attached to the model content.
                HintElement = (Element)systemDocumentContent;
            }

            /// <inheritdoc />
            public override Element HintElement { get; }
        }
    }
    #endregion
}
