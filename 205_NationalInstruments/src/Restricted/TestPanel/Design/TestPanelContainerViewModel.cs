/*
 * Links one model node in a source document to a test panel provider and a diagram preview
 * provider. Changes flow in from the providers: a new preview source file name makes this object
 * observe the current node and reload the preview diagram, and warning changes are copied into
 * bindable properties. CreateCommandContent fills the configuration pane with one mode combo box
 * per level of the mode tree and an overload picker for the deepest mode chosen. Apply builds a
 * configured node, swaps it for the current node inside an interactive transaction, retargets to
 * the new view model, and reloads the preview. Close removes the subscriptions and the observer
 * and detaches both providers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.TestPanel.Design;
using System.Collections.ObjectModel;
using NationalInstruments.DataTypes;
using System.Windows.Media;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.TestPanel.Design
{
    /// <summary>
    /// ViewModel for the TestPanelContainer class.
    /// </summary>
    public class TestPanelContainerViewModel : INotifyPropertyChanged, IModelObserver, IInteractiveTransactionOwner
    {
        #region Members
        /// <summary>
        /// Supplies the composition host and the busy scope used while the preview loads.
        /// </summary>
        private readonly DocumentEditSite _testPanelDocumentEditSite;
        private readonly ICompositionHost _host;
        /// <summary>
        /// Cached value; the TargetNodeViewModel getter may swap it for a fresh view model of
        /// _currentNode.
        /// </summary>
        private NodeViewModel _targetNodeViewModel;
        private string _warningMessage;
        private string _sourceDocumentName;
        private PlatformImage _warningImage;
        private readonly IQueryService _serviceProvider;
        private bool _showUpdateButton;
        /// <summary>
        /// Set to true when the target document is found closed or the node is detached without an
        /// apply. Only the constructor sets it to false, so once set, Apply stays disabled for this
        /// instance.
        /// </summary>
        private bool _disableUpdateButton;
        /// <summary>
        /// The model node being configured. Apply replaces it, and ModelDetached may clear it or
        /// move it to the replacement.
        /// </summary>
        private Node _currentNode;
        /// <summary>
        /// Taken from the launch settings and invoked by Close.
        /// </summary>
        private readonly Action _testPanelClosedHandler;
        /// <summary>
        /// Cookie category holding the cookies of the latest copy; it is cleared before each copy.
        /// </summary>
        private const string TestPanelClipboardCategory = "TestPanelCopyCode";
        #endregion Members

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public TestPanelContainerViewModel(DocumentEditSite testPanelDocumentEditSite, NodeViewModel targetNodeViewModel, 
            IQueryService serviceProvider, TestPanelLaunchSettings launchSettings)
        {
            _testPanelDocumentEditSite = testPanelDocumentEditSite;
            _host = _testPanelDocumentEditSite.Host;
            // Assigned before TargetNodeViewModel is first read, because its getter looks up the
            // view model for _currentNode.
            _currentNode = targetNodeViewModel.Model;
            TargetNodeViewModel = targetNodeViewModel;
            _serviceProvider = serviceProvider;
            PanelProvider = serviceProvider.QueryService<ITestPanelProvider>().First();
            PreviewProvider = serviceProvider.QueryService<ITestPanelDiagramPreviewProvider>().First();
            // These handlers are removed in Close.
            PanelProvider.PropertyChanged += PanelProviderOnPropertyChanged;
            PreviewProvider.PropertyChanged += PreviewProviderOnPropertyChanged;
            // Started without being awaited; the constructor goes on while the low-priority
            // refresh is scheduled.
            AsyncHelpers.IgnoreAwait(RefreshDocumentCommandsAsync());
            DialogResult = null;
            ApplyButtonText = LocalizedStrings.TestPanelContainerViewModel_ApplyButtonText;
            CopyButtonText = LocalizedStrings.TestPanelContainerViewModel_CopyButtonText;
            PreviewLabelText = LocalizedStrings.TestPanelContainerViewModel_ConfiguredNodePreviewLabel; ;
            ExpandPreview = launchSettings.ExpandPreview;
            ShowUpdateButton = launchSettings.ShowUpdateButton;
            _disableUpdateButton = false;
            ShowCopyButton = launchSettings.ShowCopyButton;
            UnsupportedNodeMessage = launchSettings.UnsupportedNodeMessage;
            UnsupportedNodeLinkText = launchSettings.UnsupportedNodeLinkText;
            UnsupportedNodeUrl = launchSettings.UnsupportedNodeUrl;
            _testPanelClosedHandler = launchSettings.TestPanelClosed;
            // Runs last, after the handlers are attached, so a PreviewSourceFileName change raised
            // during initialization still starts a preview load.
            PanelProvider.InitializeFromTargetNode(targetNodeViewModel);
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The IQueryService Service Provider.
        /// </summary>
        public IQueryService ServiceProvider
        {
            get
            {
                return _serviceProvider;
            }
        }

        /// <summary>
        /// The panel document containing this control.
        /// </summary>
        public TestPanelDocument PanelDocument
        {
            // Set by CreateCommandContent. ApplyExecutedAsync dereferences it after a replacement,
            // so command content must be created before Apply replaces a node.
            get; set;
        }

        /// <summary>
        /// Indicates whether this control is Replacing its Node.
        /// </summary>
        public bool ReplacingNode
        {
            // True between the start of a replacement in Apply and the end of the next preview
            // load. ModelDetached reads it to decide whether to follow the replacement node or
            // drop the current one.
            get; set;
        }
        #endregion Properties

        #region Notify Methods
        private void PreviewProviderOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only the two warning properties are mirrored; other property names are ignored.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(ITestPanelDiagramPreviewProvider.DiagramPreviewWarning):
                    WarningMessage = PreviewProvider.DiagramPreviewWarning;
                    break;
                case nameof(ITestPanelDiagramPreviewProvider.PreviewWarningImage):
                    WarningImage = PreviewProvider.PreviewWarningImage;
                    break;
            }
        }

        private void PanelProviderOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(ITestPanelProvider.PreviewSourceFileName):
                    // The check stops the observer from being registered again each time the file
                    // name changes.
                    if (!TargetNodeViewModel.NotificationManager.IsObserver(_currentNode, this))
                    {
                        TargetNodeViewModel.NotificationManager.AddObserver(_currentNode, this);
                    }
                    AsyncHelpers.IgnoreAwait(LoadPreviewDiagramAsync());
                    break;
            }
        }

        private async Task LoadPreviewDiagramAsync()
        {
            try
            {   
                // Disposing the busy scope ends the busy state even when loading throws.
                using (_testPanelDocumentEditSite.SetBusy())
                {
                    // ConfigureAwait(true) resumes on the captured context, because the following
                    // steps touch provider and command state.
                    await PreviewProvider.LoadDiagramAsync(_currentNode, PanelProvider.PreviewSourceFileName).ConfigureAwait(true);
                    // Ends the apply window, so a later detach clears the node instead of
                    // following a replacement.
                    ReplacingNode = false;
                    // Binding happens only after the diagram has loaded, so the panel binds to the
                    // new preview.
                    PanelProvider.BindToPreview(PreviewProvider);
                    await RefreshDocumentCommandsAsync();
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // A cancellation ends the load silently; other exceptions that pass
                // ShouldExceptionBeCaught are logged, and the rest propagate.
                if (e is OperationCanceledException) return;
                Log.ReportError(4107795790u, e, LocalizationHelpers.NotLocalized("Exception thrown while trying to load a non-user Test Panel preview VI."));
            }
        }
        #endregion Notify Methods

        #region Commands

        #region Content Commands

        /// <summary>
        /// Create command content for the document.
        /// </summary>
        public void CreateCommandContent(ICommandPresentationContext context, TestPanelDocument document)
        {
            // Stored so the mode and overload commands built below, and a later Apply, work on
            // this document.
            PanelDocument = document;
            var currentModeSelection = PanelProvider.ModeSelections;
            // Returns the deepest mode reached, whose overloads feed the overload picker.
            currentModeSelection = AddModeSelection(context, currentModeSelection);
            AddOverloadSelection(context, currentModeSelection);
        }

        private TestPanelModeSelectionInfo AddModeSelection(ICommandPresentationContext context, TestPanelModeSelectionInfo currentModeSelection)
        {
            // With no mode tree, or a root without children, no header is added and the input is
            // passed on unchanged.
            if (currentModeSelection == null || !currentModeSelection.Children.Any())
            {
                return currentModeSelection;
            }
            using (context.AddConfigurationPaneHeaderContent())
            {
                context
                    .Add(ConfigurationPaneCommands.ModesGroupCommand,
                        new StaticTextFactory
                        {
                            FontWeight = FontWeights.SemiBold,
                            CreateLabel = false,
                            Text = LocalizedStrings.ConfigurationPaneCommands_ModesGroupCommandLabel
                        });

                // Walks down the tree one level per combo box. Example: the root has children A
                // and B, and the selected identifier belongs to an overload of B's child B2. The
                // first combo chooses B, the second chooses B2, and B2 has no children, so the
                // loop stops and returns B2.
                while (currentModeSelection.Children.Any())
                {
                    var command = CreateCommandForMode(currentModeSelection);
                    context
                        .Add(command,
                            new ChoiceComboBoxFactory
                            {
                                CreateLabel = !string.IsNullOrEmpty(command.LabelTitle)
                            });
                    // The chosen child is the one ModeIsSelected matched, so the walk follows the
                    // path to the selected function.
                    currentModeSelection = (TestPanelModeSelectionInfo)((ChoiceCommandParameter)command.CommandParameter).Chosen;
                }
            }
            return currentModeSelection;
        }

        private ShellCommandInstance CreateCommandForMode(TestPanelModeSelectionInfo modeSelection)
        {
            var chosenCommand = new ChoiceCommandParameter
            {
                Choices = new ObservableCollection<ChoiceCommandParameterChoice>(modeSelection.Children.Select(
                    c => new ChoiceCommandParameterChoice(c, null, c.DisplayName))),
                Chosen = modeSelection.Children.First(ModeIsSelected)
            };
            return new ShellCommandInstance(new TestPanelModeCommandUsingSelectionInfo(PanelProvider, PanelDocument), chosenCommand)
            {
                UniqueId = ElementViewModel.ModeCommand.UniqueId + "@" + modeSelection.DisplayName
            };
        }

        /// <summary>
        /// Checks recursively: a mode is selected if its own identifier matches, if any descendant
        /// matches, or if one of its overloads matches the selected function identifier.
        /// </summary>
        private bool ModeIsSelected(TestPanelModeSelectionInfo modeSelection)
        {
            if (modeSelection.ModeIdentifier == PanelProvider.SelectedFunctionIdentifier)
            {
                return true;
            }
            if (modeSelection.Children.Any(ModeIsSelected))
            {
                return true;
            }
            return modeSelection.Overloads.Any(o => o.OverloadIdentifier == PanelProvider.SelectedFunctionIdentifier);
        }

        private void AddOverloadSelection(ICommandPresentationContext context, TestPanelModeSelectionInfo currentModeSelection)
        {
            // A mode without overloads gets no type picker.
            if (currentModeSelection == null || !currentModeSelection.Overloads.Any())
            {
                return;
            }
            // The item template is read from the theme dictionary on every call; as gives null if
            // the entry is not a DataTemplate.
            var typePickerItemTemplate =
                ResourceHelpers.LoadDictionary(typeof (TestPanelContainerViewModel).Assembly,
                "Themes/TestPanelControlsDictionary.xaml")["TestPanelTypePickerItemTemplate"]
                as DataTemplate;
            // The group is opened inside the pane content, and disposal closes them in the reverse
            // order.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.TerminalsGroupCommand))
            {
                var command = CreateCommandForOverloads(currentModeSelection);
                context
                    .Add(command,
                        new ChoiceComboBoxFactory()
                        {
                            ItemTemplate = typePickerItemTemplate,
                            CreateLabel = !string.IsNullOrEmpty(command.LabelTitle)
                        });
            }
        }

        private ShellCommandInstance CreateCommandForOverloads(TestPanelModeSelectionInfo modeSelection)
        {
            var chosenCommand = new ChoiceCommandParameter();
            var choices = new ObservableCollection<ChoiceCommandParameterChoice>();
            foreach (var overload in modeSelection.Overloads)
            {
                // The terminal data type gives both the short type name and the small wide image
                // for each choice.
                var valriTor = overload.TerminalDataType;
                var typeText = _host.GetSharedExportedValue<StockDiagramUIResources>()
                    .GetTypeAssets(null, valriTor).GetShortName(valriTor);
                var imageSource = StockDiagramUIResources.GetSmallWideImage(overload.TerminalDataType);
                choices.Add(new ChoiceCommandParameterChoice(overload, imageSource, typeText));
            }

            chosenCommand.Choices = choices;
            // First throws if none of the overloads has the selected function identifier.
            chosenCommand.Chosen = modeSelection.Overloads.First(o => o.OverloadIdentifier == PanelProvider.SelectedFunctionIdentifier);
            return new ShellCommandInstance(new TestPanelOverloadCommandUsingSelectionInfo(PanelProvider, PanelDocument), chosenCommand)
            {
                UniqueId = ElementViewModel.ModeCommand.UniqueId + "@" + modeSelection.DisplayName,
                LabelTitle = ((TestPanelOverloadSelectionInfo)chosenCommand.Chosen).TerminalName
            };
        }

        #endregion Content Commands

        private async Task RefreshDocumentCommandsAsync()
        {
            // Queued as a lowest-priority UI activity, so the refresh runs on the UI side after
            // more urgent work.
            await TargetNodeViewModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(
                AsyncTaskPriorityToken.LowestPriority, "Refresh test panel document commands", () =>
                {
                    // If the panel visual has no edit site, nothing is refreshed.
                    DocumentEditSite.GetEditSite(PanelProvider.Visual)
                        ?.RefreshCommandContent(RefreshCommandOption.BeforeExtendingCommandContent);
                });
        }
        #endregion Commands

        #region Methods
        internal ITestPanelProvider PanelProvider { get; private set; }

        internal ITestPanelDiagramPreviewProvider PreviewProvider { get; private set; }

        /// <summary>
        /// The target node view model.
        /// </summary>
        internal NodeViewModel TargetNodeViewModel
        {
            get
            {
                // Each read looks up the view model the designer holds now for _currentNode. A
                // result that is neither null nor an IconFacadeViewModel replaces the cache.
                // Otherwise the lookup is repeated and the cache is kept unless the repeat gives a
                // usable view model. With no document editor, the cached value is returned.
                if (_targetNodeViewModel.DocumentEditor != null)
                {
                    var currentModelNode = _targetNodeViewModel.DocumentEditor.Designer.ViewModel.TryGetViewModelForModel(_currentNode) as NodeViewModel;

                    if (currentModelNode == null || currentModelNode is IconFacadeViewModel)
                    {
                        currentModelNode = _targetNodeViewModel.DocumentEditor.Designer.ViewModel.TryGetViewModelForModel(_currentNode) as NodeViewModel;
                        if (currentModelNode != null && !(currentModelNode is IconFacadeViewModel))
                        {
                            _targetNodeViewModel = currentModelNode;
                        }
                        return _targetNodeViewModel;
                    }
                    _targetNodeViewModel = currentModelNode;
                }
                return _targetNodeViewModel;
            }
            // The setter stores the value without any lookup; the getter may replace it later.
            private set => _targetNodeViewModel = value;
        }
        #endregion Methods

        #region INotifyPropertyChanged Members
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the PropertyChanged event for a specified property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Bind Properties
        public string WarningMessage
        {
            get => _warningMessage;
            set
            {
                // Raises PropertyChanged only when the value actually changes.
                if (_warningMessage != value)
                {
                    _warningMessage = value;
                    NotifyPropertyChanged(nameof(WarningMessage));
                }
            }
        }

        public string SourceDocumentName
        {
            get
            {
                // Computed lazily from the last segment of the node definition's name. Apply uses
                // it to find the source document; Close resets it so the next read recomputes it.
                if (_sourceDocumentName == null)
                {
                    _sourceDocumentName = _currentNode.Definition.Name.Last;
                    return _sourceDocumentName;
                }

                return _sourceDocumentName;
            }
            private set { _sourceDocumentName = value; }
        }

        public bool ExpandPreview { get; set; }

        public bool ShowUpdateButton
        {
            get
            {
                return _showUpdateButton;
            }
            set
            {
                // Notifies on every set, even when the value is unchanged.
                _showUpdateButton = value;
                NotifyPropertyChanged(nameof(ShowUpdateButton));
            }
        }

        public bool ShowCopyButton {  get; set; }

        public string UnsupportedNodeMessage { get; set; }

        public string UnsupportedNodeLinkText { get; set; }

        public Uri UnsupportedNodeUrl { get; set; }

        public PlatformImage WarningImage
        {
            get => _warningImage;
            set
            {
                if (_warningImage != value)
                {
                    _warningImage = value;
                    NotifyPropertyChanged(nameof(WarningImage));
                }
            }
        }
        #endregion Bind Properties

        #region Commands

        /// <summary>
        /// The command to execute test panel interface apply.
        /// </summary>
        public ICommand ApplyChangesCommand
        {
            get
            {
                // Each read of the property creates a new RelayCommand instance.
                return new RelayCommand(ApplyExecuted, ApplyCanExecute);
            }
        }

        /// <summary>
        /// The command to execute test panel interface copy.
        /// </summary>
        public ICommand CopyCodeCommand
        {
            get
            {
                return new RelayCommand(CopyToClipboard, CopyToClipboardCanExecute);
            }
        }

        private bool ApplyCanExecute(object parameter)
        {
            // Once the disable flag is set, Apply stays off regardless of the editor state.
            if (_disableUpdateButton)
            {
                return false;
            }
            // A view equal to the default PlatformVisual means the node has no realized view yet,
            // so Apply is not offered.
            if (TargetNodeViewModel != null && TargetNodeViewModel.View != default(PlatformVisual))
            {
                if (!TargetNodeViewModel.DocumentEditor.Document.IsOpen)
                {
                    // A closed target document disables Apply for good, unlike the read-only check
                    // below.
                    _disableUpdateButton = true;
                    return false;
                }
                return !TargetNodeViewModel.DocumentEditor.IsReadOnly;
            }
            return false;
        }

        /// <summary>
        /// The dialog result.
        /// </summary>
        public bool? DialogResult { get; private set; }

        #region ApplyExecuted

        private void ApplyExecuted(object parameter)
        {
            // Started without being awaited, so the command returns at once.
            AsyncHelpers.IgnoreAwait(ApplyExecutedAsync());
        }

        private async Task ApplyExecutedAsync()
        {
            // If no node is created, the replacement is skipped, but the current node still gets
            // the wait, the flash and a preview reload.
            var replacementNode = PanelProvider.CreateConfiguredNode(TargetNodeViewModel.Host);
            if (replacementNode != null)
            {
                // Set before Replace so that a detach raised during the swap follows the
                // replacement instead of clearing _currentNode and disabling Apply.
                ReplacingNode = true;
                var documentManager = TargetNodeViewModel.Host.GetSharedExportedValue<IDocumentManager>();
                // Looks up the source document by the cached name and opens it for editing before
                // the swap.
                var document = documentManager.GetDocumentByName(SourceDocumentName);
                documentManager.EditDocument(document, true);

                // Get the editor Design
                TargetNodeViewModel.EditSite.SwitchToEditor(TargetNodeViewModel.DocumentEditor.EditorInfo);

                // This object owns the interactive transaction; NewTransactionStarting gives it up
                // at once to any new owner.
                using (TargetNodeViewModel.TransactionManager.BeginInteractiveTransaction("Update node from test panel", this))
                {
                    // The designer is taken from the old node's view before the swap and is later
                    // used to find the replacement's view model.
                    var targetDesigner = DesignerEditControl.GetDesigner(TargetNodeViewModel.View);

                    //Replace the node with underlying model
                    using (var transaction = TargetNodeViewModel.TransactionManager.BeginTransaction("Replace node with configuration", TransactionPurpose.OpenOrClose))
                    {
                        // The swap runs in its own inner transaction, committed before the
                        // terminal configuration is applied.
                        _currentNode.Replace(replacementNode);
                        transaction.Commit();
                    }

                    // Observing the replacement makes its later detach reach ModelDetached.
                    if (!TargetNodeViewModel.NotificationManager.IsObserver(replacementNode, this))
                    {
                        TargetNodeViewModel.NotificationManager.AddObserver(replacementNode, this);
                    }

                    // Terminal configuration is applied before the interactive transaction ends,
                    // so both edits fall within it.
                    await PreviewProvider.ApplyTerminalConfigurationToNodeAsync(replacementNode, targetDesigner);
                    TargetNodeViewModel.TransactionManager.EndInteractiveTransaction(this, false);
                    // Set explicitly after the swap, whatever ModelDetached may have set during
                    // it.
                    _currentNode = replacementNode;
                    TargetNodeViewModel = targetDesigner.TryGetViewModelForModel(_currentNode) as NodeViewModel;
                }

                // Points the panel document at the new node's view model.
                PanelDocument.NodeViewModel = TargetNodeViewModel;
            }

            // Waits for the new view so the flash has an element to animate.
            await WaitForNodeViewToInitializeAsync(TargetNodeViewModel, 500);
            DesignerNodeHelpers.FlashFrameworkElement(TargetNodeViewModel.View, null);
            // Reloading the preview also clears ReplacingNode and rebinds the panel.
            await LoadPreviewDiagramAsync();
        }
        #endregion ApplyExecuted

        #region Close

        /// <summary>
        /// Clean up the attached events with this instance
        /// </summary>
        public void Close()
        {
            // Unsubscribes before detaching the providers, so teardown changes no longer reach
            // this object.
            PanelProvider.PropertyChanged -= PanelProviderOnPropertyChanged;
            PreviewProvider.PropertyChanged -= PreviewProviderOnPropertyChanged;
            // After a detach without an apply, _currentNode may already be null here.
            if (TargetNodeViewModel.NotificationManager.IsObserver(_currentNode, this))
            {
                TargetNodeViewModel.NotificationManager.RemoveObserver(_currentNode, this);
            }
            PanelProvider.DetachFromContainer();
            PreviewProvider.DetachFromContainer();
            // Close sets false even after a successful Apply.
            DialogResult = false;
            // Runs after the providers are detached.
            _testPanelClosedHandler?.Invoke();
            // Clears the cached name so the next read of SourceDocumentName recomputes it.
            SourceDocumentName = null;
        }
        #endregion Close

        #region Copy To Clipboard

        private bool CopyToClipboardCanExecute(object parameter)
        {
            // Copy is always enabled.
            return true;
        }

        /// <summary>
        /// Copy the generated Merge Script code to the clipboard.
        /// </summary>
        public void CopyToClipboard(object parameter)
        {
            // The preview provider returns both the merge script and the cookies it refers to.
            var mergeScript = PreviewProvider.GetNodeMergeScriptForCopy(out var cookies);
            PlatformClipboard.SetData(PreviewProvider.ClipboardFormat, mergeScript);
            var cookieJar = PanelProvider.TestPanelHost.GetSharedExportedValue<ICookieJar>();
            // Old cookies are cleared first, so the category holds only the cookies of this copy.
            cookieJar.TryClearCookiesInCategory(TestPanelClipboardCategory);
            foreach (Cookie cookie in cookies)
            {
                cookieJar.PutCookieInCategory(cookie, TestPanelClipboardCategory);
            }   
        }
        #endregion Copy To Clipboard

        #endregion Commands

        public string ApplyButtonText { get; set; }

        public string CopyButtonText { get; set; }

        public string PreviewLabelText { get; set; }

        /// <summary>
        /// Both heights are read from the panel provider on every access and raise no change
        /// notifications.
        /// </summary>
        public int TestPanelHeight => PanelProvider.TestPanelHeight;

        public int PreviewDiagramHeight => PanelProvider.PreviewDiagramHeight;

        #region IModelObserver methods

        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement)
        {
            // A detach outside an apply means the node is gone, so it is dropped and Apply is
            // disabled.
            if (!ReplacingNode)
            {
                _currentNode = null;
                _disableUpdateButton = true;
            }
            else
            {
                // During an apply, the detached node's identifier is looked up in the
                // transaction's identifier dictionary. If it maps to a different Node, that node
                // becomes current; a failed lookup leaves _currentNode unchanged.
                modelElement.TransactionRecruiter.IdentifierDictionary.TryGetValue((modelElement as Node).Identifier, out var identity);
                if (identity is Node identityAsNode && _currentNode != identityAsNode)
                {
                    _currentNode = identity as Node;
                }
            }
            // Returns true for every detach.
            return true;
        }
        #endregion

        #region IInteractiveTransactionOwner methods

        /// <inheritdoc/>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Hands over to any new interactive transaction right away.
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }
        #endregion IInteractiveTransactionOwner methods

        #region Helper Methods
        /// <summary>
        /// This function will ensure that TargetNodeViewModel has realized its view.
        /// </summary>
        /// <param name="nodeViewModel">The target node view model.</param>
        /// <param name="millisecondsToWait">The number of ms to wait for the view to initialize.</param>
        private async Task WaitForNodeViewToInitializeAsync(NodeViewModel nodeViewModel, int millisecondsToWait)
        {
            // Polls every 10 ms and subtracts 10 per pass. Starting at 500, the values 500, 490,
            // down to 0 pass the check, so there are at most 51 delays (about 510 ms). If the view
            // is still empty after that, the method returns without error.
            while (nodeViewModel.View.IsEmpty && millisecondsToWait >= 0)
            {
                await Task.Delay(10);
                millisecondsToWait -= 10;
            }
        }

        #endregion
    }
}
