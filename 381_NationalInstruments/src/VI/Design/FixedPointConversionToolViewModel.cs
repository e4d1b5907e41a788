/*
 * Shows type adorners on the terminals of the edited function's diagram while the document's
 * ShowTypes flag is on, and opens a fixed-point configurator for a terminal when its adorner calls
 * ShowHistogram. Activate listens to document property changes and copies the document's flag into
 * ShowTypes. Turning ShowTypes on registers this object as a model observer on diagrams,
 * structures, selected border nodes and terminals, hooks the numeric profiling service and creates
 * adorners; turning it off removes them. Adorners live in _adornerDictionary keyed by terminal,
 * and the model-change and visual add/remove callbacks keep that map in step with the diagram. The
 * configurators come lazily from the host's shared exports and are cached by GetHostImports.
 */
using System;
using System.Linq;
using System.Windows.Documents;
using System.ComponentModel;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the Float to Fixed Point Conversion Tool.
    /// </summary>
    public class FixedPointConversionToolViewModel : DesignerToolViewModel, IModelObserver
    {
        /// <summary>
        /// Set to true once in Activate and not cleared anywhere in this class, so command bindings
        /// and the document listener are added on the first activation only.
        /// </summary>
        private bool _registered;  // Whether we are already listening to property changes.
        /// <summary>
        /// Written by both ShowHistogram and AddOutputAdorner, so it holds whichever terminal
        /// either path touched last.
        /// </summary>
        private Terminal _terminal;
        /// <summary>
        /// Owner node of the terminal last opened by ShowHistogram; only terminals owned by a Node
        /// get this far.
        /// </summary>
        private Node _node;
        private FixedPointConfigurator _fixedPointConfigurator;
        private ComplexFixedPointConfigurator _complexFixedPointConfigurator;
        private ConfiguratorDataTypeOption _configuratorOption;
        private ConfiguratorDataTypeOption _configuratorOptionForComplex;
        /// <summary>
        /// View model built for the terminal in ShowHistogram; it is also what GalleryEditor
        /// exposes when it implements IDataTypeGalleryEditor.
        /// </summary>
        private ElementViewModel _elementViewModel;
        /// <summary>
        /// One adorner per terminal. Every adorner stored here was also given to the AdornerManager
        /// through AddAdorner, so each path that drops an entry also calls RemoveAdorner on it.
        /// </summary>
        private readonly Dictionary<Terminal, FloatToFixedTypeAdorner> _adornerDictionary = new Dictionary<Terminal, FloatToFixedTypeAdorner>();
        /// <summary>
        /// Profiling service this object currently listens to. CreateProfilingListener swaps it and
        /// moves the weak listener with it.
        /// </summary>
        private INumericProfilingService _service;
        /// <summary>
        /// Backing field for ShowTypes. Activate and the "ShowTypes" document notification keep it
        /// equal to the document's flag.
        /// </summary>
        private bool _showTypes;
        /// <summary>
        /// Stays null until GetHostImports runs with a Host, and its null state is the guard that
        /// decides whether the import runs.
        /// </summary>
        private IEnumerable<IDataTypeConfigurator> _dataTypeConfigurators;

        /// <summary>
        /// Constructs a new FixedPointConversionToolViewModel.
        /// </summary>
        public FixedPointConversionToolViewModel()
        {
        }

        /// <summary>
        /// Gets the DataTypeConfigurators host import.
        /// </summary>
        public IEnumerable<IDataTypeConfigurator> DataTypeConfigurators
        {
            get
            {
                // The first read triggers the import. If Host is still null, the import is skipped
                // and this returns null.
                if(_dataTypeConfigurators == null)
                    this.GetHostImports();

                return _dataTypeConfigurators;
            }
        }

        /// <summary>
        /// Gets the FunctionDefinition
        /// </summary>
        public FunctionDefinition FunctionDefinition
        {
            get
            {
                // Null when the designer's definition is not a FunctionDefinition, and most
                // methods below return early in that case.
                return Designer.Definition as FunctionDefinition;
            }
        }

        /// <summary>
        /// Gets the DataflowDocument
        /// </summary>
        public DataflowDocument DataflowDocument
        {
            get
            {
                // Null when the editor's document is not a DataflowDocument. OnVisualAdded and
                // OnVisualRemoved check for this before reading ShowTypes.
                return Designer.DocumentEditor.EditorInfo.Document as DataflowDocument;
            }
        }

        /// <summary>
        /// Gets the conversion tool that created this designer view model.
        /// </summary>
        internal FixedPointConversionTool ConversionTool
        {
            get
            {
                // Direct cast, so it throws InvalidCastException if the tool is of another type.
                // CreateTool always builds a FixedPointConversionTool.
                return (FixedPointConversionTool)this.Tool;
            }
        }

        #region Data Members
        /// <summary>
        /// Gets the GalleryEditor of the <see cref="IDataTypeConfigurator"/>.
        /// </summary>
        public IDataTypeGalleryEditor GalleryEditor
        {
            // Assigned in ShowHistogram from the terminal's view model through an "as" cast, so it
            // is null when that view model does not implement IDataTypeGalleryEditor.
            get;
            set;
        }

        /// <summary>
        /// Gets the FiexedPointConfigurator host import
        /// </summary>
        public FixedPointConfigurator FixedPointConfigurator
        {
            get
            {
                // Each read calls GetHostImports, which returns at once after the first successful
                // import, so only the first read does the lookup.
                GetHostImports();
                return _fixedPointConfigurator;
            }
        }

        /// <summary>
        /// Gets the FiexedPointConfigurator for complex data import
        /// </summary>
        public ComplexFixedPointConfigurator ComplexFixedPointConfigurator
        {
            get
            {
                GetHostImports();
                return _complexFixedPointConfigurator;
            }
        }

        /// <summary>
        /// Gets the ConfiguratorDataTypeOption host import.
        /// </summary>
        public ConfiguratorDataTypeOption ConfigDataTypeOption
        {
            get
            {
                GetHostImports();
                return _configuratorOption;
            }
        }

        /// <summary>
        /// Gets the ConfiguratorDataTypeOption for complex data import
        /// </summary>
        public ConfiguratorDataTypeOption ConfigDataTypeOptionForComplex
        {
            get
            {
                GetHostImports();
                return _configuratorOptionForComplex;
            }
        }

        /// <summary>
        /// Gets the terminal
        /// </summary>
        public Terminal Terminal
        {
            get
            {
                return _terminal;
            }
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged. Going from true to false tears down
        /// adorners and then observers before the field flips. Going from false to true adds
        /// observers, hooks the profiling service, creates adorners and then applies the document's
        /// flag to them.
        /// </summary>
        public bool ShowTypes
        {
            get
            {
                return _showTypes;
            }

            set
            {
                if(_showTypes != value)
                {
                    if(_showTypes)
                    {
                        RemoveFixedPointConversionAdorner();

                        // The watch list is rebuilt by walking the current diagram here, not read
                        // from a stored list. ComponentAdded and ComponentRemoved keep observer
                        // registration in line with edits made between the two walks.
                        List<Element> elementsToWatch = FindAllElementsToWatch();
                        RemoveObservers(elementsToWatch);
                    }

                    _showTypes = value;

                    if(_showTypes)
                    {
                        List<Element> elementsToWatch = FindAllElementsToWatch();
                        AddObservers(elementsToWatch);

                        // The profiling listener is attached before adorners exist, so later
                        // profiling notifications find the adorners in the dictionary.
                        CreateProfilingListener();
                        LaunchFixedPointConversionAdorner();
                        UpdateShowTypeInAdorner();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Imports shared export values. Result should be cached.
        /// </summary>
        public void GetHostImports()
        {
            // Both conditions matter: with no Host the method leaves everything null and a later
            // call tries again.
            if(_dataTypeConfigurators == null && this.Host != null)
            {
                _dataTypeConfigurators = this.Host.GetSharedExportedValues<IDataTypeConfigurator>();

                // Each configurator is found by asking every export whether it accepts a sample
                // type built with the same arguments: fixed-point for the first, complex
                // fixed-point for the second. First throws InvalidOperationException when no
                // export matches, and the casts below throw when the match is not of the concrete
                // configurator type.
                IDataTypeConfigurator fixedPointConfigurator = DataTypeConfigurators.First(x => x.IsCompatibleType(PFTypes.Factory.MakeFixedPoint(true, 2, 6)));
                IDataTypeConfigurator complexFixedPointConfigurator = DataTypeConfigurators.First(x => x.IsCompatibleType(PFTypes.Factory.MakeComplexFixedPoint(true, 2, 6)));
                _fixedPointConfigurator = (FixedPointConfigurator)fixedPointConfigurator;
                _complexFixedPointConfigurator = (ComplexFixedPointConfigurator)complexFixedPointConfigurator;
                // These option wrappers are what ShowHistogram calls ConfigureType on, one for
                // real data and one for complex data.
                _configuratorOption = new ConfiguratorDataTypeOption(fixedPointConfigurator);
                _configuratorOptionForComplex = new ConfiguratorDataTypeOption(complexFixedPointConfigurator);
            }
        }

        /// <summary>
        /// Called to create the tool when it is activated.
        /// </summary>
        /// <returns></returns>
        protected override IDesignerTool CreateTool()
        {
            // The tool is handed this view model, and ConversionTool casts it back from Tool.
            return new FixedPointConversionTool(this);
        }

        /// <summary>
        /// Called when the tool is activated.
        /// </summary>
        /// <param name="designer">Designer to activate this tool in.</param>
        /// <param name="isAggregate">Whether this tool is activated as part of an aggregate tool.</param>
        public override void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            // The base call runs first, and Designer and its edit control are read only after it.
            base.Activate(designer, isAggregate);

            if(!_registered)
            {
                _registered = true;

                // Bindings are attached only if an edit control exists on the first activation.
                // Because _registered is already true afterwards, a later activation will not add
                // them.
                if(Designer.EditControl != null)
                    this.AddCommandBindings(Designer.EditControl);

                // An empty property name subscribes to every property change through the weak
                // event manager. Those notifications arrive in ReceiveWeakEvent.
                PropertyChangedEventManager.AddListener(this.DataflowDocument, this, string.Empty);
            }
            // Runs on every activation, but the setter is a no-op when the flag already matches.
            ShowTypes = this.DataflowDocument.ShowTypes;
        }

        /// <summary>
        /// Called when the tool is deactivated.
        /// </summary>
        /// <param name="designer">Designer to deactivate this tool in.</param>
        /// <param name="designerDeactivate">Whether the entire designer is deactivating (closing or releasing).</param>
        /// <param name="replacementTool">The IDesignerTool being swapped in to replace this tool.</param>
        public override void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            base.Deactivate(designer, designerDeactivate, replacementTool);
            // When the whole designer is closing or releasing, ShowTypes is left unchanged, so
            // adorners and observers stay in place. An ordinary tool swap turns the flag off,
            // which tears them down.
            if(!designerDeactivate)
            {
                this.ShowTypes = false;
            }
        }

        /// <summary>
        /// Passed as the callback to every FloatToFixedTypeAdorner. It picks the complex or real
        /// configurator from the element type once any array is unwrapped; for example, a terminal
        /// carrying an array of complex numbers uses the complex option.
        /// </summary>
        private void ShowHistogram(Terminal terminal)
        {
            if(terminal is null)
                return;

            // A terminal whose owner is not a Node returns here and leaves _terminal and
            // GalleryEditor as they were.
            _node = terminal.Owner as Node;
            if(_node is  null)
               return;

            _terminal = terminal;
            // Null when CreateViewModelForTerminal finds no matching case. GalleryEditor then
            // becomes null and is passed to ConfigureType as is.
            _elementViewModel = CreateViewModelForTerminal(_node, _terminal);
            GalleryEditor = _elementViewModel as IDataTypeGalleryEditor;
            if(terminal.DataType.GetElementTypeIfArray().IsComplex())
            {
                ConfigDataTypeOptionForComplex.ConfigureType(GalleryEditor, null);
            }
            else
            {
                ConfigDataTypeOption.ConfigureType(GalleryEditor, null);
            }
        }

        /// <summary>
        /// The first matching case wins, so the order matters. ArrayLiteral is tested before
        /// Literal, so an array literal that is also a Literal gets a view model over its
        /// ArrayElement rather than over itself.
        /// </summary>
        private ElementViewModel CreateViewModelForTerminal(Node node, Terminal terminal)
        {
            if(node is INumericProfileNode numericProfileNode)
                return numericProfileNode.CreateViewModelForTerminal(terminal);
            if(node is DataAccessor dataAccessor)
                return new DataItemEditor(dataAccessor.DataItem);
            if(node is ArrayLiteral arrayLiteral)
                return new NumericLiteralViewModel(arrayLiteral.ArrayElement);
            if(node is Literal literal)
                return new NumericLiteralViewModel(literal);
          
            // If the owner is not an IConfigurableTerminalOwner, or does not configure its
            // terminals independently, one view model covers every configurable terminal of the
            // owner that supports at least one type override kind. Otherwise the view model covers
            // only this terminal.
            if(terminal is IConfigurableTerminal configurableTerminal)
            {
                IConfigurableTerminalOwner terminalOwner = terminal.Owner as IConfigurableTerminalOwner;
                if(terminalOwner is null || !terminalOwner.ConfigureTerminalsIndependently)
                {
                    return new ConfigurableTerminalViewModel(terminal.Owner.Components.OfType<IConfigurableTerminal>().Where(t => t.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.ToSafeEnumerable().Any()));
                }
                else
                {
                    return new ConfigurableTerminalViewModel(configurableTerminal);
                }
            }
          
            // Returned for any node and terminal that none of the cases above cover.
            return null;
        }

        /// <summary>
        /// Adds the type adorners for all terminals selected on the current function.
        /// </summary>
        public void LaunchFixedPointConversionAdorner()
        {
            if(FunctionDefinition is null)
                return;

            IList<Terminal> dataPortInputTerminals;
            IList<Terminal> dataPortOutputTerminals;
            // The selector splits the function's terminals into two lists. Terminals in the first
            // list get configurable adorners and those in the second get display-only ones, as
            // shown by the isToConfigure argument below.
            TypeAdornerSelector.RunOn(FunctionDefinition, out dataPortInputTerminals, out dataPortOutputTerminals);

            // Hiding everything first means a terminal the selector no longer returns keeps its
            // dictionary entry but stays hidden. Terminals that are returned are shown again by
            // AddOutputAdorner.
            HideAllAdorners();

            foreach(Terminal terminal in dataPortInputTerminals)
            {
                AddOutputAdorner(terminal, true);
            }

            foreach(Terminal terminal in dataPortOutputTerminals)
            {
                AddOutputAdorner(terminal, false);
            }
        }

        /// <summary>
        /// Update show type display in all cases that allow it.
        /// </summary>
        public void UpdateShowTypeInAdorner()
        {
            if(FunctionDefinition is null)
                return;

            // Every adorner in the dictionary, hidden or not, gets the document's current flag.
            bool isToDisplay = DataflowDocument.ShowTypes;

            foreach(KeyValuePair<Terminal, FloatToFixedTypeAdorner> keyValuePair in _adornerDictionary)
            {
                keyValuePair.Value.ShowTypes(isToDisplay);
            }
        }

        /// <summary>
        /// Remove all adorners.
        /// </summary>
        public void RemoveFixedPointConversionAdorner()
        {
            // Each adorner is removed from the manager inside the loop. The dictionary is cleared
            // only afterwards, because changing it while enumerating would throw.
            foreach(KeyValuePair<Terminal, FloatToFixedTypeAdorner> keyValuePair in _adornerDictionary)
            {
                RemoveAdorner(keyValuePair.Value);
            }

            _adornerDictionary.Clear();
        }

        private void HideAllAdorners()
        {
            foreach(KeyValuePair<Terminal, FloatToFixedTypeAdorner> keyValuePair in _adornerDictionary)
            {
                keyValuePair.Value.ShowTypes(false);
            }
        }

        /// <summary>
        /// Add the adorner for the given terminal.
        /// </summary>
        private void AddOutputAdorner(Terminal outputTerminal, bool isToConfigure)
        {
            // Nothing happens unless the terminal is connected and its owner has a view model with
            // a non-empty view.
            if(FunctionDefinition != null)
            {
                if(outputTerminal.Connected)
                {
                    Element element = outputTerminal.Owner;
                    IElementViewModel elementViewModel = Designer.TryGetViewModelForModel(element);

                    if(elementViewModel is null ||  elementViewModel.View.IsEmpty)
                        return;

                    // A terminal connected to something other than a Wire counts as having no
                    // visible wire, so no new adorner is created for it.
                    Wire connectedWire = outputTerminal.ConnectedTerminal.Connectable as Wire;
                    bool isWireVisible = connectedWire is null ? false : connectedWire.Visible;
                    bool showTypeInDocument = false;

                    _terminal = outputTerminal;

                    // Three cases. A new terminal with a visible wire gets a fresh adorner. An
                    // existing adorner on the same view is kept. An existing adorner on a
                    // different view, meaning the owner's visual was replaced, is removed and
                    // recreated if the wire is visible; otherwise its entry is dropped.
                    if(!_adornerDictionary.ContainsKey(outputTerminal))
                    {
                        if(isWireVisible)
                        {
                            FloatToFixedTypeAdorner floatToFixedTypeAdorner = (new FloatToFixedTypeAdorner(elementViewModel.View, outputTerminal, isToConfigure, ShowHistogram));
                            AddAdorner(floatToFixedTypeAdorner);
                            _adornerDictionary.Add(outputTerminal, floatToFixedTypeAdorner);
                            showTypeInDocument = true;
                        }
                    }
                    else
                    {
                        FloatToFixedTypeAdorner floatToFixedTypeAdorner = _adornerDictionary[outputTerminal];
                        // Compares the adorned element with the owner's current view to tell
                        // whether that visual has been rebuilt since the adorner was created.
                        if(floatToFixedTypeAdorner.AdornedElement == elementViewModel.View)
                        {
                            showTypeInDocument = true;
                        }
                        else
                        {
                            RemoveAdorner(floatToFixedTypeAdorner);

                            if(isWireVisible)
                            {
                                floatToFixedTypeAdorner = (new FloatToFixedTypeAdorner(elementViewModel.View, outputTerminal, isToConfigure, ShowHistogram));
                                AddAdorner(floatToFixedTypeAdorner);
                                _adornerDictionary[outputTerminal] = floatToFixedTypeAdorner;
                                showTypeInDocument = true;
                            }
                            else
                            {
                                _adornerDictionary.Remove(outputTerminal);
                            }
                        }
                    }

                    // Set only on paths that leave an entry in the dictionary, so this lookup
                    // always finds one.
                    if(showTypeInDocument)
                        _adornerDictionary[outputTerminal].ShowTypes(DataflowDocument.ShowTypes);
                }
            }
        }
        /// <summary>
        /// Refresh the adorner based on the status change in the document. Toggle configurable status.
        /// </summary>
        /// <param name="outputTerminal">The terminal to be updated.</param>
        /// <param name="isToConfigure">If the terminal needs to be configurable.</param>
        /// <param name="isToDisplay">If the terminal needs to be displayed.</param>
        private void UpdateShowTypeInAdorner(Terminal outputTerminal, bool isToConfigure, bool isToDisplay)
        {
            // With neither flag set, an existing adorner is hidden but kept in the map; with
            // neither flag and no adorner, nothing happens. With either flag set, an adorner is
            // ensured and then shown if its configurable mode matches, or recreated in the new
            // mode if not.
            bool haveAdorner = _adornerDictionary.ContainsKey(outputTerminal);
            if(haveAdorner && !isToConfigure && !isToDisplay)
            {
                _adornerDictionary[outputTerminal].ShowTypes(false);
            }
            else if(isToConfigure || isToDisplay)
            {
                if(!haveAdorner)
                    AddOutputAdorner(outputTerminal, isToConfigure);

                haveAdorner = _adornerDictionary.ContainsKey(outputTerminal);
                if(haveAdorner)                
                {
                    if(_adornerDictionary[outputTerminal].IsConfigurable == isToConfigure)
                        _adornerDictionary[outputTerminal].ShowTypes(true);
                    else
                    {
                        // if switch between config and display, remove and add again.
                        RemoveAdorner(_adornerDictionary[outputTerminal]);
                        // Dropping the entry first makes AddOutputAdorner take its creation branch
                        // and build the adorner in the requested mode.
                        _adornerDictionary.Remove(outputTerminal);
                        AddOutputAdorner(outputTerminal, isToConfigure);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed to the profiling service's after-run dual-channel analysis in
        /// ReceiveWeakEvent, and refreshes every adorner's deviation text and color when that
        /// analysis completes.
        /// </summary>
        private void DeviationAnalysisCompleted(object sender, EventArgs e)
        {
            // when deviation analysis complete, update everyone
            foreach(KeyValuePair<Terminal, FloatToFixedTypeAdorner> keyValuePair in _adornerDictionary)
            {
                keyValuePair.Value.ViewModel.UpdateDeviationString();
                keyValuePair.Value.ViewModel.UpdateDeviationColor();
            }
        }

        #region IWeakEvenetListener Members
        /// <summary>
        /// see IWeakEventListener
        /// </summary>
        /// <param name="managerType"> see IWeakEventListener</param>
        /// <param name="sender"> see IWeakEventListener</param>
        /// <param name="e"> see IWeakEventListener</param>
        /// <returns> see IWeakEventListener</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Both the document and the profiling service feed this method, and the sender is not
            // checked. The property name alone decides the action, and each name matches at most
            // one branch.
            if(managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propEventArgs = e as PropertyChangedEventArgs;

                if(propEventArgs is object)
                {
                    if(propEventArgs.PropertyName == "DualChannelAnalysisAfterRun")
                    {
                        // Removing the handler before adding it keeps at most one subscription,
                        // even when this notification arrives repeatedly. Removing a handler that
                        // is not attached has no effect on a C# event.
                        _service.DualChannelAnalysisAfterRun.ProgressCompleted -= DeviationAnalysisCompleted;
                        _service.DualChannelAnalysisAfterRun.ProgressCompleted += DeviationAnalysisCompleted;
                    }

                    if(propEventArgs.PropertyName == "ShowTypes")
                    {
                        // Always reads the flag from the document, whichever object raised the
                        // notification.
                        this.ShowTypes = this.DataflowDocument.ShowTypes;
                    }

                    if(propEventArgs.PropertyName == "ProfilingStatus")
                    {
                        foreach(KeyValuePair<Terminal, FloatToFixedTypeAdorner> keyValuePair in _adornerDictionary)
                        {
                            // A profiling status change refreshes only the deviation colors; the
                            // deviation strings are updated only when the analysis completes.
                            keyValuePair.Value.ViewModel.UpdateDeviationColor();
                        }
                    }
                }
            }

            // The base class still receives every event, including the ones handled above.
            return base.ReceiveWeakEvent(managerType, sender, e);
        }
        #endregion

        internal void AddAdorner(Adorner adorner)
        {
            // A null adorner throws here, before the manager is called; RemoveAdorner has no such
            // check.
            Verifier.VerifyArgumentIsNotNull(adorner, nameof(adorner));

            AdornerManager.AddActiveAdorner(this, adorner);
        }

        internal void RemoveAdorner(Adorner adorner)
        {
            AdornerManager.RemoveAdorner(this, adorner);
        }
        /// <summary>
        /// Null while no designer is attached.
        /// </summary>
        internal AdornerManager AdornerManager
        {
            get
            {
                if(Designer != null)
                    return Designer.AdornerManager;
                else return null;
            }
        }

        /// <summary>
        /// Called when a visual is added to the designer diagram.
        /// </summary>
        /// <param name="viewModel">View added.</param>
        protected override void OnVisualAdded(IViewModel viewModel)
        {
            // Handles visuals that are created or rebuilt while types are shown. Each output
            // terminal of a new wireable visual is classified by the selector and passed to the
            // private UpdateShowTypeInAdorner, which also recreates adorners whose adorned view
            // has changed.
            base.OnVisualAdded(viewModel);
            if (DataflowDocument is null)
              return;

            if (!DataflowDocument.ShowTypes)
                return;

            Wireable wireableModel = viewModel.Model as Wireable;
            if (wireableModel is null)
                return;

            // Only output terminals are looked at, the same as in OnVisualRemoved.
            foreach (Terminal terminal in wireableModel.OutputTerminals)
            {
                bool isToConfigure = TypeAdornerSelector.IsToConfigure(terminal);
                bool isToDisplay = TypeAdornerSelector.IsToDisplay(terminal);
                UpdateShowTypeInAdorner(terminal, isToConfigure, isToDisplay);
            }
        }

        /// <summary>
        /// Called when a visual is removed from the designer diagram.
        /// </summary>
        /// <param name="viewModel">View removed.</param>
        protected override void OnVisualRemoved(IViewModel viewModel)
        {
            base.OnVisualRemoved(viewModel);
            if (DataflowDocument is null)
              return;

            if (!DataflowDocument.ShowTypes)
                return;

            Wireable wireableModel = viewModel.Model as Wireable;
            if (wireableModel is null)
                return;

            foreach (Terminal terminal in wireableModel.OutputTerminals)
            {
                // Removing the adorner from both the manager and the dictionary lets a later
                // OnVisualAdded for the same model build a fresh adorner on the new view.
                if (_adornerDictionary.ContainsKey(terminal))
                {
                    RemoveAdorner(_adornerDictionary[terminal]);
                    _adornerDictionary.Remove(terminal);
                }
            }
        }

        #region IModelObserver Members

        /// <summary>
        /// Called after the given property changes on the given model, where the update is due to an undo/redo.
        /// </summary>
        /// <param name="modelElement">The model object that changed.</param>
        /// <param name="propertyName">The exact (e.g. case sensitive) name of the model property that has changed, restoring its old value.</param>
        /// <param name="transactionItem">The TransactionItem for the property change.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only connection changes and data type changes affect the adorners, so all other
            // properties are ignored.
            if (!DataflowDocument.ShowTypes)
                return;

            if(propertyName != "ConnectedTerminal" && propertyName != "DataType")
                return;

            Terminal terminal = modelElement as Terminal;
            if(terminal is null)
                return;

            // Objects that need to be updated in the UI.
            List<Terminal> terminalsToBeUpdated = new List<Terminal>();

            bool isInput = false;

            // For an input terminal on a border node, a StackedStructureTunnel stops all
            // processing, while a LeftShiftRegister or LoopMax queues all of its output terminals.
            // For example, rewiring the input of a left shift register re-evaluates that
            // register's outputs. On border nodes isInput stays false, so their outputs are
            // treated as display-only.
            if (terminal.Owner is BorderNode)
            {
                // Output terminals on BorderNodes need to be updated.
                if (terminal.Direction != Direction.Output)
                {
                    if(terminal.Owner is StackedStructureTunnel)
                    {
                        return;
                    }

                    if(terminal.Owner is LeftShiftRegister || terminal.Owner is LoopMax)
                    {
                        BorderNode borderNode = terminal.Owner as BorderNode;
                        terminalsToBeUpdated.AddRange(borderNode.OutputTerminals);
                    }
                }
            }
            else
            {
                // For other owners, configurability is taken from the changed terminal itself and
                // applied to every terminal in the list.
                isInput = TypeAdornerSelector.IsToConfigure(terminal);
            }

            // Now output terminals are updated if possible.
            if(terminal.Direction == Direction.Output)
            {
                // Only output terminals are added here, so an input terminal on an ordinary node
                // leaves the list empty and nothing is updated.
                terminalsToBeUpdated.Add(terminal);
            }
            foreach(Terminal terminalToUpdate in terminalsToBeUpdated)
            {
                bool isOutput = TypeAdornerSelector.IsToDisplay(terminalToUpdate);
                UpdateShowTypeInAdorner(terminalToUpdate, isInput, isOutput);
            }
        }

        /// <summary>
        /// Called after a component (which was not in the aggregation tree before) gets added.
        /// </summary>
        /// <param name="owner">The model object that owns the new component.</param>
        /// <param name="newComponent">The component being added.</param>
        /// <param name="insertedAtIndex">The new index of the added component in the owner list.</param>
        /// <param name="transactionItem">The TransactionItem for the component adding.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Adds observers for what the new component contributes: its nested elements for
            // nodes, the watched border node kinds with their terminals, or a terminal of one of
            // those border nodes.
            List<Element> elementsToWatch = FindElementsToWatch(owner, newComponent);
            AddObservers(elementsToWatch);
        }

        /// <summary>
        /// Called after a component (which was in the aggregation tree before) gets removed.
        /// </summary>
        /// <param name="owner">The model object that owns the old component.</param>
        /// <param name="oldComponent">The component being removed.</param>
        /// <param name="transactionItem">The TransactionItem for the component removing.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Mirrors ComponentAdded, using the same selection rules, so each element observed on
            // add is released on removal.
            List<Element> elementsToWatch = FindElementsToWatch(owner, oldComponent);
            RemoveObservers(elementsToWatch);
        }

        /// <summary>
        /// Detaches the observed model object from the model notification manager and disposes.
        /// Called after the model element is being detached from the aggregation tree.
        /// </summary>
        /// <param name="modelElement">The model object to be detached.</param>
        /// <returns><code>true</code> if the model object detached successfully.</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Returns true without any cleanup; observers are removed through RemoveObservers
            // instead.
            return true;
        }

        private void AddObservers(List<Element> elementsToWatch)
        {
            // Observers are registered with the function's transaction notification manager.
            // Without a FunctionDefinition the list is ignored.
            if(FunctionDefinition is object)
            {
                IModelNotificationManager notificationManager = FunctionDefinition.TransactionManager.NotificationManager;
                foreach(Element element in elementsToWatch)
                {
                    notificationManager.AddObserver(element, this);
                }
            }
        }

        private void RemoveObservers(List<Element> elementsToWatch)
        {
            if(FunctionDefinition is object)
            {
                IModelNotificationManager notificationManager = FunctionDefinition.TransactionManager.NotificationManager;
                foreach(Element element in elementsToWatch)
                {
                    notificationManager.RemoveObserver(element, this);
                }
            }
        }

        /// <summary>
        /// Collects the root diagram plus everything found by walking each of its nodes
        /// recursively.
        /// </summary>
        private List<Element> FindAllElementsToWatch()
        {
            List<Element> elementsToWatch = new List<Element>();

            if(FunctionDefinition is object)
            {
                elementsToWatch.Add(FunctionDefinition.RootDiagram);

                foreach(Node node in FunctionDefinition.RootDiagram.Nodes)
                {
                    elementsToWatch.AddRange(FindElementsToWatch(node));
                }
            }
            return elementsToWatch;
        }

        private List<Element> FindElementsToWatch(Node node)
        {
            List<Element> elementsToWatch = new List<Element>();

            // For a structure, watches the structure, each nested diagram, the nodes of those
            // diagrams recursively, and its border nodes through the BorderNode overload. Any
            // other node contributes only its output terminals, not the node itself.
            if (node is Structure structure)
            {
                elementsToWatch.Add(structure);

                foreach (var diagram in structure.NestedDiagrams)
                {
                    elementsToWatch.Add(diagram);
                    foreach (var n in diagram.Nodes)
                    {
                        elementsToWatch.AddRange(FindElementsToWatch(n));
                    }
                }
                foreach (var borderNode in structure.BorderNodes)
                {
                    elementsToWatch.AddRange(FindElementsToWatch(borderNode));
                }
            }
            else
            {
                elementsToWatch.AddRange(node.OutputTerminals);
            }
            return elementsToWatch;
        }

        private List<Element> FindElementsToWatch(BorderNode borderNode)
        {
            List<Element> elementsToWatch = new List<Element>();

            // Only these three border node kinds are watched, along with their inner and outer
            // terminals; any other border node gives an empty list. These are the same kinds that
            // ModelPropertyChanged treats specially.
            if(borderNode is LeftShiftRegister || borderNode is LoopMax || borderNode is StackedStructureTunnel)
            {
                // watch border node and all borderNodes inside borderNode.
                elementsToWatch.Add(borderNode);

                elementsToWatch.AddRange(borderNode.InnerTerminals);
                elementsToWatch.AddRange(borderNode.OuterTerminals);
            }
           
            return elementsToWatch;
        }

        private List<Element> FindElementsToWatch(Element owner, Element element)
        {
            List<Element> elementsToWatch = new List<Element>();

            // Node is tested first, so an element that is both a Node and a BorderNode goes to the
            // Node overload. A terminal is watched only when its owner is one of the three special
            // border node kinds; every other element gives an empty list.
            if (element is Node)
            {
                // The cast gives the argument the static type Node, which selects the Node
                // overload at compile time.
                elementsToWatch = FindElementsToWatch(element as Node);
            }
            else if (element is BorderNode)
            {
                elementsToWatch = FindElementsToWatch(element as BorderNode);
            }
            else if (element is Terminal)
            {
                if (owner is LeftShiftRegister || owner is LoopMax || owner is StackedStructureTunnel)
                {
                    elementsToWatch.Add(element);
                }
            }

            return elementsToWatch;
        }

        #endregion

        #region FloatToFixedPointAnalysis
        /// <summary>
        /// Moves the weak listener only when the function returns a different service instance.
        /// Enabling ShowTypes again with the same service therefore does not subscribe twice. A
        /// null service leaves _service null with no listener attached.
        /// </summary>
        private void CreateProfilingListener()
        {
            if (FunctionDefinition == null)
            {
                return;
            }

            INumericProfilingService service = FunctionDefinition.GetNumericProfilingService();
            if (_service != service)
            {
                if (_service != null)
                {
                    PropertyChangedEventManager.RemoveListener(_service, this, string.Empty);
                }
                _service = service;
                if (_service != null)
                {
                    PropertyChangedEventManager.AddListener(_service, this, string.Empty);
                }
            }
        }

        /// <summary>
        /// Checks if the profiling analysis is ready.
        /// </summary>
        /// <returns>Whether analysis data is ready.</returns>
        public bool IsFunctionProfilingDataReady()
        {
            // Returns true only when the function has a float-to-fixed manager and that manager
            // holds a data set stored under the function's Name.
            if (FunctionDefinition == null)
            {
                return false;
            }

            FloatToFixedManager floatToFixedManager =  FloatToFixedManager.GetFloatToFixedManager(FunctionDefinition);

            if(floatToFixedManager is null)
                return false;

            var vIDataSet = floatToFixedManager.GetVIDataSet(FunctionDefinition.Name);
            return vIDataSet != null;
        }
        #endregion
    }
}
