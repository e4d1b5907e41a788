using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MocCommon.Design;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.ObjectModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for the debugging tool.  The debugging tool is used mostly by executables/virtual instruments, but can also be used in source view
    /// </summary>
    public class DebuggingToolViewModel : DesignerToolViewModel, IModelObserver
    {
        #region Private Fields

        /// <summary>
        /// Starts at 1 so that every expanded probe sorts above CollapsedProbeZOrder, which is 0.
        /// </summary>
        private static int _expandedProbeZOrder = 1;
        /// <summary>
        /// Get probe expanded z order and increase until next time.
        /// </summary>
        public static int ExpandedProbeZOrder
        {
            // Post-increment: the caller gets the current value and the next caller gets one more,
            // so the first expanded probe gets 1 and each later one stacks above every earlier
            // one. The counter is static, so it is shared by every debugging tool instance, and it
            // only grows.
            get { return _expandedProbeZOrder++; }
        }

        /// <summary>
        /// Used as collapsedProbeZOrder is ZOrder of a probe. It will always be lower than other wires in collapsed state.
        /// </summary>
        public static readonly int CollapsedProbeZOrder = 0;

        private readonly ObservableCollection<Breakpoint> _breakpoints = new ObservableCollection<Breakpoint>();
        private readonly ObservableCollection<Probe> _probes = new ObservableCollection<Probe>();
        private readonly Dictionary<Element, ExecutionInfo> _executionInfos = new Dictionary<Element, ExecutionInfo>();
        private readonly List<Adorner> _adorners = new List<Adorner>();
        private readonly List<Adorner> _wireExecutionHighlightAdorners = new List<Adorner>();
        private readonly IDictionary<Content, CurrentlyExecutingMark> _currentlyExecutingDictionary = new Dictionary<Content, CurrentlyExecutingMark>();
        private ExecutionPoint _currentExecutionPoint;
        private bool _highlighting;
        private bool _interactionEnabled;
        private bool _registered;
        private bool _didRegisterEventHandlers;
        private Cursor _cursor;
        private PlatformVisual _overWireView;
        private BreakpointManager _breakpointManager;
        private ProbeManager _probeManager;
        private readonly NavigateToolViewModel _navigateTool;

        #endregion

        #region Public Constants

        /// <summary>
        /// Default time to highlight an element as it executes (in milliseconds).
        /// </summary>
        public const int DefaultHighlightExecutionTime = 1000;

        /// <summary>
        /// Background brush for probe controls.
        /// </summary>
        public static readonly PlatformBrush ProbeContentBackgroundBrush = PlatformBrush.FromArgb(255, 224, 224, 224);

        /// <summary>
        /// Foreground brush for probe controls.
        /// </summary>
        public static readonly PlatformBrush ProbeContentForegroundBrush = PlatformBrushes.Text;

        /// <summary>
        /// Gets the Font to use for drawing the probe
        /// </summary>
        public static readonly FontFamily ProbeContentFontFamily = new FontFamily(StockDiagramGeometries.DiagramFontFamilyName);

        /// <summary>
        /// Gets the font size to use for drawing the probe
        /// </summary>
        public static readonly int ProbeContentFontSize = 11;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new DebuggingToolViewModel.
        /// </summary>
        public DebuggingToolViewModel()
        {
            // These handlers are detached while MigrateUserSettings copies another tool's
            // collections. That keeps the adopted breakpoints and probes from being treated as new
            // and getting a second set of adorners.
            _breakpoints.CollectionChanged += HandleProbesOrBreakpointsCollectionChanged;
            _probes.CollectionChanged += HandleProbesOrBreakpointsCollectionChanged;
            _navigateTool = new NavigateToolViewModel();
        }

        #endregion

        #region XAML Attached Properties

        /// <summary>
        /// Gets/sets whether hit testing should look inside the visual for debugging (so that individual visuals can
        /// be painted individually).
        /// </summary>
        public static readonly PlatformDependencyProperty IsRuntimeHitTestVisibleProperty =
            PlatformDependencyProperty.RegisterAttached<bool>(
                "IsRuntimeHitTestVisible",
                typeof(DebuggingToolViewModel),
                false,
                PlatformDependencyPropertyDefaultDataKind.ProviderReference);

        /// <summary>
        /// Gets whether the given visual will allow runtime hit tests.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>True to allow runtime-specific hit testing for each element in the visual.</returns>
        public static bool GetIsRuntimeHitTestVisible(PlatformVisual visual)
        {
            // An empty visual never allows runtime hit tests and is never read.
            if (visual.IsEmpty)
            {
                return false;
            }
            return (bool)visual.GetValue(IsRuntimeHitTestVisibleProperty);
        }

        /// <summary>
        /// Sets whether a given visual is allows runtime hit tests.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="runtimeHitTestVisible">True to allow runtime-specific hit testing for
        ///     each element in the visual.</param>
        public static void SetIsRuntimeHitTestVisible(PlatformVisual visual, bool runtimeHitTestVisible)
        {
            visual.SetValue(IsRuntimeHitTestVisibleProperty, runtimeHitTestVisible);
        }

        /// <summary>
        /// Attaches an ContentStartedOrStoppedRunningEvent handler to the element.
        /// </summary>
        /// <param name="element">The PlatformVisual we're attaching to</param>
        /// <param name="handler">Callback to fire</param>
        public static void AddContentStartedOrStoppedRunningHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            // Calls on the null visual are ignored instead of attaching a handler.
            if (element != PlatformVisual.NullVisual)
                element.AddHandler(ContentStartedOrStoppedRunningEvent, handler);
        }

        /// <summary>
        /// Removes an attached ContentStartedOrStoppedRunningEvent handler from the given PlatformVisual.
        /// </summary>
        /// <param name="element">The PlatformVisual we're removing from.</param>
        /// <param name="handler">Callback to remove.</param>
        public static void RemoveContentStartedOrStoppedRunningHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            if (element != PlatformVisual.NullVisual)
                element.RemoveHandler(ContentStartedOrStoppedRunningEvent, handler);
        }

        /// <summary>
        /// Attaches an BreakpointHitEvent handler to the element.
        /// </summary>
        /// <param name="element">The PlatformVisual we're attaching to</param>
        /// <param name="handler">Callback to fire</param>
        public static void AddBreakpointHitHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            if (element != PlatformVisual.NullVisual)
                element.AddHandler(BreakpointHitEvent, handler);
        }

        /// <summary>
        /// Removes an attached BreakpointHitEvent handler from the given PlatformVisual.
        /// </summary>
        /// <param name="element">The PlatformVisual we're removing from.</param>
        /// <param name="handler">Callback to remove.</param>
        public static void RemoveBreakpointHitHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            if (element != PlatformVisual.NullVisual)
                element.RemoveHandler(BreakpointHitEvent, handler);
        }

        /// <summary>
        /// Attaches an ExecutionErrorEvent handler to the element.
        /// </summary>
        /// <param name="element">The PlatformVisual we're attaching to</param>
        /// <param name="handler">Callback to fire</param>
        public static void AddExecutionErrorHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            if (element != PlatformVisual.NullVisual)
                element.AddHandler(ExecutionErrorEvent, handler);
        }

        /// <summary>
        /// Removes an attached ExecutionErrorEvent handler from the given PlatformVisual.
        /// </summary>
        /// <param name="element">The PlatformVisual we're removing from.</param>
        /// <param name="handler">Callback to remove.</param>
        public static void RemoveExecutionErrorHandler(PlatformVisual element, RoutedEventHandler handler)
        {
            if (element != PlatformVisual.NullVisual)
                element.RemoveHandler(ExecutionErrorEvent, handler);
        }

        #endregion

        #region Routed Events

        /// <summary>
        /// Routed event that gets fired any time content starts or stops running.
        /// </summary>
        public static readonly RoutedEvent ContentStartedOrStoppedRunningEvent = EventManager.RegisterRoutedEvent(
            "ContentStartedOrStoppedRunning",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(DebuggingToolViewModel));

        /// <summary>
        /// Routed event that gets fired any time a breakpoint hits.
        /// </summary>
        public static readonly RoutedEvent BreakpointHitEvent = EventManager.RegisterRoutedEvent(
            "BreakpointHit",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(DebuggingToolViewModel));

        /// <summary>
        /// Routed even that gets fired when an execution error occurs while debugging.
        /// </summary>
        public static readonly RoutedEvent ExecutionErrorEvent = EventManager.RegisterRoutedEvent(
            "ExecutionError",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(DebuggingToolViewModel));

        #endregion

        #region IDesignerTool Overrides

        /// <summary>
        /// Creates a DebuggingTool, which processes things like sending its commands to our runtime.
        /// </summary>
        /// <returns>a new IDesignerTool</returns>
        protected override IDesignerTool CreateTool()
        {
            return new DebuggingTool(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets whether this tool is an edit tool.  The debugging tool is not.
        /// </summary>
        public override bool IsEditTool
        {
            get { return false; }
        }

        /// <summary>
        /// The view model for the panning tool which allows toggling the hand mode, zooming, etc.
        /// </summary>
        public NavigateToolViewModel NavigateTool
        {
            get { return _navigateTool; }
        }

        /// <summary>
        /// Provides quick access to the adorner manager.
        /// </summary>
        internal AdornerManager AdornerManager
        {
            // Null whenever no designer is attached. Callers that add or remove adorners check for
            // this.
            get { return Designer == null ? null : Designer.AdornerManager; }
        }

        /// <summary>
        /// Gets/sets whether highlighting is currently enabled or not.  This
        /// also causes highlighting to activate or deactivate.
        /// </summary>
        public bool Highlighting
        {
            get { return _highlighting; }

            set
            {
                if (_highlighting != value)
                {
                    _highlighting = value;

                    foreach (KeyValuePair<Element, ExecutionInfo> pair in _executionInfos)
                    {
                        // When highlighting turns off, each element's stored State is kept and
                        // only its visual is reset to Default. Turning highlighting back on then
                        // restores the faded and executed look without any execution data being
                        // lost.
                        ChangeExecutionState(pair.Key, pair.Value, _highlighting ? pair.Value.State : ExecutionState.Default);
                    }

                    // Wire highlight adorners are removed instead of hidden, so turning
                    // highlighting back on does not bring back earlier wire highlights.
                    if (!_highlighting)
                        ClearWireHighlights();
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the debugging tool should disable normal user interaction.
        /// This should only be set to true when we are running.
        /// </summary>
        public bool InteractionEnabled
        {
            get { return _interactionEnabled; }
            set
            {
                if (_interactionEnabled != value)
                {
                    _interactionEnabled = value;
                    NotifyPropertyChanged("InteractionEnabled");
                }
            }
        }

        /// <summary>
        /// Enumeration of currently enabled breakpoints.
        /// </summary>
        public IEnumerable<Breakpoint> Breakpoints
        {
            get { return _breakpoints; }
        }

        /// <summary>
        /// Enumeration of currently enabled probes.
        /// </summary>
        public IEnumerable<Probe> Probes
        {
            get { return _probes; }
        }

        /// <summary>
        /// Enumeration of adorners created by the debugging tool.
        /// </summary>
        public IEnumerable<Adorner> Adorners
        {
            get { return _adorners; }
        }

        /// <summary>
        /// Indicates which cursor to render.
        /// </summary>
        public Cursor Cursor
        {
            get { return _cursor; }
            private set
            {
                if (_cursor != value)
                {
                    _cursor = value;
                    NotifyPropertyChanged("Cursor");
                }

                // This runs even when the cursor did not change. Any cursor other than the probe
                // cursor means the mouse is no longer over a probe-able wire.
                if (_cursor != CustomCursors.ProbeCursor)
                    OverWireView = PlatformVisual.NullVisual;
            }
        }

        internal PlatformVisual OverWireView
        {
            get
            {
                return _overWireView;
            }

            set
            {
                _overWireView = value;
            }
        }

        /// <summary>
        /// Gets the breakpoint manager.
        /// </summary>
        /// <value>The breakpoint manager.</value>
        public BreakpointManager BreakpointManager
        {
            get
            {
                // Created lazily and cached. It stays null while there is no Designer. Once
                // cached, it is not looked up again even if Designer later changes.
                if (_breakpointManager == null && Designer != null)
                {
                    _breakpointManager = BreakpointManager.GetBreakpointManager(Designer.Definition);
                }

                return _breakpointManager;
            }
        }

        /// <summary>
        /// Gets the probe manager.
        /// </summary>
        /// <value>The probe manager.</value>
        public ProbeManager ProbeManager
        {
            get
            {
                if (_probeManager == null && Designer != null)
                {
                    // Same lazy caching as BreakpointManager: null without a Designer, and fixed
                    // after the first lookup.
                    _probeManager = ProbeManager.GetProbeManager(Designer.Definition);
                }
                return _probeManager;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the debugging tool associated with the given visual.
        /// </summary>
        /// <param name="source">The visual whose designer contains the desired tool.</param>
        /// <returns>the debugging tool view-model</returns>
        public static DebuggingToolViewModel GetDebuggingTool(PlatformVisual source)
        {
            DesignerEditControlViewModel designer = DesignerEditControl.GetDesigner(source);

            if (designer != null)
            {
                return designer.FindTool<DebuggingToolViewModel>();
            }

            return null;
        }

        /// <summary>
        /// Activates the tool.
        /// </summary>
        /// <param name="designer">The view for the edit view control.</param>
        /// <param name="isAggregate">true if the tool is part of an aggregate commands</param>
        public override void Activate(DesignerEditControlViewModel designer, bool isAggregate)
        {
            // base.Activate must run first. The BreakpointManager and ProbeManager lookups below
            // dereference Designer without a null check.
            base.Activate(designer, isAggregate);

            //As we are keeping the same execution info in full restoration while transferring, so we don't need to clear execution info again.

            //Set the designer on the NavigateToolViewModel. this causes its DesignerIsZoomableCondition to  evaluate true
            _navigateTool.Designer = designer;
            // Add the breakpoints from the outgoing tool to our new view and register us to be notified of changes to breakpoints.
            // Note also that we do not unregister for change notification while we are inactive so that things operating on the breakpoint collection
            // will work -- if we had unregistered, then the collection would not be kept up to date if other things changed it!  This situation happens
            // when we run a VI concurrently.  Without changing our environment, we add a breakpoint.  The CreateAndRunCloneExecution method will create
            // a breakpoint for our VI which references the actual source model breakpoint.  Then we run, and while we are running we remove our breakpoint.
            // If we don't unregister for change notification when we are inactive, then our breakpoint collection will not know to remove that breakpoint
            // and then when we cancel our runnging source, it attempts to get a translated and then get the breakpoint.  An ICE occurs since we asked it to
            // find something in a collection that didn't contain the item.  Another example of this situation is to start a source-initiated execution using
            // a breakpoint that we create.  We then clear our breakpoint since we stop at it, then proceed to let the execution continue.  We finally stop
            // it and then get an exception about not finding our object in the breakpoint collection.
            EnumerableHelper.ForEach(GetDebuggablesForOurFile(BreakpointManager.Breakpoints), AddBreakpoint);
            // Only settings whose element is in this designer's file are mirrored. Settings held
            // in other files of the environment are filtered out by GetDebuggablesForOurFile.
            EnumerableHelper.ForEach(GetDebuggablesForOurFile(ProbeManager.Probes), AddProbe);

            // Register us to be notified of changes to breakpoints and probes. If we are already running and this source is checked out,
            // that means we are detaching from a clone. In that case, we don't need to register again, as we did in the first place.
            if (!_registered)
            {
                // _registered is never reset in Deactivate, so observer registration happens once
                // per instance. The observers stay attached while the tool is inactive, which
                // keeps the collections in sync.
                _registered = true;
                BreakpointManager.TransactionManager.NotificationManager.AddObserver(BreakpointManager, this);
                ProbeManager.TransactionManager.NotificationManager.AddObserver(ProbeManager, this);

                // Add our command bindings to the edit control here, rather than the default (which is when the runtime is run from active document).
                // This enables the DeleteCurrent and EscapeCurrent commands to become enabled.
                if (Designer.EditControl != null)
                    AddCommandBindings(Designer.EditControl);
            }

            // Unlike _registered, this flag is cleared in Deactivate. The routed-event handlers
            // are therefore attached only while the tool is active, and never twice on the same
            // View.
            if (!_didRegisterEventHandlers)
            {
                _didRegisterEventHandlers = true;
                AddContentStartedOrStoppedRunningHandler(View, HandleContentStartedOrStoppedRunning);
                AddBreakpointHitHandler(View, HandleBreakpointHit);
                AddExecutionErrorHandler(View, HandleExecutionErrorEvent);
            }

            // All settings from the managers are passed here, unfiltered. AddSetting only builds
            // adorners for elements that have a view model in this designer.
            AddUserSettings(BreakpointManager.Breakpoints);
            AddUserSettings(ProbeManager.Probes);
        }

        /// <summary>
        /// De-Activates the tool.
        /// </summary>
        /// <param name="designer">The designer for the edit control we're deactivating.</param>
        /// <param name="designerDeactivate">true if the designer is being deactivated.</param>
        /// <param name="replacementTool">The tool being replaced, if any.</param>
        public override void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            base.Deactivate(designer, designerDeactivate, replacementTool);
            // When the whole designer is deactivating, the collections and adorners are left as
            // they are. Only the routed-event handlers below are detached.
            if (!designerDeactivate)
            {
                // Transfer our breakpoint/probe/adorner collections to the new view
                var newDebugger = GetAsTool<DebuggingToolViewModel>(replacementTool);

                if (newDebugger != null)
                {
                    newDebugger.MigrateUserSettings(this);

                    // The adorners now belong to the replacement tool, so they are only dropped
                    // from this list and not removed from the adorner manager. Clear raises a
                    // Reset notification, which HandleProbesOrBreakpointsCollectionChanged
                    // ignores, so no settings are detached from the new tool's adorners.
                    _adorners.Clear();
                    _breakpoints.Clear();
                    _probes.Clear();
                }
                else
                {
                    // If our clone execution disposed while we were inactive, we don't want to leave these settings around on the
                    // source model, so remove all user settings. If the runtime is attached, this is a no-op.
                    RemoveUserSettings(_breakpoints);
                    RemoveUserSettings(_probes);

                    // Remove all probe adorners
                    foreach (Adorner a in _adorners.ToArray())
                      RemoveAdorner(a);
                    _breakpoints.Clear();
                    _probes.Clear();
                }
            }

            if (_didRegisterEventHandlers)
            {
                _didRegisterEventHandlers = false;
                RemoveContentStartedOrStoppedRunningHandler(View, HandleContentStartedOrStoppedRunning);
                RemoveBreakpointHitHandler(View, HandleBreakpointHit);
                RemoveExecutionErrorHandler(View, HandleExecutionErrorEvent);
            }
        }

        private void MigrateUserSettings(DebuggingToolViewModel current)
        {
            // Detached so that AddRange does not fire Add notifications. The adorners for these
            // settings already exist and are copied into _adorners below, so AddUserSettings must
            // not build them again.
            _breakpoints.CollectionChanged -= HandleProbesOrBreakpointsCollectionChanged;
            _probes.CollectionChanged -= HandleProbesOrBreakpointsCollectionChanged;

            // With the handlers detached, the order of these three copies does not matter. The
            // handlers must be reattached afterwards so that later changes are tracked.
            _breakpoints.AddRange(current.Breakpoints);
            _probes.AddRange(current.Probes);
            _adorners.AddRange(current.Adorners);

            _breakpoints.CollectionChanged += HandleProbesOrBreakpointsCollectionChanged;
            _probes.CollectionChanged += HandleProbesOrBreakpointsCollectionChanged;
        }

        /// <summary>
        /// Highlights the specified node.  Virtual so derived classes can have different behavior.
        /// </summary>
        /// <param name="node">The SLO to highlight, may be null</param>
        public virtual void HighlightNode(Node node)
        {
            if (node != null)
            {
                // Options are passed as (false, false, true). The same options are used for
                // execution errors, so a highlight navigates to the node the same way an error
                // does.
                Designer.FindViewModelForModelElement(node, new FindViewModelOptions(false, false, true), null);
            }
        }

        /// <summary>
        /// Highlights the specified wire.  Virtual so derived classes can have different behavior.
        /// </summary>
        /// <param name="adorner">The adorner of a wire to highlight as executing.</param>
        public virtual void HighlightWire(Adorner adorner)
        {
            // The adorner is tracked in both lists. The shared list drives general cleanup, and
            // the second list lets ClearWireHighlights remove only execution highlights.
            AddAdorner(adorner);
            _wireExecutionHighlightAdorners.Add(adorner);
        }

        /// <summary>
        /// Clears the highlight on any wires which may have been highlighted.
        /// </summary>
        protected virtual void ClearWireHighlights()
        {
            // Copied to an array because RemoveAdorner also removes from
            // _wireExecutionHighlightAdorners.
            _wireExecutionHighlightAdorners.ToArray().ForEach(RemoveAdorner);
            _wireExecutionHighlightAdorners.Clear();
        }

        /// <summary>
        /// Adds and shows the adorner.
        /// </summary>
        /// <param name="adorner">The adorner to Add.</param>
        internal void AddAdorner(Adorner adorner)
        {
            // A null adorner is rejected before anything is recorded.
            Verifier.VerifyArgumentIsNotNull(adorner, nameof(adorner));
            // Without an AdornerManager the adorner is still recorded in _adorners, so it can be
            // cleaned up or migrated later.
            if (AdornerManager != null)
            {
                AdornerManager.AddActiveAdorner(this, adorner);
            }

            _adorners.Add(adorner);
        }

        /// <summary>
        /// Removes and hides the adorner.
        /// </summary>
        /// <param name="adorner">The adorner to remove.</param>
        public void RemoveAdorner(Adorner adorner)
        {
            if (AdornerManager != null)
            {
                AdornerManager.RemoveAdorner(this, adorner);
            }

            // Removing from both lists keeps _wireExecutionHighlightAdorners a subset of
            // _adorners, whichever path removes the adorner.
            _adorners.Remove(adorner);
            _wireExecutionHighlightAdorners.Remove(adorner);
        }

        /// <summary>
        /// Highlights an element as being executed.  If and element is BorderNode, we attempt to
        /// highlight the whole loop or case structure as executed.
        /// </summary>
        /// <param name="element">The element executed.</param>
        public void ElementExecuted(Element element)
        {
            // For a border node, this result is overwritten by the structure's result below. Only
            // the structure's earlier state decides whether nested diagrams are reset.
            bool executed = MarkElementExecuted(element);

            BorderNode node = element as BorderNode;
            if (node != null)
            {
                BorderNodeTerminal countTerminal = null;

                executed = MarkElementExecuted(node.Structure);

                foreach (BorderNodeTerminal borderNodeTerminal in node.BorderNodeTerminals)
                {
                    // An input index-controller terminal marks a structure whose nested diagrams
                    // run again on each pass. Its diagrams are reset on every execution of the
                    // border node, not only the first.
                    if (borderNodeTerminal.Role == BorderNodeTerminalRole.IndexController && borderNodeTerminal.Direction == Direction.Input)
                    {
                        countTerminal = borderNodeTerminal;
                        break;
                    }
                }

                // Nested diagrams are faded when the structure runs for the first time, or on
                // every pass when it has a count terminal.
                if (!executed || countTerminal != null)
                    node.Structure.NestedDiagrams.ForEach(d => StartDiagram((Diagram)d));

            }

            Structure s = element as Structure;
            // A structure reported directly fades its nested diagrams only the first time it
            // executes. Later reports keep whatever has run inside it.
            if (s != null && !executed)
            {
                s.NestedDiagrams.ForEach(d => StartDiagram((Diagram)d));
            }
        }

        /// <summary>
        /// Returns whether the element was already Executed before this call, which callers use to
        /// detect a first execution.
        /// </summary>
        private bool MarkElementExecuted(Element element)
        {
            if (!_interactionEnabled)
            {
                // Marking outside an execution throws. ExecutionComplete would not clear the
                // entry, so it would otherwise leave a stale highlight state.
                throw new InvalidStateException("Must be executing before can transition elements to executed.");
            }

            ExecutionInfo info = null;
            // Read before State is overwritten below. Otherwise the result would always be true.
            bool wasExecuted = _executionInfos.TryGetValue(element, out info) && info.State == ExecutionState.Executed;

            if (info == null)
            {
                info = new ExecutionInfo();
                _executionInfos[element] = info;
            }

            info.State = ExecutionState.Executed;

            // State is recorded even when highlighting is off, so turning highlighting on later
            // shows the correct look.
            if (Highlighting)
            {
                ChangeExecutionState(element, info, ExecutionState.Executed);
            }

            return wasExecuted;
        }

        /// <summary>
        /// Gets whether or not an element has executed.
        /// </summary>
        /// <param name="element">The element to check.</param>
        /// <returns>true if the element has executed.</returns>
        public bool HasExecuted(Element element)
        {
            ExecutionInfo info;
            return _executionInfos.TryGetValue(element, out info) && info.State == ExecutionState.Executed;
        }

        /// <summary>
        /// Indicates that execution of the source model has begun.
        /// </summary>
        public void ExecutionStarted()
        {
            InteractionEnabled = true;
        }

        /// <summary>
        /// Indicates that execution of the source model has completed.
        /// </summary>
        public void ExecutionComplete()
        {
            // The order here is deliberate. Visuals are reset before _executionInfos is cleared,
            // because the cached visual references are lost with the dictionary.
            InteractionEnabled = false;
            ClearWireHighlights();

            // Restore everything back to normal.
            foreach (KeyValuePair<Element, ExecutionInfo> pair in _executionInfos)
            {
                ChangeExecutionState(pair.Key, pair.Value, ExecutionState.Default);
            }

            _executionInfos.Clear();

            foreach (var markForContent in _currentlyExecutingDictionary)
            {
                markForContent.Value.Clear();
            }
            _currentlyExecutingDictionary.Clear();

            // Setting the arrow cursor also clears OverWireView through the Cursor setter.
            Cursor = Cursors.Arrow;
            if (_currentExecutionPoint != null)
            {
                _currentExecutionPoint.Clear();
                _currentExecutionPoint = null;
            }
        }

        /// <summary>
        /// Resets children of given diagram back to the unexecuted (faded) state.
        /// </summary>
        /// <param name="diagram">The diagram to reset children of.</param>
        public void StartDiagram(Diagram diagram)
        {
            // Children that are already Executed keep that state. Only children never marked
            // executed are faded, so re-entering a diagram does not fade work that has been done.
            foreach (Connectable child in diagram.Connectables)
            {
                ExecutionInfo hiInfo = FindOrCreateInfo(child);

                // FindOrCreateInfo adds an entry for every child, so all of them are reset by
                // ExecutionComplete.
                if (hiInfo.State != ExecutionState.Executed)
                {
                    hiInfo.State = ExecutionState.Unexecuted;

                    if (Highlighting)
                    {
                        ChangeExecutionState(child, hiInfo, ExecutionState.Unexecuted);
                    }
                }
            }
        }

        /// <summary>
        /// Method on runtime editor model that the runtime calls to tell the editor that pending content has changed.
        /// </summary>
        /// <param name="pendingContentIfAny">the content of the pending content if there is pending content, else null</param>
        /// <param name="state">current state of the MocCommon execution.</param>
        public void PendingContentChanged(Content pendingContentIfAny, object state)
        {
            // If we had marked a pending content as current, remove the mark since we're no longer nearly at the point described by frame.Stopping.
            if (_currentExecutionPoint != null)
            {
                _currentExecutionPoint.Clear();
                _currentExecutionPoint = null;
            }

            if (pendingContentIfAny != null)
            {
                _currentExecutionPoint = new ExecutionPoint(this, pendingContentIfAny, state);
            }
        }

        /// <summary>
        /// Handles the currently executing points as they appear and disappear from our source model.  This method is called by the ApplicationInstanceModel.
        /// </summary>
        /// <param name="realExecutingContent">the currently executing source content</param>
        public void UpdateCurrentlyExecutingContent(IEnumerable<Content> realExecutingContent)
        {
            // Remove pairs for the content that is not currently executing and update the dictionary.
            _currentlyExecutingDictionary.Where(pair => !realExecutingContent.Contains(pair.Key))
                .ToArray()
                .ForEach(pair =>
                {
                    pair.Value.Clear();
                    _currentlyExecutingDictionary.Remove(pair);
                }
            );

            // Add new keys and pairs for content that was not included in our dictionary previously.
            realExecutingContent.Where(content => !_currentlyExecutingDictionary.ContainsKey(content)).ForEach(
                content =>
                {
                    _currentlyExecutingDictionary.Add(content, new CurrentlyExecutingMark(this, content));
                }
            );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Execution state information for the child item.
        /// </summary>
        /// <param name="child">The item to search map for.</param>
        /// <returns>Execution information for child</returns>
        private ExecutionInfo FindOrCreateInfo(Element child)
        {
            ExecutionInfo info;
            // Never returns null. Unknown elements get a Default-state entry, which
            // ExecutionComplete later resets and removes.
            if (!_executionInfos.TryGetValue(child, out info))
            {
                info = new ExecutionInfo();
                _executionInfos[child] = info;
            }
            return info;
        }

        /// <summary>
        /// Representation of the execution state of an element.
        /// </summary>
        private enum ExecutionState
        {
            Default,
            Executed,
            Unexecuted,
        }

        /// <summary>
        /// Changes the given item to a derivitive of the specified execution state.
        /// </summary>
        /// <param name="element">The element whose state is to change.</param>
        /// <param name="info">The execution info corresponding to the element.</param>
        /// <param name="state">The state we want to change.</param>
        private void ChangeExecutionState(Element element, ExecutionInfo info, ExecutionState state)
        {
            // The visual is looked up lazily and cached. If the element has no view model yet, the
            // lookup is retried on the next state change.
            if (info.Visual == null)
            {
                IElementViewModel viewModel = Designer.TryGetViewModelForModel(element);
                if (viewModel != null)
                {
                    info.Visual = viewModel.View.AsFrameworkElement;
                }
            }

            if (info.Visual != null)
            {
                // Only Unexecuted is drawn at half opacity. Executed and Default look the same,
                // which is full opacity.
                if (state == ExecutionState.Unexecuted)
                {
                    info.Visual.Opacity = .5;
                }
                else
                {
                    info.Visual.Opacity = 1;
                }
            }
        }

        private sealed class ExecutionInfo
        {
            public ExecutionState State { get; set; }

            public FrameworkElement Visual { get; set; }
        }

        /// <summary>
        /// Returns true if the given debuggable is for our file.
        /// A debuggable is placed in a node-specific or wire-specific
        /// file when debugging a VI currently.  That location is a temporary
        /// storage for that breakpoint, so we only want to show it if
        /// it is for our core file.
        /// </summary>
        /// <param name="setting">IDebuggable being tested</param>
        /// <returns>true if the setting is in our file</returns>
        private bool IsDebuggableForOurFile(IUserSetting setting)
        {
            if (setting.Element != null)
            {
                // An element in another file, or a designer with no definition, makes the setting
                // belong elsewhere. A setting with no element never counts as ours.
                return setting.Element.File == Designer.Definition?.File;
            }
            return false;
        }

        /// <summary>
        /// Returns an enumeration of all breakpoints or probes that are in this file.
        /// This method will filter out such things which exist in our environment,
        /// but not in our file.
        /// </summary>
        /// <param name="debuggables">the breakpoints or probes to enumerate over</param>
        /// <returns>an enumeration of the input breakpoints or probes that are in our file</returns>
        private IEnumerable<T> GetDebuggablesForOurFile<T>(IEnumerable<T> debuggables)
            where T : IUserSetting
        {
            // The filter is deferred and runs against the designer's file at the time of
            // enumeration.
            return debuggables.Where(d => IsDebuggableForOurFile(d));
        }

        /// <summary>
        /// Called when the runtime fires an event telling us our pending content has changed.
        /// </summary>
        /// <param name="sender">the object that fired the event</param>
        /// <param name="args">the event's args which contain content and new running state.</param>
        private void HandleContentStartedOrStoppedRunning(object sender, RoutedEventArgs args)
        {
            var pce = args as ContentStartedOrStoppedRunningEventArgs;
            if (pce == null)
            {
                Log.ReportErrorInternal(1911349409u, "Unexpected pending content changed event args!");
                return;
            }

            // Null content means every content item stopped. This is only valid with
            // StoppedRunning, and any other state is logged and ignored.
            if (pce.Content == null)
            {
                if (pce.ContentNewRunningState != ContentRunningState.StoppedRunning)
                {
                    Log.ReportErrorInternal(1038773761u, "Null content as 'everything' can only apply to StoppedRunning!");
                    return;
                }
                // If the debugger stops running for any reason (step or live execution or whatever), we need to make sure we don't leave any false "currently executing" annotations that could be misleading.
                foreach (var markForContent in _currentlyExecutingDictionary)
                {
                    markForContent.Value.Clear();
                }
                _currentlyExecutingDictionary.Clear();
            }
            else
            {
                if (pce.ContentNewRunningState == ContentRunningState.StartedRunning)
                {
                    // A duplicate StartedRunning for content that already has a mark is ignored,
                    // so the existing mark is kept.
                    if (!_currentlyExecutingDictionary.ContainsKey(pce.Content))
                    {
                        _currentlyExecutingDictionary.Add(pce.Content, new CurrentlyExecutingMark(this, pce.Content));
                    }

                }
                else
                {
                    CurrentlyExecutingMark previousCurrentlyExecutingMark;
                    // Any state other than StartedRunning removes the mark. Stopping content that
                    // has no mark is a no-op.
                    if (_currentlyExecutingDictionary.TryGetValue(pce.Content, out previousCurrentlyExecutingMark))
                    {
                        _currentlyExecutingDictionary.Remove(pce.Content);
                        previousCurrentlyExecutingMark.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Called when the runtime fires an event for execution error.
        /// </summary>
        /// <param name="sender">the object that fired the event</param>
        /// <param name="args">the event's args which contain content and new running state.</param>
        private void HandleExecutionErrorEvent(object sender, RoutedEventArgs args)
        {
            var pce = args as ExecutionErrorEventArgs;
            if (pce == null)
            {
                Log.ReportErrorInternal(3893266388u, "Unexpected execution error event args!");
                return;
            }

            Content errorContent = pce.ErrorSource;

            //Open virtual instrument editor after execution error if not open already, pass the error source along through the find view model options
            var fvmo = new FindViewModelOptions(false, false, true);
            // The event args are attached as a service, so the view found for the error source can
            // read the error details.
            fvmo.AttachService(args);
            Designer.FindViewModelForModelElement(errorContent, fvmo, null);
        }

        /// <summary>
        /// Called when the runtime fires an event for a breakpoint.
        /// </summary>
        /// <param name="sender">the object that fired the event</param>
        /// <param name="args">the event's args which should contain the breakpoint id</param>
        private void HandleBreakpointHit(object sender, RoutedEventArgs args)
        {
            var bhea = args as BreakpointHitEventArgs;
            if (bhea == null)
            {
                Log.ReportErrorInternal(550779670u, "Unexpected breakpoint hit event args!");
                return;
            }

            Content breakLocation = bhea.PausedOn;

            //Open virtual instrument or source validation editor after debug location if not open already, pass the location along through the find view model options
            var fvmo = new FindViewModelOptions(false, false, this.Designer.EditControl.IsVisible)
            {
                Show = this.Designer.EditControl.IsVisible
            };
            fvmo.AttachService(args);
            Designer.FindViewModelForModelElement(breakLocation, fvmo, null);
        }

        private void HandleBreakpointsCollectionChanged(Breakpoint breakpoint, bool add)
        {
            if (add)
            {
                // Added breakpoints are filtered by file. Removals are not, because removing a
                // breakpoint that is not in the collection changes nothing.
                if (!IsDebuggableForOurFile(breakpoint))
                {
                    return;
                }

                AddBreakpoint(breakpoint);
            }
            else
            {
                _breakpoints.Remove(breakpoint);
            }
        }

        /// <summary>
        /// Handles adding or removing probes from our dictionary of probes.
        /// This method is called by the AddOrRemoveNoGenerate(ProbeModel)/AddNoGenerate(ProbeModel)
        /// and Remove(ProbeModel) methods of the ProbeCollection model.
        /// </summary>
        /// <param name="probe">the probe model</param>
        /// <param name="add">whether or not we are adding or removing</param>
        private void HandleProbesCollectionChanged(Probe probe, bool add)
        {
            if (add)
            {
                if (!IsDebuggableForOurFile(probe))
                {
                    return;
                }

                AddProbe(probe);
            }
            else
            {
                RemoveProbe(probe);
            }
        }

        private void AddProbe(Probe probe)
        {
            // This duplicate check matters because the same probe can arrive both from Activate's
            // initial copy and from a ComponentAdded notification.
            if (!_probes.Contains(probe))
            {
                _probes.Add(probe);
            }
        }

        private bool RemoveProbe(Probe probe)
        {
            return _probes.Remove(probe);
        }

        private void AddBreakpoint(Breakpoint breakpoint)
        {
            // This duplicate check guards against the same double arrival as AddProbe.
            if (!_breakpoints.Contains(breakpoint))
            {
                _breakpoints.Add(breakpoint);
            }
        }

        /// <summary>
        /// Invoked when a view model is added, even if not the primary
        /// view for its element.  Default is to do nothing.
        /// </summary>
        /// <param name="viewModel">view model added</param>
        protected override void OnVisualAdded(IViewModel viewModel)
        {
            base.OnVisualAdded(viewModel);

            Connectable c = viewModel.Model as Connectable;
            if (c != null)
            {
                // A view created after its settings were added gets its adorners here. AddSetting
                // skips elements that have no view yet, so this is where they are caught up.
                var breakpointsForObject = BreakpointManager.GetBreakpointsForObject(c);
                var probesForModel = ProbeManager.GetProbesForModel(c);
                AddUserSettings(breakpointsForObject);
                AddUserSettings(probesForModel);

                // Let a currently executing mark for this content know that its view model is now available
                CurrentlyExecutingMark markForContent;
                // A mark may exist before its content has a view. It is told when the view
                // appears, so it can draw on it.
                if (_currentlyExecutingDictionary.TryGetValue(c, out markForContent))
                {
                    markForContent.InformViewModelNowAvailable(viewModel);
                }
            }
        }

        /// <summary>
        /// Invoked when a view model is removed, even if not the primary
        /// view for its element.  Default is to do nothing.
        /// </summary>
        /// <param name="viewModel">view model removed</param>
        protected override void OnVisualRemoved(IViewModel viewModel)
        {
            base.OnVisualRemoved(viewModel);

            // This matches adorners whose DataContext is the removed connectable. That is the
            // element set as DataContext by CreateProbePresentation and
            // CreateBreakpointPresentation, and the wire for wire flags.
            RemoveAdorners(viewModel.Model as Connectable);
        }

        private void RemoveAdorners(Connectable connectable)
        {
            if (connectable != null)
            {
                // Copied to an array because RemoveAdorner modifies _adorners.
                _adorners
                    .Where(i => i.DataContext == connectable)
                    .ToArray()
                    .ForEach(RemoveAdorner);
            }
        }

        /// <summary>
        /// Checks if a custom visual element provider has already added a probe visual element.
        /// </summary>
        /// <param name="item">the view model of the element</param>
        /// <param name="probe">the probe to test for existence.</param>
        /// <returns>true = a custom visual element provider has already added a probe visual element , false = otherwise</returns>
        protected bool CustomProviderProbeViewModelAlreadyExist(IViewModel item, Probe probe)
        {
            // A custom presenter can draw its own probe visual. When it does, the shared adorner
            // must not add a second one.
            if (item.View != PlatformVisual.NullVisual)
            {
                var debuggablePresenter = DebuggableHelpers.GetDebuggablePresentation(item);
                if (debuggablePresenter != null)
                {
                    return debuggablePresenter.HasOwnProbeVisual(probe);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a probe adorner based on the type of visual type of the view element.
        /// </summary>
        /// <param name="associatedElementViewModel">the view model of the model element</param>
        /// <param name="probe">the probe model</param>
        protected virtual void AddProbeAdorner(IViewModel associatedElementViewModel, Probe probe)
        {
            if (associatedElementViewModel.View == PlatformVisual.NullVisual)
            {
                return;
            }

            var probePresentation = PlatformVisual.NullVisual;
            var debuggablePresentation = DebuggableHelpers.GetDebuggablePresentation(associatedElementViewModel);

            if (debuggablePresentation != null)
            {
                probePresentation = debuggablePresentation.CreateProbe(probe);

                // An empty presentation from a custom presenter means the element opts out, so no
                // adorner is added at all.
                if (probePresentation.IsEmpty)
                {
                    // Element doesn't want a probe, don't put one there.
                    return;
                }
            }
            else
            {
                probePresentation = CreateProbePresentation(associatedElementViewModel, probe);
            }

            // The presentation may already be an adorner. Only other visuals are wrapped in a
            // ContentAdorner over the element.
            Adorner adorner = probePresentation.AsType<Adorner>();

            if (adorner == null)
            {
                // If the presentation wasn't an adorner already, use ContentAdorner
                adorner = new ContentAdorner(associatedElementViewModel.View, probePresentation);
            }

            AddAdorner(adorner);
            // Probe and breakpoint adorners share this fixed z-order value.
            AdornerManager.SetAdornerZOrder(adorner, 0.1f);
       }

        /// <summary>
        /// Create a Probe PlatformVisual based on the type of visual element the probe is for.
        /// </summary>
        /// <param name="associatedElementViewModel">the view model of the owning element</param>
        /// <param name="probe">the probe starting the visit</param>
        /// <returns>a view Visual for the probe</returns>
        public static PlatformVisual CreateProbePresentation(IViewModel associatedElementViewModel, Probe probe)
        {
            Adorner probeAdorner;
            // Only a visual that is a WireControl gets the wire flag adorner. Every other element
            // gets the node adorner.
            var wireView = associatedElementViewModel.View.Visual as WireControl;

            if (wireView == null)
            {
                probeAdorner = CreateNodeProbeOrBreakpointAdorner(associatedElementViewModel, breakpoint: null, probe: probe);
            }
            else
            {
                probeAdorner = CreateWireProbeOrBreakpointAdorner(wireView, breakpoint: null, probe: probe);
            }

            // This overrides the wire DataContext set by CreateWireProbeOrBreakpointAdorner with
            // the probe's element. RemoveAdorners matches on this value.
            probeAdorner.DataContext = probe.Element;

            return probeAdorner;
        }

        /// <summary>
        /// Checks if a custom visual element provider has already added a breakpoint visual element.
        /// </summary>
        /// <param name="item">the view model of the element</param>
        /// <param name="breakpoint">the breakpoint to test for existence.</param>
        /// <returns>true = a custom visual element provider has already added a breakpoint visual element , false = otherwise</returns>
        protected bool CustomProviderBreakpointViewModelAlreadyExist(IViewModel item, Breakpoint breakpoint)
        {
            if (item.View != PlatformVisual.NullVisual)
            {
                var debuggablePresenter = DebuggableHelpers.GetDebuggablePresentation(item);
                if (debuggablePresenter != null)
                {
                    return debuggablePresenter.HasOwnBreakpointVisual(breakpoint);
                }
            }

            return false;
        }

        /// <summary>
        /// Adds a breakpoint adorner based on the type of visual type of the view element.
        /// </summary>
        /// <param name="associatedElementViewModel">the view model of the model element</param>
        /// <param name="breakpoint">the breakpoint model</param>
        protected virtual void AddBreakpointAdorner(IViewModel associatedElementViewModel, Breakpoint breakpoint)
        {
            if (associatedElementViewModel.View == PlatformVisual.NullVisual)
            {
                return;
            }

            var breakpointPresentation = PlatformVisual.NullVisual;
            var debuggablePresentation = DebuggableHelpers.GetDebuggablePresentation(associatedElementViewModel);

            if (debuggablePresentation != null)
            {
                breakpointPresentation = debuggablePresentation.CreateBreakpoint(breakpoint);

                // An empty presentation means the element does not want a breakpoint, so nothing
                // is added.
                if (breakpointPresentation.IsEmpty)
                {
                    // Element doesn't want a breakpoint, don't put one there.
                    return;
                }
            }
            else
            {
                breakpointPresentation = CreateBreakpointPresentation(associatedElementViewModel, breakpoint);
            }

            Adorner adorner = breakpointPresentation.AsType<Adorner>();
            
            if (adorner == null)
            {
                // If the presentation wasn't an adorner already, use ContentAdorner
                adorner = new ContentAdorner(associatedElementViewModel.View, breakpointPresentation);
            }

            AddAdorner(adorner);
            // Breakpoint adorners use the same z-order as probe adorners.
            AdornerManager.SetAdornerZOrder(adorner, 0.1f);
        }

        /// <summary>
        /// Create a Breakpoint PlatformVisual based on the type of visual element the breakpoint is for.
        /// </summary>
        /// <param name="associatedElementViewModel">the view model of the owning element</param>
        /// <param name="breakpoint">the breakpoint starting the visit</param>
        /// <returns>a view Visual for the breakpoint</returns>
        public static PlatformVisual CreateBreakpointPresentation(IViewModel associatedElementViewModel, Breakpoint breakpoint)
        {
            Adorner breakpointAdorner;
            WireControl wireView = associatedElementViewModel.View.AsType<WireControl>();

            if (wireView != null)
            {
                // We don't worry about breakpoints hanging onto the wire adorners that would potentially be created,
                // because they will be kept cleaned up anyway, and this code path is used by source validation only anyway.
                Probe probe = wireView.Wire.GetProbes<Probe>().FirstOrDefault();

                breakpointAdorner = CreateWireProbeOrBreakpointAdorner(wireView, breakpoint: breakpoint, probe: probe);
            }
            else
            {
                breakpointAdorner = CreateNodeProbeOrBreakpointAdorner(associatedElementViewModel, breakpoint, null);
            }

            // As with probes, this overrides the wire DataContext, so RemoveAdorners can find the
            // adorner by element.
            breakpointAdorner.DataContext = breakpoint.Element;

            return breakpointAdorner;
        }

        private static Adorner CreateWireProbeOrBreakpointAdorner(WireControl wireView, Breakpoint breakpoint, Probe probe)
        {
            var breakpointProbeControl = CreateBreakpointProbeControl(wireView.ViewModel, breakpoint, probe);
            // The breakpoint is preferred as the flag's anchor. The probe is used only when there
            // is no breakpoint.
            var breakpointProbeAdorner = new ManhattanWireFlagAdorner(wireView, breakpointProbeControl, (DiagramFlag)breakpoint ?? probe)
            {
                DataContext = wireView.Wire
            };
            return breakpointProbeAdorner;
        }

        private static Adorner CreateNodeProbeOrBreakpointAdorner(IViewModel associatedElementViewModel, Breakpoint breakpoint, Probe probe)
        {
            var breakpointProbeControl = CreateBreakpointProbeControl(associatedElementViewModel, breakpoint, probe);
            var breakpointProbeAdorner = new BreakpointProbeNodeAdorner(associatedElementViewModel.View, breakpointProbeControl);

            return breakpointProbeAdorner;
        }

        /// <summary>
        /// Create a new BreakpointProbeControl from a set of source model breakpoint, probe, and associated graphical element.
        /// </summary>
        /// <param name="associatedElementViewModel">the view model of the element</param>
        /// <param name="breakpoint">the breakpoint model</param>
        /// <param name="probe">The probe model</param>
        /// <returns>A new BreakpointProbeControl</returns>
        private static BreakpointProbeControl CreateBreakpointProbeControl(IViewModel associatedElementViewModel, Breakpoint breakpoint, Probe probe)
        {
            var designer = ((IElementViewModel)associatedElementViewModel).EditControl;

            // Either lookup yields null when its model is null or is not of the expected view
            // model type. SetClonePaths skips nulls.
            var probeViewModel = designer.FindOrCreateViewModelForModel(null, probe) as ProbeViewModel;
            var breakpointViewModel = designer.FindOrCreateViewModelForModel(null, breakpoint) as BreakpointViewModel;

            SetClonePaths(probeViewModel, breakpointViewModel, designer.DocumentEditor);

            // The factory creates the configuration for the breakpoint view model when one is
            // needed.
            var breakpointProbeViewModel = new BreakpointProbeViewModel(probeViewModel, breakpointViewModel, x => new BreakpointConfiguration(x));

            return new BreakpointProbeControl(associatedElementViewModel, breakpointProbeViewModel);
        }

        /// <summary>
        /// Handles what happens when there is a collection changed for the breakpoints and probes
        /// The debugger stores the breakpoints and probes in an array so that they exist even without
        /// the runtime which is what allows the debugger to be started before any virtual instrument 
        /// is created.  This methods handles synchronizing the breakpoints / probes stored
        /// with the debugger while outside a virtual instrument.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="e">The event args</param>
        private void HandleProbesOrBreakpointsCollectionChanged(object sender,  NotifyCollectionChangedEventArgs e)
        {
            // Removals are handled even while the tool is inactive, so stale settings are detached
            // from adorners. Additions wait until the tool is active.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                //Remove any matching debuggables from the debugger collection. Even though this source model collection appears to have changed, there could be multiple debuggers we're adding to and removing from
                //Dissoacte breakpoints and probes from the break point probe view model
                RemoveUserSettings(e.OldItems.OfType<UserSetting>());
            }

            if (!IsActive)
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                AddUserSettings(e.NewItems.OfType<UserSetting>());
            }
        }

        private static void SetClonePaths(ProbeViewModel probeViewModel, BreakpointViewModel breakpointViewModel, DocumentEditControl editControl)
        {
            // Null when the editor is not a clone editor, which clears any earlier clone path on
            // the view models.
            ClonePath clonePath = (editControl as ICloneDocumentEditControl)?.ClonePath;

            if (probeViewModel != null)
                probeViewModel.ClonePath = clonePath;
            if (breakpointViewModel != null)
                breakpointViewModel.ClonePath = clonePath;
        }

        private void RemoveUserSettings(IEnumerable<UserSetting> userSettings)
        {
            // The adorner list is taken once before the loop. The tuples stay valid because this
            // loop only changes view models and removes no adorners.
            var breakpointProbeViewModels = GetBreakpointProbeViewModelsAdorners();

            foreach (UserSetting userSetting in userSettings)
            {
                RemoveUserSetting(breakpointProbeViewModels.Select(x => x.Item2), userSetting);
            }
            // Adorners left with neither a breakpoint nor a probe are removed. One that still
            // holds the other setting stays.
            RemoveEmptyAdorners(breakpointProbeViewModels);
        }

        private static void RemoveUserSetting(IEnumerable<BreakpointProbeViewModel> breakpointProbeViewModels, UserSetting userSetting)
        {
            foreach (BreakpointProbeViewModel adornerViewModel in breakpointProbeViewModels)
            {
                // A setting is matched by reference. The first matching slot is cleared, with
                // breakpoints checked before probes.
                if (adornerViewModel.Breakpoint?.Breakpoint == userSetting)
                {
                    adornerViewModel.Breakpoint = null;
                }
                else if (adornerViewModel.Probe?.Probe == userSetting)
                {
                    adornerViewModel.Probe = null;
                }
            }
        }

        private void RemoveEmptyAdorners(IEnumerable<(Adorner, BreakpointProbeViewModel)> adornerViewModelPairs)
        {
            // Copied to an array because RemoveAdorner modifies _adorners, which the lazy pairs
            // read from.
            foreach (var viewModelPair in adornerViewModelPairs.Where(p => !p.Item2.HasBreakpoint && !p.Item2.HasProbe).Select(p => p.Item1).ToArray())
            {
                RemoveAdorner(viewModelPair);
            }
        }

        private void AddUserSettings(IEnumerable<UserSetting> userSettings)
        {
            var breakpointProbeViewModels = GetBreakpointProbeViewModelsAdorners();
            foreach (UserSetting userSetting in userSettings)
            {
                // Settings without an element get no adorner but still get an observer. A later
                // change of Element reaches ModelPropertyChanged and places them then.
                if (userSetting.Element != null)
                {
                    AddSetting(breakpointProbeViewModels.Select(x => x.Item2), userSetting);
                }
                // AddObserver runs on every call, including repeat calls for the same setting from
                // Activate and OnVisualAdded.
                userSetting.TransactionManager.NotificationManager.AddObserver(userSetting, this);
            }
        }

        private IEnumerable<(Adorner, BreakpointProbeViewModel)> GetBreakpointProbeViewModelsAdorners()
        {
            var controlViewModelsAdorners = _adorners.OfType<ControlAdorner>().Where(i => i.Child.DataContext is BreakpointProbeViewModel).Select(i => (adorner: (Adorner)i, viewModel: (BreakpointProbeViewModel)i.Child.DataContext));
            var contentViewModelsAdorners = _adorners.OfType<ContentAdorner>().Where(i => i.Child.DataContext is BreakpointProbeViewModel).Select(i => (adorner: (Adorner)i, viewModel: (BreakpointProbeViewModel)i.Child.DataContext));
            // Union removes pairs that appear in both sequences, so an adorner that is both kinds
            // is counted once.
            return contentViewModelsAdorners.Union(controlViewModelsAdorners);
        }

        private void AddSetting(IEnumerable<BreakpointProbeViewModel> breakpointProbeViewModels, UserSetting userSetting)
        {
            IElementViewModel associatedElementViewModel = Designer.TryGetViewModelForModel(userSetting.Element);

            // An element with no view yet is skipped. OnVisualAdded adds the adorner once the view
            // exists.
            if (associatedElementViewModel == null || associatedElementViewModel.View.IsEmpty)
            {
                return;
            }

            // These are two separate checks, not else-if, so a setting is handled by each branch
            // whose type it matches.
            if (userSetting is Probe probe)
            {
                AddProbeToNewOrExistingAdorner(breakpointProbeViewModels, associatedElementViewModel, probe);
            }


            if (userSetting is Breakpoint breakpoint)
            {
                AddBreakpointToNewOrExistingAdorner(breakpointProbeViewModels, associatedElementViewModel, breakpoint);
            }
        }

        private void AddBreakpointToNewOrExistingAdorner(IEnumerable<BreakpointProbeViewModel> breakpointProbeViewModels, IElementViewModel associatedElementViewModel , Breakpoint breakpoint )
        {
            // An existing adorner for the same element is reused, so a probe and a breakpoint on
            // one element share one control. Otherwise a new adorner is created.
            if (TryToFindViewModelWhereProbeOrBreakpointHasElement(breakpointProbeViewModels, breakpoint.Element, out var existingViewModel))
            {
                if (!existingViewModel.HasBreakpoint)
                {
                    AddBreakpointToExistingAdorner(associatedElementViewModel, breakpoint, existingViewModel);
                }
            }
            else
            {
                AddBreakpointAdorner(associatedElementViewModel, breakpoint);
            }
        }

        private void AddProbeToNewOrExistingAdorner(IEnumerable<BreakpointProbeViewModel> breakpointProbeViewModels, IElementViewModel associatedElementViewModel, Probe probe)
        {
            if (TryToFindViewModelWhereProbeOrBreakpointHasElement(breakpointProbeViewModels, probe.Element, out var existingViewModel))
            {
                if (!existingViewModel.HasProbe)
                {
                    AddProbeToExistingAdorner(associatedElementViewModel, probe, existingViewModel);
                }
            }
            else
            {
                AddProbeAdorner(associatedElementViewModel, probe);
            }
        }

        private void AddBreakpointToExistingAdorner(IElementViewModel associatedElementViewModel, Breakpoint breakpoint, BreakpointProbeViewModel adornerViewModel)
        {
            // A custom presenter that draws its own breakpoint takes precedence, so the shared
            // adorner stays without one.
            if (!adornerViewModel.HasBreakpoint && !CustomProviderBreakpointViewModelAlreadyExist(associatedElementViewModel, breakpoint))
            {
                adornerViewModel.Breakpoint = Designer.FindOrCreateViewModelForModel(null, breakpoint) as BreakpointViewModel;
                breakpoint.TransactionManager.NotificationManager.AddObserver(breakpoint, this);
            }
        }

        private void AddProbeToExistingAdorner(IElementViewModel associatedElementViewModel, Probe probe, BreakpointProbeViewModel adornerViewModel)
        {
            // Same precedence rule as for breakpoints: a custom probe visual keeps this slot
            // empty.
            if (!adornerViewModel.HasProbe && !CustomProviderProbeViewModelAlreadyExist(associatedElementViewModel, probe))
            {
                adornerViewModel.Probe = Designer.FindOrCreateViewModelForModel(null, probe) as ProbeViewModel;
                probe.TransactionManager.NotificationManager.AddObserver(probe, this);
            }
        }

        private static bool TryToFindViewModelWhereProbeOrBreakpointHasElement(IEnumerable<BreakpointProbeViewModel> breakpointProbeViewModels, Element element, out BreakpointProbeViewModel existingViewModel)
        {
            // Matches on either slot's element. Null slots compare as null and do not match a
            // non-null element.
            return breakpointProbeViewModels.Where(x => x.Probe?.Probe?.Element == element || x.Breakpoint?.Breakpoint?.Element == element).TryGetSingleElement(out existingViewModel);
        }

        /// <summary>
        /// Determines whether we should disable mouse events within a
        ///     UserControl used with VisualTreeMarker.Enable.
        /// </summary>
        /// <param name="uiPosition">The position of the mouse..</param>
        /// <returns>True if the mouse event should be disabled (should return
        ///     Handled=true), based on the current hit test.  Also returns true
        ///     if this tool is currently busy in the middle of a command.</returns>
        internal bool ShouldDisableMouseEvent(UIPosition uiPosition)
        {
            // Somebody else is capturing the mouse... Don't do anything
            if (Mouse.Captured != null)
            {
                // When another visual holds the mouse capture, the event is left alone. When this
                // view holds it, for example while panning, the hit-test check below still
                // applies.
                if (Mouse.Captured != View.Visual)
                {
                    return false;
                }
            }

            // We are in the middle of a command...
            if (InteractionEnabled)
            {
                DesignerHitTest currentHitTest = Designer.GetCurrentHitTest(uiPosition);
                // While running, only visuals marked runtime-hit-test-visible receive mouse input.
                // All others are disabled and treated as pan targets.
                if (!GetIsRuntimeHitTestVisible(currentHitTest.OverVisual))
                {
                    return true;
                }
            }

            // Otherwise, don't disable event...
            return false;
        }

        /// <summary>
        /// Overrides the default preview handler for mouse move.  Mouse move
        ///     is the method that determines the current mouse "op", for things
        ///     like selecting multiple objects and doing wire drop indication.
        /// </summary>
        /// <param name="position">the current mouse position</param>
        /// <returns>true if the command was handled externally and is now complete, meaning no further processing should be done.
        /// false if there is normal further processing to continue on any other controls whose command bindings will also handle this command.</returns>
        internal bool PreviewMouseMove(UIPosition position)
        {
            // We shouldn't do anything if the interaction is not enabled.
            if (!InteractionEnabled)
                return false;

            bool disabled = ShouldDisableMouseEvent(position);
            bool isPanning = NavigateTool.IsPanning;
            // Determine what cursor to use
            IViewElementViewModel item = GetSelectableItemNearPosition(position);
            // Cursor priority: a probe-able wire wins over panning, panning over the normal arrow,
            // and the pan hand shows for disabled areas.
            if (item != null && item.Model is Wire && DebuggingCommands.CanToggleProbe(item))
            {
                OverWireView = item.View;
                Cursor = CustomCursors.ProbeCursor;
            }
            else if (isPanning)
            {
                Cursor = CustomCursors.GrabHand;
            }
            else if (!disabled)
            {
                Cursor = Cursors.Arrow;
            }
            else
            {
                Cursor = CustomCursors.PanHand;
            }

            // The pan position is updated after the cursor is chosen, so a probe cursor can appear
            // while panning continues.
            if (isPanning)
            {
                NavigateTool.UpdatePanPosition(position);
            }

            return disabled;
        }

        /// <summary>
        /// Overrides the default preview handler for mouse left down.
        /// Mouse down is what starts drag operations.
        /// </summary>
        /// <param name="position">The current mouse position.</param>
        /// <returns>true if the command was handled externally and is now complete, meaning no further processing should be done.
        /// false if there is normal further processing to continue on any other controls whose command bindings will also handle this command.</returns>
        internal bool PreviewMouseLeftButtonDown(UIPosition position)
        {
            var causesDrag = false;

            // When not running, normal editor mouse handling takes over completely.
            if (!InteractionEnabled)
                return false;

            IViewElementViewModel item = GetSelectableItemNearPosition(position);
            if (item != null && item.Model is Wire && DebuggingCommands.CanToggleProbe(item))
            {
                DebuggingCommands.RequestSetProbe(item, position);
                // A probe click counts as handled, so it never also starts a pan.
                causesDrag = true;
            }

            if (!causesDrag)
            {
                causesDrag = ShouldDisableMouseEvent(position);
                if (causesDrag)
                {
                    Designer.Focus();
                    // The mouse is captured so move and up events keep arriving while dragging
                    // outside the view. PreviewMouseLeftButtonUp releases it.
                    View.CaptureMouse();
                    _navigateTool.StartPan(position);
                }
            }

            return causesDrag;
        }

        /// <summary>
        /// Overrides the default preview left button up handler.  This is
        ///     the method that would cancel wire dropping.
        /// </summary>
        /// <param name="position">the current mouse position</param>
        /// <returns>true if the command was handled externally and is now complete, meaning no further processing should be done.
        /// false if there is normal further processing to continue on any other controls whose command bindings will also handle this command.</returns>
        internal bool PreviewMouseLeftButtonUp(UIPosition position)
        {
            bool disabledEvent = ShouldDisableMouseEvent(position);

            // The capture is released whenever a pan is active, even when the event itself is not
            // disabled.
            if (NavigateTool.IsPanning)
            {
                View.ReleaseMouseCapture();
                NavigateTool.StopPan();
            }

            return disabledEvent;
        }

        /// <summary>
        /// Called when a model element has a property that changed.  Determines what to do with that property change.
        /// </summary>
        /// <param name="modelElement">The source model element whose property changed.</param>
        /// <param name="propertyName">The name of that property change.  Names are defined by NationalInstruments.ModelModel.SourceModel.MSourceModelProperties.</param>
        /// <param name="transactionItem">Information about the model transaction in which the transation being notified of was committed.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            UserSetting userSetting = modelElement as UserSetting;
            if(userSetting != null && propertyName == nameof(UserSetting.Element))
            {
                // A setting moved to another element is removed first, so its old adorner slot is
                // freed before it is placed on the new element.
                UpdateSettingsToNewElement(userSetting.ToEnumerable());
            }
        }

        private void UpdateSettingsToNewElement(IEnumerable<UserSetting> userSettings)
        {
            RemoveUserSettings(userSettings);
            AddUserSettings(userSettings);
        }


        /// <summary>
        /// Called when a component is added to the owner.
        /// </summary>
        /// <param name="owner">The element whose collection had a component added.</param>
        /// <param name="newComponent">The component just added.</param>
        /// <param name="insertedAtIndex">Zero-based insertion index.</param>
        /// <param name="transactionItem">Information for the transaction in which the parent operation was performed.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            ComponentAddedOrRemoved(owner, newComponent, true);
        }

        /// <summary>
        /// Called when a component is removed from the owner.
        /// </summary>
        /// <param name="owner">The element whose collection had a component removed.</param>
        /// <param name="oldComponent">The component just removed.</param>
        /// <param name="transactionItem">Information for the transaction in which the parent operation was performed.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            ComponentAddedOrRemoved(owner, oldComponent, false);
        }

        private void ComponentAddedOrRemoved(Element owner, Element changedComponent, bool add)
        {
            // Only notifications from the two managers are handled. Components added to other
            // observed elements are ignored.
            if (owner is ProbeManager)
            {
                HandleProbesCollectionChanged(changedComponent as Probe, add);
            }
            else if (owner is BreakpointManager)
            {
                HandleBreakpointsCollectionChanged(changedComponent as Breakpoint, add);
            }
        }

        /// <summary>
        /// Handles detachment of model elements
        /// </summary>
        /// <param name="modelElement">The element being detached</param>
        /// <returns>true to detach the model element from the notification manager, false otherwise</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Always asks to be detached from every element.
            return true;
        }



        /// <summary>
        /// This method applies the probe settings to a control, updating its
        /// background, forground, font family, and font size.
        /// </summary>
        /// <param name="control">The control to setup.</param>
        public static void SetupProbeControl(Control control)
        {
            control.Background = ProbeContentBackgroundBrush;
            control.Foreground = ProbeContentForegroundBrush;
            control.FontFamily = ProbeContentFontFamily;
            control.FontSize = ProbeContentFontSize;
        }

        #endregion
    }
}
