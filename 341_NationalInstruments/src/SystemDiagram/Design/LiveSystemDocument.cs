/*
 * Presents the live system diagram as a document with undo, redo, paste and palette turned off,
 * and ties it to remote system management while it is attached to an envoy. InitializeToEnvoy sets
 * the alias rename setter, picks up the system filter manager, installs a cached connector as its
 * remote system initializer, and subscribes to filter changes and to the remote systems
 * collection. UninitializeFromEnvoy removes those subscriptions. A filter change selects the
 * matching system controller. A remote system that drops from connected to ConnectionFailed gets
 * an error alert with a reconnect command, tracked by persistent system ID so the alert can be
 * withdrawn later.
 */
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Implements <see cref="T:NationalInstruments.Shell.Document" />.
    /// </summary>
    [Export(typeof(LiveSystemDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}")]
    public class LiveSystemDocument : SystemDiagramDocument
    {
        #region Fields

        /// <summary>
        /// Action and source values that LogCeipData records when a reconnect is started from the
        /// lost-connection banner.
        /// </summary>
        internal const string ReconnectSystemFromBannerCeipValue = "ConnectToCachedSystem:Reconnect";
        internal const string ConnectionLostBannerCeipValue = "ConnectionLostBanner";

        /// <summary>
        /// The weight of the remove hardware command in the document tool bar.
        /// </summary>
        public const double RemoveHardwareWeight = 1d;

        /// <summary>
        /// Set only in InitializeToEnvoy, when remote system discovery is enabled and the
        /// definition offers an ISystemFilterManager, and cleared in UninitializeFromEnvoy. While
        /// it is null, ReconnectToSystem does nothing and, with discovery enabled,
        /// SelectSystemControllerAsync returns at once.
        /// </summary>
        private ISystemFilterManager _filterManager;
        /// <summary>
        /// One instance is handed out by every CreateToolBarViewModel call, so a style set later by
        /// SetLiveSystemToolBarStyle lands on the toolbar already in use.
        /// </summary>
        private readonly DocumentToolBarViewModel _documentToolBarViewModel = new DocumentToolBarViewModel
        {
            ShowZoomControl = false,
            ShowTargetSelector = false
        };
        /// <summary>
        /// Maps a remote system's persistent ID to the ID of its lost-connection alert;
        /// AddConnectionFailedBanners adds entries, and RemoteSystemsChanged removes each entry
        /// together with its alert.
        /// </summary>
        private readonly Dictionary<string, Guid> _pendingReconnectAlerts = new Dictionary<string, Guid>();

        #endregion Fields

        #region Create Content

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The document has a single edit control: a split view hosting LiveSystemEditControl
            // under its unique ID.
            yield return CreateSplitViewEditorInfoWithDiagramEditControlType<LiveSystemEditControl>(
                LiveSystemEditControl.EditControlUniqueId);
        }
        #endregion

        #region Properties

        /// <inheritdoc />
        public override string DocumentName => LocalizedStrings.LiveSystemDocumentName;

        /// <inheritdoc />
        protected override bool CanUndo()
        {
            // Undo and redo are never offered; the Undo and Redo overrides below are empty to
            // match.
            return false;
        }

        /// <inheritdoc />
        protected override bool CanRedo()
        {
            return false;
        }

        /// <inheritdoc />
        public override void Undo()
        {
        }

        /// <inheritdoc />
        public override void Redo()
        {
        }

        /// <inheritdoc />
        internal override string PaletteIdentifier => string.Empty;

        ///<inheritdoc />
        protected override string ClipboardDataFormat => string.Empty;

        /// <inheritdoc />
        public override bool CanPasteItem => false;

        /// <summary>
        /// Gets or sets the contextual help document overlay content to use, if specified.
        /// Otherwise, the default built-in contextual help is used. The built-in contextual help
        /// ID is <see cref="LiveSystemDocument.LiveSystemOverlayHelpContent"/>.
        /// </summary>
        public IEnumerable<DocumentOverlayHelpContent> CustomOverlayHelpContent { get; set; }
        #endregion

        /// <inheritdoc />
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            return _documentToolBarViewModel;
        }

        /// <summary>
        /// Assumes the definition is a LiveSystemDefinition; any other definition type throws
        /// InvalidCastException here.
        /// </summary>
        private LiveSystemDefinition LiveSystemDefinition => (LiveSystemDefinition)Definition;

        /// <summary>
        /// Default help content that GetOverlayHelpContent appends to the base content unless
        /// CustomOverlayHelpContent is set.
        /// </summary>
        internal static NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent[] LiveSystemOverlayHelpContent { get; } =
            new NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent[]
            {
                new NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent(
                    NationalInstruments.Design.Wizards.OverlayHelpVisualId.PaneTitle,
                    SystemDiagramDocument.OverlayHelpSystemDiagramDomain + "Live.SystemDiagram",
                    NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.OverlayHelpSD_SystemPaneTitle),
            };

        #region Envoy

        /// <inheritdoc />
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);

            // Renames made through the definition's alias name go through the nested setter, which
            // renames without refactoring.
            LiveSystemDefinition.AliasNameSetter = new RenameWithoutRefactorAsyncValueSetter();
            LiveSystemDefinition.DropDiscoveredSystemIfNeeded();

            if (SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                // Taken only when discovery is enabled; FirstOrDefault leaves the field null when
                // the definition offers no filter manager.
                _filterManager = LiveSystemDefinition.QueryService<ISystemFilterManager>().FirstOrDefault();
            }

            // Looked up whether or not there is a filter manager, because the collection
            // subscription below needs it either way.
            var remoteSystemsManager = Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();

            if (_filterManager is not null)
            {
                var discoveryCatalog = Host.GetSharedExportedValueOrDefault<IDiscoveryCatalog>();
                var loginDialogStrategy = Host.GetSharedExportedValueOrDefault<LoginDialogStrategy>();
                // If any of the three services is missing, no remote system initializer is
                // installed, but the filter-change handler below is still attached.
                if (remoteSystemsManager is not null && discoveryCatalog is not null && loginDialogStrategy is not null)
                {
                    var cachedSystemConnectorDialogStrategy = new CachedSystemConnectorDialogStrategy(loginDialogStrategy, EditSite);
                    // Create a cached remote system connector that will attempt to connect with the values cached on the current system filter
                    var cachedRemoteSystemConnector = new CachedRemoteSystemConnector(remoteSystemsManager,
                        discoveryCatalog,
                        cachedSystemConnectorDialogStrategy);

                    // Use the CachedRemoteSystemConnector to initialize cached remote systems
                    _filterManager.RemoteSystemInitializer = cachedRemoteSystemConnector.ConnectToCachedSystemAsync;
                }

                // Add in some code that will detect when we move between systems and select an appropriate controller
                _filterManager.AsyncSelectedSystemFilterChanged += OnSystemFilterChangedAsync;
            }

            // We need to be able to connect alerts to specific remote systems, so that if a remote systems connection is lost, the alert can be removed (after a reconnection)
            if (remoteSystemsManager is not null)
            {
                // Lets removals and replacements of remote systems clear or raise alerts;
                // UninitializeFromEnvoy detaches this handler.
                remoteSystemsManager.RemoteSystems.CollectionChanged += RemoteSystemsChanged;
            }
        }

        /// <inheritdoc />
        protected override void UninitializeFromEnvoy(Envoy envoy)
        {
            // The manager is looked up again rather than stored, so the handler is removed from
            // whichever manager the host returns now.
            var remoteSystemsManager = Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();
            if (remoteSystemsManager is not null)
            {
                remoteSystemsManager.RemoteSystems.CollectionChanged -= RemoteSystemsChanged;
            }

            if (_filterManager is not null)
            {
                _filterManager.AsyncSelectedSystemFilterChanged -= OnSystemFilterChangedAsync;
                // Nulling the field turns later ReconnectToSystem calls into no-ops.
                _filterManager = null;
            }

            // The base teardown runs last, after the handlers added on top of base initialization
            // are removed.
            base.UninitializeFromEnvoy(envoy);
        }
        #endregion

        /// <summary>
        /// Renames content inside one command transaction and commits it before returning, so the
        /// returned task is already complete and carries the committed transaction. If
        /// RenameWithoutRefactor throws, the transaction is disposed without a commit.
        /// </summary>
        private sealed class RenameWithoutRefactorAsyncValueSetter : IAsyncSymbolValueSetter<string>
        {
            /// <inheritdoc />
            public Task<ICompletedTransaction> SetSymbolValueAsync(ISystemModelContent content, DynamicPropertySymbol<string> symbol, string value)
            {
                var renameSetter = new NationalInstruments.SystemModel.Envoys.AliasNameSetter(content) { Symbol = symbol };
                using (var transaction = content.FindSystemModelFacade().TransactionManager.BeginTransaction("Rename system model content", TransactionPurpose.Command))
                {
                    renameSetter.RenameWithoutRefactor(value);
                    return Task.FromResult(transaction.Commit());
                }
            }
        }

        #region Remote System Initializer Logic
        /// <summary>
        /// This method will be executed whenever the selected system filter changes. We want this to select the most appropriate controller in the diagram based on
        /// the current target system.
        /// </summary>
        private Task OnSystemFilterChangedAsync(object s, SystemFilterChangedEventArgs e)
        {
            // The event arguments are ignored; the new selection is read back from the filter
            // manager.
            return SelectSystemControllerAsync();
        }

        /// <summary>
        /// Select the system controller with the host name matching the one defined by _filterManager.SelectedSystemFilter
        /// </summary>
        internal Task SelectSystemControllerAsync()
        {
            // Host name choice: with discovery disabled it is "localhost"; with discovery enabled
            // it is the selected filter's Id, which is null when nothing is selected; with
            // discovery enabled but no filter manager, nothing is selected.
            string hostname;
            if (!SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                hostname = "localhost";
            }
            else if (_filterManager is not null)
            {
                hostname = _filterManager.SelectedSystemFilter?.Id;
            }
            else
            {
                return Task.CompletedTask;
            }

            // Takes the first hardware item that is a system controller in that system, or null if
            // none matches. GetSharedExportedValue is used rather than the OrDefault form, so the
            // discovery catalog must be exported.
            var currentController = Host.GetSharedExportedValue<IDiscoveryCatalog>().Hardware.FirstOrDefault(
                x => DiscoveryUtilities.IsSystemController(x) && DiscoveryUtilities.IsContentInSystem(x, hostname));

            return SystemDiagramViewModelUtilities.SelectHardwareInCurrentSystemAsync(currentController, this, false);
        }

        private void RemoteSystemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs eventArgs)
        {
            // Only Remove and Replace are handled; additions, moves and resets leave the alerts as
            // they are.
            if (eventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                // when a remote system is removed, we need to remove any outstanding alerts for it
                foreach (var removedSystem in eventArgs.OldItems?.OfType<IRemoteSystem>() ?? Enumerable.Empty<IRemoteSystem>())
                {
                    // A removed system's alert is closed and its entry dropped, so no reconnect
                    // button is left pointing at a system that is gone.
                    if(_pendingReconnectAlerts.TryGetValue(removedSystem.PersistentSystemId, out Guid alertId))
                    {
                        RemoveAlert(alertId);
                        _pendingReconnectAlerts.Remove(removedSystem.PersistentSystemId);
                    }
                }
            }
            else if (eventArgs.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                // Both are lazy LINQ queries, so they are filtered again each time they are
                // enumerated below.
                var oldSystems = eventArgs.OldItems.OfType<IRemoteSystem>();
                var newSystems = eventArgs.NewItems.OfType<IRemoteSystem>();
                // when a remote system is replaced, we need to remove any alerts for that system
                foreach (var newSystem in newSystems)
                {
                    // The alert is cleared unless the replacement is still ConnectionFailed. For
                    // example, a system that goes from failed to connected loses its banner here.
                    if (newSystem.ConnectionState != RemoteSystemConnectionState.ConnectionFailed &&_pendingReconnectAlerts.TryGetValue(newSystem.PersistentSystemId, out Guid alertId))
                    {
                        RemoveAlert(alertId);
                        _pendingReconnectAlerts.Remove(newSystem.PersistentSystemId);
                    }
                }

                // A banner is raised only when a system changes to failed: the new entry is
                // ConnectionFailed and the old entry with the same ID was connected. A system that
                // is replaced while already failed gets no second banner.
                var failedItems = newSystems.Where(
                    s => s.ConnectionState == RemoteSystemConnectionState.ConnectionFailed &&
                        IsConnectedInCollection(s, oldSystems));

                AddConnectionFailedBanners(failedItems);
            }
        }

        private static bool IsConnectedInCollection(IRemoteSystem system, IEnumerable<IRemoteSystem> otherCollection)
        {
            // Finds the entry with the same PersistentSystemId in the other collection and reports
            // whether it is connected.
            return otherCollection.FirstOrDefault(x => x.PersistentSystemId == system.PersistentSystemId).IsConnected();
        }

        private void AddConnectionFailedBanners(IEnumerable<IRemoteSystem> failedItems)
        {
            foreach (var system in failedItems)
            {
                // Label fallback: host name first, then the first valid IP address string, then
                // generic remote host text.
                var identifier = system.Hostname
                                 ?? DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses).FirstOrDefault()
                                 ?? LocalizedStrings.LostConnectionAlert_GenericRemoteHost;
                var message = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.LostConnectionAlert,
                    identifier);
                // The command captures the persistent ID, so its button reconnects to this
                // particular system.
                RelayCommandEx reconnectCommand = new(_ => ReconnectToSystem(system.PersistentSystemId))
                {
                    LabelTitle = LocalizedStrings.ReconnectCommand
                };

                // The stored alert ID lets RemoteSystemsChanged close this banner when the system
                // is removed or leaves the failed state.
                _pendingReconnectAlerts[system.PersistentSystemId] = AddAlert(
                    AlertCategory.Error.GetIcon(),
                    message,
                    null,
                    0.5,
                    new Guid("{A7A94EDB-B460-40D8-B7FC-431B0D419FF5}"),
                    string.Empty,
                    AlertCategory.Error,
                    AlertCloseBehavior.Disposable,
                    true,
                    reconnectCommand);
            }
        }

        /// <summary>
        /// Reconnects by selecting the filter whose Id equals the persistent ID. The selection is
        /// started without being awaited, and usage is logged only when a matching filter exists.
        /// </summary>
        private void ReconnectToSystem(string persistentSystemId)
        {
            if (_filterManager is null)
            {
                return;
            }

            var reconnectFilter = _filterManager.AvailableSystemFilters.FirstOrDefault(s => s.Id == persistentSystemId);
            if (reconnectFilter is not null)
            {
                _filterManager.SetSelectedSystemFilterAsync(reconnectFilter).IgnoreAwait("ReconnectToSystem");
                LogCeipData();
            }
        }

        private static void LogCeipData()
        {
            var cEIPData = UserActionMetadataHelper.Create(ReconnectSystemFromBannerCeipValue, CommandSourceType.Button, ConnectionLostBannerCeipValue);
            UserActionUsageEvent.LogUserAction(cEIPData);
        }

        /// <summary>
        /// Called from LiveSystemEditControl.Initialize. With no current Application, or no
        /// resource under the key, the toolbar style is set to null.
        /// </summary>
        internal void SetLiveSystemToolBarStyle()
        {
            if (SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                var style = Application.Current?.TryFindResource(SystemDesignResourceKeys.LiveSystemToolBarStyle) as Style;
                _documentToolBarViewModel.ToolBar.Style = style;
            }
        }
        #endregion

        #region Create Content

        /// <inheritdoc />
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The system filter combo box is added only when the definition offers a
                    // filter manager, whatever the discovery toggle says.
                    if (LiveSystemDefinition.QueryService<ISystemFilterManager>().Any())
                    {
                        context.Add(
                            ToolbarCommands.SystemFilterComboBox,
                            new ChoiceComboBoxFactory { CreateLabel = false, PopupMinWidth = 300, Width = 300 });
                    }
                    context.Add(AddHardwareDialogCommands.ShowAddHardwareDialog);

                    CreateExportDropDownCommandContent(
                        context,
                        SystemDesignerViewSelection.Live,
                        DiscoveryUtilities.IsLocalSystemController);

                    // RemoveHardwareWeight sets where the remove hardware command sits among the
                    // toolbar items.
                    context.Add(new ShellCommandInstance(AdvancedCommands.RemoveHardware) {Weight = RemoveHardwareWeight});
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // A custom set replaces everything, including the base content; otherwise the base
            // content is followed by the live system default.
            return CustomOverlayHelpContent ?? base.GetOverlayHelpContent().Concat(LiveSystemOverlayHelpContent);
        }
        #endregion
    }
}
