using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Core;
using NationalInstruments.Controls;
// The diagram control works on the source model; the compiler's (Dfir) types of the same names are not meant.
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using LoopCondition = NationalInstruments.VI.SourceModel.LoopCondition;
using Node = NationalInstruments.SourceModel.Node;
using Structure = NationalInstruments.SourceModel.Structure;
using Wire = NationalInstruments.SourceModel.Wire;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base control for editing a dataflow diagram.
    /// </summary>
    [TemplatePart(Name = "PART_LayoutRoot", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    [TemplatePart(Name = "PART_diagram", Type = typeof(DataflowDiagramCanvas))]
    [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof (StackPanel))]
    public abstract class DataflowDiagramControl : DiagramDocumentEditControl,
        IInteractiveTransactionOwner, INodeConfigurationConstantProvider, ICloneDocumentEditControl,
        ICommandContentMergeStrategyProvider, IProvideCommandWeight
    {
        #region public fields

        /// <summary>
        /// Identifier for the comment extension used to palette the placement tool.
        /// </summary>
        public static readonly String CommentPaletteIdentifier = LocalizationHelpers.NotLocalized("NI.MocCommon:Comment"); //NOI18N

        /// <summary>
        /// Identifies the <see cref="ClonePath"/> dependency property.
        /// </summary>
        public static readonly PlatformDependencyProperty ClonePathProperty =
            PlatformDependencyProperty.Register<ClonePath>("ClonePath", typeof (DataflowDiagramControl), null); //NOI18N

        /// <summary>
        /// These weights order configuration pane groups when this diagram is asked through
        /// TryGetCommandWeight. Lower values come first. Description and documentation stay near
        /// the end, and the type definition group goes after them at 0.99.
        /// </summary>
        private static readonly Dictionary<string, double> _categoryWeights = new Dictionary<string, double>()
            {
              {ConfigurationPaneCommands.AdaptToSourceGroupCommand.UniqueId, 0.10d},
              {ConfigurationPaneCommands.DimensionsAndSizeGroupCommand.UniqueId, 0.11d},
              {ConfigurationPaneCommands.RepresentationGroupCommand.UniqueId, 0.12d},
              {ConfigurationPaneCommands.RepresentationElementGroupCommand.UniqueId, 0.13d},
              {ConfigurationPaneCommands.ItemsGroupCommand.UniqueId, 0.14d},
              {ConfigurationPaneCommands.DataItemsGroupCommand.UniqueId, 0.15d},
              {ConfigurationPaneCommands.FormatGroupCommand.UniqueId, 0.16d},
              {ConfigurationPaneCommands.BehaviorGroupCommand.UniqueId, 0.17d},
              {ConfigurationPaneCommands.TerminalsGroupCommand.UniqueId, 0.18d},
              {ConfigurationPaneCommands.VisualStyleGroupCommand.UniqueId, 0.19d},
              {ConfigurationPaneCommands.LayoutGroupCommand.UniqueId, 0.20d},
              {ConfigurationPaneCommands.PartsGroupCommand.UniqueId, 0.21d},
              {ConfigurationPaneCommands.DescriptionGroupCommand.UniqueId, 0.90d},
              {ConfigurationPaneCommands.DocumentationGroupCommand.UniqueId, 0.95d},
              //content setter used to configure a variable --  this should be higher than the description group
              {NationalInstruments.MocCommon.Design.TypeDefinitionCommands.TypeDefinitionGroupCommand.UniqueId, .99}
            };

        private static readonly float _topMargin = 40f;
        private static readonly float _leftMargin = 80f;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor for a <see cref="DataflowDiagramControl"/>
        /// </summary>
        protected DataflowDiagramControl()
        {
            // The default style key must be set before ApplyTemplate. Otherwise the template parts
            // that fill DesignerPart and Diagram are not found, and Designer would be null for the
            // bindings and handlers below.
            DefaultStyleKey = typeof (DataflowDiagramControl);
            // The template is applied right away so Designer is available before Initialize or any
            // command handler runs.
            ApplyTemplate();
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.ToggleBreakpoint, HandleToggleBreakpoint,
                                                             HandleCanToggleBreakpoint));
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.AddBreakpoint, HandleSetBreakpoint,
                                                            HandleCanSetBreakpoint));
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.RemoveBreakpoint, HandleClearBreakpoint,
                                                            HandleCanClearBreakpoint));

            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.EnableBreakpoint, HandleEnableDisableBreakpoint,
                                                            HandleCanEnableDisableBreakpoint));
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.ToggleProbe, HandleToggleProbe,
                                                             HandleCanToggleProbe));
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.AddProbe, HandleSetProbe, HandleCanSetProbe));
            this.GetCommandBindings().Add(new CommandBinding(DebuggingCommands.RemoveProbe, HandleClearProbe, HandleCanClearProbe));
            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.Rename, HandleRename, HandleCanRename));
            this.Loaded += HandleLoaded;
            this.PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
        }

        private void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler unsubscribes itself because Loaded can fire again when the control is
            // re-parented. Without this, the input bindings would be added a second time.
            Loaded -= HandleLoaded;
            this.InputBindings.Add(RecordingDataCommands.CaptureFromDocumentCommand);
            // F2 triggers Rename, which only does anything when exactly one item is selected (see
            // HandleCanRename).
            this.InputBindings.Add(new InputBinding(DocumentCommands.Rename, new KeyGesture(Key.F2)));
        }

        #endregion

        #region public properties

        /// <summary>
        /// Places the given text as a comment on the diagram at the given position.
        /// </summary>
        /// <param name="text">The text of the comment.</param>
        /// <param name="position">The position where the comment is placed.</param>
        /// <param name="editText">Whether the text of the comment is put into edit mode.</param>
        /// <returns>true if the comment was placed.</returns>
        public abstract bool PlaceTextAsComment(string text, UIPosition position, bool editText);

        /// <summary>
        /// Gets the <see cref="DesignerEditControl"/> control that is currently being edited.
        /// </summary>
        protected DesignerEditControl DesignerPart { get; set; }

        /// <summary>
        /// Gets the diagram that is currently being edited.
        /// </summary>
        protected DataflowDiagramCanvas Diagram { get; set; }

        /// <summary>
        /// Gets the <see cref="DesignerEditControl"/> that edits the view model.
        /// </summary>
        public override DesignerEditControl Designer
        {
            get { return DesignerPart; }
        }

        /// <summary>
        /// Gets the debugging adorner tool of the block diagram.
        /// </summary>
        public DebuggingToolViewModel DebuggingTool
        {
            get
            {
                DebuggingToolViewModel tool = Designer.ActiveTool as DebuggingToolViewModel;
                if (tool != null)
                    return tool;
                AutoToolViewModel autoTool = Designer.ActiveTool as AutoToolViewModel;
                if (autoTool == null)
                    return null;
                return autoTool.Tools.OfType<DebuggingToolViewModel>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the ClonePath of this document.
        /// </summary>
        public ClonePath ClonePath
        {
            get { return (ClonePath) GetValue(ClonePathProperty); }
            set { SetValue(ClonePathProperty, value); }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Subclasses override this method to initialize.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // if this diagram is currently executing, act as if ExecutionStarting had been called
            var document = ((DataflowDocument) EditorInfo.Document);
            // A document that opens while its clone is already running or reserved never received
            // the execution-start notification. This branch replays that state so the diagram
            // becomes read-only and the debugging tool starts.
            if (document.QueryRunningOrReserved(ClonePath))
            {
                // ExecutionStarting sets IsReadOnly, and OnReadOnlyChanged then installs the
                // AutoToolViewModel that holds a DebuggingToolViewModel. That is why DebuggingTool
                // is used below without a null check.
                ExecutionStarting();
            // and if there is any pending content, fire up the appropriate CurrentlyExecuting adorners
                PendingContentInfo contentInfo = document.GetPendingContent(ClonePath);
                if (contentInfo != null)
                {
                    OnPendingContentChanged(contentInfo.Content, contentInfo);
                }

            // if there is any ContentCurrentlyMarkedAsExecuting, draw the CurrentlyExecuting adorners. This shouldn't really be necessary,
            // as we paused them on the last execution that ran.  But the adorner version of this was broken at some point, so we're going to do this just
            // for safety.
                var contentCurrentlyMarkedAsExecuting = document.GetContentCurrentlyMarkedAsExecutingOnClonePath(ClonePath);
                // This relies on DebuggingTool being non-null after ExecutionStarting has swapped
                // in the read-only tool set.
                DebuggingTool.UpdateCurrentlyExecutingContent(contentCurrentlyMarkedAsExecuting);
            }

            document.AddCommandBindings(this);

            // Support file explorer behavior for disk drop.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.ShellTest))
            {
                DragDropFromFileExplorerBehavior.SetSupportFileExplorerBehavior(this, new DataflowDiagramControlDragDropBehavior());
            }
        }

        /// <summary>
        /// OnActivate
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
                // Wire values that arrived while this document was inactive are replayed now. Only
                // value adorners are recreated, with no animation, and the saved values are then
                // discarded.
                ApplyExecutionHighlightValues();
            if (DebuggingTool != null)
            {
                // we always show the currently executing adorners when we are active.
                var contentCurrentlyMarkedAsExecuting = ((DataflowDocument) EditorInfo.Document).GetContentCurrentlyMarkedAsExecutingOnClonePath(ClonePath);
                DebuggingTool.UpdateCurrentlyExecutingContent(contentCurrentlyMarkedAsExecuting);
            }

            // The find/replace UI is attached to this editor's host on every activation, so it
            // follows whichever document is active.
            this.EditSite.AddFindReplaceControlToContainer(FindReplaceControlHost);
        }

        #endregion

        #region find view model overrides

        /// <summary>
        /// Finds the VisualElement that represents the model element and passes it to the findComplete callback.
        /// </summary>
        /// <param name="modelElement">model element being searched for on the screen</param>
        /// <param name="options">Extra options that determine behavior of the find</param>
        /// <param name="findComplete">A callback called when the find completes</param>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var wire = modelElement as Wire;

            //if the wire is not visible, and the connected wireable is a constant see if the
            //wire must be debugged. if so undock the wire
            if (wire != null && !wire.Visible)
            {
                // Only a constant-like wireable (an IConfiguredValueProvider) can hide its wire by
                // docking. Any other wireable yields null here, and the undock check receives that
                // null.
                Wireable connectedWireable = wire.ConnectedWireables.OfType<IConfiguredValueProvider>().FirstOrDefault() as Wireable;
                if (DockedConstantViewModel.CanUndockConstant(connectedWireable))
                {
                    // Undocking makes the hidden wire visible, so the base find below can locate a
                    // view for it.
                    LiteralHelpers.UndockConstantTransacted(connectedWireable);
                }
            }
            // This call must stay after the undock step, because a wire that is still hidden has
            // no view to find.
            base.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        #endregion


        #region drag error message overrides

        /// <summary>
        /// Gets (and sets) an error message in response to dragging over the document edit control using the supplied data object.
        /// This will be used to provide feedback to the user if they drop the data.
        /// </summary>
        /// <param name="dataObject">the data object being dragged. We already know it is supported.</param>
        /// <returns>Returns any error message that should be shown back on the drag-over indicator.</returns>
        public override string GetDragOverErrorMessage(IDataObject dataObject)
        {
            var errorMessage = base.GetDragOverErrorMessage(dataObject);
            if (string.IsNullOrEmpty(errorMessage))
            {
                // A project PNG item gets a more specific message than the generic one, but only
                // when the base supplied no message of its own.
                var dragOver = NationalInstruments.Core.DragDrop.DragSource.DataContext as ProjectItemViewModel;
                if (dragOver != null && string.Compare(StringUtilities.GetFileNameExtension(dragOver.FullPath), ".png", StringComparison.OrdinalIgnoreCase) == 0) //NOI18N
                {
                    errorMessage = LocalizedStrings.BlockDiagram_PNGItemCannotBePlaced;
                }
            }

            // A message is always returned, so the drag-over indicator never shows empty text for
            // a rejected drop.
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = LocalizedStrings.BlockDiagram_ItemCannotBePlaced;
            }

            return errorMessage;
        }

        #endregion

        #region tools overrides

        IDesignerToolViewModel _savedTool;

        /// <summary>
        /// Gets a value indicating what should happen when the control has become read-only
        /// </summary>
        protected override void OnReadOnlyChanged()
        {
            if (IsReadOnly)
            {
                // The edit-time tool is saved so it can be restored exactly when the diagram
                // becomes editable again. A second read-only transition without a write in between
                // would overwrite it with the run-time tool.
                _savedTool = Designer.ActiveTool;
                List<IDesignerToolViewModel> tools = new List<IDesignerToolViewModel>();
                // The run-time data tool is optional. When it is null, the read-only tool set
                // holds only the debugging tool.
                var toolViewModel = DataCaptureHelper.CreateRunTimeDataToolViewModel(
                                            Designer.GetHost(),
                                            new BlockDiagramDataToolHelper());
                if (toolViewModel != null)
                    tools.Add(toolViewModel);

                // Interaction stays enabled while read-only so hover tips and probes on execution
                // adorners still respond. Highlighting follows the document's setting for this
                // clone.
                tools.Add(new DebuggingToolViewModel()
                    {
                        Highlighting = DataflowDocument.GetIsHighlightingByClonePath(this.GetClonePath()),
                        Designer = Designer.ViewModel,
                        InteractionEnabled = true
                    });
                Designer.ActiveTool = new AutoToolViewModel(tools);
                // The user's gridline setting is remembered before it is forced off. This lets it
                // be restored on return to editing, rather than being left off.
                _shouldShowGridLines = DesignerSurfaceProperties.GetShowGridlines(Designer.EditPanel);
                DesignerSurfaceProperties.SetShowGridlines(Designer.EditPanel, false);
                DesignerSurfaceProperties.SetCanSnapToGrid(Designer.EditPanel, false);
            }
            else if (_savedTool != null)
            {
            	// Execution adorners are finished while the read-only tool set is still active.
            	// Once the tool is swapped, DebuggingTool would resolve to the edit-time tool
            	// instead.
            	DebuggingTool?.ExecutionComplete();
                Designer.ActiveTool = _savedTool;
                DesignerSurfaceProperties.SetCanSnapToGrid(Designer.EditPanel, true);
                DesignerSurfaceProperties.SetShowGridlines(Designer.EditPanel, _shouldShowGridLines);
            }
            else
            {
                // This is reached when the control was never read-only, so no edit-time tool was
                // saved. A fresh default tool set is built.
                Designer.ActiveTool = CreateDefaultTool();
            }
        }

        #endregion

        #region create constant overrides

        /// <summary>
        /// Returns true if a constant can be created for a specified terminal.
        /// </summary>
        /// <param name="sourceTerminal">The terminal</param>
        /// <returns>boolean value indicating whether a constant can be created</returns>
        public bool CanCreateConstant(WireableTerminal sourceTerminal)
        {
            // A BuildCluster terminal can always take a constant, even where the general terminal
            // rule would refuse it.
            if (sourceTerminal.Connectable is BuildCluster)
                return true;

            LoopCondition loopCondition = sourceTerminal.Connectable as LoopCondition;
            // An infinite loop condition ignores its input, so a constant there would have no
            // effect and is not offered.
            if (loopCondition != null && loopCondition.LoopConditionMode == LoopConditionMode.Infinite)
            {            
                return false;
            }

            return LiteralHelpers.CanCreateConstantFromTerminal(sourceTerminal as WireableTerminal);
        }

        /// <summary>
        /// Creates an instance of Literal and returns the async task to do it.
        /// </summary>
        /// <param name="sourceTerminal">terminal that the constant is created for</param>
        /// <param name="value">value to be copied from the input values to the constant</param>
        public Task<MergeScriptBuildResult> CreateConstantAsync(WireableTerminal sourceTerminal, object value)
        {
            return LiteralHelpers.CreateConstantFromTerminalAsync(
                (WireableTerminal) sourceTerminal,
                value,
                GetTerminalExtraData(sourceTerminal));
        }

        #endregion

        #region interactive transaction owner implementation

        /// <summary>
        /// Attempts to commit edits on the block diagram, if the focus is within the diagram.
        /// </summary>
        /// <returns>
        /// Returns a Boolean indicating if the focus was moved to the diagram.
        /// </returns>
        public bool CommitDiagramEdits()
        {
            DependencyObject focusedElement = KeyboardHelpers.FocusedElement;
            // Moving focus from an inner editor to this control makes that editor lose focus and
            // commit. UpdateLayout then flushes the result before the caller continues.
            if (focusedElement != null && IsAncestorOf(focusedElement))
            {
                this.Focus();
                this.UpdateLayout();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the data flow document associated with this control.
        /// </summary>
        public DataflowDocument DataflowDocument
        {
            get { return (DataflowDocument)EditorInfo.Document; }
        }

        /// <summary>
        /// Gets the source file document associated with this control.
        /// </summary>
        public SourceFileDocument SourceFileDocument
        {
            get { return (SourceFileDocument)EditorInfo.Document; }
        }

        /// <summary>
        /// Gets the root element of the block diagram signal flow graph.
        /// </summary>
        public RootDiagram BlockDiagram
        {
            get { return (RootDiagram)DataflowDocument.DataflowFunctionDefinition.RootDiagram; }
        }

        #endregion

        #region debugging mode setters

        /// <summary>
        /// This method should be called by the block diagram if a VI has started executing and the block diagram becomes read only.
        /// </summary>
        public void ExecutionStarting()
        {
            //Only include executing state here if that content is actually paused
            if (((DataflowDocument)EditorInfo.Document).QueryRunningOrReserved(ClonePath))
            {
                IsReadOnly = true;
                if (DebuggingTool != null)
                {
                    DebuggingTool.ExecutionStarted();
                    // The tool must know execution has started before it walks the diagram, so the
                    // order of these two calls matters.
                    DebuggingTool.StartDiagram(BlockDiagram);
                }
            }

            var editSite = DocumentEditSite.GetEditSite(this);
            if (editSite != null)
            {
                //this makes sure buttons have correct visibility based on execution
                editSite.RefreshCommandContent();
            }
        }

        /// <summary>
        /// Determine the data associated with the specified terminal, in cases where operations
        /// need to be performed relative to this data.
        /// </summary>
        /// <param name="sourceTerminal">Terminal for which to get associated data.</param>
        /// <returns>Data associated with source terminal.</returns>
        protected static Object GetTerminalExtraData(NationalInstruments.SourceModel.Terminal sourceTerminal)
        {
            // Data accessors pass their bound control element and literals pass themselves. Any
            // other owner gives null.
            Object extraData = null;
            var dataAccessor = sourceTerminal.Owner as DataAccessor;
            if (dataAccessor != null)
            {
                extraData = dataAccessor.ItemBindingControlElement;
            }
            else if (sourceTerminal.Owner is Literal)
            {
                extraData = sourceTerminal.Owner;
            }
            return extraData;
        }

        #endregion

        #region create a wire to a constant

        /// <summary>
        /// Asynchronously create a constant and connects it to a given source terminal.
        /// </summary>
        /// <param name="sourceTerminal">Source to wire to. This must be a terminal on an output side of a node,
        ///  such as the value terminal of a  control.</param>
        /// <param name="value">Value to configure the constant with.  The constant is different depending on the
        ///  value type.  It will be the default constant for scalars, the control type if the terminal is on a control,
        ///  and a new control of the specified type (for selecting cluster operations).  In all cases it will put the
        ///  value into the constant.</param>
        /// <returns>A node that can edit the value of the constant. </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Convenience API required.")]
        public static async Task<NationalInstruments.SourceModel.Node> CreateConstantForTerminalAsync(NationalInstruments.SourceModel.Terminal sourceTerminal, Object value)
        {
            Literal constant = null;
            // The script is built outside any transaction. Only the merge into the terminal's
            // diagram is wrapped in the user-action transaction, so a single undo step removes the
            // constant.
            MergeScriptBuildResult scriptBuildResult = await LiteralHelpers.CreateConstantFromTerminalAsync(
                (WireableTerminal)sourceTerminal, 
                value,
                DataflowDiagramControl.GetTerminalExtraData(sourceTerminal));
            using (var transaction = sourceTerminal.TransactionManager.BeginTransaction("Create Literal", TransactionPurpose.UserAction))
            {
                constant = scriptBuildResult.MergeInto<Literal>(sourceTerminal.Diagram);
                transaction.Commit();
            }
            return constant;
        }
        #endregion

        #region implementation of interactive transaction owner

        /// <summary>
        /// Completes the interactive transaction.
        /// </summary>
        /// <param name="cancel">Whether the transaction is cancelled.</param>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <summary>
        /// Gets a <see cref="TransactionTransferPolicy"/>, indicating potential transfer, when a new transaction initializes.
        /// </summary>
        /// <param name="newTransaction">The new <see cref="IInteractiveTransactionOwner"/> instance.</param>
        /// <returns>A <see cref="TransactionTransferPolicy"/> instance that indicates the state of the active transaction after transfer.</returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // A placement tool starting keeps the outside commit in a repeating form, so repeated
            // placements keep transferring. Every other new transaction simply commits outside.
            if (newTransaction is PlacementViewModel)
                return TransactionTransferPolicy.CommitOutsideRepeatTransfer;
            return TransactionTransferPolicy.CommitOutside;
        }

        /// <summary>
        /// Gets the SMM Model to transact.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                return Designer.ViewModel.Definition.TransactionManager;
            }
        }
        #endregion

        #region currently executing and breakpoints

        internal void OnPendingContentChanged(Content pendingContentIfAny, PendingContentInfo originalEventArgs)
        {
            // Events that arrive before the control is initialised are dropped, because Designer
            // and DebuggingTool are not ready yet.
            if (!DoInitialize())
            {
                return;
            }
            DebuggingTool?.PendingContentChanged(pendingContentIfAny, originalEventArgs);

            var editSite = DocumentEditSite.GetEditSite(this);
            editSite?.RefreshCommandContent();
        }

        /// <summary>
        /// Called when an element begins and stops running
        /// </summary>
        public virtual void OnContentStartedOrStoppedRunning(Content content, ContentRunningState contentRunningState)
        {
            RaiseEvent(content, source => new ContentStartedOrStoppedRunningEventArgs(source,
                                                                                       content,
                                                                                       contentRunningState));
        }

        /// <summary>
        /// Called when a breakpoint has been hit
        /// </summary>
        public virtual void OnBreakpointHit(Content pausedOn, NationalInstruments.ExecutionFramework.BreakpointHitEventArgs originalEventArgs)
        {
            RaiseEvent(pausedOn, source => new NationalInstruments.MocCommon.Design.BreakpointHitEventArgs(source, pausedOn, originalEventArgs));
        }

        /// <summary>
        /// This method should be called by the block diagram when a VI has gone from an executing state to a state where
        /// the final values of highlight execution have been shown.  The block diagram should become editable for the
        /// user.  Call this method any time the block diagram becomes un-read-only.
        /// </summary>
        public void ExecutionStopped()
        {
        	DebuggingTool?.ExecutionComplete();
            // Read-only state is recomputed here rather than waiting for the completion event,
            // which fires before data has been sent back.
            UpdateReadOnly(); // Update read only here because the ExecutionComplete event fires immediately instead of after data sent back to LV.
            if (IsReadOnly && DebuggingTool != null)
            {
                // If the diagram is readonly, the debugging tool still needs to get input like the mouse overing over an adorner to show the
                // highlight execution value tip.
                DebuggingTool.InteractionEnabled = true;
            }

            // Values saved while inactive belong to the run that just ended. They are discarded so
            // they are not replayed on the next activation.
            ClearExecutionHighlightValues();

            var editSite = DocumentEditSite.GetEditSite(this);
            if (editSite != null)
            {
                //this makes sure buttons have correct visibility based on execution
                editSite.RefreshCommandContent();
            }
        }


        /// <summary>
        /// Highlights the execution for some number of wires
        /// </summary>
        /// <param name="args">the args containing the wire identifiers and new values</param>
        internal void HighlightExecution(ExecutionPausedForHighlightExecutionEventArgs args)
        {
            foreach (string wireId in args.WireIdentifiers)
            {
                // Empty identifiers are skipped because they cannot be resolved to a wire.
                if (!string.IsNullOrEmpty(wireId))
                {
                    var wireValue = args.GetNewWireValue(wireId);
                    // For an inactive document the value is kept, keyed by wire. A newer value for
                    // the same wire replaces the earlier one, and ApplyExecutionHighlightValues
                    // shows it on activation.
                    if (Designer.IsActivated)
                    {
                        HighlightExecutionForWire(wireId, wireValue, true, true);
                    }
                    else
                    {
                        // Only the latest value per wire survives, and the highlight animation is
                        // not replayed later.
                        SaveExecutionHighlightValue(wireId, wireValue);
                    }
                }
            }
        }

        private void HighlightExecutionForWire(string wireIdentifier, object value, bool createValueAdorner, bool createAnimationAdorner)
        {
            // if the debuggingTool is null, either execution highlighting has gone inactive, or we were never active
            if (DebuggingTool == null || !Designer.IsActivated)
            {
                return;
            }

            ContentId cid = ContentId.Parse(SourceModelIdCollectionWrapper
                .ConvertFromFlattenedString(wireIdentifier).IdsForTopmostSourceFile.First().SourceModelId.ToString()); //have to do this or the version and product bits are wrong.
            Content tempContent;
            // An identifier that is unknown or not a wire leaves tempContent without a wire, and
            // the method returns at the next check.
            DataflowDocument.DataflowFunctionDefinition.TransactionRecruiter.IdentifierDictionary.TryGetValue(cid, out tempContent);

            var wire = tempContent as Wire;
            if (wire == null)
            {
                return;
            }

            // A wire's owner is its diagram, and that diagram's owner is the enclosing structure,
            // if there is one. Each structure is only marked as executed once.
            var structure = wire.Owner.Owner as Structure;
            if (structure != null && !DebuggingTool.HasExecuted(structure))
            // If structure is null here, then we're either not in a Structure, or we 
            // are in a structure would doesn't visibly show that we executed (In a Queue Operation, for example)
            {
                DebuggingTool.ElementExecuted(structure);
            }

            var sourceElement = wire.SourceTerminal.ConnectedWireableTerminal.Owner;
            DebuggingTool.ElementExecuted(sourceElement); // This is the element that created this value, so everyone we hit should also probably blink except for the few cases addressed above

            ValriTor valueType = wire.SourceTerminal.DataType;
            StackedStructure stackedStructure = structure as StackedStructure;
            // A wire on a frame of a stacked structure that is not showing has no view. The frame
            // is switched first, and the adorners are created in the find callback once the view
            // exists.
            if (stackedStructure != null && stackedStructure.SelectedDiagram != wire.Owner)
            {
                var editSite = DocumentEditSite.GetEditSite(this);
                if (editSite != null)
                {
                    var options = new FindViewModelOptions();
                    options.AttachService(new VIFindOptions() { SwitchToFrame = true });
                    editSite.FindViewModelForModelElement(wire, options, delegate (IViewModel res)
                    {
                        CreateHighlightAdorners(tempContent, value, valueType, createValueAdorner, createAnimationAdorner);
                    });
                }
            }
            else
            {
                CreateHighlightAdorners(tempContent, value, valueType, createValueAdorner, createAnimationAdorner);
            }
        }

        private void CreateHighlightAdorners(Content content, object value, ValriTor valueType, bool createValueAdorner, bool createAnimationAdorner)
        {
            var viewModel = ViewModel.Designer.TryGetViewModelForModel(content);

            if (viewModel != null)
            {
                // A view model can exist before its view is realised. Flushing the pending UI
                // updates gives it a visual so the adorner has something to attach to.
                if (viewModel.View.IsEmpty)
                {
                    Designer.ViewModel.FlushUIUpdates(true, true);
                }
                if (!viewModel.View.IsEmpty)
                {

                    if (createValueAdorner)
                    {
                        // An existing value adorner on this wire is reused and only its text is
                        // updated, so repeated values never stack adorners.
                        ManhattanWireExecutionValueAdorner animationValueAdorner =
                            DebuggingTool.Adorners.OfType<ManhattanWireExecutionValueAdorner>().FirstOrDefault(
                                find => find.AdornedElement == viewModel.View.Visual);
                        if (animationValueAdorner == null)
                        {
                            animationValueAdorner = new ManhattanWireExecutionValueAdorner(viewModel.View.Visual as WireControl)
                            {
                                IsHitTestVisible = false
                            };
                            DebuggingTool.HighlightWire(animationValueAdorner);
                        }

                        // The displayed value is shortened using a length argument of 12 and
                        // formatted with the wire's source type.
                        animationValueAdorner.Text = DataDisplayHelper.DataToDisplayString(value, 12, valueType);
                    }

                    if (createAnimationAdorner)
                    {
                        var animationAdorner = new ManhattanWireExecutionHighlightAdorner(viewModel.View.Visual as WireControl);
                        var animation = animationAdorner.CreateDefaultAnimation();
                        // Each animation adorner removes itself when its animation ends. The null
                        // check covers the tool being gone by then.
                        animation.Completed += (sender, args) =>
                        {
                            if (DebuggingTool != null)
                                DebuggingTool.RemoveAdorner(animationAdorner);
                        };
                        animationAdorner.BeginAnimation(ManhattanWireExecutionHighlightAdorner.WireLocationProperty, animation);
                        // Adorners are not hit-testable, so clicks pass through to the wire
                        // underneath.
                        animationAdorner.IsHitTestVisible = false;
                        DebuggingTool.HighlightWire(animationAdorner);
                    }
                }
            }
        }

        /// <summary>
        /// Called when an execution error occurs, raise routed event to notify
        /// model specific listeners.
        /// </summary>
        /// <param name="errorSource">The node or other element that caused the error.</param>
        internal void OnExecutionError(Content errorSource)
        {
            RaiseEvent(errorSource, source =>
                new NationalInstruments.MocCommon.Design.ExecutionErrorEventArgs(source, errorSource));
        }

        private void RaiseEvent(Content content, Func<PlatformVisual, RoutedEventArgs> argsGenerator)
        {
            if (!DoInitialize())
            {
                return;
            }

            PlatformVisual visual = Designer.ViewModel.TryGetVisualForModel(content);
            // Content with no visual, for example content on a hidden frame, raises its event from
            // the debugging tool's view so listeners still receive it.
            if (visual == NationalInstruments.Core.PlatformVisual.NullVisual)
            {
                visual = DebuggingTool.View;
            }
            visual.RaiseEvent(argsGenerator(visual));
        }

        /// <summary>
        /// Gets whether or not breakpoints are supported on a particular connectable.
        /// Subclasses should override this and return false if they debugging cannot
        /// happen with regards to the specified connectable.
        /// </summary>
        /// <param name="connectable">The specified <see cref="Connectable" />.</param>
        /// <returns>True if breakpoints can be set on the specified connectable; false otherwise.</returns>
        protected virtual bool SupportsBreakpoints(Connectable connectable)
        {
            //ignore connectables that are not permitted to have breakpoints in this kind of block diagram
            if (connectable == null)
                return false;
            
            //if this connectable supports debugging in general, pass it for further conditional tests
            return connectable.SupportsDiagramFlag<Breakpoint>();
        }

        #endregion

        #region selection filtering

        /// <summary>
        /// Gets a filtered version of the input selection, with no wires unless they are the only items in the selection
        /// </summary>
        /// <param name="selection">the current selection on the diagram</param>
        /// <returns>the filtered selection.</returns>
        public virtual IEnumerable<IViewModel> FilterSelection(IEnumerable<IViewModel> selection)
        {
            // Wires are dropped from a mixed selection, but a selection of only wires is kept
            // whole. An empty selection also matches All and is returned as it is.
            if (selection.All(item => item is VIWireViewModel))
                return selection;
            return selection.Where(item => !(item is VIWireViewModel)).ToList();
        }

        #endregion

        #region merge strategy overrides

        /// <summary>
        /// Gets the command content combination behavior we should use for a merging configuration pane.
        /// </summary>
        /// <param name="selection">The current selection.</param>
        /// <param name="contentType">The kind of content that was asked for.</param>
        /// <returns>The combination behavior for inserting command targets</returns>
        public virtual CommandContentMergeStrategy GetMergeStrategy(IEnumerable<IViewModel> selection, string contentType)
        {
            return CommandContentMergeStrategy.NoMerging;
        }

        /// <summary>
        /// Gets handler for the given content type, that provides content,
        /// ignoring the current selection. Some types, like node-specific configuration,
        /// should not be able to work this way.
        /// </summary>
        /// <param name="contentType">The content</param>
        /// <returns>A handler, or null if none is appropriate.</returns>
        public virtual IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            return null;
        }

        #endregion

        #region command weight

        /// <summary>
        /// Gets the weight for a command.
        /// </summary>
        /// <param name="command"> The command that needs its weight. </param>
        /// <param name="weight"> The weight of the command. </param>
        /// <returns> If the diagram has an opinion about the weight of the diagram then true; otherwise false. </returns>
        public virtual bool TryGetCommandWeight(ICommandEx command, out double weight)
        {
            double setWeight;
            // Only commands listed in the table override their weight. Any other command, or one
            // with a null UniqueId, reports its own Weight and returns false, so callers can tell
            // that this diagram had no opinion.
            if (command.UniqueId != null && _categoryWeights.TryGetValue(command.UniqueId, out setWeight))
            {
                weight = setWeight;
                return true;
            }
            weight = command.Weight;
            return false;
        }

        #endregion

        #region pause/resume while inactive
        /// <summary>
        /// Dictionary of wires that have been paused while execution highlighting was active and therefore need to
        /// update the adorners on top of them when execution highlighting is resumed and the docment is active.
        /// </summary>
        private readonly Dictionary<string, object> _executionHighlightValues = new Dictionary<string, object>();

        /// <summary>
        /// Writing by key means only the last value per wire is kept.
        /// </summary>
        private void SaveExecutionHighlightValue(string wireIdentifier, object value)
        {
            _executionHighlightValues[wireIdentifier] = value;
        }

        private void ApplyExecutionHighlightValues()
        {
            // Saved values are replayed only when the debugging tool can still interact. They are
            // cleared either way.
            if (DebuggingTool != null && DebuggingTool.InteractionEnabled)
            {
                foreach (var par in _executionHighlightValues)
                {
                    HighlightExecutionForWire(par.Key, par.Value, true, false);
                }
            }
            ClearExecutionHighlightValues();
        }

        internal void ClearExecutionHighlightValues()
        {
            _executionHighlightValues.Clear();
        }
        #endregion

        #region internal properties
        /// <summary>
        /// Gets and sets the FindReplaceControlHost
        /// </summary>
        protected StackPanel FindReplaceControlHost { get; set; }

        /// <summary>
        /// This starts from the canvas default. It is overwritten with the surface's actual setting
        /// each time the diagram becomes read-only.
        /// </summary>
        private bool _shouldShowGridLines = DataflowDiagramCanvas.DiagramShowGridlines;

        #endregion

        #region override of PlatformUnsetScrollAndZoomAction

        /// <summary>
        /// Core.MB should call this function when unsetting the zoom transform. 
        /// </summary>
        protected override void PlatformUnsetScrollAndZoomAction()
        {
            // An empty or unavailable diagram has no bounds to centre on, so the base behaviour
            // handles the unset.
            if (Designer == null || BlockDiagram == null || !BlockDiagram.Children.Any())
            {
                base.PlatformUnsetScrollAndZoomAction();
                return;
            }

            // The bounds start at the opposite extremes so the first child replaces them. The
            // Any() check above ensures at least one child, so they are never left at MaxValue or
            // MinValue.
            var left = Double.MaxValue;
            var top = Double.MaxValue;
            var bottom = Double.MinValue;
            foreach (var diagramElement in BlockDiagram.Children.OfType<IViewElement>())
            {
                left = Math.Min(left, diagramElement.Left);
                top = Math.Min(top, diagramElement.Top);
                bottom = Math.Max(bottom, diagramElement.Top + diagramElement.Height);
            }

            if (bottom - top < Designer.ActualHeight)
            {
                // When the content is shorter than the designer, top moves up by half the unused
                // height so the content sits vertically centred. Example: ActualHeight 600, top
                // 100, bottom 300 leaves 400 unused, so top becomes 100 - 200 = -100 and the
                // vertical offset passed below is 100.
                top -= ((Designer.ActualHeight + top - bottom) / 2);
            }
            else
            {
                // Content taller than the view cannot be centred, so it is pinned near its topmost
                // element with a fixed margin of 40 above it.
                top -= _topMargin;
            }

            // Both offsets are negated bounds. The left edge always gets an 80 unit margin, and
            // the vertical offset comes from the adjusted top. Example: left 30, top 100 with no
            // centring gives offsets (50, -60).
            Designer.ScrollToOffset(-left + _leftMargin, -top);
        }
        #endregion

        #region template

        /// <summary>
        /// Handles the template override
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            DesignerPart = (DesignerEditControl)GetTemplateChild("PART_designer");
            Diagram = (DataflowDiagramCanvas)GetTemplateChild("PART_diagram");
            FindReplaceControlHost = (StackPanel)GetTemplateChild("PART_FindReplaceControlHost");
            if (Diagram != null)
            {
                Diagram.Background = NationalInstruments.SourceModel.StockDiagramUIResources.RootDiagramBackgroundBrush;
            }
            
        }
        #endregion

        #region paste items

        private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            // This applies only to a double-click on an editable diagram while no user tracking,
            // such as a drag, is in progress.
            if (args.ClickCount == 2 && !Designer.ViewModel.IsTrackingUser && !IsReadOnly)
            {
                // The click must come from inside a dataflow diagram control.
                var blockDiagramControl = VisualTreeWalker.FindAncestorOfType<DataflowDiagramControl>(PlatformVisual.CastToVisual(args.OriginalSource));
                if (blockDiagramControl != null)
                {
                    var clickPoint = new UIPosition(this, args);
                    var visual = VisualTreeWalker.GetVisualAtPosition(this, clickPoint);
                    // A comment is only placed where the hit element gives preference to its
                    // children, such as open diagram space.
                    if (DesignerNodeHelpers.GetFavorChildSelection(visual))
                    {
                        // The position is moved up 5 units before placing the empty comment, which
                        // opens in text edit mode. The event is marked handled only if placement
                        // succeeded.
                        clickPoint = clickPoint.AddOffset(new Point(0, -5));
                        args.Handled = PlaceTextAsComment(String.Empty, clickPoint, true);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the preview menu event
        /// </summary>
        /// <param name="sender">the handler</param>
        /// <param name="routedEventArgs">the args</param>
        protected override void HandlePreviewCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
            base.HandlePreviewCreateContextMenu(sender, routedEventArgs);

            // Context menus should know if we are running or editing
            ((CreateContextMenuRoutedEventArgs)routedEventArgs).Add(new BindingKeyword(IsReadOnly ? "Running" : "Editing")); //NOI18N
        }

        /// <summary>
        /// Overrides the ability to paste a new text comment element.
        /// </summary>
        /// <returns>true if there is Text not associated with an element on the clipboard</returns>
        protected override bool CanPasteItem()
        {
            var pasteItem = base.CanPasteItem();

            if (!pasteItem)
            {
                // Plain clipboard text counts as pasteable when the base finds no elements,
                // because PasteItem places such text as a comment.
                pasteItem = PlatformClipboard.ContainsText();
            }

            return pasteItem;
        }

        /// <summary>
        /// Pastes the constant on the windows clipboard. If multiline, it creates a string constant
        /// with carriage return.
        /// </summary>
        /// <returns>true if is something to paste</returns>
        protected override bool PasteItem()
        {
            if (base.PasteItem())
            {
                return true;
            }

            // Element paste takes priority. Text is only used when the base paste did nothing, and
            // empty text pastes nothing.
            string text = PlatformClipboard.GetText();
            if (String.IsNullOrEmpty(text))
            {
                return false;
            }

            PlacementViewModel placementTool = PlacementViewModel.GetPlacementTool(Designer.ViewModel 
                );
            SelectionToolViewModel selectionTool = SelectionToolViewModel.GetSelectionTool(Designer.ViewModel);
            if (placementTool == null || selectionTool == null)
            {
                return false;
            }

            // The placement tool is marked as copy-paste before placing, so the placement is
            // treated as a paste.
            placementTool.IsCopyPaste = true;

            return PlaceTextAsComment(text, new UIPosition(new PlatformVisual(Designer), selectionTool.GetCurrentPastePosition()), false);
        }

        #endregion

        #region utiltites

        private static Breakpoint GetBreakpoint(Connectable connectable)
        {
            // A null connectable gives null. Only the first VIBreakpoint is considered.
            return connectable != null ? connectable.GetBreakpoints<VIBreakpoint>().FirstOrDefault() : null;
        }

        private static Probe GetProbe(Connectable connectable)
        {
            return connectable != null ? connectable.GetProbes<VIProbe>().FirstOrDefault() : null;
        }

        #endregion

        #region commands

        #region breakpoints
        private void HandleCanToggleBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);

            if (SupportsBreakpoints(model))
            {
                e.CanExecute = true;
                // The command text follows whether a breakpoint already exists. CanExecute is left
                // unset when breakpoints are unsupported.
                DebuggingCommands.UpdateCanToggleBreakpointCommand(e.Parameter, model.GetBreakpoints<VIBreakpoint>().Any());
            }
        }

        private void HandleToggleBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable;
            SMPoint position;
            GetSelectedConnectableAndPosition(e, out position, out connectable);

            // An existing breakpoint is removed. Otherwise a new one is created at the click
            // position.
            connectable.ToggleBreakpoint(GetBreakpoint(connectable), () => new VIBreakpoint(connectable, position),
                                         DocumentEditSite.GetEditSite(this));
        }

        private void HandleCanSetBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            e.CanExecute = SupportsBreakpoints(model) && GetBreakpoint(model) == null;
        }

        private void HandleSetBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable;
            SMPoint position;
            GetSelectedConnectableAndPosition(e, out position, out connectable);

            // Passing null as the existing breakpoint forces creation. CanSet allows this only
            // when none exists.
            connectable.ToggleBreakpoint(null,() => new VIBreakpoint(connectable, position),
                                         DocumentEditSite.GetEditSite(this));
        }

        private void HandleCanClearBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            e.CanExecute = GetBreakpoint(model) != null;
        }

        private void HandleClearBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            // No factory is passed, so this toggle can only remove.
            connectable.ToggleBreakpoint(GetBreakpoint(connectable), null, DocumentEditSite.GetEditSite(this));
        }

        private void HandleCanEnableDisableBreakpoint(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            Breakpoint breakpoint = GetBreakpoint(model);
            if (breakpoint != null)
            {
                e.CanExecute = true;
                DebuggingCommands.UpdateEnableBreakpointParameter(e.Parameter, breakpoint.Enabled);
            }
        }

        private void HandleEnableDisableBreakpoint(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            Breakpoint bkpt = GetBreakpoint(model);
            // The flip runs inside a transaction so it can be undone. CanExecute guarantees that
            // bkpt is non-null.
            bkpt.TransactionManager.Transact("Enable/Disable Breakpoint",
                                             default(TransactionPurpose),
                                             () => { bkpt.Enabled = !bkpt.Enabled; });
        }

        #endregion

        #region probes

        private void HandleCanToggleProbe(object sender, CanExecuteRoutedEventArgs e)
        {
            var model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            var isWire = model is Wire;
            // Probes are only offered on wires.
            if (model != null && isWire)
            {
                e.CanExecute = true;
                DebuggingCommands.UpdateCanToggleProbeCommand(e.Parameter, model.GetProbes<VIProbe>().Any());
            }
        }

        /// <summary>
        /// Creates a new <see cref="VIProbe"/>.
        /// </summary>
        /// <param name="connectable">The <see cref="Connectable"/> of the new breakpoint.</param>
        /// <param name="position">The position locally relative to <paramref name="connectable"/>.</param>
        /// <returns>A new <see cref="VIProbe"/>.</returns>
        protected virtual Probe CreateProbe(Connectable connectable, SMPoint position)
        {
            return new VIProbe(connectable, position);
        }

        private void HandleToggleProbe(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable;
            SMPoint position;
            GetSelectedConnectableAndPosition(e, out position, out connectable);

            // An existing probe is removed. Otherwise CreateProbe builds one, which subclasses can
            // override.
            connectable.ToggleProbe(GetProbe(connectable), () => CreateProbe(connectable, position), DocumentEditSite.GetEditSite(this));
        }

        private void HandleCanSetProbe(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            e.CanExecute = GetProbe(model) == null && model is Wire;
        }

        private void HandleSetProbe(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable;
            SMPoint position;
            GetSelectedConnectableAndPosition(e, out position, out connectable);

            connectable.ToggleProbe(null, () => CreateProbe(connectable, position), DocumentEditSite.GetEditSite(this));
        }

        private void HandleCanClearProbe(object sender, CanExecuteRoutedEventArgs e)
        {
            Connectable model = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            e.CanExecute = GetProbe(model) != null;
        }

        private void HandleClearProbe(object sender, ExecutedRoutedEventArgs e)
        {
            Connectable connectable = SelectionToolViewModel.GetSingleSelectedModel(e.Parameter, Designer);
            connectable.ToggleProbe(GetProbe(connectable), null, DocumentEditSite.GetEditSite(this));
        }

        #endregion

        #region rename

        private static void HandleCanRename(object sender, CanExecuteRoutedEventArgs e)
        {
            DataflowDiagramControl blockDiagramControl = sender as DataflowDiagramControl;
            if (blockDiagramControl != null)
            {
                IEnumerable<IElementViewModel> selection = blockDiagramControl.Designer.SelectedItems;
                // Rename needs exactly one selected item. That is why First() in HandleRename
                // cannot be empty.
                e.CanExecute = selection.HasExactly(1);
            }
        }

        private static void HandleRename(object sender, ExecutedRoutedEventArgs e)
        {
            var blockDiagramControl = sender as DataflowDiagramControl;
            if (blockDiagramControl != null)
            {
                IElementViewModel elementViewModel = blockDiagramControl.Designer.SelectedItems.First();
                Node node = elementViewModel.Model as Node;
                if (node != null)
                {
                    Node modelNode = node;
                    DiagramLabelViewModel diagramLabelViewModel = elementViewModel.EditControl.TryGetViewModelForModel(modelNode.Label) as DiagramLabelViewModel;
                    // Text editing only starts for a node whose label is visible. Otherwise rename
                    // does nothing.
                    if (diagramLabelViewModel != null && modelNode.Label.Visible)
                    {
                        diagramLabelViewModel.BeginTextEdit();
                    }
                }
            }
        }

        #endregion

        private void GetSelectedConnectableAndPosition(ExecutedRoutedEventArgs e, out SMPoint position, out Connectable connectable)
        {
            GetSelectedConnectableAndPosition(e.Parameter, Designer, out position, out connectable);
        }

        /// <summary>
        /// This information is required to create new <see cref="Breakpoint"/>s and <see cref="Probe"/>s.
        /// </summary>
        /// <param name="parameter">The parameter object that comes from the <see cref="CanExecuteRoutedEventArgs.Parameter"/> property.</param>
        /// <param name="designer">The DesignerEditControl.</param>
        /// <param name="position">The click position of the mouse relative to the <paramref name="connectable"/>.</param>
        /// <param name="connectable">The <see cref="Connectable"/> of the selected item.</param>
        public static void GetSelectedConnectableAndPosition(object parameter, DesignerEditControl designer,
            out SMPoint position, out Connectable connectable)
        {
            ContextMenuInfo contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            connectable = SelectionToolViewModel.GetSingleSelectedModel(parameter, designer);
            var selectedVM = designer.ViewModel.TryGetViewModelForModel(connectable) as IViewElementViewModel;
            position = SMPoint.InvalidSMPoint;
            SMPoint clickPosition = SMPoint.InvalidSMPoint;
            // Without a realised view, position stays InvalidSMPoint.
            if (selectedVM != null && selectedVM.View != PlatformVisual.NullVisual)
            {
                if (contextMenuInfo != null)
                {
                    // A context-menu click takes precedence. The mouse position is used only when
                    // there is no context menu info.
                    clickPosition = contextMenuInfo.ClickPosition.GetPosition(selectedVM.View);
                }

                if (contextMenuInfo == null)
                {
                    MousePositionInfo mousePositionInfo = parameter.QueryService<MousePositionInfo>().FirstOrDefault();
                    if (mousePositionInfo != null)
                    {
                        clickPosition = mousePositionInfo.Position.GetPosition(selectedVM.View);
                    }
                }

                if (clickPosition != SMPoint.InvalidSMPoint)
                {
                    // The click, which is relative to the view, is shifted by the element's bounds
                    // into diagram coordinates. Example: click (5, 3) on bounds at (100, 40) gives
                    // (105, 43).
                    position = new SMPoint(
                        clickPosition.X + selectedVM.Bounds.X,
                        clickPosition.Y + selectedVM.Bounds.Y);
                }
            }
        }

        #endregion

        /// <summary>
        /// Configures toolbar command content in response to an active document.
        /// </summary>
        /// <param name="context">The context to insert commands into.</param>
        /// <param name="document">The Block Diagram document.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Add left toolbar group
                    DebuggingCommands.CreateToolBarDebuggingCommands(context, this);
                    DocumentCommands.CreateArrangeCommands(context);
                    // These weights put Cleanup Diagram just after Remove Broken Wires, which is
                    // at 0.70.
                    context.Add(DocumentCommands.CleanupDiagram.SetWeight(.71d));
                    context.Add(WiringTool.RemoveBrokenWiresCommand.SetWeight(.70d));
                }

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // Add right toolbar group
                    var annotationsButtonDropDownFactory = DropDownButtonLayoutFactory.ForToolBarDropDownStaysOpen;
                    var annotationContentLayoutFactory = new PanelContentLayoutFactory {Margin = new SMThickness(3f, 3f, 5f, 2f) };
                    annotationContentLayoutFactory.MarginForChildren = new SMThickness(0f, 0f, 0f, 2f);
                    // The same group is opened twice, once for the drop-down button and once for
                    // its panel content, so the items below go into the drop-down panel.
                    using (context.AddGroup(ShellCommands.AnnotationsGroupCommand, annotationsButtonDropDownFactory))
                    using (context.AddGroup(ShellCommands.AnnotationsGroupCommand, annotationContentLayoutFactory))
                    {
                        context.Add(DocumentCommands.ShowGridlines, CheckBoxFactory.ForConfigurationPane);
                        if (FixedPointConversionCommands.IsFloatToFixedActivated(Host))
                        {
                            context.Add(FixedPointConversionCommands.ShowNumericTypeCommand,
                                        CheckBoxFactory.ForToolBar);
                        }

                        context.Add(CommandHelpers.SeparatorItem);
                        context.Add(DocumentCommands.ShowErrors, CheckBoxFactory.ForToolBar);
                        context.Add(DocumentCommands.ShowCompileWarnings, CheckBoxFactory.ForToolBar);
                        context.Add(DocumentCommands.ShowDeploymentWarnings, CheckBoxFactory.ForToolBar);
                    }
                }
            }
        }

        #region Designer tools

        /// <summary>
        /// Create instances of all design tools.
        /// </summary>
        /// <returns> An automatic tool that contains all the tools that BlockDiagram will use. </returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            // The edit-time data tool is optional, so it is added only when it is created.
            IDesignerToolViewModel dataCaptureTool = DataCaptureHelper.CreateEditTimeDataToolViewModel(
                                                                Designer.GetHost(),
                                                                new BlockDiagramDataToolHelper());
            Collection<IDesignerToolViewModel> tools = new Collection<IDesignerToolViewModel>
            {
                new ArrayViewerToolViewModel(true),
                new NavigateToolViewModel { PanOnModifier = true },
            };
            if (dataCaptureTool != null)
                tools.Add(dataCaptureTool);
            tools.Add(new PlacementViewModel());
            tools.Add(new WiringToolViewModel());
            tools.Add(new TextToolViewModel());
            // The selection tool runs with delayed rules turned off.
            tools.Add(new SelectionToolViewModel() { AllowDelayedRules = SelectionToolDelayedRulesUse.Off });
            tools.Add(new DebuggingToolViewModel());
            if (FixedPointConversionCommands.IsFloatToFixedActivated(Host))
            {
                tools.Add(new FixedPointConversionToolViewModel());
            }
            return new AutoToolViewModel(tools);
        }

        #endregion
    }
}
