/*
 * Shows an editable preview of a VI's block diagram inside a test panel and turns its labelled
 * constants into per-terminal values that callers can read, change and later apply to a real node.
 * LoadDiagramAsync clones the source VI into a non-persistent copy, opens an editor on it and
 * stores the clone and target node. Assigning a non-null TerminalAliases then builds the terminal
 * view model map from that clone, so load must come first. Values flow through the string indexer,
 * tracking dims the diagram around edited terminals, and ApplyTerminalConfigurationToNodeAsync
 * writes the values onto a target node, creating and wiring constants where the node has none.
 * DetachFromContainer closes the document and releases the timer, view models and adorners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Restricted.VI.Design.TestPanel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Design.TestPanel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Designer.Resources;

namespace NationalInstruments.Restricted.VI.Design
{
    class TestPanelDiagramPreviewViewModel : ITestPanelDiagramPreviewProvider, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Keyed by terminal alias, which is the value TerminalAliases gives for a constant's
        /// destination terminal identifier, not by the identifier itself. It is cleared and
        /// refilled on every alias change, and its keys are both ConfigurableConstants and the
        /// names the indexer accepts.
        /// </summary>
        private Dictionary<string, TestPanelDiagramPreviewTerminalViewModel> _terminalViewModelMap =
            new Dictionary<string, TestPanelDiagramPreviewTerminalViewModel>();

        /// <summary>
        /// The visual passed at construction; exposed as Visual and used to hook the preview
        /// context-menu handler.
        /// </summary>
        private readonly PlatformVisual _view;
        /// <summary>
        /// Maps a destination terminal identifier to the alias used as a key in
        /// _terminalViewModelMap.
        /// </summary>
        private IDictionary<string, string> _terminalAliases;
        private ICompositionHost _testPanelHost;
        private PlatformVisual _preview;
        private string _previewLabel;
        private string _previewWarning;
        private PlatformImage _warningImage;
        private DesignerEditControlViewModel _designerEditControlViewModel;
        /// <summary>
        /// An empty string means no load warning is shown; TestPanelLoadingWarningVisibility is
        /// derived from it.
        /// </summary>
        private string _loadingWarning = string.Empty;
        /// <summary>
        /// Fires 5 seconds after a non-empty load warning is set; its handler stops it, so it
        /// signals once per warning.
        /// </summary>
        private PlatformDispatcherTimer _loadWarningTimer;
        private bool _startWarningFading;
        /// <summary>
        /// Target node and cloned VI envoy recorded by LoadDiagramAsync; each rebuild reads both,
        /// so a rebuild before loading has no VI to read from.
        /// </summary>
        private Node _targetNode;
        private Envoy _viRef;
        /// <summary>
        /// Names whose terminals are currently highlighted; an empty list means the next tracked
        /// name must first dim the whole diagram.
        /// </summary>
        private List<string> _trackedTerminals = new List<string>();

        public TestPanelDiagramPreviewViewModel(PlatformVisual view, ICompositionHost testPanelHost)
        {
            _view = view;
            _testPanelHost = testPanelHost;
            _previewLabel = VIMethodCallViewModelStrings.TestPanelDiagramPreviewViewModel_Label;
            // Clearing the warning goes through its setter, which resets fading and raises the
            // visibility change that collapses the warning.
            CloseWarningCommand = new RelayCommand(obj => CheckInitialInputValuesWarning = string.Empty);
            _loadWarningTimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(5000), HandleLoadWarningTimerOff);

            // Registered on Visual so HandlePreviewCreateContextMenu sees the tunnelling event
            // before any element inside the preview does.
            ContextMenuSupport.AddPreviewCreateContextMenuHandler(Visual, HandlePreviewCreateContextMenu);
        }

        // The preview creates a context menu with commands that pop up a context menu that is empty. The user can then go on to
        // select a new command which will also cause an empty context menu. This occurs because the tunnelled
        // contextmenu event is not being marked as handled.
        void HandlePreviewCreateContextMenu(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        public ICommand CloseWarningCommand { get; protected set; }

        public PlatformVisual Visual
        {
            get { return _view; }
        }

        /// <summary>
        /// Set from outside and paired with PaletteIdentifier when palettes are populated.
        /// </summary>
        public IEnumerable<ShellCommandInstance> ModesCommands { get; set; }

        /// <summary>
        /// Used with ModesCommands to get the command palettes to populate to the main shell.
        /// </summary>
        public string PaletteIdentifier
        {
            get { return @"Diagram"; }
        }

        /// <summary>
        /// Contains the preview temporary VI's qualified name that is used when determining if a VI has been loaded for this TP.
        /// It is is <c>null</c> if NO VI has been loaded.
        /// </summary>
        public QualifiedName LoadedPreviewVI { get; set; }

        /// <summary>
        /// Panel constants need a unique identifier in the terminals since terminal names are unique but not
        /// unique to the corresponding terminal constant.  If two destination terminals exist on a panel constant
        /// with the same name, we need to show user each configuration (however there is not a corresponding public
        /// configuration API for a node since the default constants themselves expose this and since 99% of the time,
        /// two destinations for a panel constant differ in polymorphism and types and since a constant's output terminal
        /// is not public this behavior is left unsupported at the node schema level)
        /// </summary>
        public IDictionary<string, string> TerminalAliases
        {
            get { return _terminalAliases; }
            set
            {
                // Reference comparison: assigning the same dictionary instance again does not
                // rebuild. A null value is stored without a rebuild, which lets LoadDiagramAsync
                // reset the aliases so the caller's next assignment always counts as a change.
                if (value != _terminalAliases)
                {
                    _terminalAliases = value;
                    if (_terminalAliases != null)
                    {
                        BuildRebuildPreviewState();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches this instance from its container and cleans up resources
        /// </summary>
        public void DetachFromContainer()
        {
            // Order: the preview document and its editors are released first, then Dispose stops
            // the timer and disposes the terminal view models, and only then are the error
            // adorners removed. Dispose leaves the map filled, so DisposeWarningAdorners can still
            // walk its literals to find the adorned visuals.
            ClosePreviewDocument();
            Dispose();
            DisposeWarningAdorners();
        }

        private void ClosePreviewDocument()
        {
            // Each editor is cleaned up before the editor list is cleared and the document closed;
            // the reference is then dropped, so a second call does nothing.
            if (PreviewVIDoc != null)
            {
                foreach (DocumentEditControl control in PreviewVIDoc.Editors)
                {
                    control.Cleanup();
                }
                PreviewVIDoc.Editors.Clear();
                PreviewVIDoc.Close(false, false);
                PreviewVIDoc = null;
            }
        }

        private void DisposeWarningAdorners()
        {
            // For every mapped literal, finds its visual and the ErrorCheckingMessageAdorner
            // registered under this instance, disposes it and removes it from the manager. The
            // designer reference is then cleared, which turns later tracking and adorner calls
            // into no-ops.
            if (DesignerEditControlViewModel != null)
            {
                foreach (var terminalViewModel in _terminalViewModelMap.Values)
                {
                    var visual = DesignerEditControlViewModel.TryGetVisualForModel(terminalViewModel.PreviewLiteral);
                    var adornerManager = AdornerManager.GetAdornerManager(visual);
                    var loadingAdorner =
                        adornerManager.GetElementAdorner<ErrorCheckingMessageAdorner>(this, visual);
                    if (loadingAdorner != null)
                    {
                        loadingAdorner.Dispose();
                        adornerManager.RemoveAdorner(this, loadingAdorner);
                    }
                }
                DesignerEditControlViewModel = null;
            }
        }

        /// <summary>
        /// Only hides the adorner; it stays registered so DisposeWarningAdorners or
        /// SetValueWithinRange can later dispose and remove it. Does nothing before a designer has
        /// been captured.
        /// </summary>
        private void HideWarningAdorner(Element previewLiteral)
        {
            if (DesignerEditControlViewModel != null)
            {
                var visual = DesignerEditControlViewModel.TryGetVisualForModel(previewLiteral);

                var errorCheckingAdorner = AdornerManager.GetAdornerManager(visual)
                    .GetElementAdorner<ErrorCheckingMessageAdorner>(this, visual);

                if (errorCheckingAdorner != null)
                {
                    errorCheckingAdorner.Hide();
                }
            }
        }

        /// <summary>
        /// Runs once per non-empty load warning; the warning setter resets StartWarningFading to
        /// false, so each new warning starts unfaded.
        /// </summary>
        void HandleLoadWarningTimerOff(object sender, EventArgs args)
        {
            StartWarningFading = true;
            _loadWarningTimer.Stop();
        }

        /// <summary>
        /// Applies every preview value to targetNode. For each alias it finds the node terminal
        /// with the same identifier as the preview terminal, first tries to update a constant
        /// already wired to it, and only if that fails creates a new constant holding the preview
        /// value. New constants are collected and wired in one pass after the loop.
        /// </summary>
        public async Task ApplyTerminalConfigurationToNodeAsync(Node targetNode, DesignerEditControlViewModel designer)
        {
            var constantAndTerminalToWireList = new List<NodeTerminalToWirePair>();

            foreach (var constant in ConfigurableConstants)
            {
                // Null when the target node has no wireable terminal with that identifier; it is
                // passed on unchanged.
                var terminal = FindTerminalForConstant(targetNode, constant);
                if (
                    !TestPanelDiagramPreviewTerminalViewModel.TryUpdateConstantConnectedToTargetTerminal(
                        terminal, this[constant]))
                {
                    var createdLiteral =
                        await TestPanelDiagramPreviewTerminalViewModel.CreateConstantForTargetTerminalAsync(
                            terminal, this[constant]);

                    // A constant that could not be created is skipped and is not wired.
                    if (createdLiteral != null)
                    {
                        constantAndTerminalToWireList.Add(new NodeTerminalToWirePair(createdLiteral, terminal));
                    }
                }
            }

            WireConstantsToTerminals(targetNode, designer, constantAndTerminalToWireList);
        }

        private void WireConstantsToTerminals(Node targetNode, DesignerEditControlViewModel designer,
            List<NodeTerminalToWirePair> constantAndTerminalToWireList)
        {
            // With nothing new to wire, no designer flush and no transactions happen.
            if (constantAndTerminalToWireList.Count != 0)
            {
                // Pending designer updates are flushed before wiring; skipped when no designer is
                // passed.
                designer?.FlushUIUpdates(true, true);

                // Two separate committed transactions: the first wires each new constant to its
                // terminal and aligns it to the left; the second cleans up those wires, which only
                // exist once the first has committed.
                using (var transaction = targetNode.TransactionManager.BeginTransaction(
                    "Wire And Position Constants", TransactionPurpose.Save))
                {
                    NodeConfigurationHelper.WireAndAlignNodes(targetNode.OwningDiagram, constantAndTerminalToWireList,
                        NationalInstruments.SourceModel.RelativeLocation.Left);
                    transaction.Commit();
                }

                using (var transaction = targetNode.TransactionManager.BeginTransaction("Clean up wire",
                    TransactionPurpose.Save))
                {
                    foreach (var pair in constantAndTerminalToWireList)
                    {
                        // The wire is reached through the terminal's connected wire terminal
                        // created by the previous transaction.
                        var wire = pair.Terminal.ConnectedWireTerminal.Wire;
                        wire.GetWiringBehavior().CleanUpWire(wire);
                    }
                    transaction.Commit();
                }
            }
        }

        private WireableTerminal FindTerminalForConstant(Node newTargetNode, string constant)
        {
            // The alias must be in the map, since the dictionary indexer throws for a missing key.
            // Example: alias "a" whose preview terminal has identifier "t" returns the node's
            // first wireable terminal with identifier "t", or null.
            var terminalViewModel = _terminalViewModelMap[constant];
            string terminalIdentifier = terminalViewModel.PreviewTerminal.TerminalIdentifier;

            return newTargetNode.Terminals.OfType<WireableTerminal>().FirstOrDefault(term => term.TerminalIdentifier == terminalIdentifier);
        }

        public IEnumerable<string> ConfigurableConstants
        {
            get { return _terminalViewModelMap.Keys; }
        }

        /// <summary>
        /// Reading an unknown name returns null, while writing one throws. A successful write
        /// changes PreviewLiteralValue, which TerminalViewModelOnPropertyChanged turns into
        /// notifications for the alias and for "Item[]".
        /// </summary>
        public object this[string terminalConstantName]
        {
            get
            {
                if (!_terminalViewModelMap.ContainsKey(terminalConstantName))
                {
                    return null;
                }

                return _terminalViewModelMap[terminalConstantName].PreviewLiteralValue;
            }
            set
            {
                TestPanelDiagramPreviewTerminalViewModel viewModel;

                if (_terminalViewModelMap.TryGetValue(terminalConstantName, out viewModel))
                {
                    viewModel.PreviewLiteralValue = value;
                }
                else
                {
                    throw new ArgumentException("Terminal Constant by the name " + terminalConstantName +
                                                " does not exist on the diagram.");
                }
            }
        }

        /// <summary>
        /// Set by OpenPreviewDiagram and cleared by ClosePreviewDocument.
        /// </summary>
        private Document PreviewVIDoc { get; set; }

        public string PreviewLabel
        {
            get { return _previewLabel; }
            set
            {
                if (_previewLabel != value)
                {
                    _previewLabel = value;
                    NotifyPropertyChanged("PreviewLabel");
                }
            }
        }

        /// <summary>
        /// Gets a string representing the clipboard format in which the contents of selected elements on the Preview can be copied.
        /// This is used to match the format the merge script will be copied such that it can be pasted into the Block Diagram.
        /// </summary>
        public virtual string ClipboardFormat
        {
            get { return VIDocument.BlockDiagramDataFormat; }
        }

        /// <summary>
        /// Copies elements on the diagram to a clipboard string and returns a list of cookies from those elements as well.
        /// </summary>
        public virtual string GetNodeMergeScriptForCopy(out IEnumerable<object> cookies)
        {
            // Expects the preview document to be a TestPanelVIDocument with at least one
            // MocCommonMethodCall on its diagram; First throws otherwise. Only that first call's
            // Scale is checked and adjusted.
            var instrumentBD = PreviewVIDoc as TestPanelVIDocument;
            //copy text with a 1:1 scale, always paste scalable constants at 100%

            var convertNumericConstantToFlatSquare =
                instrumentBD.BlockDiagram.Components.OfType<MocCommonMethodCall>().First();
            var coreScale = convertNumericConstantToFlatSquare.Scale;
            // At scale 1 all diagram components are copied as they are, with no transactions.
            if (coreScale.Equals(1f))
            {
                var elements = instrumentBD.BlockDiagram.Components;
                var outputToTheClipboard = CopyElementsToStringCore(elements, false);
                cookies = outputToTheClipboard.Item2;
                return outputToTheClipboard.Item1;
            }

            // Otherwise the scale is set to 1 in its own committed transaction, the copy is taken,
            // and the old value is restored in a second one. Example: at scale 1.5 the copy is
            // made at 1 and the preview returns to 1.5.
            var oldScale = convertNumericConstantToFlatSquare.Scale;
            using (
                var transaction = convertNumericConstantToFlatSquare.TransactionManager.BeginTransaction(
                    "Temporarily adjusting scale for copy purposes", TransactionPurpose.Save))
            {
                convertNumericConstantToFlatSquare.Scale = 1f;
                transaction.Commit();
            }

            // The copy is taken between the two commits, so the serialized text holds the scale-1
            // state.
            var elems = instrumentBD.BlockDiagram.Components;
            var textWithBigConstant = CopyElementsToStringCore(elems, false);

            //reset scale to original value
            using (
                var transaction = convertNumericConstantToFlatSquare.TransactionManager.BeginTransaction(
                    "Returning scale to original value", TransactionPurpose.Save))
            {
                convertNumericConstantToFlatSquare.Scale = oldScale;
                transaction.Commit();
            }
            cookies = textWithBigConstant.Item2;
            return textWithBigConstant.Item1;
        }


        /// <summary>
        /// Serializes the elements to a string
        /// </summary>
        /// <param name="elements">The elements to serialize</param>
        /// <param name="prohibitCookies">
        /// Are cookies allowed in this copy operation? We would like to prevent giving cookies
        /// in a copy to disk that are generated by refnums and strict type defs so we need an option.
        /// </param>
        /// <returns>A string of serialized elements.</returns>
        private Tuple<string, List<object>> CopyElementsToStringCore(IEnumerable<Element> elements, bool prohibitCookies)
        {
            //default to the block diagram copy though this type of selection should be okay in any serialized container
            var es = new ElementSelection();
            // All elements are selected, then three kinds are dropped by exact type (subclasses
            // stay): ManhattanWires connected to a DataAccessor, DataAccessors themselves, and
            // DiagramLabels. Example: a wire from a constant to a data accessor is left out along
            // with the accessor.
            es.SelectedElements.AddRange(elements);
            es.SelectedElements.RemoveAll(
                e => e.GetType() == typeof (ManhattanWire) && ((ManhattanWire) e).ConnectedWireables.OfType<DataAccessor>().Any());
            es.SelectedElements.RemoveAll(e => e.GetType() == typeof (DataAccessor));
            es.SelectedElements.RemoveAll(e => e.GetType() == typeof (DiagramLabel));
            // The host comes from the first element of the unfiltered sequence, so at least one
            // element is needed.
            var clip = es.CopyMergeScript(elements.FirstOrDefault().Host, prohibitCookies);
            // When cookies are prohibited the serializer must not produce any; finding some is
            // treated as an invalid state. Both callers here pass false.
            if (prohibitCookies && es.Cookies.Any())
            {
                throw new InvalidOperationException("how did we get cookies when they are prohibited?");
            }
            // Item1 is the merge script, Item2 the selection's cookies copied into a list.
            return new Tuple<string, List<object>>(clip, es.Cookies.ToList());
        }

        public string CheckInitialInputValuesWarning
        {
            get { return _loadingWarning; }
            set
            {
                // Fading is reset before the new text is stored, and both the text and the derived
                // visibility are notified; the timer is started only for non-empty text.
                if (_loadingWarning != value)
                {
                    StartWarningFading = false;
                    _loadingWarning = value;
                    NotifyPropertyChanged("CheckInitialInputValuesWarning");
                    NotifyPropertyChanged("TestPanelLoadingWarningVisibility");

                    if (!_loadingWarning.IsEmpty())
                    {
                        _loadWarningTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Has no setter; its change is raised by the CheckInitialInputValuesWarning setter.
        /// </summary>
        public Visibility TestPanelLoadingWarningVisibility
        {
            get { return _loadingWarning.IsEmpty() ? Visibility.Collapsed : Visibility.Visible; }
        }

        public bool StartWarningFading
        {
            get { return _startWarningFading; }
            set
            {
                if (_startWarningFading != value)
                {
                    _startWarningFading = value;
                    NotifyPropertyChanged("StartWarningFading");
                }
            }
        }

        /// <summary>
        /// Set together with DiagramPreviewWarning by UpdateWarnings.
        /// </summary>
        public PlatformImage PreviewWarningImage
        {
            get { return _warningImage; }
            set
            {
                if ((_warningImage == PlatformImage.NullImage) || (!_warningImage.Equals(value)))
                {
                    _warningImage = value;
                    NotifyPropertyChanged("PreviewWarningImage");
                }
            }
        }

        /// <summary>
        /// Empty when UpdateWarnings finds no applicable terminal whose value cannot be applied.
        /// </summary>
        public string DiagramPreviewWarning
        {
            get { return _previewWarning; }
            set
            {
                if (_previewWarning != value)
                {
                    _previewWarning = value;
                    NotifyPropertyChanged("DiagramPreviewWarning");
                }
            }
        }

        public void CreateCommandContent(ICommandPresentationContext context)
        {
            // Adds one TestPanelTerminalCommand per mapped constant that has a preview terminal,
            // inside a terminals group on the configuration pane. Nothing is added when the map is
            // empty.
            if (ConfigurableConstants.Any())
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (
                        context.AddGroup(ConfigurationPaneCommands.TerminalsGroupCommand))
                    {
                        foreach (var constant in ConfigurableConstants)
                        {
                            var terminal = _terminalViewModelMap[constant].PreviewTerminal;

                            if (terminal != null)
                            {
                                var factory = TestPanelPreviewHelper.GetVisualFactory(terminal.DataType);

                                // Terminals whose visual factory is a ButtonFactory, or whose
                                // literal has ring behaviour, get no command.
                                if (!(factory is ButtonFactory) &&
                                    (!(_terminalViewModelMap[constant].PreviewLiteral.ModelBehavior is RingBehavior)))
                                {
                                    // The same lookup CreateTerminalViewModels used to key the
                                    // map, so it yields this constant's key while the aliases are
                                    // unchanged.
                                    string terminalIdentifier = TerminalAliases[terminal.TerminalIdentifier];

                                    var command = new TestPanelTerminalCommand(this, terminal.Documentation.Name,
                                        terminalIdentifier)
                                    {
                                        UniqueId = CommandHelpers.CreateDynamicUniqueId("NI.TestPanel:Terminal.")
                                    };
                                    context.Add(command, factory);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes any previous preview, clones the source VI, records the clone and target node,
        /// and opens an editor on it. The terminal map is not rebuilt here; the caller must set
        /// TerminalAliases afterwards. The locked source file is disposed when the using block
        /// ends, after the document has been bound to the clone's envoy.
        /// </summary>
        public async Task LoadDiagramAsync(Node targetNode, QualifiedName sourceFileName)
        {
            //close the old document and view if there is one
            ClosePreviewDocument();

            using (var lockedSourceFile = await ClonePreviewVIAsync(sourceFileName))
            {
                var viRef = lockedSourceFile.Envoy;
                // Storing null skips the rebuild but makes the caller's next non-null assignment a
                // change, even with the same dictionary instance.
                TerminalAliases = null; // Resets TerminalAliases so build will clear state
                LoadedPreviewVI = viRef.Name;
                _targetNode = targetNode;
                _viRef = viRef;

                OpenPreviewDiagram(viRef);

                // From here on HandleModelVisualAdded adds adorners to mapped literals; before
                // this it only captures the designer.
                IsPreviewDiagramInitializationComplete = true;
            }
        }

        private async Task<ILockedSourceFile> ClonePreviewVIAsync(QualifiedName viName)
        {
            // we need to use the already loaded envoy from update, otherwise new envoys may get created without UI
            var documentManager = _testPanelHost.GetSharedExportedValue<IDocumentManager>();
            // Resolves the VI under the default build spec of the active target and uses the first
            // result that has a referenced file service; First throws when none has one.
            var activeTarget = documentManager.ActiveProject.ActiveTarget;
            var originalVIReferencedFileService = NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.ResolveUnderDefaultBuildSpec(activeTarget.TargetScope, viName)
                .Select(e => e.GetReferencedFileService())
                .First(rf => rf != null);

            var originalVIEnvoy = originalVIReferencedFileService.Envoy;

            ILockedSourceFile lockedSourceFileCreated = null;

            // The clone is created from the stored file read through the project's storage
            // manager, at high priority and without cancellation.
            var document = await originalVIEnvoy.Project.StorageManager.OpenReadStreamAsync(
                originalVIReferencedFileService.StoragePath, AsyncTaskPriority.High, System.Threading.CancellationToken.None);
            var fileType = documentManager.FileTypeManager.GetFileType(originalVIEnvoy.ModelDefinitionType);
            var createInfo = EnvoyCreateInfo.CreateForStream(originalVIReferencedFileService.Envoy.ModelDefinitionType, viName, document, originalVIReferencedFileService.Envoy.OverridingModelDefinitionType);
            EnvoyAndLoadResult envoyAndLoadResult = null;

            // We MUST transact here to add the TopLevel consumer to the new Envoy. Otherwise the new consumer would get flagged as a nested consumer and not dispose properly.
            var transactCompletionSource = new TaskCompletionSource<bool>();
            originalVIEnvoy.TransactionManager.TransactTopLevelAndDiscard(
                "Access unique envoy for preview VI.",
                () =>
                {
                    envoyAndLoadResult = fileType.AddEnvoyForStream(originalVIReferencedFileService.Envoy.Owner, createInfo);
                    transactCompletionSource.SetResult(true);
                });

            // Wait for the transaction to finish, then yield to let the LoadTask start
            await transactCompletionSource.Task;
            await Task.Yield();

            try
            {
                // Awaiting the load task yields the locked clone; exceptions that ExceptionHelper
                // accepts are rethrown to the caller.
                lockedSourceFileCreated = await envoyAndLoadResult.LoadTask;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                lockedSourceFileCreated?.Dispose();
                throw;
            }

            // Dependencies and localized strings are set up before the clone is returned, so the
            // document opened on it sees them.
            await InitializeClonedVIAsync(lockedSourceFileCreated, originalVIEnvoy);

            return lockedSourceFileCreated;
        }

        private static async Task InitializeClonedVIAsync(ILockedSourceFile lockedSourceFile, Envoy originalVIEnvoy)
        {
            // Marks the clone as non-persistent.
            lockedSourceFile.Envoy.SetPersistent(false);

            // Need to initialize dependencies to knock-out unloaded reference errors.
            foreach (var source in lockedSourceFile.Envoy.ReferenceDefinition.GetSelfAndDescendantsBreadthFirst(element => true).OfType<IQualifiedSource>().ToList())
            {
                await source.ResolveAndInitializeDependenciesAsync();
            }

            var localizedStringsDictionary = originalVIEnvoy.GetLocalizedStringsDictionaryAttachIfNecessary();
            // Falls back to loading a dictionary for the current UI culture from the path given by
            // the original envoy's first ILocalizableContentService.
            if (localizedStringsDictionary is null)
            {
                var path = originalVIEnvoy.QueryService<ILocalizableContentService>().First().MakeLocalizedStringsDictionaryPath(originalVIEnvoy, System.Globalization.CultureInfo.CurrentUICulture);
                localizedStringsDictionary = LocalizedStringsDictionary.LoadDictionaryFromPath(path);
            }
            // If neither source yields a dictionary, the clone gets none and the method ends.
            if (localizedStringsDictionary != null)
            {
                // TransactWhenPossible may run the action later, so the completion source lets
                // this method wait until the dictionary is attached.
                var transactCompletionSource = new TaskCompletionSource<bool>();
                lockedSourceFile.Envoy.TransactionManager.TransactWhenPossible("Attach LocalizedStringsDictionary",
                    TransactionPurpose.Save, () =>
                    {
                        lockedSourceFile.Envoy.SetLocalizedStringsDictionary(localizedStringsDictionary);
                        transactCompletionSource.SetResult(true);
                    });

                // Wait for the transaction to finish, then yield
                await transactCompletionSource.Task;
                await Task.Yield();
            }
        }

        private void OpenPreviewDiagram(Envoy viRef)
        {
            // The document manager binds a document to the cloned envoy; it must be a
            // TestPanelVIDocument, and its first editor info supplies the edit control shown as
            // PreviewEditor.
            var previewDoc = _testPanelHost.GetSharedExportedValue<IDocumentManager>();
            var previewVIDoc = previewDoc.BindDocument(viRef) as TestPanelVIDocument;
            var viDocInfo = previewVIDoc.EditorInfos.First();

            PreviewVIDoc = previewVIDoc;

            var docEditControl = viDocInfo.CreateEditorViewModel().EditControl;

            PreviewEditor = (PlatformVisual) docEditControl;

            // The designer view model is not read here; it is captured from the first model visual
            // the designer adds.
            DesignerEditControl.AddModelVisualAddedHandler(docEditControl.Designer, HandleModelVisualAdded);
        }

        public void BeginTrackingTerminalModification(string terminalName)
        {
            // Tracking is ignored until a designer has been captured, and again after
            // DisposeWarningAdorners clears it.
            if (DesignerEditControlViewModel != null)
            {
                SetTerminalTracking(terminalName, true);
            }
        }

        public void EndTrackingTerminalModification(string terminalName)
        {
            if (DesignerEditControlViewModel != null)
            {
                SetTerminalTracking(terminalName, false);
            }
        }

        private void SetTerminalTracking(string terminalName, bool isBeingTracked)
        {
            if (isBeingTracked)
            {
                TrackingTerminal(terminalName);
            }
            else
            {
                UntrackingTerminal(terminalName);
            }
        }

        private void UntrackingTerminal(string terminalName)
        {
            // Every visible element returns to full opacity and every terminal view model to
            // normal, whatever other names remain tracked; only this name is removed from the
            // list.
            if (DesignerEditControlViewModel != null)
            {
                // NullVisual views are skipped, and a view without a UI element is left alone.
                var visibleViewModels =
                    DesignerEditControlViewModel.ViewModels.Where(x => x.View != PlatformVisual.NullVisual);
                foreach (var viewModel in visibleViewModels)
                {
                    var uiElement = viewModel.View.AsUIElement;
                    if (uiElement != null)
                    {
                        uiElement.Opacity = 1; // 100% opaque
                    }
                }

                foreach (var viewModel in _terminalViewModelMap.Values)
                {
                    viewModel.TerminalTrackingStatus = TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsNormal;
                }

                _trackedTerminals.Remove(terminalName);
            }
        }

        private void TrackingTerminal(string terminalName)
        {
            // The first tracked name dims literals, wires and data accessors to 60% opacity, greys
            // out every terminal view model, then highlights this terminal. Later names are only
            // highlighted if not already tracked. Example: track A dims all and restores A; track
            // B also restores B; track A again does nothing.
            if (_trackedTerminals.Count == 0)
            {
                double valueUsedToDetermineOpacityState = 0.6; // 60% opaque

                // Only Literal, ManhattanWire and DataAccessor elements are dimmed; other elements
                // keep their opacity.
                foreach (IElementViewModel element in DesignerEditControlViewModel.ViewModels)
                {
                    var uiElement = element.View.AsUIElement;

                    if (uiElement != null)
                    {
                        if (element.Model.Is<Literal>())
                        {
                            uiElement.Opacity = valueUsedToDetermineOpacityState;
                        }

                        else if (element.Model.Is<ManhattanWire>())
                        {
                            uiElement.Opacity = valueUsedToDetermineOpacityState;
                        }

                        else if (element.Model.Is<DataAccessor>())
                        {
                            uiElement.Opacity = valueUsedToDetermineOpacityState;
                        }
                    }
                }

                foreach (TestPanelDiagramPreviewTerminalViewModel viewModel in _terminalViewModelMap.Values)
                {
                    viewModel.TerminalTrackingStatus =
                        TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsGrayedOut;
                }

                HighlightTrackedTerminal(terminalName);

                _trackedTerminals.Add(terminalName);
            }
            else
            {
                if (!_trackedTerminals.Contains(terminalName))
                {
                    HighlightTrackedTerminal(terminalName);

                    _trackedTerminals.Add(terminalName);
                }
            }
        }

        private void HighlightTrackedTerminal(string terminalName)
        {
            TestPanelDiagramPreviewTerminalViewModel viewModel;
            // Unknown names do nothing. Otherwise the terminal's own literal and every wire
            // connected to it go back to full opacity and the view model is marked as tracked;
            // data accessors stay dimmed.
            if (_terminalViewModelMap.TryGetValue(terminalName, out viewModel))
            {
                Literal literalModel = viewModel.PreviewLiteral;

                foreach (IElementViewModel element in DesignerEditControlViewModel.ViewModels)
                {
                    var uiElement = element.View.AsUIElement;

                    if (uiElement != null)
                    {
                        if (element.Model.Is<Literal>())
                        {
                            if (element.Model.Equals(literalModel))
                            {
                                uiElement.Opacity = 1; // back to 100% opaque
                            }
                        }

                        else if (element.Model.Is<ManhattanWire>())
                        {
                            if ((element.Model as ManhattanWire).ConnectedWireables
                                    .FirstOrDefault(connectedObject => connectedObject.Equals(literalModel)) !=
                                null)
                            {
                                uiElement.Opacity = 1; // back to 100% opaque
                            }
                        }
                    }
                }

                _terminalViewModelMap[terminalName].TerminalTrackingStatus =
                    TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsBeingTracked;
            }
        }

        /// <summary>
        /// Set once LoadDiagramAsync has opened the preview; gates adorner creation in
        /// HandleModelVisualAdded.
        /// </summary>
        private bool IsPreviewDiagramInitializationComplete { get; set; }

        private void BuildRebuildPreviewState()
        {
            // Values must be captured before the map is cleared, since capturing disposes the old
            // view models. The rebuild then lifts every Literal on the clone's block diagram,
            // restores values, recomputes warnings and adorns the literals.
            var previousTerminalConstantValues = GetPreviousTerminalConstantValues();

            _terminalViewModelMap.Clear();

            // lift all preview constants/terminals to a view model.
            var previewConstants = ((_viRef.ReferenceDefinition as VirtualInstrument).BlockDiagram.Components)
                .OfType<Literal>();
            CreateTerminalViewModels(previewConstants);

            InitializePreviewConstants(previousTerminalConstantValues);

            UpdateWarnings();

            // AddLiteralAdornersAsync runs here when its argument is evaluated and returns a
            // completed task that ContinueOnUI receives.
            ActivityHelpers.ContinueOnUI(AddLiteralAdornersAsync(), _testPanelHost, nameof(BuildRebuildPreviewState));
        }

        private void InitializePreviewConstants(Dictionary<string, ValueAndType> previousTerminalConstantValues)
        {
            // All values are written in one ModelUpdate transaction on the cloned VI.
            using (var transaction =
                (_viRef.ReferenceDefinition as VirtualInstrument).TransactionManager.BeginTransaction(
                    "Apply Node Constant Values", TransactionPurpose.ModelUpdate))
            {
                foreach (var terminalViewModel in _terminalViewModelMap.Values)
                {
                    ValueAndType valueAndType;
                    // A captured value is reused only if its alias still exists and the literal's
                    // data type is unchanged; otherwise the value is copied from the target.
                    // Example: "gain" held 5 with the same type and keeps 5; after a type change
                    // it takes the target's value.
                    if (previousTerminalConstantValues.TryGetValue(terminalViewModel.PreviewTerminalAlias, out valueAndType) &&
                        valueAndType.Type == terminalViewModel.PreviewLiteral.DataType)
                    {
                        terminalViewModel.PreviewLiteralValue = valueAndType.Value;
                    }
                    else
                    {
                        terminalViewModel.UpdatePreviewLiteralValueFromTargetValue();
                    }
                }

                transaction.Commit();
            }
        }

        private void CreateTerminalViewModels(IEnumerable<Literal> previewConstants)
        {
            foreach (var previewConstant in previewConstants)
            {
                // Only labelled constants whose output reaches a single destination terminal
                // become view models.
                if (previewConstant.Label != null)
                {
                    var terminal = GetDestinationTerminal(previewConstant);

                    if (terminal != null)
                    {
                        // The alias must exist for the destination terminal's identifier, since
                        // the aliases' indexer is used. If two constants map to the same alias,
                        // the later one replaces the earlier in the map.
                        var terminalIdentifier = TerminalAliases[terminal.TerminalIdentifier];

                        _terminalViewModelMap[terminalIdentifier] =
                            new TestPanelDiagramPreviewTerminalViewModel(this, terminal, previewConstant, _targetNode);

                        // Each new view model is subscribed so value and applicability changes
                        // reach this instance.
                        _terminalViewModelMap[terminalIdentifier].PropertyChanged +=
                            TerminalViewModelOnPropertyChanged;
                    }
                }
            }
        }

        private Dictionary<string, ValueAndType> GetPreviousTerminalConstantValues()
        {
            // Find the value a user has modified from any existing preview (from previous refresh)
            var previousTerminalConstantValues = new Dictionary<string, ValueAndType>();
            string terminalAlias;
            // Runs after the setter has stored the new aliases, so each old entry is checked
            // against them. A modified value is kept only if its terminal identifier still maps to
            // the same key. Example: old key "A" for identifier "t1" survives if the new aliases
            // map t1 to "A", and is dropped if they map it to "B".
            foreach (var index in _terminalViewModelMap)
            {
                // The using block disposes each old view model once its value and type have been
                // read; the map is cleared right after this method returns.
                using (var viewModel = index.Value)
                {
                    if (TerminalAliases.ContainsKey(viewModel.PreviewTerminal.TerminalIdentifier) &&
                        TerminalAliases.TryGetValue(viewModel.PreviewTerminal.TerminalIdentifier, out terminalAlias) &&
                        terminalAlias == index.Key && viewModel.IsValueDifferentThanTarget)
                    {
                        previousTerminalConstantValues[viewModel.PreviewTerminalAlias] = new ValueAndType { Value = index.Value.PreviewLiteralValue, Type = index.Value.PreviewLiteral.DataType };
                    }
                }
            }
            return previousTerminalConstantValues;
        }

        private Task AddLiteralAdornersAsync()
        {
            // Adorns each mapped literal's visual when a designer exists; without one it adds
            // nothing. Runs synchronously and returns an already completed task.
            if (DesignerEditControlViewModel != null)
            {
                foreach (var terminalViewModel in _terminalViewModelMap.Values)
                {
                    var visual = DesignerEditControlViewModel.TryGetVisualForModel(terminalViewModel.PreviewLiteral);

                    AddLiteralAdorner(visual);
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        private void TerminalViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var viewModel = (TestPanelDiagramPreviewTerminalViewModel)sender;
            switch (propertyChangedEventArgs.PropertyName)
            {
                // A new value hides any error adorner from SetValueWithinRange and raises both the
                // alias name and "Item[]", the name used for indexer bindings.
                case nameof(TestPanelDiagramPreviewTerminalViewModel.PreviewLiteralValue):
                    HideWarningAdorner(viewModel.PreviewLiteral);
                    NotifyPropertyChanged(viewModel.PreviewTerminalAlias);
                    NotifyPropertyChanged("Item[]");
                    break;
                case nameof(TestPanelDiagramPreviewTerminalViewModel.IsValueDifferentThanTarget):
                case nameof(TestPanelDiagramPreviewTerminalViewModel.IsApplicableToTarget):
                    // Either flag can change which warning UpdateWarnings picks.
                    UpdateWarnings();
                    break;
            }
        }

        /// <summary>
        /// Captured in HandleModelVisualAdded and cleared by DisposeWarningAdorners; a null value
        /// turns tracking and adorner work into no-ops.
        /// </summary>
        private DesignerEditControlViewModel DesignerEditControlViewModel
        {
            get { return _designerEditControlViewModel; }
            set
            {
                if (_designerEditControlViewModel != value)
                {
                    _designerEditControlViewModel = value;
                }
            }
        }

        private void HandleModelVisualAdded(object sender, RoutedEventArgs routedEventArgs)
        {
            var args = routedEventArgs as ModelVisualAddedEventArgs;
            // Every added visual refreshes the designer reference from its view, so the designer
            // is available after the first visual appears.
            DesignerEditControlViewModel = DesignerEditControl.GetDesigner(args.ViewModel.View);

            if (!IsPreviewDiagramInitializationComplete)
            {
                return;
            }

            // Matches by reference against mapped literals; only those get a literal adorner.
            var needsLiteralAdorner =
                _terminalViewModelMap.Values.Any(t => ReferenceEquals(t.PreviewLiteral, args.ViewModel.Model));

            if (needsLiteralAdorner)
            {
                var literalVisual = args.ViewModel.View;
                AddLiteralAdorner(literalVisual);
            }
        }

        private void AddLiteralAdorner(PlatformVisual literalVisual)
        {
            // If an input control adorner doesn't exist, then we need to add one.
            var literalAdorners =
                AdornerManager.GetAdornerManager(literalVisual).GetAdorners(literalVisual.AsUIElement);
            // An existing TestPanelLiteralAdorner is kept, so repeated calls from rebuilds and
            // visual-added events never stack duplicates.
            var needsAdorner = !literalAdorners.Any(a => a is TestPanelLiteralAdorner);

            if (needsAdorner)
            {
                var literalViewModel = DesignerEditControlViewModel.TryGetViewModelForView(literalVisual);

                // A visual without a view model returns early, skipping the warning update below.
                if (literalViewModel == null)
                {
                    return;
                }

                var thisLiteralIsHere =
                    _terminalViewModelMap.Values.Any(t => ReferenceEquals(t.PreviewLiteral, literalViewModel.Model));

                if (thisLiteralIsHere)
                {
                    var literal = literalViewModel.Model as Literal;
                    var destinationTerminal = GetDestinationTerminal(literal);
                    // Same alias derivation as CreateTerminalViewModels, so the key is in the map
                    // while the aliases are unchanged.
                    var alias = TerminalAliases[destinationTerminal.TerminalIdentifier];
                    var literalAdorner = new TestPanelLiteralAdorner(literalVisual,
                        _terminalViewModelMap[alias]);

                    // Docked constants show the adorner without its label.
                    if (Equals(literal.Facade, "DockedConstantFacade"))
                    {
                        literalAdorner.Label.Visibility = Visibility.Hidden;
                    }

                    AdornerManager.GetAdornerManager(literalVisual).AddActiveAdorner(this, literalAdorner);
                }

                // Runs whenever an adorner was missing and a view model was found, even if the
                // literal is not mapped.
                UpdateWarnings();
            }
        }

        private void UpdateWarnings()
        {
            // With no matching terminal the warning stays empty and the image is the null image.
            string warning = string.Empty;
            PlatformImage image = PlatformImage.NullImage.Image;

            foreach (var viewModel in _terminalViewModelMap.Values)
            {
                // Only terminals applicable to the target are considered. The first one that is
                // modified but cannot be applied wins at once; an unmodified, non-appliable one
                // sets the weaker warning but the loop goes on. Example: A non-appliable
                // unmodified, B non-appliable modified gives the modified warning.
                if (viewModel.IsApplicableToTarget)
                {
                    if (!viewModel.CanValueBeAppliedToTarget && viewModel.IsValueDifferentThanTarget)
                    {
                        warning = TestPanelStrings.ModifiedChangeNotAppliable;
                        image =
                            ModifiedAndAppliableStateToGlyphImageConverter
                                .ModifiedNotAppliableGlyph;
                        break;
                    }
                    if (!viewModel.CanValueBeAppliedToTarget && !viewModel.IsValueDifferentThanTarget)
                    {
                        warning = TestPanelStrings.ChangeNotAppliable;
                        image =
                            ModifiedAndAppliableStateToGlyphImageConverter
                                .NotAppliableGlyph;
                    }
                }
            }

            DiagramPreviewWarning = warning;
            PreviewWarningImage = image;
        }

        public void SetValueWithinRange(string terminalName, object value, string message)
        {
            // Queues a high-priority UI-thread activity, whose condition always holds, that writes
            // the value and shows message on the literal. The write fires PropertyChanged, which
            // hides the old error adorner before it is replaced.
            var scheduledActivityManager = _testPanelHost.GetSharedExportedValue<ScheduledActivityManager>();
            var rollbackValueActivity = new BasicActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.High,
                "RollbackValue", () => true, () =>
                {
                    // Throws inside the activity if terminalName is not in the map.
                    this[terminalName] = value;

                    if (DesignerEditControlViewModel != null)
                    {
                        var visual =
                            DesignerEditControlViewModel.TryGetVisualForModel(
                                _terminalViewModelMap[terminalName].PreviewLiteral);

                        if (visual != null)
                        {
                            var adornerManager = AdornerManager.GetAdornerManager(visual);
                            var loadingAdorner =
                                adornerManager.GetElementAdorner<ErrorCheckingMessageAdorner>(this, visual);
                            // An existing error adorner is hidden, disposed and removed before the
                            // new one is added, so each literal shows at most one.
                            if (loadingAdorner != null)
                            {
                                loadingAdorner.Hide();
                                loadingAdorner.Dispose();
                                adornerManager.RemoveAdorner(this, visual, loadingAdorner);
                            }

                            var adorner = new ErrorCheckingMessageAdorner(visual, message);
                            adornerManager.AddActiveAdorner(this, adorner);
                            // The new adorner is taken off the layer it was placed on and added to
                            // the root adorner layer of the visual's tree.
                            adorner.RemoveFromLayer();
                            AdornerHelper.GetRootAdornerLayer(visual).Add(adorner);
                        }
                    }
                });
            scheduledActivityManager.Enqueue(rollbackValueActivity);
        }

        private static Terminal GetDestinationTerminal(Literal constant)
        {
            // Follows the constant's output to the connected terminal and its wire. Only a wire
            // with exactly one output yields a result: the terminal at its far end. An unwired
            // constant, a non-wire connection or a branched wire gives null. Example: a constant
            // feeding two nodes has a wire with two outputs and returns null.
            var connectedTerminal = constant.OutputTerminal.ConnectedTerminal;

            if (connectedTerminal == null)
            {
                return null;
            }

            var wire = connectedTerminal.Connectable as Wire;

            if (wire != null && wire.OutputTerminals.Count() == 1)
            {
                return wire.OutputTerminals.First().ConnectedTerminal;
            }

            return null;
        }

        public PlatformVisual PreviewEditor
        {
            get { return _preview; }
            set
            {
                // Notifies on every assignment, even when the same visual is set again.
                _preview = value;
                NotifyPropertyChanged("PreviewEditor");
            }
        }

        #region Property Changing

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String propertyName)
        {
            // The change is raised only when at least one handler is subscribed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changing

        #region IDisposable members

        protected virtual void Dispose(bool disposing)
        {
            // Only managed cleanup runs, and only when disposing. The timer is stopped, disposed
            // and nulled, so a second Dispose skips it; terminal view models are disposed but left
            // in the map.
            if (disposing)
            {
                if (_loadWarningTimer != null)
                {
                    _loadWarningTimer.Stop();
                    _loadWarningTimer.Dispose();
                    _loadWarningTimer = null;
                }
                foreach (var viewModel in _terminalViewModelMap)
                {
                    viewModel.Value.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion IDisposable members

        /// <summary>
        /// Captured value plus the literal's data type, so a restored value is applied only when
        /// the type is unchanged.
        /// </summary>
        private struct ValueAndType
        {
            public object Value;
            public ValriTor Type;
        }
    }
}
