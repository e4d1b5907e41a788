using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using BreakpointHitEventArgs = NationalInstruments.ExecutionFramework.BreakpointHitEventArgs;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The document of a dataflow function definition (a VI, a multirate diagram): it keeps the clones of its function
    /// that are open in its editors (<see cref="ClonePathMap"/>), and shows in the diagram editors of each clone what the
    /// execution of that clone reports (running and stopped, errors, breakpoints, execution highlighting), with the call
    /// stack of the clone that is paused.
    /// </summary>
    public abstract partial class DataflowDocument : DefinitionDocument, IProvideOverlayHelp
    {
        /// <summary>Puts the selected code into a new sub diagram (a new VI) and a call of it in its place.</summary>
        public static readonly ICommandEx CreateNewSubdiagramAndMethodCallCommand = new ShellRelayCommand(OnCreateSubVIFromSelection, CanCreateSubVIFromSelection)
        {
            UniqueId = "NI.DataflowDocument:CreateNewSubdiagramAndMethodCall",
            LabelTitle = LocalizedStrings.VIDocument_CreateNewSubVICommand_LabelTitle
        };

        /// <summary>Places a new comment where the diagram's context menu was opened, ready for its text.</summary>
        public static readonly ICommandEx CreateNewCommentCommand = new ShellRelayCommand(OnCreateNewComment, CanCreateNewComment)
        {
            UniqueId = "NI.DataflowDocument:CreateNewComment",
            LabelTitle = LocalizedStrings.VIDocument_CreateNewComment_LabelTitle
        };

        private ClonePathMap _clonePathMap;
        private ClonePath _masterClonePath;
        private bool _showTypes;
        private bool _showHints;
        private bool _cloneExecutablesRequested;

        /// <summary>Gets the type of the diagram edit controls of the document (the diagram editors the execution is shown in).</summary>
        protected abstract Type DiagramControlType { get; }

        /// <summary>Gets the message shown when the document's target does not support this kind of diagram.</summary>
        protected virtual string UnsupportedTargetErrorMessage => LocalizedStrings.DataflowDocument_FailedToRunErrorMessage;

        /// <summary>Gets whether the document's code is locked from being seen and edited (a protected document); an
        /// ordinary dataflow document is not.</summary>
        public virtual bool IsLocked => false;

        /// <summary>Gets whether the document has been closed.</summary>
        public bool Closed { get; private set; }

        /// <summary>Gets the dataflow function definition the document edits.</summary>
        public DataflowFunctionDefinition DataflowFunctionDefinition => Definition as DataflowFunctionDefinition;

        /// <summary>Gets the execution service of the document's function on its target, or null.</summary>
        public FunctionExecutionService FunctionExecutionService => QueryFunctionExecutionService();

        /// <summary>Gets the clone path of the master clone (the function itself, not a clone of it).</summary>
        public ClonePath MasterClonePath => _masterClonePath ?? (_masterClonePath = new ClonePath(new NonReentrantPathElement(Envoy)));

        /// <summary>Gets the clone path of the active editor (the master for an editor that shows no clone).</summary>
        public ClonePath ActiveClonePath => (ActiveEditControl as ICloneDocumentEditControl)?.ClonePath ?? MasterClonePath;

        /// <summary>Gets the clones of the function open in the document's editors.</summary>
        internal ClonePathMap ClonePathMap => _clonePathMap ?? (_clonePathMap = new ClonePathMap(this));

        /// <summary>Gets the diagram edit controls of the document.</summary>
        protected IEnumerable<DocumentEditControl> DiagramControls => Editors.Where(editor => DiagramControlType.IsInstanceOfType(editor));

        /// <summary>Gets or sets whether the diagrams show the data types of the wires (the fixed-point profiling's types).</summary>
        public bool ShowTypes
        {
            get { return _showTypes; }
            set
            {
                if (_showTypes != value)
                {
                    _showTypes = value;
                    NotifyPropertyChanged(nameof(ShowTypes));
                }
            }
        }

        /// <summary>Gets or sets whether the diagrams show the hints of the fixed-point profiling.</summary>
        public bool ShowHints
        {
            get { return _showHints; }
            set
            {
                if (_showHints != value)
                {
                    _showHints = value;
                    NotifyPropertyChanged(nameof(ShowHints));
                }
            }
        }

        /// <inheritdoc />
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            _masterClonePath = null;
        }

        /// <summary>Gets the execution service of the document's function on its target, or null.</summary>
        /// <returns>The execution service.</returns>
        public FunctionExecutionService QueryFunctionExecutionService()
        {
            return Envoy?.QueryService<IFunctionExecutionService>().OfType<FunctionExecutionService>().FirstOrDefault();
        }

        /// <summary>Gets the executable of the clone of the active editor, or null when it has none.</summary>
        /// <returns>The executable.</returns>
        public ITopLevelPanelExecutable GetActiveTopLevelPanelExecutable() => ClonePathMap.GetActiveExecutable();

        /// <summary>Gets whether a clone of the function is running, or its execution service is reserved.</summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>True when running or reserved.</returns>
        public bool QueryRunningOrReserved(ClonePath clonePath)
        {
            var executable = ClonePathMap.GetExecutable(clonePath);
            return (executable != null && executable.CurrentSimpleExecutionState.IsReserved()) || (FunctionExecutionService?.IsReserved ?? false);
        }

        /// <summary>Gets whether the clone of the active editor is running or reserved.</summary>
        /// <returns>True when running or reserved.</returns>
        public bool QueryActiveRunningOrReserved() => QueryRunningOrReserved(ActiveClonePath);

        /// <summary>Gets the state the run button shows for the clone of the active editor.</summary>
        /// <returns>The run state.</returns>
        public RunImageState QueryActiveRunImageState()
        {
            var state = ClonePathMap.GetActiveExecutable()?.CurrentSimpleExecutionState;
            if (state != null && state.IsRunning())
            {
                return state.IsTopLevel ? RunImageState.Running : RunImageState.RunningOthers;
            }
            return (state != null && state.IsReserved()) || (FunctionExecutionService?.IsReserved ?? false) ? RunImageState.Reserved : RunImageState.Idle;
        }

        /// <summary>Compiles the document's function again (a change its compiler can't see, such as a new skin of its panel).</summary>
        public void TriggerRecompile()
        {
            Envoy?.GetCompilerService()?.DirtyDocumentDueToTargetOrBuildSpecChange();
        }

        /// <summary>
        /// Gets a clone's debuggable function, setting up its executable and debug events in the clone map when it has
        /// none yet (the execution service asks so when a clone's diagram is opened for debugging).
        /// </summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>The debuggable function, or null while the function has none.</returns>
        public IDebuggableFunction GetDebuggableFunction(ClonePath clonePath) => ClonePathMap.GetDebuggable(clonePath);

        /// <summary>Gets whether execution highlighting is on for a clone.</summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>True when on.</returns>
        public bool GetIsHighlightingByClonePath(ClonePath clonePath) => ClonePathMap.IsHighlightExecutionEnabledOnClone(clonePath);

        /// <summary>Gets whether a clone keeps the values that flowed through its wires.</summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>True when it keeps them.</returns>
        public bool IsRetainWireValuesEnabledForClone(ClonePath clonePath) => ClonePathMap.IsRetainWireValuesEnabledOnClone(clonePath);

        /// <summary>Gets the content a clone is known to be executing.</summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>The content.</returns>
        public IEnumerable<Content> GetContentCurrentlyMarkedAsExecutingOnClonePath(ClonePath clonePath) => ClonePathMap.GetContentCurrentlyMarkedAsExecutingByClonePath(clonePath);

        /// <summary>Gets the content a clone is paused on, or null.</summary>
        /// <param name="clonePath">The clone.</param>
        /// <returns>The content and the state change that reported it.</returns>
        public PendingContentInfo GetPendingContent(ClonePath clonePath)
        {
            var pendingNode = ClonePathMap.GetPendingContent(clonePath);
            var content = FindContent(pendingNode);
            return content == null ? null : new PendingContentInfo(content, pendingNode, ClonePathMap.GetLastStateChangeEventArgs(clonePath));
        }

        /// <summary>Lets a diagram edit control of the document run the document's routed commands (the sub VI from the
        /// selection, which the edit menu and the diagram's tool bar offer).</summary>
        /// <param name="diagramControl">The edit control.</param>
        public void AddCommandBindings(DocumentEditControl diagramControl)
        {
            diagramControl.GetCommandBindings().Add(new CommandBinding(
                VIDocument.CreateSubVIFromSelectionCommand,
                (sender, e) => OnCreateSubVIFromSelection(null, Host, DocumentEditSite.GetEditSite(diagramControl)),
                (sender, e) => e.CanExecute = CanCreateSubVIFromSelection(null, Host, DocumentEditSite.GetEditSite(diagramControl))));
        }

        /// <inheritdoc />
        protected override void OnEditorAdded(DocumentEditControl editControl)
        {
            base.OnEditorAdded(editControl);
            ClonePathMap.AddEditor(editControl);
        }

        /// <summary>Called when the first editor of a clone opens or its last one closes: the executables of the
        /// function's clones are asked for while any clone has an editor.</summary>
        public void OnOnlyEditorAddedOrRemoved()
        {
            var service = FunctionExecutionService;
            if (service == null)
            {
                return;
            }
            bool anyEditor = ClonePathMap.AnyClonePathHasAnyEditor();
            if (anyEditor && !_cloneExecutablesRequested)
            {
                _cloneExecutablesRequested = true;
                service.RegisterRequestForAllCloneExecutablesToBeCreatedAsync().IgnoreAwait();
            }
            else if (!anyEditor && _cloneExecutablesRequested)
            {
                _cloneExecutablesRequested = false;
                service.UnregisterRequestForAllCloneExecutablesToBeCreated();
            }
        }

        /// <summary>Starts marking the content a clone executes while its execution highlighting is on, and stops it
        /// (clearing the marks) when it goes off.</summary>
        /// <param name="clonePath">The clone.</param>
        public void MaybeStartStopTheEvaluateDiagramItemsForAddingCurrentlyExecutingMarkTimer(ClonePath clonePath)
        {
            bool highlighting = GetIsHighlightingByClonePath(clonePath);
            var markInfo = ClonePathMap.GetCurrentlyExecutingMarkInfoContainer(clonePath);
            if (highlighting && markInfo == null)
            {
                markInfo = new CurrentlyExecutingMarkInfoContainer(null);
                markInfo.Initialize();
                ClonePathMap.SetCurrentlyExecutingMarkInfoContainer(clonePath, markInfo);
            }
            else if (!highlighting && markInfo != null)
            {
                ClonePathMap.StopCurrentlyExecutingEvaluationTimer(clonePath, null);
            }
        }

        /// <summary>Shows an error an executable of a clone reported on the content it came from.</summary>
        /// <param name="cloneInfo">The clone.</param>
        /// <param name="args">The error.</param>
        public void HandleExecutionError(CloneInfoContainer cloneInfo, NationalInstruments.ExecutionFramework.ErrorReportedEventArgs args)
        {
            Host.BeginInvoke(() =>
            {
                var content = FindContent(args.SourceId);
                foreach (var diagram in ClonePathMap.GetDiagramControlsByClonePath(cloneInfo.ClonePath))
                {
                    diagram.OnExecutionError(content);
                }
            }, "DataflowDocument.HandleExecutionError");
        }

        /// <summary>Makes the clone's diagrams read-only while it runs and editable again when it stops; the VI's panel
        /// editors show its running panel while it runs.</summary>
        /// <param name="cloneInfo">The clone.</param>
        /// <param name="args">The state change.</param>
        public void HandleSimpleExecutionStateChanged(CloneInfoContainer cloneInfo, CurrentStateChangedEventArgs<ISimpleExecutionState> args)
        {
            var clonePath = cloneInfo.ClonePath;
            Host.BeginInvoke(() =>
            {
                bool running = args.NewExecutionState.IsReserved();
                foreach (var diagram in ClonePathMap.GetDiagramControlsByClonePath(clonePath))
                {
                    if (running)
                    {
                        diagram.ExecutionStarting();
                    }
                    else
                    {
                        diagram.ExecutionStopped();
                    }
                }
                foreach (var panel in Editors.OfType<VIPanelControl>())
                {
                    panel.UpdateRunPanelIfRunning();
                }
                if (!running)
                {
                    ClonePathMap.StopCurrentlyExecutingEvaluationTimer(clonePath, null);
                    ClearCallStack();
                }
            }, "DataflowDocument.HandleSimpleExecutionStateChanged");
        }

        /// <summary>Keeps the last detailed state of a clone (played back to editors that open later) and tells the
        /// debugging context of it.</summary>
        /// <param name="cloneInfo">The clone.</param>
        /// <param name="args">The state change.</param>
        public void HandleDetailedExecutionStateChanged(CloneInfoContainer cloneInfo, CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            cloneInfo.LastStateChangeEventArgs = args;
            OnCurrentDetailedExecutionStateChanged(args);
        }

        /// <summary>Shows where a clone paused on a breakpoint in its diagrams.</summary>
        /// <param name="cloneInfo">The clone.</param>
        /// <param name="args">The breakpoint.</param>
        public void OnBreakpointHit(CloneInfoContainer cloneInfo, BreakpointHitEventArgs args)
        {
            cloneInfo.PendingContent = args.PendingNode;
            var content = FindContent(args.PendingNode);
            foreach (var diagram in ClonePathMap.GetDiagramControlsByClonePath(cloneInfo.ClonePath))
            {
                diagram.OnBreakpointHit(content, args);
            }
        }

        /// <summary>Shows the values a clone's wires carried while its execution was highlighted.</summary>
        /// <param name="cloneInfo">The clone.</param>
        /// <param name="args">The wires and their values.</param>
        public void HandleExecutionPausedForHighlightExecution(CloneInfoContainer cloneInfo, ExecutionPausedForHighlightExecutionEventArgs args)
        {
            var clonePath = cloneInfo.ClonePath;
            Host.BeginInvoke(() =>
            {
                foreach (var diagram in ClonePathMap.GetDiagramControlsByClonePath(clonePath))
                {
                    diagram.HighlightExecution(args);
                }
            }, "DataflowDocument.HandleExecutionPausedForHighlightExecution");
        }

        /// <inheritdoc />
        protected override void FinalizeCloseInternal(bool removeFromProject)
        {
            Closed = true;
            if (_cloneExecutablesRequested)
            {
                _cloneExecutablesRequested = false;
                FunctionExecutionService?.UnregisterRequestForAllCloneExecutablesToBeCreated();
            }
            _clonePathMap?.ClearMap();
            base.FinalizeCloseInternal(removeFromProject);
        }

        /// <inheritdoc />
        public abstract IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent();


        /// <summary>Runs the create-sub-VI-from-selection action on the active diagram's selection, asking the user through
        /// the exported user interaction.</summary>
        public static void OnCreateSubVIFromSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var userInteraction = host.GetSharedExportedValueOrDefault<ICreateSubVIFromSelectionUserInteraction>();
            if (userInteraction != null)
            {
                CreateSubVIFromSelection.ExecuteAsync(host, userInteraction, null, null).IgnoreAwait();
            }
        }

        /// <summary>Gets whether the active diagram's selection can be made into a sub VI.</summary>
        public static bool CanCreateSubVIFromSelection(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site?.ActiveDocument is DataflowDocument document && !document.IsLocked && DocumentEditControl.IsEditorNotReadOnly(site)
                && CreateSubVIFromSelection.ValidateSelection(host, new List<CreateSubVIFromSelectionValidationIssue>()) == CreateSubVIFromSelectionResult.Success;
        }

        private static void OnCreateNewComment(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            if (site?.EditControl is DataflowDiagramControl diagramControl && contextMenuInfo != null)
            {
                diagramControl.PlaceTextAsComment(string.Empty, contextMenuInfo.ClickPosition, true);
            }
        }

        private static bool CanCreateNewComment(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site?.EditControl is DataflowDiagramControl && DocumentEditControl.IsEditorNotReadOnly(site);
        }

        /// <summary>Empties the call stack of the debugging context (the clone stopped).</summary>
        partial void ClearCallStack();

        /// <summary>Tells the debugging context of a detailed state change of a clone.</summary>
        partial void OnCurrentDetailedExecutionStateChanged(CurrentStateChangedEventArgs<IDetailedExecutionState> args);

        /// <summary>Finds the content of the document's function that a runtime identifier (a flattened source model id) names.</summary>
        private Content FindContent(string runtimeIdentifier)
        {
            var definition = DataflowFunctionDefinition;
            if (string.IsNullOrEmpty(runtimeIdentifier) || definition == null)
            {
                return null;
            }
            ContentId contentId;
            Content content;
            return ContentId.TryParse(SourceModelIdCollectionWrapper.ConvertFromFlattenedString(runtimeIdentifier)
                    .IdsForTopmostSourceFile.First().SourceModelId.ToString(), out contentId)
                && definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out content) ? content : null;
        }
    }
}
