using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Mutations;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Designer.Resources;
using NationalInstruments.Restricted.VI.Design.TestPanel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Design.TestPanel;

namespace NationalInstruments.Restricted.VI.Design
{
    internal class TestPanelDiagramPreviewViewModel : ITestPanelDiagramPreviewProvider, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Constructs a new TestPanelDiagramPreviewViewModel
        /// </summary>
        /// <param name="view">The View that consumes this ViewModel to use as the preview's DataContext.</param>
        /// <param name="host">The composition host in order to pick up existing integration/call node (dockable palette)</param>
        public TestPanelDiagramPreviewViewModel(PlatformVisual view, ICompositionHost host)
        {
            // ModesCommands stays null until a load finds the method call's node view model.
            ModesCommands = null;
            _view = view;
            _host = host;
            _previewLabel = VIMethodCallViewModelStrings.TestPanelDiagramPreviewViewModel_Label;
            CloseWarningCommand = new RelayCommand(obj => this.CheckInitialInputValuesWarning = String.Empty);

            //On panel load, add warning text banner for instructing users that
            //they can modify front panel constant values to their liking.
            _loadWarningtimer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(5000), HandleLoadWarningTimerOff);

            // The handler marks the preview's context-menu event as handled, so it does not
            // propagate to the window.
            ContextMenuSupport.AddPreviewCreateContextMenuHandler(Visual, HandlePreviewCreateContextMenu);
        }

        /// <summary>
        /// When the a context menu is requested from the preview editor we want to prevent it
        /// from propogating and ultimately preventing the test panel window from being shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandlePreviewCreateContextMenu(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Command for closing the warning text on the test panel diagram.
        /// </summary>
        public ICommand CloseWarningCommand { get; protected set; }

        /// <summary>
        /// Gets the View that consumes this ViewModel to use as the preview's DataContext.
        /// </summary>
        public PlatformVisual Visual
        {
            get { return _view; }
        }

        /// <summary>
        /// The specialized modes commands, as obtained from the DockablePalette, if available.
        /// </summary>
        public IEnumerable<ShellCommandInstance> ModesCommands { get; set; }

        /// <summary>
        /// Gets the modes palette's shell's palette ID.
        /// </summary>
        /// <value>The palette ID.</value>
        public string PaletteIdentifier { get { return "Diagram"; } }

        /// <summary>
        /// The fully qualified name of the VI that we've been asked to preview
        /// </summary>
        public QualifiedName LoadedPreviewVI { get; set; }


        IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// A map from control name -> alias, so that if a changed control is applied to the target, any
        /// references that refer to the old "Public name of control" in the target VI are rewritten as the correct new name.
        /// The dictionary is set from the preview VI's connector pane information when it's loaded.
        /// Both keys and Values cannot be null, and keys are ensured by LV to never be empty strings.
        /// </summary>
        public IDictionary<string, string> TerminalAliases
        {
            get { return _terminalAliases; }
            set
            {
                // Compared by reference, so assigning the same dictionary instance again does not
                // rebuild. Assigning null only stores it; the rebuild runs only for a new non-null
                // dictionary.
                if (value != _terminalAliases)
                {
                    _terminalAliases = value;
                    if (_terminalAliases != null)
                        BuildRebuildPreviewState();
                }
            }
        }

        /// <summary>
        /// Called when the TestPanel window is being closed.
        /// </summary>
        public void DetachFromContainer()
        {
            // The preview document is closed before dispose. Dispose does not clear
            // _terminalViewModelMap, so DisposeWarningAdorners can still find each literal
            // afterwards.
            ClosePreviewDocument();
            Dispose();
            DisposeWarningAdorners();
        }

        /// <summary>
        /// Closes the preview document, if one is open.
        /// </summary>
        private void ClosePreviewDocument()
        {
            if (PreviewVIDoc != null)
            {
                foreach (var editor in PreviewVIDoc.Editors)
                {
                    editor.Cleanup();
                }
                PreviewVIDoc.Editors.Clear();
                PreviewVIDoc.Close(false, false);
                PreviewVIDoc = null;
            }
        }

        /// <summary>
        /// Disposes of any warning adorners that have been added to the preview diagrame.
        /// </summary>
        private void DisposeWarningAdorners()
        {
            if (DesignerEditControlViewModel != null)
            {
                foreach (var terminalViewModel in _terminalViewModelMap.Values)
                {
                    var literalVisual = DesignerEditControlViewModel.TryGetVisualForModel(terminalViewModel.PreviewLiteral);
                    var adornerManager = AdornerManager.GetAdornerManager(literalVisual);
                    var warningAdorner = adornerManager.GetElementAdorner<ErrorCheckingMessageAdorner>(this, literalVisual);
                    if (warningAdorner != null)
                    {
                        // The adorner is disposed and also removed from its manager, while
                        // HideWarningAdorner only hides it.
                        warningAdorner.Dispose();
                        adornerManager.RemoveAdorner(this, warningAdorner);
                    }
                }
                // Clearing the designer turns the tracking, highlight and adorner methods that
                // check it into no-ops.
                DesignerEditControlViewModel = null;
            }
        }

        /// <summary>
        /// Hides the warning adorner from the literal visual if it's shown.
        /// </summary>
        /// <param name="previewLiteral"> The preview literal, used to get the literal's visual</param>
        private void HideWarningAdorner(Element previewLiteral)
        {
            if (DesignerEditControlViewModel != null)
            {
                var literalVisual = DesignerEditControlViewModel.TryGetVisualForModel(previewLiteral);
                var adornerManager = AdornerManager.GetAdornerManager(literalVisual);
                var warningAdorner = adornerManager.GetElementAdorner<ErrorCheckingMessageAdorner>(this, literalVisual);
                if (warningAdorner != null)
                {
                    warningAdorner.Hide();
                }
            }
        }

        /// <summary>
        ///  The _loadWarningTimer has expired so we can start to fade out the warnings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void HandleLoadWarningTimerOff(object sender, EventArgs args)
        {
            StartWarningFading = true;
            // Stopping the timer here makes it fire once per message.
            _loadWarningtimer.Stop();
        }

        /// <summary>
        /// Apply the values from the test panel onto the actual values within the Actual VI.
        /// 
        /// 1) Change any values within the test panel that were modified.
        /// 2) Create node constants for any front panel terminals that were previously unwired
        ///    and need node constants to hold their associated value.
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="designer"></param>
        public async Task ApplyTerminalConfigurationToNodeAsync(Node targetNode, DesignerEditControlViewModel designer)
        {
            List<NodeTerminalToWirePair> constantAndTerminalToWireList = new List<NodeTerminalToWirePair>();
            foreach (var constant in ConfigurableConstants)
            {
                var terminalViewModel = _terminalViewModelMap[constant];
                string identifier = terminalViewModel.PreviewTerminal.TerminalIdentifier;
                var term =
                    targetNode.Terminals.FirstOrDefault(t => t.TerminalIdentifier == identifier);
                // A terminal is skipped if it no longer exists on the target, is not an input,
                // cannot take a constant, or the preview value cannot be applied to it.
                if (term != null && term.Direction == Direction.Input 
                    && LiteralHelpers.CanCreateConstantFromTerminal(term as WireableTerminal)
                    && terminalViewModel.CanPreviewValueBeAppliedToTarget(term))
                {
                    if (term.Connected)
                    {
                        var wire = term.ConnectedTerminal.Connectable as Wire;
                        // Only a wire that has exactly one output-direction wire terminal is
                        // handled. The node on its source side is updated only if it is a Literal;
                        // any other source is left alone.
                        if (wire?.SourceTerminal != null)
                        {
                            //A node constant is the only option for a constant source terminal
                            if (wire.WireTerminals.Count(wireTerminal => wireTerminal.Direction == Direction.Output) == 1)
                            {
                                var con = (wire.SourceTerminal.ConnectedTerminal as NodeTerminal)?.Node as Literal;

                                //Nothing to do if we don't know the node constant's value or the values are the same.
                                if (con != null && !Object.Equals(con.Data, this[constant]))
                                {
                                    // Each rewritten constant gets its own user-visible
                                    // transaction.
                                    using (var transaction = targetNode.TransactionManager.BeginTransaction("Apply new value to constant", TransactionPurpose.UserPerformed))
                                    {
                                        con.Value = this[constant];
                                        transaction.Commit();
                                    }
                                }
                            }
                        }
                    }
                    else //If we have an unconnected node with its literal value being modified from its default literal value.
                        if (!Object.Equals((term as WireableTerminal).DefaultValue, this[constant]))
                    {
                        // The new constants are only created here. Wiring waits until every
                        // constant exists, so all of them are placed in one pass.
                        var constantNode = await DataflowDiagramControl.CreateConstantForTerminalAsync(term, this[constant]);
                        if (constantNode != null)
                            constantAndTerminalToWireList.Add(new NodeTerminalToWirePair(constantNode, (WireableTerminal)term));
                    }
                }
            }
            //We had to create some literals in order to get values onto the test panel so wire them up now
            if (constantAndTerminalToWireList.Count != 0)
            {
                // UI updates and arrangement are flushed so that the newly created constants are
                // fully laid out before WireAndAlignNodes positions them.
                if (designer != null)
                    designer.FlushUIUpdates(forceCompleteArrangement: true,
                        flushAdornerUpdates: true);

                using (ITransaction transaction = targetNode.TransactionManager.BeginTransaction("Wire And Position Constants", TransactionPurpose.UserPerformed))
                {
                     //This will handle placing the nodes in ideal positions from a wiring behavior point of view
                    NodeConfigurationHelper.WireAndAlignNodes(targetNode.Diagram, constantAndTerminalToWireList, RelativeLocation.Left);
                    transaction.Commit();
                }

                // Cleanup runs in its own transaction, after wiring has been committed.
                using (ITransaction transaction = targetNode.TransactionManager.BeginTransaction("Clean up wire", TransactionPurpose.UserPerformed))
                {
                    //Clean up the wires that had constants attached to them.
                    foreach (var wirePair in constantAndTerminalToWireList)
                    {
                        // This cast depends on WireAndAlignNodes having wired every terminal in
                        // the list. An unwired terminal has no WireTerminal here.
                        var wire = ((WireTerminal)wirePair.Terminal.ConnectedTerminal).Wire;
                        var wiringBehavior = wire.GetWiringBehavior();
                        wiringBehavior.CleanUpWire(wire);
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// List of the constant names of any input front panel terminal that has a constant on the preview diagram.
        /// </summary>
        public IEnumerable<string> ConfigurableConstants => _terminalViewModelMap.Keys;

        /// <summary>
        /// Get and set values on the preview constants dynamically.
        /// terminalConstantName - of form "FPterminal_Value" where FPTerminal is the terminal name on the front panel.
        /// </summary>
        /// <param name="terminalConstantName"></param>
        /// <returns></returns>
        public object this[string terminalConstantName]
        {
            get
            {
                if (!_terminalViewModelMap.ContainsKey(terminalConstantName))
                    return null;
                return _terminalViewModelMap[terminalConstantName].PreviewLiteralValue;
            }
            set
            {
                // Unlike the getter, which returns null for an unknown name, the setter throws
                // ArgumentException. The keys are the alias values taken from TerminalAliases.
                if (_terminalViewModelMap.TryGetValue(terminalConstantName, out var previewTerminalViewModel))
                    previewTerminalViewModel.PreviewLiteralValue = value;
                else
                    throw new ArgumentException(LocalizationHelpers.NotLocalized("Terminal Constant by the name ") + terminalConstantName + LocalizationHelpers.NotLocalized(" does not exist on the diagram."));
            }
        }

        /// <summary>
        /// The VIDocument of the preview VI
        /// </summary>
        Document PreviewVIDoc { get; set; }

        /// <summary>
        /// Model User friendly label
        /// </summary>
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
        /// Provides access to the clipboard format that the provider wants to be used for the
        /// content that it copies to the clipboard.
        /// </summary>
        public virtual string ClipboardFormat
        {
            get
            {
                return NationalInstruments.VI.Design.VIDocument.BlockDiagramDataFormat;
            }
        }

        /// <summary>
        /// Gets the node's merge script and list of cookies as they would be when copied to the clipboard,
        /// taking note of the scale of the method call node.
        /// </summary>
        public virtual string GetNodeMergeScriptForCopy(out IEnumerable<object> cookies)
        {
            var vidoc = PreviewVIDoc as NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument;
            // First throws if the preview diagram has no MocCommonMethodCall, so the preview VI
            // must contain one.
            var mcNode = vidoc.BlockDiagram.Components.OfType<MocCommonMethodCall>().First();
            // At scale 1 the components are copied as they are. Any other scale is set to 1
            // temporarily, so the copied script describes the node at unit scale.
            if (mcNode.Scale.Equals(1f)) //Nothing special. All nodes must have a scale, not null
            {
                var scriptAndCookies = CopyElementsToStringCore(vidoc.BlockDiagram.Components, false);
                cookies = scriptAndCookies.Item2;
                return scriptAndCookies.Item1;
            }
            else
            {
                float originalScale = mcNode.Scale;
                using (var transaction = mcNode.TransactionManager.BeginTransaction("Temporarily adjusting scale for copy purposes", TransactionPurpose.UserPerformed))
                {
                    mcNode.Scale = 1f;
                    transaction.Commit();
                }

                var scriptAndCookies = CopyElementsToStringCore(vidoc.BlockDiagram.Components, false);

                // The original scale is restored in a second transaction once the script has been
                // produced.
                using (var transaction = mcNode.TransactionManager.BeginTransaction("Returning scale to original value", TransactionPurpose.UserPerformed))
                {
                    mcNode.Scale = originalScale;
                    transaction.Commit();
                }
                cookies = scriptAndCookies.Item2;
                return scriptAndCookies.Item1;
            }
        }

        /// <summary>
        /// Copies a collection of elements and returns a tuple containing the string representation of the merge script as well as
        /// the cookies associated with that merge script.
        /// </summary>
        /// <param name="elements"> The elements to copy in a form that can be arbitrarily inserted into a target </param>
        /// <param name="prohibitCookies"> 
        /// When true this method will throw an InvalidOperationException for any potential cookie, otherwise it will clear
        /// any cookies from the copyOp associated with a copy.
        /// </param>
        private Tuple<string, List<object>> CopyElementsToStringCore(IEnumerable<Element> elements, Boolean prohibitCookies)
        {
            ElementSelection selection = new ElementSelection();
            selection.SelectedElements.AddRange(elements);
            // Wires touching a DataAccessor are removed along with the accessors and labels.
            // GetType equality matches only those exact types, so subclasses stay in the
            // selection.
            selection.SelectedElements.RemoveAll(e =>
                e.GetType() == typeof(ManhattanWire) &&
                ((ManhattanWire) e).ConnectedWireables.OfType<DataAccessor>().Any());

            //remove data accessors off the merge script.
            
            selection.SelectedElements.RemoveAll(e => e.GetType() == typeof(DataAccessor));

            selection.SelectedElements.RemoveAll(e => e.GetType() == typeof(DiagramLabel));

            // The host comes from the first element of the unfiltered input, so elements must not
            // be empty.
            string copiedString = selection.CopyMergeScript(elements.FirstOrDefault().Host, prohibitCookies);

            //Theoretically impossible condition (because of what we know about the copy operation, but let's be safe.
            if (prohibitCookies && selection.Cookies.Any())
            {
                throw new InvalidOperationException("how did we get cookies when they are prohibited?");
            }
            return Tuple.Create(copiedString, selection.Cookies);
        }

        /// <summary>
        /// String with the warning message above the diagram preview warning about
        /// not being able to accept modified values and return potential errors to the user.
        /// </summary>
        public string CheckInitialInputValuesWarning
        {
            get { return _loadingWarning; }
            set
            {
                if (_loadingWarning != value)
                {
                    // Every new message resets the fade, and any non-empty message restarts the
                    // 5000 ms timer. An empty message, for example from CloseWarningCommand,
                    // collapses the banner and does not start the timer.
                    StartWarningFading = false; //Any time we set this to a new message we start from zero fading.
                    _loadingWarning = value;
                    NotifyPropertyChanged("CheckInitialInputValuesWarning");
                    // TestPanelLoadingWarningVisibility is computed from _loadingWarning, so its
                    // change has to be raised here.
                    NotifyPropertyChanged("TestPanelLoadingWarningVisibility");
                    if (!_loadingWarning.IsEmpty())
                    {
                        _loadWarningtimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Property for turning on and off the Test Panel warning message.
        /// </summary>
        public Visibility TestPanelLoadingWarningVisibility
        {
            get
            {
                if (!_loadingWarning.IsEmpty())
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Used to begin the fading animation of the CheckInitialInputValuesWarning string.
        /// </summary>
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
        /// The Warning Image appropriate for the status of the values that have been entered into
        /// the preview diagram so far (cannot be applieD).
        /// </summary>
        public PlatformImage PreviewWarningImage
        {
            get { return _warningImage; }
            set
            {
                // A null current image always counts as a change, so the first assignment is
                // always notified.
                if (_warningImage == null || !_warningImage.Equals(value))
                {
                    _warningImage = value;
                    NotifyPropertyChanged("PreviewWarningImage");
                }
            }
        }

        /// <summary>
        /// The warning message for when a value has been applied but cannot be applied to the 
        /// target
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

        /// <summary>
        /// Puts the constant names into the panel under the "Terminals" heading.
        /// </summary>
        /// <param name="context"></param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            if (ConfigurableConstants.Any()) // !EnumerableExtensions.IsEmpty(....) gives unclear intentions on the code, hence using "Any"
            {
                using( context.AddConfigurationPaneContent())
                {
                    using( context.AddGroup(ConfigurationPaneCommands.TerminalsGroupCommand))
                    {
                        foreach (var constantName in ConfigurableConstants)
                        {
                            //An initialization of a preview field will not happen
                            //if Terminal Aliases have not yet been set.
                            var terminal = _terminalViewModelMap[constantName].PreviewTerminal;
                            // A null PreviewTerminal is skipped rather than given an editor.
                            if (terminal == null)
                                continue;

                            //Remove terminals that don't need a visual editor generated for them.
                            var visualFactory = TestPanelPreviewHelper.GetVisualFactory(terminal.DataType);
                            // Button-type terminals and ring literals get no editor on the panel.
                            if (visualFactory is ButtonFactory || _terminalViewModelMap[constantName].PreviewLiteral.ModelBehavior is RingBehavior)
                                continue;

                            //This is the terminal name that should be displayed on the panel
                            string dataEditorLabel = TerminalAliases[terminal.TerminalIdentifier];
                            // The label shown comes from TerminalAliases, and the command is bound
                            // to the documentation name. TerminalAliases throws if the identifier
                            // is missing.
                            TestPanelTerminalCommand previewTerminalCommand = new TestPanelTerminalCommand(this, terminal.Documentation.Name, dataEditorLabel)
                            {
                                UniqueId = CommandHelpers.CreateDynamicUniqueId("NI.TestPanel:Terminal.")
                            };
                            context.Add(previewTerminalCommand, visualFactory);
                        }
                    }
                }
            }


        } //end CreateCommandContent

        /// <summary>
        /// Loads a VI using the IDocumentManager and loads its block diagram into the window (editable)
        /// </summary>
        /// <param name="targetNode">The target node whose terminals the preview's values are compared against.</param>
        /// <param name="viName">A description of a VI, as returned by querying a VIEnvoy for its public properties</param>
        /// <returns> A task that represents asynchronous operation </returns>
        public async Task LoadDiagramAsync(Node targetNode, QualifiedName viName)
        {
            // Any earlier preview document is closed before a new one is loaded, so only one
            // preview is ever open.
            ClosePreviewDocument();

            IDocumentManager documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            ITargetScopeService targetScope = documentManager.ActiveProject.ActiveTarget;
            // The first resolved item that provides a referenced file service is used. First
            // throws if none does.
            var originalVIRef = targetScope.TargetScope.ResolveUnderDefaultBuildSpec(viName).Select(e => e.GetReferencedFileService()).First(rf => rf != null);
            Envoy originalVIRefEnvoy = originalVIRef.Envoy;
            
            Stream viStream = await originalVIRefEnvoy.Project.StorageManager.OpenReadStreamAsync(originalVIRef.StoragePath, AsyncTaskPriority.UserInput);
            var fileType = documentManager.FileTypeManager.GetFileType(originalVIRefEnvoy);
            // The preview envoy is built from a stream of the original file, so it is a separate
            // model from the original VI.
            var createInfo = EnvoyCreateInfo.CreateForStream(originalVIRef.Envoy.ModelDefinitionType, viName, viStream, originalVIRef.Envoy.OverridingModelDefinitionType);
            EnvoyAndLoadResult envoyAndLoadResult = new EnvoyAndLoadResult();
            // The envoy is added inside TransactTopLevelAndDiscard's callback. The completion
            // source lets this method wait until that callback has run and the load result is
            // assigned.
            TaskCompletionSource<Boolean> transactCompletionSource = new TaskCompletionSource<bool>();
            // The envoy for the preview VI is created and added in a transaction of its own.
            // This transactCompletionSource signals when that transaction has run.
            originalVIRefEnvoy.TransactionManager.TransactTopLevelAndDiscard("Access unique envoy for preview VI.", () =>
            {
                envoyAndLoadResult = fileType.AddEnvoyForStream(originalVIRef.Envoy.Owner, createInfo);
                transactCompletionSource.SetResult(true);
            });
            await transactCompletionSource.Task;
            // Task.Yield moves the rest of the method into a later continuation, so it does not
            // run directly from SetResult inside the transaction callback.
            await Task.Yield();
            ILockedSourceFile lockedSourceFile = null;
            try
            {
                lockedSourceFile = await envoyAndLoadResult.LoadTask;
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                lockedSourceFile?.Dispose();
                throw;
            }
            using (lockedSourceFile)
            {
                // The preview envoy is marked non-persistent.
                lockedSourceFile.Envoy.SetPersistent(false);
                await lockedSourceFile.Envoy.ReferenceDefinition.InitializeDirectDependenciesAsync();

                // The dictionary attached to the original envoy is preferred. If none is attached,
                // one is looked up for the current UI culture.
                var localizedStringsDictionary = ElementLocalizationHelpers.GetLocalizedStringsDictionary(originalVIRefEnvoy);
                if (localizedStringsDictionary == null)
                {
                    //search for the localized strings dictionary of the current UI culture
                    string linkDictionaryPath = ElementLocalizationHelpers.LocateLocalizedStringsDictionaryPath(originalVIRefEnvoy, CultureInfo.CurrentUICulture);
                    localizedStringsDictionary = LocalizedStringsDictionary.LoadDictionaryFromPath(linkDictionaryPath);
                }


                if (localizedStringsDictionary != null)
                {
                    // The dictionary is attached to the preview envoy in its own transaction, and
                    // loading continues only after that transaction has run.
                    var transactCompletionSource2 = new TaskCompletionSource<Boolean>();
                    lockedSourceFile.Envoy.TransactionManager.TransactWhenPossible("Attach LocalizedStringsDictionary", TransactionPurpose.UserPerformed, () =>
                    {
                        ElementLocalizationHelpers.SetLocalizedStringsDictionary(lockedSourceFile.Envoy, localizedStringsDictionary);
                        transactCompletionSource2.SetResult(true);
                    });
                    await transactCompletionSource2.Task;
                    await Task.Yield();
                }

                // This runs while the source file is still locked by the using block.
                await OnLoadCompleteSuccessAsync(targetNode, lockedSourceFile.Envoy);
            }
        }

        /// <summary>
        /// Begins tracking a change in a terminal
        /// </summary>
        /// <param name="terminalName"></param>
        public void BeginTrackingTerminalModification(string terminalName)
        {
            if (DesignerEditControlViewModel != null)
                SetTerminalTracking(terminalName, true);
        }

        /// <summary>
        /// Stops tracking a change in a terminal
        /// </summary>
        /// <param name="terminalName"></param>
        public void EndTrackingTerminalModification(string terminalName)
        {
            if (DesignerEditControlViewModel != null)
                SetTerminalTracking(terminalName, false);
        }

        /// <summary>
        /// Sets terminal visual tracking status to true or false
        /// </summary>
        /// <param name="terminalName"></param>
        /// <param name="isBeingTracked"></param>
        private void SetTerminalTracking(string terminalName, bool isBeingTracked)
        {
            if (isBeingTracked)
                TrackingTerminal(terminalName);
            else
                UntrackingTeminal(terminalName);
        }

        /// <summary>
        /// Highlights all terminals
        /// </summary>
        /// <param name="terminalName"></param>
        private void UntrackingTeminal(string terminalName)
        {
            // Every visual and every terminal status is reset here, not only the one for
            // terminalName. Only that name itself leaves _trackedTerminals.
            if (DesignerEditControlViewModel != null)
            {
                foreach (var viewModel in DesignerEditControlViewModel.ViewModels.Where(x => x.View != PlatformVisual.NullVisual))
                {
                    UIElement uiElement = viewModel.View.AsUIElement;
                    if (uiElement != null)
                        uiElement.Opacity = 1;
                }
                
                foreach (var terminalViewModelInMap in _terminalViewModelMap.Values)
                {
                    terminalViewModelInMap.TerminalTrackingStatus = TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsNormal;
                }
                this._trackedTerminals.Remove(terminalName);
            }
        }

        /// <summary>
        /// Highlights one terminal (TrackingTerminal(terminalToHighlight)) and grays out everything else
        /// </summary>
        /// <param name="terminalName"></param>
        private void TrackingTerminal(string terminalName)
        {
            // There are no terminals being tracked 
            if (_trackedTerminals.Count == 0) 
            {
                // Only on the first tracked name are literals, wires and data accessors dimmed and
                // every terminal marked grayed out. Names tracked after that are only highlighted.
                double opacityConstant = 0.6;
                foreach (var viewModel in DesignerEditControlViewModel.ViewModels)
                {
                    UIElement uiElement = viewModel.View.AsUIElement;
                    if (uiElement != null)
                    {
                        if (viewModel.Model.Is<Literal>()) // Literals
                            uiElement.Opacity = opacityConstant;
                        else if (viewModel.Model.Is<ManhattanWire>()) // Wires 
                            uiElement.Opacity = opacityConstant;
                        else if (viewModel.Model.Is<DataAccessor>()) // Variables
                            uiElement.Opacity = opacityConstant; 
                    }   
                }
                foreach (var terminalViewModelInMap in _terminalViewModelMap.Values)
                {
                    terminalViewModelInMap.TerminalTrackingStatus = TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsGrayedOut;
                }

                // We are only tracking one terminal, so we only want one highlighted
                HighlightTrackedTerminal(terminalName);
                // Add tracked to our list
                _trackedTerminals.Add(terminalName);
            }
            else if (!_trackedTerminals.Contains(terminalName))
            {
                // A name that is already tracked is not added a second time.
                HighlightTrackedTerminal(terminalName);
                _trackedTerminals.Add(terminalName);
            }
        }

        /// <summary>
        /// If given terminal exists, tracks it
        /// </summary>
        /// <param name="terminalName"></param>
        private void HighlightTrackedTerminal(string terminalName)
        {   
            Literal literalModel;
            TestPanelDiagramPreviewTerminalViewModel tempTerminalViewModel;
            // A name with no view model changes nothing.
            if (_terminalViewModelMap.TryGetValue(terminalName, out tempTerminalViewModel))
            {
                literalModel = tempTerminalViewModel.PreviewLiteral;
                foreach (var viewModel in DesignerEditControlViewModel.ViewModels)
                {
                    UIElement uiElement = viewModel.View.AsUIElement;
                    if (uiElement != null)
                    {
                        if (viewModel.Model.Is<Literal>())
                        {
                            // Only the tracked literal and the wires connected to it get full
                            // opacity back.
                            if (viewModel.Model.Equals(literalModel))
                             { uiElement.Opacity = 1; }
                        }
                        else if (viewModel.Model.Is<ManhattanWire>())
                        {
                            if ((viewModel.Model as ManhattanWire).ConnectedWireables
                                .FirstOrDefault(connectedObject=>connectedObject.Equals(literalModel)) != null)
                            { uiElement.Opacity = 1; }
                        }
                    }
                }
                _terminalViewModelMap[terminalName].TerminalTrackingStatus = TestPanelDiagramPreviewTerminalViewModel.TrackingStatus.IsBeingTracked;
            }
        }

        /// <summary>
        /// Handles loading the preview VI by building a view and a ViewModel out
        /// of the preview VI and binding it to Preview.
        /// </summary>
        /// <param name="targetNode"> The target node whose terminals the preview's values are compared against </param>
        /// <param name="viRef"> The envoy for the preview VI </param>
        /// <returns> A task that represents an asynchronous operation </returns>
        private async Task OnLoadCompleteSuccessAsync(Node targetNode, Envoy viRef)
        {
            
            // Clearing the aliases first means the assignment that follows from the connector pane
            // always differs from the stored value, so the setter rebuilds the preview state even
            // if the same dictionary instance is assigned again.
            TerminalAliases = null;
            _targetNode = targetNode;
            _viRef = viRef;
            
            var idocManager = _host.GetSharedExportedValue<IDocumentManager>();
            // The document is expected to be a TestPanelVIDocument, as the assert below states.
            var newVIDoc = idocManager.BindDocument(viRef) as NationalInstruments.VI.Design.TestPanel.TestPanelVIDocument;
            Debug.Assert(newVIDoc != null, "newVIDoc should not be null");

            //Need to find the right renderer for the document
            var editorInfo = newVIDoc.EditorInfos.First();
            PreviewVIDoc = newVIDoc;
            var docEditControl = editorInfo.CreateEditorViewModel().EditControl;
            PreviewEditor = (PlatformVisual)docEditControl;
            // Visuals added before initialization completes only record the designer. The adorners
            // for those visuals come from AddLiteralAdornersAsync instead.
            DesignerEditControl.AddModelVisualAddedHandler(docEditControl.Designer, HandleModelVisualAdded);
            var viBeingPreviewed = viRef.ReferenceDefinition as VirtualInstrument;
            LoadedPreviewVI = viRef.Name;
            
            var methodCall = viBeingPreviewed.BlockDiagram.Components.OfType<MocCommonMethodCall>().First();
            // A second editor view model is created only to find the method call's node view
            // model.
            NodeViewModel node = editorInfo.CreateEditorViewModel().Designer.FindOrCreateViewModelForModel(null, methodCall) as NodeViewModel;
            if (node != null)
            {
                ModesCommands = await node.GetModesCommands(PaletteIdentifier);
                // HandleModelVisualAdded adds adorners only after this flag is set, and it is set
                // only when a node view model was found.
                IsPreviewDiagramInitializationComplete = true;
            }
        }

        private bool IsPreviewDiagramInitializationComplete { get; set; }
        
        /// <summary>
        /// Rebuilds the terminal view models from the constants on the preview VI's diagram.
        /// Values that were modified in the preview are kept when the terminal still has the same alias
        /// and data type; all other preview constants are reset from the target's values.
        /// </summary>
        private void BuildRebuildPreviewState()
        {
            // Store original values and the associated name
            var storeValueAndAlias = new Dictionary<string, ValueAndType>();
            foreach ( var terminalViewModelKVP in _terminalViewModelMap)
            {
                // The old view models are disposed as soon as their values are captured, because
                // the map is cleared and rebuilt with new instances below.
                using (var terminalViewModel = terminalViewModelKVP.Value)
                {
                    // A modified value is carried over only if its terminal's identifier still
                    // maps to the same alias it was stored under. Unmodified values are dropped
                    // and later re-read from the target.
                    if (TerminalAliases.ContainsKey(terminalViewModel.PreviewTerminal.TerminalIdentifier) && 
                        TerminalAliases[terminalViewModel.PreviewTerminal.TerminalIdentifier] == terminalViewModelKVP.Key &&
                        terminalViewModel.IsValueDifferentThanTarget)
                    {
                        storeValueAndAlias[terminalViewModel.PreviewTerminalAlias] = new ValueAndType() {
                            Value = terminalViewModelKVP.Value.PreviewLiteralValue,
                            Type = terminalViewModelKVP.Value.PreviewLiteral.DataType};
                    }
                }
            }
            // The map is emptied only after the values worth keeping have been copied into
            // storeValueAndAlias.
            _terminalViewModelMap.Clear();

            //Rebuild the view models for this preview diagram based off the values found on the connector pane.
            var viBeingPreviewed = _viRef.ReferenceDefinition as VirtualInstrument;
            foreach (var literal in viBeingPreviewed?.BlockDiagram.Components.OfType<Literal>())
            {
                // Only labeled literals that feed exactly one destination terminal become
                // configurable. Each one is keyed by that terminal's alias, so TerminalAliases
                // must contain every such terminal identifier or the indexer throws.
                if (literal.Label != null && GetDestinationTerminal(literal) is var term && term != null)
                {
                    var name = TerminalAliases[term.TerminalIdentifier];
                    _terminalViewModelMap[name] = new TestPanelDiagramPreviewTerminalViewModel(this, term, literal, _targetNode);
                    _terminalViewModelMap[name].PropertyChanged += TerminalViewModelOnPropertyChanged;
                }
            }

            // Only one transaction per set of changes as to not have constant behavior problems.
            using (var t = viBeingPreviewed.TransactionManager.BeginTransaction("Apply Node Constant Values"))
            {
                // Update values on the preview VI
                foreach (var terminalViewModel in _terminalViewModelMap.Values)
                {
                    ValueAndType valueAndType;
                    // The saved value is restored only if the literal's data type is unchanged, so
                    // a value of an old type is never written into a literal of a new type.
                    if(storeValueAndAlias.TryGetValue(terminalViewModel.PreviewTerminalAlias, out valueAndType) &&
                       valueAndType.Type == terminalViewModel.PreviewLiteral.DataType)
                    {
                        terminalViewModel.PreviewLiteralValue = valueAndType.Value;
                    }
                    else
                    {
                        // Any terminal without a matching saved value (new alias, changed type, or
                        // unmodified) starts again from the target node's current value.
                        terminalViewModel.UpdatePreviewLiteralValueFromTargetValue();
                    }
                }
                t.Commit();
                UpdateWarnings();
            }
            // Adorners are added in a later UI continuation, after the transaction above has
            // committed and the literal visuals can be looked up.
            ActivityHelpers.ContinueOnUI(AddLiteralAdornersAsync(), _host, "BuildRebuildPreviewState");
        }
        
        Task AddLiteralAdornersAsync()
        {
            //Add the adorners to the literal, if we need to read out values.
            if (DesignerEditControlViewModel != null)
            {
                foreach (var terminalViewModelKVP in _terminalViewModelMap.Values)
                {
                    var literalVisual = DesignerEditControlViewModel.TryGetVisualForModel(terminalViewModelKVP.PreviewLiteral);
                    AddLiteralAdorner(literalVisual);

                }
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Listens for changes to properties on the _terminalViewModels so the warning
        /// message can be changed to reflect the modified value and its ability to be applied to the target VI.
        /// </summary>
        private void TerminalViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var tviewModel = (TestPanelDiagramPreviewTerminalViewModel) sender;
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "PreviewLiteralValue":

                    // A new value hides the literal's error adorner without removing it.
                    HideWarningAdorner(tviewModel.PreviewLiteral);
                    // The view binds to unwired input terminals by alias, so the alias is raised
                    // as a property name along with WPF's indexer name "Item[]".
                    NotifyPropertyChanged(tviewModel.PreviewTerminalAlias);
                    //Required because our view references the name of unwired front panel Input terminals by their name(alias constant Names).
                    //The Item name in C# is "Item" by default.
                    NotifyPropertyChanged("Item[]");
                    break;
                case "IsValueDifferentThanTarget":
                case "IsApplicableToTarget":
                    UpdateWarnings();
                    break;
            }
             
        }

        /// <summary>
        ///  The designer edit control of the preview diagram used to eliminate Literal
        ///  adorners when the user is committing values to the target in BuildRebuildPreviewState.
        /// </summary>
        DesignerEditControlViewModel DesignerEditControlViewModel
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

        /// <summary>
        /// When a model visual is added (a literal), we ultimately want to add an adorner to it
        /// that holds the control used for editing its value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEventArgs"></param>
        private void HandleModelVisualAdded(object sender, RoutedEventArgs routedEventArgs)
        {
            var args = routedEventArgs as ModelVisualAddedEventArgs;
            // The designer is captured from every added visual, even before initialization
            // completes, because tracking, warnings and adorners all depend on it.
            DesignerEditControlViewModel = DesignerEditControl.GetDesigner(args.View);
            if (!IsPreviewDiagramInitializationComplete)
            {
                return;
            }
            
            // Only literals that are in the terminal map get an editing adorner.
            if (_terminalViewModelMap.Values.Any(t => t.PreviewLiteral == args.ViewModel.Model))
            {
                PlatformVisual literalVisual = args.View;

                AddLiteralAdorner(literalVisual);
            }
        }

        /// <summary>
        /// Adds a TestPanelLiteral adorner to the literal visual.
        /// </summary>
        /// <param name="literalVisual"></param>
        private void AddLiteralAdorner(PlatformVisual literalVisual)
        {
            // Both HandleModelVisualAdded and AddLiteralAdornersAsync can reach the same literal.
            // This check keeps it to a single TestPanelLiteralAdorner.
            if (!AdornerManager.GetAdornerManager(literalVisual).GetAdornersForVisual(literalVisual).Any(a => a is TestPanelLiteralAdorner))
            {
                var literalViewModel = DesignerEditControlViewModel.TryGetViewModelForView(literalVisual);
                if (literalViewModel == null)
                    return;
                if (_terminalViewModelMap.Values.Any(t => t.PreviewLiteral == literalViewModel.Model))
                {
                    var literalModel = literalViewModel.Model as Literal;
                    var destinationTerminal = GetDestinationTerminal(literalModel);
                    string alias = this.TerminalAliases[destinationTerminal.TerminalIdentifier];

                    var literalAdorner = new TestPanelLiteralAdorner(literalVisual, _terminalViewModelMap[alias]);
                    // Docked constants hide the adorner's label.
                    if(Object.Equals(literalModel.Facade, "DockedConstantFacade"))
                        literalAdorner.Label.Visibility = Visibility.Hidden;
                    AdornerManager.GetAdornerManager(literalVisual).AddActiveAdorner(this, literalAdorner);
                }
                // Warnings are recomputed whenever no adorner was already present, even if this
                // literal was not in the map.
                UpdateWarnings();
            }
        }

        /// <summary>
        /// Resets all the warnings if a value has been changed to indicate that it cannot be applied
        /// to the target (e.g. value out of range)
        /// </summary>
        private void UpdateWarnings()
        {
            // If no terminal needs a warning, the message stays empty and the image stays
            // NullImage.
            var message = String.Empty;
            PlatformImage image = PlatformImage.NullImage.Image;
            // Terminals that are not applicable to the target are ignored. A modified value that
            // cannot be applied stops the loop and takes precedence; an unmodified one that cannot
            // be applied only sets the weaker message, which a later terminal can still upgrade.
            foreach (var tviewModel in _terminalViewModelMap.Values)
            {
                if (!tviewModel.IsApplicableToTarget)
                    continue;

                if (tviewModel.CanValueBeAppliedToTarget == false 
                    && tviewModel.IsValueDifferentThanTarget == true)
                {
                    message = TestPanelStrings.ResourceManager.GetString("ModifiedChangeNotAppliable", TestPanelStrings.Culture);
                    image = ModifiedAndAppliableStateToGlyphImageConverter.ModifiedNotAppliableGlyph;
                    break;
                }
                if (tviewModel.CanValueBeAppliedToTarget == false 
                    && tviewModel.IsValueDifferentThanTarget == false)
                {
                    message = TestPanelStrings.ResourceManager.GetString("ChangeNotAppliable", TestPanelStrings.Culture);
                    image = ModifiedAndAppliableStateToGlyphImageConverter.NotAppliableGlyph;
                }
            }

            DiagramPreviewWarning = message;
            PreviewWarningImage = image;
        }

        /// <summary>
        /// Sets a constant on the target to be within range. Interleaves a Scheduled Activity so the source model and visual constant both have time to update (respectively).
        /// </summary>
        /// <param name="terminalName"></param>
        /// <param name="value"></param>
        /// <param name="message"></param>
        public void SetValueWithinRange(string terminalName, object value, string message)
        {
            // The write runs as a scheduled activity on the WriteUIModel affinity, so the model
            // value and the visual constant are each updated in their own turn, not inside the
            // caller's stack.
            var scheduler = _host.GetSharedExportedValue<ScheduledActivityManager>();
            var visualUpdateActivity = new BasicActivity(ActivityResourceAffinities.WriteUIModel, AsyncTaskPriority.UserInput, "RollbackValue",
                () =>
                {
                    return true;
                }, () =>
                {
                    // This is written before the new message adorner is created. If writing the
                    // value raises PreviewLiteralValue, the handler hides the current warning
                    // adorner, and adding the new one afterwards keeps it from being hidden.
                    this[terminalName] = value;
                    //Force a visual update since we this[terminalName] update to happen but we need it to reset
                    // the visual for PreviewLiteral.
                    if (DesignerEditControlViewModel != null)
                    {
                        var literalVisual = DesignerEditControlViewModel.TryGetVisualForModel(_terminalViewModelMap[terminalName].PreviewLiteral);
                        if (literalVisual != null)
                        {
                            var adornerManager = AdornerManager.GetAdornerManager(literalVisual);
                            var errorCheckingMessageAdorner = adornerManager.GetElementAdorner<ErrorCheckingMessageAdorner>(this, literalVisual);
                            if (errorCheckingMessageAdorner != null)
                            {
                                errorCheckingMessageAdorner.Hide();
                                errorCheckingMessageAdorner.Dispose();
                                adornerManager.RemoveAdorner(this, literalVisual, errorCheckingMessageAdorner);

                            }
                            // The previous error adorner is removed first so that at most one
                            // message adorner is ever attached to a literal.
                            var alreadyOutOfBoundsAdorner = new ErrorCheckingMessageAdorner(literalVisual, message);
                            adornerManager.AddActiveAdorner(this, alreadyOutOfBoundsAdorner);
                            // The adorner is registered with the manager and then moved out of its
                            // default layer into the root adorner layer.
                            alreadyOutOfBoundsAdorner.RemoveFromLayer();
                            literalVisual.GetRootAdornerLayer().Add(alreadyOutOfBoundsAdorner);
                        }
                    }
                });
            scheduler.Enqueue(visualUpdateActivity);
        }

        /// <summary>
        /// Finds the terminal of another node that a literal's terminal is connected to if one exists.
        /// </summary>
        /// <returns></returns>
        private static Terminal GetDestinationTerminal(Literal constant)
        {
            // Only the literal's first terminal is checked, which is its output.
            var constantTerminal = constant.Terminals.ElementAt(0).ConnectedTerminal;
            if (constantTerminal == null)
                return null;

                var wire = constantTerminal.Connectable as Wire;
            // A wire with more than one output terminal branches to several destinations, and then
            // no single destination exists. For example, a constant wired to two nodes returns
            // null and is not configurable.
            if( wire !=  null && wire.OutputTerminals.Count() == 1)
                return wire.OutputTerminals.First().ConnectedTerminal;

            return null;
        }

        /// <summary>
        /// Gets the view to the preview editor, this just
        /// re raises a property changed event for the getter.
        /// </summary>
        public PlatformVisual PreviewEditor
        {
            get { return _preview; }
            set
            {
                // Every assignment raises the change, even if the same visual is set again.
                _preview = value;
                NotifyPropertyChanged("PreviewEditor");
            }
        }

        /// <summary>
        /// Property changed event for the view model
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies the a property has changed
        /// </summary>
        /// <param name="propertyName"> The property name that has been changed</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Disposes the dynamic handles and container model.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_loadWarningtimer != null)
                {
                    _loadWarningtimer.Stop();
                    _loadWarningtimer.Dispose();
                    // The timer field is nulled so that a second Dispose does not stop or dispose
                    // the timer again.
                    _loadWarningtimer = null;
                }

                // The view models are disposed, but the map keeps its entries.
                foreach (var terminalViewModel in _terminalViewModelMap)
                    terminalViewModel.Value.Dispose();
            }
        }

        /// <summary>
        /// Disposes the classes dynamic handles.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //Backing Variable for a model user-friendly label for the object.
        string _previewLabel;
        string _previewWarning;
        PlatformImage _warningImage;
        private PlatformVisual _preview;
        string _loadingWarning = String.Empty;
        readonly PlatformVisual _view;
        DesignerEditControlViewModel _designerEditControlViewModel;
        PlatformDispatcherTimer _loadWarningtimer;
        List<string> _trackedTerminals = new List<string>();
        bool _startWarningFading;
        private Node _targetNode;
        private Envoy _viRef;
        private ICompositionHost _host;

        //Key: TerminalName, types: Corresponding preview terminal viewmodel
        //This data structure has references to both constants and terminals on the vi.
        readonly Dictionary<string, TestPanelDiagramPreviewTerminalViewModel> _terminalViewModelMap = new Dictionary<string, TestPanelDiagramPreviewTerminalViewModel>();

        // Just used for BuildRebuildPreviewState
        struct ValueAndType
        {
            public object Value;
            public ValriTor Type;
        }
    }
}
