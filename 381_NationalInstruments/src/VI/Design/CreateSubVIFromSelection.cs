using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    #region ICreateSubVIFromSelectionUserInteraction interface
    /// <summary>
    /// The VI Design provides a set of default behaviors.  However,
    /// this interface is available so that supported actions are
    /// not fully hard-coded on behalf of hosting designers.  For example,
    /// warning dialogs are not shown at all in this class.
    /// CreateValueForInputTerminal and CreateValueForOutputTerminal should be overridden as necessary to
    /// be able to pass code containing control value references to DataAccessors inside of an VI
    /// created by the CreateSubVIFromSelection tool. When hosted in LabView, the default behavior of those
    /// methods will create control values when needed. 
    /// </summary> 
    public interface ICreateSubVIFromSelectionUserInteraction
    {
        /// <summary>
        /// Called before a subVI is created based on the current item selection.
        /// If you wish to run any steps before the selection changes take place,
        /// override this method.
        /// </summary>
        void PrepareCreateSubVI();

        /// <summary>
        /// Called after selection fixup has taken place.
        /// </summary>
        /// <param name="selectionIncludingRelevantBorderNodes">The selection after fixup.</param>
        void FinishCreateSubVI(List<Element> selectionIncludingRelevantBorderNodes);

        /// <summary>
        /// Called with a definition path, from an existing VI, that could be used by the new subVI.
        /// </summary>
        /// <param name="modelDefinitionTypePath">The path to the definition file.</param>
        /// <param name="documentDestinationFilePath">The destination file path for the file.</param>
        /// <param name="placeholderDocumentType">The placeholder document type for the existing definition file.</param>
        /// <param name="definitionFilePath">The out param for the definition file path.</param>
        /// <param name="definitionFiles">The out param for the definition files.</param>
        /// <param name="model">The out param for the model.</param>
        /// <returns>True if the definition file was found.</returns>
        bool TryFindExistingDefinitionFile(FilePath modelDefinitionTypePath, FilePath documentDestinationFilePath, Type placeholderDocumentType, out FilePath definitionFilePath, out IReadOnlyList<SourceFile> definitionFiles, out SourceModelReference model);

        /// <summary>
        /// Called when the CreateSubVIFromSelection is finished.
        /// This method can be implemented for any post click created subVI clean up.
        /// </summary>
        /// <param name="document">The document that was created.</param>
        void OnSubDefinitionCreated(Shell.Document document);

        /// <summary>
        /// Create an input terminal and returns it.
        /// </summary>
        /// <param name="created">output bool to determine if a new terminal needs to be added.</param>
        /// <returns>A Node or null if there is no applicable data accessor</returns>
        Node CreateValueForInputTerminal(out bool created);

        /// <summary>
        /// Create an output terminal and returns it.
        /// </summary>
        /// <param name="created">output bool to determine if a new terminal needs to be added.</param>
        /// <returns>A Node or null if there is no applicable data accessor</returns>
        Node CreateValueForOutputTerminal(out bool created);

        /// <summary>
        /// Create a method call based in the target document envoy.
        /// </summary>
        /// <returns>A MethodCall or null if there is no applicable subroutine call</returns>
        MocCommonMethodCall CreateMethodCall();

        /// <summary>
        /// Called when the result of the executed operation of CreateSubVIFromSelection is available
        /// </summary>
        /// <param name="result">The result of the operation</param>
        /// <param name="newDocument">The newly created document, if successfully created</param>
        /// <param name="newMethodCall">The newly created method call, if successfully created</param>
        void HandleExecutionComplete(CreateSubVIFromSelectionResult result, NationalInstruments.Shell.Document newDocument, MocCommonMethodCall newMethodCall);

        /// <summary>
        /// Gets an exported value of the requested type.
        /// </summary>
        /// <typeparam name="T">The requested export type.</typeparam>
        /// <returns>The requested exported value.</returns>
        /// <exception cref="InvalidOperationException">Thrown if there does not exist a matching service.</exception>
        T GetSharedExportedValue<T>();

        /// <summary>
        /// Gets an exported value of the requested type.
        /// </summary>
        /// <typeparam name="T">The requested export type.</typeparam>
        /// <param name="result">The output result. If the call succeeds, this will be set to the result. Otherwise it will be null.</param>
        /// <returns>True if the service was found, false otherwise.</returns>
        bool TryGetSharedExportedValue<T>(out T result);

        /// <summary>
        /// Handle the user action from the validation warnings.
        /// </summary>
        /// <param name="validationIssues">A well known validation warning with optional contextual information.</param>
        /// <param name="continuationCallback">The action to be performed based on the user's response.</param>
        void HandleSelectionValidationIssues(List<CreateSubVIFromSelectionValidationIssue> validationIssues, ContinueCreatingSubVI continuationCallback);
    }

    public delegate void LaunchWizard(FinishWizard finishWizard, CreateSubVIFromSelectionValidationIssueResponse userResponse,
        Shell.Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction,
        Point newSubVIPosition);

    public delegate void FinishWizard(CreateSubVIExecutionComplete operationCompleteCallback, CreateSubVIFromSelectionValidationIssueResponse userResponse,
            Shell.Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction,
            Point newSubVIPosition);
    #endregion

    /// <summary>
    /// Used to create a subVI from the current Selection
    /// </summary>
    public class CreateSubVIFromSelection : IInteractiveTransactionOwner
    {
        readonly List<KeyValuePair<WireableTerminal, DataAccessor>> _terminalsInOriginalCode;
        readonly List<KeyValuePair<WireableTerminal, WireableTerminal>> _terminalsInOriginalCodeWithPartiallyDeletedWires;
        readonly List<DataAccessor> _autoCreatedDataAccessors;
        readonly List<DataAccessor> _implicitlySelectedDataAccessors;

        /// <summary>
        /// Asynchronously execute the CreateSubVIFromSelection.
        /// </summary>
        /// <param name="host">The host that is committing the CreateSubVIFromSelection.</param>
        /// <param name="userInteraction">The implementation of ICreateSubVIFromSelectionUserInteraction.</param>
        /// <param name="operationCompleteCallback">The callback delegate when the operation is complete.</param>
        /// <returns>Returns a task that completes the CreateSubVIFromSelection.</returns>
        public static async Task ExecuteAsync(ICompositionHost host, ICreateSubVIFromSelectionUserInteraction userInteraction, CreateSubVIExecutionComplete operationCompleteCallback, LaunchWizard launchWizard)
        {
            var createSubVIFromSelection = new CreateSubVIFromSelection(host, userInteraction, operationCompleteCallback, launchWizard);

            var nonFatalValidationIssues = new List<CreateSubVIFromSelectionValidationIssue>();
            CreateSubVIFromSelectionResult validationResult = createSubVIFromSelection.ValidateSelectionInternal(nonFatalValidationIssues);

            if (validationResult != CreateSubVIFromSelectionResult.Success)
            {
                createSubVIFromSelection.CallOperationCompleteCallbacks(validationResult, null, null);
                return;
            }
            if (nonFatalValidationIssues.Any())
            {
                // With non-fatal issues the user decides; ExecuteInternalAsync is passed as the
                // continuation and receives the user's response.
                createSubVIFromSelection.UserInteraction.HandleSelectionValidationIssues(nonFatalValidationIssues, createSubVIFromSelection.ExecuteInternalAsync);
            }
            else
            {
                await createSubVIFromSelection.ExecuteInternalAsync(CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI);
            }
        }

        /// <summary>
        /// Validates the current selection for create sub vi.
        /// </summary>
        /// <param name="host">The host that has the current selection.</param>
        /// <param name="validationIssues">The validation issues.</param>
        /// <returns>The result of the validation.</returns>
        public static CreateSubVIFromSelectionResult ValidateSelection(ICompositionHost host, IList<CreateSubVIFromSelectionValidationIssue> validationIssues)
        {
            // Only validation runs here, so no user interaction or callbacks are needed and null
            // is passed for them.
            var createSubVIFromSelection = new CreateSubVIFromSelection(host, null, null, null);
            return createSubVIFromSelection.ValidateSelectionInternal(validationIssues);
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="host">Host that is committing the CreateSubVIFromSelection.</param>
        /// <param name="userInteraction">The implementation of ICreateSubVIFromSelectionUserInteraction.</param>
        /// <param name="operationCompleteCallback">The callback delegate when the operation is complete.</param>
        /// <param name="launchWizard">Triggers the when the operation is in valid state to launch the wizard. If null, the wizard does not launch</param>
        protected internal CreateSubVIFromSelection(ICompositionHost host, ICreateSubVIFromSelectionUserInteraction userInteraction, CreateSubVIExecutionComplete operationCompleteCallback, LaunchWizard launchWizard)
        {
            this.Host = host;
            this.UserInteraction = userInteraction;
            this.OperationCompleteCallback = operationCompleteCallback;
            this.LaunchWizard = launchWizard;
            _terminalsInOriginalCode = new List<KeyValuePair<WireableTerminal, DataAccessor>>();
            _terminalsInOriginalCodeWithPartiallyDeletedWires = new List<KeyValuePair<WireableTerminal, WireableTerminal>>();
            _autoCreatedDataAccessors = new List<DataAccessor>();
            _implicitlySelectedDataAccessors = new List<DataAccessor>();
        }

        #region Implementation

        async Task ExecuteInternalAsync(CreateSubVIFromSelectionValidationIssueResponse userResponse)
        {
            if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.OperationNotAllowed)
            {
                CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.OperationCanceledByUser, null, null);
                return;
            }
            Diagram diagramToOwnNewSubVICall = GetCommonDiagramForSelection();

            // Another composite transaction is already open on the diagram, so a new interactive
            // transaction cannot be started; the request is reported as cancelled.
            if (diagramToOwnNewSubVICall.TransactionManager.ActiveCompositeTransaction != null)
            {
                CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.OperationCanceledByUser, null, null);
                return;
            }

            // Everything done to the original diagram from here until FinishExecuteInternal runs
            // inside this one interactive transaction, ended with cancel=false only when the
            // original code is replaced.
            IActiveTransaction originalDiagramTopLevelTransaction = diagramToOwnNewSubVICall.TransactionManager.BeginInteractiveTransaction("Create SubVI From Selection", this);
            // Border nodes are removed from the selection in FixupWireSelection; this tag is
            // needed so the diagram's batch rules do not delete them on their own while the
            // selection is rebuilt.
            originalDiagramTopLevelTransaction.AddTag(new BasicTag(CoreBatchRule.DoNotAutoDeleteBorderNodesTag));
            originalDiagramTopLevelTransaction.AddOrUpdateInteractiveOperationTag(InteractiveOperationKind.StructuralChange);

            // The position is computed before selection fixup, because fixup adds wires and
            // auto-created data accessors that would otherwise pull the centre toward the
            // selection edges.
            Point newSubVIPosition = CalculateSubVIPosition();

            await FixupSelectionAsync(diagramToOwnNewSubVICall);
            string serializedItems = SelectionTool.SerializeSelectedItems(NationalInstruments.Design.SerializationReason.InternalClipboard);

            // An empty serialization means nothing could be copied; the interactive transaction is
            // ended with cancel so the selection fixup and new data accessors are rolled back.
            if (serializedItems.Length == 0)
            {
                diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, true);
                originalDiagramTopLevelTransaction.Dispose();
                CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.EmptySelectionError, null, null);
                return;
            }

            Shell.Document origDocument = EditSite.ActiveDocument;
            Shell.Document newDocument = CreateNewVIFromSerializedSelection(serializedItems, origDocument, diagramToOwnNewSubVICall);
            UserInteraction.OnSubDefinitionCreated(newDocument);

            // With a wizard, finishing is deferred to PostWizardExecute, which the wizard calls
            // and which may replace the completion callback.
            if (this.LaunchWizard != null)
            {
                this.LaunchWizard(PostWizardExecute, userResponse, newDocument, diagramToOwnNewSubVICall,
                    originalDiagramTopLevelTransaction, newSubVIPosition);
            }
            else
            {
                FinishExecute(userResponse, newDocument, diagramToOwnNewSubVICall,
                    originalDiagramTopLevelTransaction, newSubVIPosition);
            }
        }

        void PostWizardExecute(CreateSubVIExecutionComplete operationCompleteCallback, CreateSubVIFromSelectionValidationIssueResponse userResponse,
            Shell.Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction,
            Point newSubVIPosition)
        {
            this.OperationCompleteCallback = operationCompleteCallback;
            FinishExecute(userResponse, newDocument, diagramToOwnNewSubVICall,
                    originalDiagramTopLevelTransaction, newSubVIPosition);
        }

        void FinishExecute(CreateSubVIFromSelectionValidationIssueResponse userResponse, Shell.Document newDocument,
            Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition)
        {
            // We are done creating the new VI, but we should wait for any newly linked items to
            // gain subroutine definitions before we callback from our operation.
            // Find all linked items.
            Envoy originalEnvoy = newDocument.Envoy;
            // Envoys under a null target are skipped; the new document's own envoy is appended so
            // its method call targets are waited on too.
            List<Envoy> newlyLinkedEnvoys = originalEnvoy.Project.GetLinkedEnvoys(originalEnvoy)
                .Where(e => !e.IsUnderNullTarget()).ToList();
            newlyLinkedEnvoys.Add(originalEnvoy);

            var methodCallTargets = new List<IMethodCallTarget>();
            newlyLinkedEnvoys.ForEach(e =>
            {
                methodCallTargets.AddRange(
                    e.QueryService<IMethodCallTarget>().Where(mct => !mct.Initialized));
            });

            // Targets that are already initialized are filtered out above; with none left there is
            // nothing to wait for and the operation finishes synchronously.
            int uninitializedTargetCount = methodCallTargets.Count();
            if (uninitializedTargetCount == 0)
            {
                FinishExecuteInternal(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
                return;
            }

            // Block user until the method call targets all initialize.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite(ActiveDesigner);
            System.IDisposable busyDisposable = editSite.SetBusy();
            Exception initializationException = null;
            foreach (var methodCallTarget in methodCallTargets)
            {
                // The callback counts down the shared uninitializedTargetCount; only the call that
                // brings it to zero releases the busy state and either cancels the top-level
                // transaction and rethrows the first recorded error, or finishes the operation.
                methodCallTarget.Initialize(null, (mct, error) =>
                {
                    // keep the initialization error if this is the first failure.
                    initializationException = initializationException ?? error;

                    // When all targets are initialized, complete the CreateSubVIFromSelection.
                    if (--uninitializedTargetCount == 0)
                    {
                        busyDisposable.Dispose();
                        if (initializationException != null)
                        {
                            originalDiagramTopLevelTransaction.Cancel();
                            // Rethrowing through ExceptionDispatchInfo keeps the original stack
                            // trace of the initialization error instead of starting a new one
                            // here.
                            ExceptionDispatchInfo.Capture(initializationException).Throw();
                        }
                        FinishExecuteInternal(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
                    }
                });
            }
        }

        void FinishExecuteInternal(CreateSubVIFromSelectionValidationIssueResponse userResponse, Shell.Document newDocument,
                                    Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition)
        {
            CreateSubVIFromSelectionResult result;
            MocCommonMethodCall newMethodCall = null;
            // Only ContinueCreatingSubVI edits the original diagram;
            // CreateSubVIButDoNotReplaceOriginalCode ends the interactive transaction with cancel,
            // undoing the selection fixup while keeping the new document.
            if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI)
            {
                var newVIName = new QualifiedName(newDocument.DocumentName);
                newMethodCall = ReplaceSelectedCodeWithSubVI(diagramToOwnNewSubVICall, newSubVIPosition, newVIName);
                result = CreateSubVIFromSelectionResult.Success;
                diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, false);
            }
            else if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.CreateSubVIButDoNotReplaceOriginalCode)
            {
                result = CreateSubVIFromSelectionResult.SuccessButCodeNotReplacedWithMethodCall;
                diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, true);
            }
            else
            {
                // The transaction is disposed before throwing because the normal dispose below is
                // never reached.
                originalDiagramTopLevelTransaction.Dispose();
                throw new NotSupportedException($"{"Create Sub VI From Selection -- Improperly handled validation issue response = ".NotLocalized()}{userResponse}");
            }
            originalDiagramTopLevelTransaction.Dispose();
            CallOperationCompleteCallbacks(result, newDocument, newMethodCall);

        }
        void CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult result, Shell.Document newDocument, MocCommonMethodCall newMethodCall)
        {
            // UserInteraction is called without a null check, so this path requires a non-null
            // UserInteraction; the static ValidateSelection instance never reaches it.
            UserInteraction.HandleExecutionComplete(result,newDocument, newMethodCall);
            if (OperationCompleteCallback != null)
            {
                OperationCompleteCallback(result, newDocument, newMethodCall);
            }

        }

        CreateSubVIFromSelectionResult ValidateSelectionInternal(IList<CreateSubVIFromSelectionValidationIssue> validationIssuesForUser)
        {
            if (!SelectionTool.SelectedElements.Any())
            {
                return CreateSubVIFromSelectionResult.EmptySelectionError;
            }
            // A selection made only of wires has no code to move and counts as empty.
            if (SelectionTool.SelectedElements.OfType<Wire>().Count() == SelectionTool.SelectedElements.Count())
            {
                return CreateSubVIFromSelectionResult.EmptySelectionError;
            }

            if (GetCommonDiagramForSelection() == null)
            {
                return CreateSubVIFromSelectionResult.CommonDiagramNotFoundError;
            }

            if (DetectDataAccesorsInsideSelectedLoop())
            {
                validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.LoopContainsDataAccessor);
            }
            if (DetectDataAccesorsIndicatorInsideSelectedCaseStructure())
            {
                validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.CaseStructureContainsIndicator);
            }
            if (DetectCyclesThatWouldBeCreated())
            {
                validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.CycleWouldBeCreated);
            }

            return CreateSubVIFromSelectionResult.Success;
        }

        /// <summary>
        /// Returns the diagram shared by all selected nodes and decorations, or null when they span
        /// more than one diagram. Elements with no diagram of their own, such as wires, are skipped
        /// and do not break the match.
        /// </summary>
        Diagram GetCommonDiagramForSelection()
        {
            Diagram selectionDiagram = null;
            foreach (IViewElement viewElement in SelectionTool.SelectedElements.OfType<IViewElement>())
            {
                Diagram curDiagram = null;
                if (viewElement is Node)
                {
                    curDiagram = (viewElement as Node).Diagram;
                }
                else if (viewElement is DiagramDecoration)
                {
                    curDiagram = (viewElement as DiagramDecoration).Owner as Diagram;
                }

                // If the first element has no diagram, selectionDiagram stays null and the next
                // element's diagram is taken instead.
                if (selectionDiagram == null)
                {
                    selectionDiagram = curDiagram;
                }
                else if ((curDiagram != null) && (selectionDiagram != curDiagram))
                {
                    selectionDiagram = null;
                    break;
                }
            }

            return selectionDiagram;
        }

        #region Validation
        delegate bool TraverseCheck(DataAccessor dataAccessor);

        bool DetectDataAccesorsInsideSelectedLoop()
        {
            return TraverseSelectionForDataAccessors(IsDataAccessorInsideSelectedLoop);
        }

        bool DetectDataAccesorsIndicatorInsideSelectedCaseStructure()
        {
            return TraverseSelectionForDataAccessors(IsDataAccessorIndicatorInsideSelectedCaseStructure);
        }

        /// <summary>
        /// Stops at the first data accessor for which the check is true, looking first at selected
        /// data accessors and then at those nested anywhere inside selected structures.
        /// </summary>
        bool TraverseSelectionForDataAccessors(TraverseCheck traverseCheck)
        {
            bool check = false;
            foreach (DataAccessor dataAccessor in SelectionTool.SelectedElements.OfType<DataAccessor>())
            {
                check = traverseCheck(dataAccessor);
                if (check)
                {
                    break;
                }
            }

            if (!check)
            {
                foreach (Structure structure in SelectionTool.SelectedElements.OfType<Structure>())
                {
                    structure.ForEachDescendantOfType<DataAccessor>(null, dataAccessor =>
                    {
                        // The descendant walk cannot be stopped early, so later accessors are
                        // skipped once a match is found.
                        if (!check)
                        {
                            check = traverseCheck(dataAccessor);
                        }
                    });

                    if (check)
                    {
                        break;
                    }
                }
            }

            return check;
        }

        /// <summary>
        /// A cycle would be created when data leaves the selection, passes through unselected
        /// nodes, and comes back into the selection; the new subVI call would then feed itself.
        /// </summary>
        bool DetectCyclesThatWouldBeCreated()
        {
            bool cycleIsFound = false;
            // The set is shared across all starting nodes so each unselected node is expanded at
            // most once, which also stops endless walking around loops outside the selection.
            var visitedNodesOutsideSelection = new HashSet<Node>();
            foreach (Node selectedNode in SelectionTool.SelectedElements.OfType<Node>())
            {
                IEnumerable<Terminal> terminals = selectedNode.Terminals;
                if (terminals != null)
                {
                    // Starting from selected nodes, reaching another selected node directly is not
                    // a cycle, so null is passed for the selected-node handler; only after leaving
                    // the selection does HandleSelectedNode report a return.
                    cycleIsFound = TraverseDiagramForCycles(terminals, visitedNodesOutsideSelection, null, HandleNotSelectedNode);
                    if (cycleIsFound)
                    {
                        break;
                    }
                }
            }

            visitedNodesOutsideSelection.Clear();
            return cycleIsFound;
        }

        delegate bool HandleFoundNode(Node node, HashSet<Node> visitedNodesOutsideSelection);

        /// <summary>
        /// Follows each output terminal along its wire to the nodes it feeds and lets the handlers
        /// decide whether that node closes a cycle. Returns true as soon as one handler does.
        /// </summary>
        bool TraverseDiagramForCycles(IEnumerable<Terminal> terminals, HashSet<Node> visitedNodesOutsideSelection, HandleFoundNode handleSelectedNodeFound,
            HandleFoundNode handleNotSelectedNodeFound)
        {
            foreach (Terminal localTerminal in terminals)
            {
                if (localTerminal.Direction == Direction.Output)
                {
                    //Feedback nodes won't ever be included in a cycle because
                    //       Feedback node nodes are only executed on the iteration of 
                    //          a loop that follows the loop iteration where the Feedback
                    //          Node was executed, and never on the same iteration.
                    var feedbackNode = GetOwningNode(localTerminal) as FeedbackNode;

                    // An unselected feedback node breaks the path, because its value is only used
                    // on the next loop iteration.
                    if ((feedbackNode == null) || (IsElementSelected(feedbackNode)))
                    {
                        // Examine the other terminals on the wire.
                        var wireTerminal = localTerminal.ConnectedTerminal as WireTerminal;
                        if (wireTerminal != null)
                        {
                            foreach (Terminal wireterminal in wireTerminal.Wire.Terminals)
                            {
                                // Output-direction wire terminals are the wire ends that deliver
                                // data to a node's input; the terminal the walk arrived on is
                                // excluded.
                                if ((wireterminal.Direction == Direction.Output) && (wireTerminal != wireterminal))
                                {
                                    Node owningNode = GetOwningNode(wireterminal.ConnectedTerminal);
                                    if (owningNode != null)
                                    {
                                        bool browseTheNode = false;
                                        if (IsElementSelected(owningNode))
                                        {
                                            if (handleSelectedNodeFound != null)
                                            {
                                                browseTheNode = handleSelectedNodeFound(owningNode, visitedNodesOutsideSelection);
                                            }
                                        }
                                        else
                                        {
                                            if (handleNotSelectedNodeFound != null)
                                            {
                                                browseTheNode = handleNotSelectedNodeFound(owningNode, visitedNodesOutsideSelection);
                                            }
                                        }
                                        if (browseTheNode)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;

        }

        bool HandleSelectedNode(Node node, HashSet<Node> visitedNodesOutsideSelection)
        {
            return true;
        }

        bool HandleNotSelectedNode(Node node, HashSet<Node> visitedNodesOutsideSelection)
        {
            bool result = false;
            // Already-visited nodes return false, so a node reached along two paths is only
            // explored once.
            if (!visitedNodesOutsideSelection.Contains(node))
            {
                visitedNodesOutsideSelection.Add(node);

                result = TraverseDiagramForCycles(node.Terminals, visitedNodesOutsideSelection, HandleSelectedNode,
                    HandleNotSelectedNode);
            }
            return result;
        }

        /// <summary>
        /// Climbs the owner chain, because a terminal can belong to an element nested below the
        /// node, such as a border node part.
        /// </summary>
        Node GetOwningNode(Terminal terminal)
        {
            if (terminal != null)
            {
                Element element = terminal.Owner;
                while (element != null)
                {
                    Node owningNode = element as Node;
                    if (owningNode != null)
                    {
                        return owningNode;
                    }
                    element = element.Owner;
                }
            }
            return null;
        }

        bool IsDataAccessorInsideSelectedLoop(DataAccessor dataAccessor)
        {
            bool check = false;
            Loop firstAncestorLoop = dataAccessor.GetFirstAncestorOfType<Loop>();
            if (firstAncestorLoop != null)
            {
                check = IsElementSelected(firstAncestorLoop);
            }
            return check;
        }

        /// <summary>
        /// Only data accessors with Direction.Input are checked here, which the validation names as
        /// indicators inside a selected case structure.
        /// </summary>
        bool IsDataAccessorIndicatorInsideSelectedCaseStructure(DataAccessor dataAccessor)
        {
            bool check = false;
            if (dataAccessor.Direction == Direction.Input)
            {
                CaseDiagram firstAncestorCaseDiagram = dataAccessor.GetFirstAncestorOfType<CaseDiagram>();
                if (firstAncestorCaseDiagram != null)
                {
                    // Selecting the case diagram, or any owner above it, makes the check true.
                    check = IsElementSelected(firstAncestorCaseDiagram);
                }
            }
            return check;
        }
        #endregion

        /// <summary>
        /// All selection edits are batched into one change notification; the sort runs after the
        /// batch because the list is complete only after accessors are auto-created.
        /// </summary>
        async Task FixupSelectionAsync(Diagram diagramToOwnNewSubVICall)
        {
            using (SelectionTool.BeginSelectionChanges())
            {
                FixupWireSelection();
                RecordDataAccessorTerminalsInSelection();
                await CreateDataAccessorsForWireEndPointsNotInSelectionAsync(diagramToOwnNewSubVICall);
            }
            // sort data accessors in the order they appear in the original code
            _terminalsInOriginalCode.Sort(TerminalsInOriginalVIPositionComparison);
        }

        /// <summary>
        /// Inputs sort before outputs; within the same direction, order follows position, matching
        /// how ConnectDataAccessorsToConnectorPane orders the connector pane so terminals line up
        /// by index.
        /// </summary>
        int TerminalsInOriginalVIPositionComparison(KeyValuePair<WireableTerminal, DataAccessor> a, KeyValuePair<WireableTerminal, DataAccessor> b)
        {
            var dataAccessorA = a.Value;
            var dataAccessorB = b.Value;
            int returnVal;

            if (dataAccessorA.Direction == Direction.Input && dataAccessorB.Direction == Direction.Output)
            {
                returnVal = -1;
            }
            else if (dataAccessorA.Direction == Direction.Output && dataAccessorB.Direction == Direction.Input)
            {
                returnVal = 1;
            }
            else
            {
                returnVal = DataAccessorPositionComparison(dataAccessorA, dataAccessorB);
            }

            return returnVal;
        }

        #region FixupWireSelection methods
        /// <summary>
        /// After this, a selected wire stays selected only if at least one end connects into the
        /// selection, and every wire touching a selected node is selected. Border nodes are dropped
        /// first so they are not copied as standalone items.
        /// </summary>
        void FixupWireSelection()
        {
            var wiresToBeSelected = new List<Wire>();
            var wiresToBeRemoved = new List<Wire>();
            // Remove all border nodes in the beginning
            foreach (BorderNode borderNode in SelectionTool.SelectedElements.OfType<BorderNode>().ToList())
            {
                SelectionTool.DeselectItem(borderNode);
            }
            foreach (Element element in SelectionTool.SelectedElements)
            {
                if (element is Wire)
                {
                    Wire selectedWire = (Wire)element;
                    bool needsToBeSelected = false;
                    foreach (Terminal wireTerminal in selectedWire.Terminals)
                    {
                        needsToBeSelected = IsElementSelected(wireTerminal.ConnectedTerminal);
                        if (needsToBeSelected)
                        {
                            break;
                        }
                    }
                    if (needsToBeSelected)
                    {
                        wiresToBeSelected.Add(selectedWire);
                    }
                    else
                    {
                        wiresToBeRemoved.Add(selectedWire);
                    }
                }
                else if (element is Node)
                {
                    foreach (Terminal nodeTerminal in ((Node)element).Terminals)
                    {
                        if (nodeTerminal.ConnectedTerminal != null)
                        {
                            // Assumes any connected node terminal is attached to a wire terminal
                            // whose owner is a Wire; the cast throws otherwise.
                            wiresToBeSelected.Add((Wire)nodeTerminal.ConnectedTerminal.Owner);
                        }
                    }
                }
            }

            // Deselecting and then reselecting with ButtonClickSelect makes the selection tool
            // select the wire in full, not just the segments picked before.
            foreach (Wire wire in wiresToBeSelected)
            {
                SelectionTool.DeselectItem(wire);
                SelectionTool.SelectItem(wire, false, DesignerSelectionMode.ButtonClickSelect);
            }

            foreach (Wire wireToRemove in wiresToBeRemoved)
            {
                SelectionTool.DeselectItem(wireToRemove);
            }
        }
        #endregion

        #region LabVIEW Special Handling for DataAccessors

        /// <summary>
        /// Records the terminal of every data accessor that moves into the subVI, so the call can
        /// be wired back to the same data later.
        /// </summary>
        void RecordDataAccessorTerminalsInSelection()
        {
            foreach (DataAccessor dataAccessor in SelectionTool.SelectedElements.OfType<DataAccessor>())
            {
                _terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, DataAccessor>(dataAccessor.Terminal, dataAccessor));
            }

            // verify structure contents. 
            // eg, the terminal of data accessors inside the structure need to be recorded.
            // if the data accessor is not explicitly selected, then it must become selected
            // for correct wire operation behavior. However, the data accessor itself will need
            // to be moved outside the structure.
            foreach (Structure structure in SelectionTool.SelectedElements.OfType<Structure>())
            {
                // Accessors inside a selected structure are also marked implicitly selected;
                // DeleteSelectedCodeFromOriginalVI moves them out of the structure instead of
                // deleting them.
                structure.ForEachDescendantOfType<DataAccessor>(null, dataAccessor =>
                    {
                        _terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, DataAccessor>(dataAccessor.Terminal, dataAccessor));
                        _implicitlySelectedDataAccessors.Add(dataAccessor);
                    });
            }
        }

        /// <summary>
        /// For every selected wire end that leaves the selection, or ends on a node that cannot
        /// move, a data accessor is added at that end so the subVI gets a parameter there.
        /// </summary>
        async Task CreateDataAccessorsForWireEndPointsNotInSelectionAsync(Diagram diagramToOwnNewSubVICall)
        {
            var modifiedWires = new List<Wire>();
            var terminalsToDisconnect = new List<WireTerminal>();
            // Targets of the outside terminals are loaded before
            // DataAccessor.CreateFromTerminalAsync runs, and stay loaded until the transaction is
            // done.
            using (await EnsureQualifiedTargetsLoadedAsync())
            {
                using (diagramToOwnNewSubVICall.TransactionManager.BeginAtomicAction())
                {
                    using (IActiveTransaction originalDiagramInnerTransaction =
                                        diagramToOwnNewSubVICall.TransactionManager.BeginTransaction(
                                            "Create Terminals For Wire End Points Not In Selection", TransactionPurpose.InfrastructureSetup))
                    {
                        var mapWireTerminalsToNewDataAccessors = new List<KeyValuePair<WireTerminal, DataAccessor>>();
                        foreach (Element element in SelectionTool.SelectedElements)
                        {
                            var wire = element as Wire;
                            if (wire != null)
                            {
                                // There can be 0-2 new endpoints, create at most 1 input and output accessor per wire, shared by all branches
                                DataAccessor newInputDataAccessor = null;
                                DataAccessor newOutputDataAccessor = null;

                                bool wireModified = false;
                                foreach (WireTerminal terminal in wire.WireTerminals)
                                {
                                    // If it's wired to something selected, see if it's allowed to create a DataAccessor there
                                    bool connectedToSelection = IsElementSelected(terminal.ConnectedTerminal.Owner);
                                    bool connectionMoveable = IsNodeMoveableToNewDiagram(terminal.ConnectedTerminal.Owner);

                                    if (!connectedToSelection || !connectionMoveable)
                                    {
                                        var connectedTerminal = (WireableTerminal)terminal.ConnectedTerminal;

                                        // A wire end that reads data outside the selection, while
                                        // the wire's source is also outside, needs no new
                                        // parameter. That reader is detached here and rewired
                                        // straight to the outside source once the call is in
                                        // place.
                                        if (terminal.ConnectedTerminal.Direction == Direction.Input)
                                        {
                                            // If the wire's source lies outside the selection, keep that connection
                                            // and recreate the wire segment once the subVI call is wired.
                                            bool duplicateBranchFound = false;
                                            foreach (WireTerminal wterminal in wire.WireTerminals.Where(t=>t.ConnectedTerminal.Direction == Direction.Output))
                                            {
                                                if (!IsElementSelected(wterminal.ConnectedTerminal.Owner))
                                                {
                                                    _terminalsInOriginalCodeWithPartiallyDeletedWires.Add(new KeyValuePair<WireableTerminal, WireableTerminal>(
                                                            wterminal.ConnectedTerminal as WireableTerminal, connectedTerminal));
                                                    terminalsToDisconnect.Add(terminal);
                                                    wireModified = true;
                                                    duplicateBranchFound = true;
                                                    break;
                                                }
                                            }

                                            if (duplicateBranchFound)
                                            {
                                                continue;
                                            }
                                        }

                                        // Wiring waits until every accessor exists, so the
                                        // terminal lookups above still see the original
                                        // connections.
                                        DataAccessor newEndPointDataAccessor = await CreateOrUpdateDataAccessorAsync(newInputDataAccessor, newOutputDataAccessor, connectedTerminal);
                                        if (connectedTerminal.Direction == Direction.Input)
                                        {
                                            newInputDataAccessor = newEndPointDataAccessor;
                                        }
                                        else
                                        {
                                            newOutputDataAccessor = newEndPointDataAccessor;
                                        }


                                        wireModified = true;
                                        mapWireTerminalsToNewDataAccessors.Add(new KeyValuePair<WireTerminal, DataAccessor>(terminal, newEndPointDataAccessor));
                                        _terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, DataAccessor>(connectedTerminal, newEndPointDataAccessor));
                                        _autoCreatedDataAccessors.Add(newEndPointDataAccessor);
                                    }
                                }

                                // Only wires that actually changed are reselected and cleaned of
                                // dangling segments.
                                if (wireModified)
                                {
                                    modifiedWires.Add(wire);
                                }


                                // Reset temporaries for next iteration.
                                newInputDataAccessor = null;
                                newOutputDataAccessor = null;
                            }
                        }

                        // Connecting the wires is deferred until all data accessors are created.
                        foreach (KeyValuePair<WireTerminal, DataAccessor> wireTerminalMap in mapWireTerminalsToNewDataAccessors)
                        {
                            WireTerminal wireTerminal = wireTerminalMap.Key;
                            DataAccessor dataAccessor = wireTerminalMap.Value;
                            // Rewiring happens only after all accessors exist; connecting earlier
                            // would change ConnectedTerminal for wire terminals still being read
                            // by the loop above.
                            wireTerminal.ConnectedTerminal = dataAccessor.Terminal;
                        }

                        // Disconnect the terminals whose wire segments are recreated later
                        foreach (WireTerminal wireterminal in terminalsToDisconnect)
                        {
                            // The wire terminal is cleared and removed, so its segment is rebuilt
                            // by the recreate-wires transaction in CreateAndWireSubVICallToNewVI.
                            wireterminal.ConnectedTerminal = null;
                            ((Wire)wireterminal.Owner).RemoveWireTerminal(wireterminal);
                        }

                        foreach (Wire wire in modifiedWires)
                        {
                            wire.RemoveDanglingSegments();
                        }

                        originalDiagramInnerTransaction.Commit();
                    }
                }
            }
            // Select the new wires and hidden data accessors
            foreach (Wire wire in modifiedWires)
            {
                SelectionTool.DeselectItem(wire);
                SelectionTool.SelectItem(wire, false, DesignerSelectionMode.ButtonClickSelect);
            }
            // Auto-created accessors are selected so they are copied into the new VI; they are
            // deleted from the original again later.
            foreach (DataAccessor dataAccessor in _autoCreatedDataAccessors)
            {
                SelectionTool.SelectItem(dataAccessor, false, DesignerSelectionMode.ButtonClickSelect);
            }
        }

        async Task<IDisposable> EnsureQualifiedTargetsLoadedAsync()
        {
            IEnumerable<ILockedSourceFile> lsfs;
            var envoys = new HashSet<Envoy>();

            foreach (Wire wire in SelectionTool.SelectedElements.OfType<Wire>())
            {
                foreach (WireTerminal wireTerminal in wire.WireTerminals)
                {
                    var terminal = (WireableTerminal)wireTerminal.ConnectedTerminal;
                    if (!IsElementSelected(terminal.Owner))
                    {
                        var connectable = terminal.Connectable as IQualifiedSource;
                        if (connectable != null)
                        {
                            foreach (IQualifiedDependency dependency in connectable.Dependencies)
                            {
                                foreach (Envoy env in dependency.QualifiedTargets)
                                {
                                    envoys.Add(env);
                                }
                            }
                        }
                    }
                }
            }
            lsfs = await envoys.TryLoadEnvoysAsync(AsyncTaskPriorityToken.WorkerNormal);
            return new DisposeAction(() =>
            {
                lsfs.DisposeAll();
            });
        }

        /// <summary>
        /// Returns the accessor to use for one wire end. A new one is made if none exists yet for
        /// this direction; otherwise the existing one moves to this terminal when the terminal
        /// sorts earlier.
        /// </summary>
        async Task<DataAccessor> CreateOrUpdateDataAccessorAsync(DataAccessor newInputDataAccessor, DataAccessor newOutputDataAccessor, WireableTerminal connectedTerminal)
        {
            bool isInput = connectedTerminal.Direction == Direction.Input;
            DataAccessor newEndPointDataAccessor = isInput ? newInputDataAccessor : newOutputDataAccessor;

            float terminalLeft = connectedTerminal.HotspotDiagramPoint.Point.X;
            float terminalTop = connectedTerminal.HotspotDiagramPoint.Point.Y - TerminalHotspots.SmallTerminalHotspotOffset;

            if (newEndPointDataAccessor == null)
            {
                // Duplicate an existing data accessor, or create one from the terminal.
                var dataAccessor = connectedTerminal.Owner as DataAccessor;
                if (dataAccessor != null)
                {
                    newEndPointDataAccessor = dataAccessor.DuplicateDataAccessor();
                }
                else
                {
                    newEndPointDataAccessor = await DataAccessor.CreateFromTerminalAsync(connectedTerminal, !isInput);
                }

                // Place the new data accessor close to the source terminal to keep the wires short.
                if (isInput)
                {
                    // An input terminal gets its accessor 21 units to its right and an output
                    // terminal 21 units to its left of the accessor's own width, so the short wire
                    // runs toward the terminal. A terminal at X=100 with an accessor 30 wide gives
                    // Left 121 for an input and 49 for an output.
                    newEndPointDataAccessor.Left = terminalLeft + 21;
                }
                else
                {
                    newEndPointDataAccessor.Left = terminalLeft - newEndPointDataAccessor.Width - 21;
                }

                newEndPointDataAccessor.Top = terminalTop;
            }
            else
            {
                // Already have an appropriate data accessor; move it to the terminal if the terminal comes first.
                if (TerminalPositionComparison(terminalLeft, terminalTop, newEndPointDataAccessor.Left, newEndPointDataAccessor.Top, connectedTerminal.Direction) < 0)
                {
                    newEndPointDataAccessor.Left = terminalLeft;
                    newEndPointDataAccessor.Top = terminalTop;
                }
            }

            return newEndPointDataAccessor;
        }

        /// <summary>
        /// An element counts as selected if it or any of its owners is in the selection, so
        /// contents of a selected structure count too.
        /// </summary>
        bool IsElementSelected(Element element)
        {
            bool selected = false;
            while (!selected && element != null)
            {
                selected = SelectionTool.SelectedElements.Contains(element);
                if (!selected)
                {
                    element = element.Owner;
                }
            }
            return selected;
        }
        /// <summary>
        /// Built-in structure parts cannot move into another diagram; wire ends on them get an
        /// accessor even when the structure is selected.
        /// </summary>
        bool IsNodeMoveableToNewDiagram(Element node)
        {
            return (!(node is IStructureBuiltIn));
        }
        #endregion LabVIEW Special Handling for DataAccessors

        #region VI creation

        #region Create New VI
        /// <summary>
        /// Gets the model definition type to use for the new document.
        /// </summary>
        protected internal BindingKeyword GetModelDefinitionTypeForNewDocument(Diagram diagramToOwnNewSubVICall, Envoy originalEnvoy, ITargetScopeService newSourceFileReferenceOwningScope)
        {
            IProvideModelDefinitionType originalModelDefinitionInformation =
                diagramToOwnNewSubVICall.GetFirstSelfAndAncestorOfType<IProvideModelDefinitionType>();

            // An overriding model definition type takes priority over the plain one when it is not
            // empty.
            var newDocModelDefinitionType = !originalModelDefinitionInformation.OverridingModelDefinitionType.IsEmpty()
                ? originalModelDefinitionInformation.OverridingModelDefinitionType
                : originalModelDefinitionInformation.ModelDefinitionType;

            // If the type is not supported under the owning scope, fall back to the original envoy's type.
            if (!CreateItemsInScopeRulesHelper.IsSupportedUnderScope(newSourceFileReferenceOwningScope,
                newDocModelDefinitionType))
            {
                newDocModelDefinitionType = !originalEnvoy.OverridingModelDefinitionType.IsEmpty() ?
                        originalEnvoy.OverridingModelDefinitionType : originalEnvoy.ModelDefinitionType;
            }
            return newDocModelDefinitionType;
        }

        Shell.Document CreateNewVIFromSerializedSelection(string serializedItems, Shell.Document origDocument, Diagram diagramToOwnNewSubVICall)
        {
            // Copy, de-duplicate, connector-pane set-up and property copy run inside one
            // transaction on the new diagram, in this order; the connector pane needs the
            // duplicates disconnected first.
            Action<RootDiagram> newVIAction = newVIDiagram =>
            {
                using (IActiveTransaction transaction = newVIDiagram.TransactionManager.BeginTransaction("Merge Items into new VI"))
                {
                    CopySelectionIntoNewVI(newVIDiagram, serializedItems);
                    DisconnectDuplicateDataAccessorsInNewVI(newVIDiagram);
                    ConnectDataAccessorsToConnectorPane(newVIDiagram);
                    CopyDefinitionProperties(newVIDiagram.Definition);
                    transaction.Commit();
                }
            };
            return CreateNewDocumentInTheSameHierarchy(origDocument, diagramToOwnNewSubVICall, newVIAction, "Create Sub VI From Selection");
        }

        /// <summary>
        /// Creates a new document next to the original document and fills its root diagram.
        /// </summary>
        /// <param name="diagramAction">Method to create the diagram content of the new document.</param>
        protected Shell.Document CreateNewDocumentInTheSameHierarchy(Shell.Document origDocument, Diagram diagramToOwnNewSubVICall, Action<RootDiagram> diagramAction, string actionDescription)
        {
            IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            ITargetScopeService originalTargetScope = origDocument.Envoy.GetOwningTargetScope();
            Element originalEnvoyParent = origDocument.Envoy.Owner;
            BindingKeyword newDocModelDefinitionType = GetModelDefinitionTypeForNewDocument(diagramToOwnNewSubVICall, origDocument.Envoy, originalTargetScope);
            ILockedSourceFile newlyCreatedVisiatelessDocument = null;
            Shell.Document newlyCreatedDocument;
            try
            {
                // Transaction for the entire operation.
                using (IActiveTransaction mainTransaction =
                    origDocument.Envoy.EnvoyManager.TransactionManager.BeginTransaction(actionDescription))
                {
                    using (IActiveTransaction transaction = origDocument.Envoy.EnvoyManager.TransactionManager.BeginTransaction("Create new document."))
                    {
                        transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
                        newlyCreatedVisiatelessDocument = origDocument.Envoy.Project.CreateNewFile(originalEnvoyParent, newDocModelDefinitionType);

                        // Add new VI to same folder as owner, if appropriate.
                        var folderPath = LongPath.Combine(LongPath.GetDirectoryName(origDocument.ReferencedFileService.RelativeStoragePath), newlyCreatedVisiatelessDocument.Envoy.Name.Last);
                        newlyCreatedVisiatelessDocument.Envoy.GetReferencedFileService().StoragePath = folderPath;
                        transaction.Commit();
                    }

                    // Populate the new document with selection.
                    Envoy newlyCreatedEnvoy = newlyCreatedVisiatelessDocument.Envoy;

                    // Find a RootDiagram
                    var diagram = newlyCreatedEnvoy.ReferenceDefinition
                        .GetDescendantsBreadthFirst(null)  // Does a recursive search of direct descendants first.
                        .OfType<RootDiagram>()             // Look only for RootDiagrams
                        .FirstOrDefault();                 // Use the first one we encounter.
                    if (diagram == null)
                    {
                        throw new NotSupportedException(
                            "Create Sub VI -- Failed to find a Root Diagram in the new Document. Document :" + newlyCreatedEnvoy.MakeAbsoluteQualifiedName());
                    }
                    diagramAction(diagram);

                    // Add references to the new file next to each linked envoy in the same envoy manager.
                    IProject project = documentManager.ActiveProject;
                    foreach (Envoy linkedEnvoy in project.GetLinkedEnvoys(origDocument.Envoy))
                    {
                        ITargetScopeService owningLinkedTarget = linkedEnvoy.GetOwningTargetScope();
                        var originalInSameSLLB = linkedEnvoy.EnvoyManager == origDocument.Envoy.EnvoyManager;

                        // A reference is added only for linked envoys in the same envoy manager,
                        // whose target has no mirror name and is not under a null target.
                        if (owningLinkedTarget.MirrorName.IsEmpty && !owningLinkedTarget.Envoy.IsNullTargetOrUnderNullTarget() && originalInSameSLLB)
                        {
                            using (IActiveTransaction linkTrans = linkedEnvoy.EnvoyManager.TransactionManager.BeginTransaction("Create Links to New Document"))
                            {
                                linkedEnvoy.Owner.AddDuplicateFileReference(newlyCreatedEnvoy.GetReferencedFileService());
                                linkTrans.Commit();
                            }
                        }
                    }
                    mainTransaction.Commit();
                }
                newlyCreatedDocument = documentManager.BindDocument(newlyCreatedVisiatelessDocument.Envoy);

                if (newlyCreatedDocument == null)
                {
                    throw new NotSupportedException($"Create Sub VI -- Failed to create a Document of type = {newDocModelDefinitionType}" +
                                                    $"Document Name :{newlyCreatedVisiatelessDocument.Envoy.MakeAbsoluteQualifiedName()}");

                }
            }
            finally
            {
                // Release the newly created source file.
                newlyCreatedVisiatelessDocument.Dispose(); 
            }

            return newlyCreatedDocument;
        }

        void CopyDefinitionProperties(Definition newDefinition)
        {
            var newfunctionDefinition = newDefinition as FunctionDefinition;

            // Copy the reentrancy and inline setting into the new function definition.
            var originalDefinition = EditSite.ActiveDocument.Envoy.ReferenceDefinition as
                FunctionDefinition;

            if ((newfunctionDefinition != null) && (originalDefinition != null))
            {
                using (
                    IActiveTransaction transaction =
                        newfunctionDefinition.TransactionManager.BeginTransaction(
                            "Copy definition properties into new subVI",
                            TransactionPurpose.InfrastructureSetup))
                {
                    newfunctionDefinition.Reentrancy = originalDefinition.Reentrancy;
                    newfunctionDefinition.InlineIntoCaller = originalDefinition.InlineIntoCaller;

                    transaction.Commit();
                }
            }
        }

        void CopySelectionIntoNewVI(Diagram newVIDiagram, string serializedItems)
        {
            using (IActiveTransaction transaction = newVIDiagram.TransactionManager.BeginTransaction("Merge code into new subVI", TransactionPurpose.InfrastructureSetup))
            {
                newVIDiagram.Paste(serializedItems, Host);
                transaction.Commit();
            }
        }

        /// <summary>
        /// After pasting, two accessors for the same data item would yield the same parameter
        /// twice; every one after the first for a data item is disconnected from the duplicate.
        /// </summary>
        void DisconnectDuplicateDataAccessorsInNewVI(Diagram newVIDiagram)
        {
            var duplicateDataAccessors = new List<DataAccessor>();
            var dataItems = new HashSet<DataItem>();
            newVIDiagram.ForEachDescendantOfType<DataAccessor>(null, dataAccessor =>
            {
                if (dataItems.Contains(dataAccessor.DataItem))
                {
                    duplicateDataAccessors.Add(dataAccessor);
                }
                else
                {
                    dataItems.Add(dataAccessor.DataItem);
                }
            });

            if (duplicateDataAccessors.Any())
            {
                using (IActiveTransaction transaction = newVIDiagram.TransactionManager.BeginTransaction("Disconnect duplicate data accessors", TransactionPurpose.InfrastructureSetup))
                {
                    foreach (DataAccessor dupAccessor in duplicateDataAccessors)
                    {
                        dupAccessor.DisconnectFromDuplicate();
                    }
                    transaction.Commit();
                }
            } 
        }

        /// <summary>
        /// Compares two terminals based on their position where Top is more important (interpreted as Y) and Direction is less important (interpreted as X).
        /// </summary>
        /// <returns>-1 if A is before B, 0 if A is the same as B, and 1 if A is after B.</returns>
        int TerminalPositionComparison(double leftA, double topA, double leftB, double topB, Direction direction)
        {
            int result = 0;

            if (topA < topB)
            {
                result = -1;
            }
            else if (topA > topB)
            {
                result = 1;
            }
            else if (leftA < leftB)
            {
                result = direction == Direction.Input ? -1 : 1;
            }
            else if (leftA > leftB)
            {
                result = direction == Direction.Input ? 1 : -1;
            }
            return result;
        }

        int DataAccessorPositionComparison(DataAccessor a, DataAccessor b)
        {
            // Both positions are converted to root-diagram coordinates so accessors inside
            // different nested structures can be compared.
            var diagram = a
                .Diagram
                .FindRootDiagram();
            var aLocation = a.TransformPoint(new Point(), diagram);
            var bLocation = b.TransformPoint(new Point(), diagram);

            return TerminalPositionComparison(aLocation.X, aLocation.Y, bLocation.X, bLocation.Y, a.Direction);
        }

        /// <summary>
        /// Connects all data accessors inside the given diagram to the connector pane,
        /// inputs first, each group ordered by position.
        /// </summary>
        void ConnectDataAccessorsToConnectorPane(Diagram newVIDiagram)
        {
            var subVIInputs = new List<DataAccessor>();
            var subVIOutputs = new List<DataAccessor>();
            using (IActiveTransaction transaction = newVIDiagram.TransactionManager.BeginTransaction("Connect data accessors to connector pane", TransactionPurpose.InfrastructureSetup))
            {
                // Collect all inputs and outputs into lists
                newVIDiagram.ForEachDescendantOfType<DataAccessor>(null, dataAccessor =>
                {
                    // The connected direction default of the data item, not the accessor's own
                    // direction, decides whether it becomes an input or output parameter.
                    if (dataAccessor.DataItem.GetConnectedDirectionDefault() == ParameterCallDirection.Input)
                    {
                        subVIInputs.Add(dataAccessor);
                    }
                    else
                    {
                        subVIOutputs.Add(dataAccessor);
                    }
                });

                // Sorting uses the same comparison as the recorded original terminals, so
                // connector-pane index N matches the Nth recorded accessor in
                // WireOriginalCodeToMethodCall.
                subVIInputs.Sort(DataAccessorPositionComparison);
                subVIOutputs.Sort(DataAccessorPositionComparison);

                // Add each input to the end of the connector pane's input list
                ConnectorPane connectorPane = ((FunctionDefinition)(newVIDiagram.GetVirtualInstrument())).ConnectorPane;
                foreach (var dataAccessor in subVIInputs)
                {
                    connectorPane.AddParameter(dataAccessor.DataItem);
                }
                foreach (var dataAccessor in subVIOutputs)
                {
                    connectorPane.AddParameter(dataAccessor.DataItem);
                }

                transaction.Commit();
            }
        }
        #endregion

        /// <summary>
        /// Replaces the selected code with a SubVI call to the given VI
        /// </summary>
        /// <param name="owningDiagram">Diagram that owns the selected code</param>
        /// <param name="newSubVICenterPointPosition">New position for the subVI</param>
        /// <param name="newVIName">New name for the subVI</param>
        MocCommonMethodCall ReplaceSelectedCodeWithSubVI(Diagram owningDiagram, Point newSubVICenterPointPosition, QualifiedName newVIName)
        {
            MocCommonMethodCall methodCall;
            using (var transaction = owningDiagram.TransactionManager.BeginTransaction("Replace Selected Code with SubVI", TransactionPurpose.InfrastructureSetup))
            {
                // The old code is deleted first so the new call can be placed over the space it
                // left and wired to the kept outside terminals.
                DeleteSelectedCodeFromOriginalVI(owningDiagram);
                methodCall = CreateAndWireSubVICallToNewVI(owningDiagram, newSubVICenterPointPosition, newVIName);

                transaction.Commit();
            }
            return methodCall;
        }
        #endregion VI creation

        #region Update Original VI
        /// <summary>
        /// Deletes the old code that was selected in the original VI
        /// </summary>
        void DeleteSelectedCodeFromOriginalVI(Diagram owningDiagram)
        {
            SelectionToolViewModel selectionTool = this.SelectionTool;
            Verifier.VerifyValueIsNotNull(selectionTool, "SelectionTool");
            
            // Deselect the data accessors one at a time so they are not deleted with the selection.
            bool anotherPassIsNeeded;
            // Deselecting changes SelectedElements while it is being enumerated, so each pass
            // removes one accessor, leaves the loop, and starts over until a pass finds none.
            do
            {
                anotherPassIsNeeded = false;
                int previouslySelectedElementCount = selectionTool.SelectedElements.Count();
                foreach (DataAccessor dataAccessor in selectionTool.SelectedElements.OfType<DataAccessor>())
                {
                    anotherPassIsNeeded = true;
                    selectionTool.DeselectItem(dataAccessor);
                    
                    // Deselecting must shrink the selection by exactly one item.
                    if (selectionTool.SelectedElements.Count() == previouslySelectedElementCount - 1)
                    {
                        break;
                    }
                    throw new ArgumentException($"{"Create SubVI From Selection -- An item was deselected, but the selection size is still the same -- Selected Elements Count = ".NotLocalized()}" +
                                                $"{selectionTool.SelectedElements.Count()}, Previous Item Count = {previouslySelectedElementCount}");
                }
            } while (anotherPassIsNeeded);
            
            // Auto-created accessors exist only to carry parameters into the new VI; reselecting
            // them gets them deleted with the old code.
            foreach (DataAccessor dataAccessor in _autoCreatedDataAccessors)
            {
                // The auto-created data accessors are selected so they are deleted along with the original code.
                selectionTool.SelectItem(dataAccessor, false, DesignerSelectionMode.ButtonClickSelect);
            }

            // Move the implicitly selected data accessors out of the selection so they won't get deleted.
            using (IActiveTransaction transaction = owningDiagram.TransactionManager.BeginTransaction("Move implicitly selected DataAccessors out of selection", TransactionPurpose.InfrastructureSetup))
            {
                foreach (DataAccessor dataAccessor in _implicitlySelectedDataAccessors)
                {
                    // remove from structure
                    Point targetLocation = dataAccessor.TransformPoint(new Point(), owningDiagram);
                    ((IViewElement)dataAccessor).Top = (float)targetLocation.Y;
                    ((IViewElement)dataAccessor).Left = (float)targetLocation.X;
                    // The old connection points into code that is about to be deleted; the
                    // accessor is rewired to the call below.
                    dataAccessor.Terminal.ConnectedTerminal = null;
                    owningDiagram.AddContent(dataAccessor);
                }
                transaction.Commit();
            }

            // Delete the selected code.
            selectionTool.DeleteSelectedItems();
        }

        /// <summary>
        /// Create a method call in the owning diagram of the selection, and wire the original code to this methodCall
        /// </summary>
        /// <param name="owningDiagram">Diagram of the selection</param>
        /// <param name="newSubVICenterPointPosition">Position where the newly method call should be created</param>
        /// <param name="newVIName">Name of the new method call</param>
        MocCommonMethodCall CreateAndWireSubVICallToNewVI(Diagram owningDiagram, Point newSubVICenterPointPosition, QualifiedName newVIName)
        {
            // The call is created by the user interaction; a null return is not handled here and
            // would fail at the Target assignment.
            MocCommonMethodCall methodCall = UserInteraction.CreateMethodCall();
            using (
                IActiveTransaction transaction = owningDiagram.TransactionManager.BeginTransaction(
                    "Create subVI call in original VI", TransactionPurpose.InfrastructureSetup))
            {
                methodCall.Target = newVIName;
                owningDiagram.AddNode(methodCall);
                transaction.Commit();
            }

            using (
                IActiveTransaction transaction = owningDiagram.TransactionManager.BeginTransaction(
                    "Reposition the new subVI", TransactionPurpose.InfrastructureSetup))
            {
                // The position is the centre point, so half the call's size is subtracted once it
                // has a size from being added to the diagram.
                methodCall.Left = (float)newSubVICenterPointPosition.X - (methodCall.Width / 2);
                methodCall.Top = (float)newSubVICenterPointPosition.Y - (methodCall.Height / 2);
                transaction.Commit();
            }

            using (
                IActiveTransaction transaction = owningDiagram.TransactionManager.BeginTransaction(
                    "Wire terminals to the new subVI", TransactionPurpose.InfrastructureSetup))
            {
                // Original terminals that are not inputs, for example an output feeding a new
                // input accessor, feed the call's input terminals; original input terminals
                // receive the call's outputs.
                List<KeyValuePair<WireableTerminal, DataAccessor>> subVIInputs = this._terminalsInOriginalCode.Where(
                    t => t.Key.Direction != Direction.Input).ToList();
                List<KeyValuePair<WireableTerminal, DataAccessor>> subVIOutputs = this._terminalsInOriginalCode.Where(
                    t => t.Key.Direction == Direction.Input).ToList();

                // Wire the original code to the sub vi
                WireOriginalCodeToMethodCall(owningDiagram, subVIInputs, methodCall.InputTerminals);
                WireOriginalCodeToMethodCall(owningDiagram, subVIOutputs, methodCall.OutputTerminals);
                transaction.Commit();
            }

            // We want to create these wires at the end so linking doesn't mess them up.
            using (
            IActiveTransaction transaction = owningDiagram.TransactionManager.BeginTransaction(
            "Recreate deleted wire segments", TransactionPurpose.InfrastructureSetup))
            {
                foreach (KeyValuePair<WireableTerminal, WireableTerminal> terminalDataPair in
                               _terminalsInOriginalCodeWithPartiallyDeletedWires)
                {
                    owningDiagram.WireWithin(terminalDataPair.Key, terminalDataPair.Value);
                }
                transaction.Commit();
            }
            return methodCall;
        }

        /// <summary>
        /// The list has one entry per original terminal, with entries for the same accessor
        /// adjacent; each new accessor advances to the next call terminal, so branches of one wire
        /// share a call terminal.
        /// </summary>
        void WireOriginalCodeToMethodCall(Diagram owningDiagram, List<KeyValuePair<WireableTerminal, DataAccessor>> terminalsInOriginalVI, IEnumerable<Terminal> methodCallTerminals)
        {
            int index = -1;
            DataAccessor prevDataAccessor = null;
            foreach (KeyValuePair<WireableTerminal, DataAccessor> terminalDataAccessorPair in terminalsInOriginalVI)
            {
                Terminal tracker = terminalDataAccessorPair.Key;
                DataAccessor dataAccessor = terminalDataAccessorPair.Value;
                if (prevDataAccessor != dataAccessor)
                {
                    prevDataAccessor = dataAccessor;
                    ++index;
                    // When more accessors exist than call terminals, the message is built and
                    // thrown, and wiring stops at this point.
                    if (index >= methodCallTerminals.Count())
                    {
                        int i = 0;
                        var errorMessageBuilder = new StringBuilder();
                        errorMessageBuilder.Append(
                            $"{"Create SubVI From Selection -- The original code expected more terminals than MethodCall contains -- Terminal Index = ".NotLocalized()}{index}, Terminals Count = {methodCallTerminals.Count()}");
                        errorMessageBuilder.Append(
                            $"{"\n  Failed Item -- Terminal = ".NotLocalized()}{tracker}, Data Accessor = {dataAccessor}");
                        foreach (KeyValuePair<WireableTerminal, DataAccessor> terminalDataPair in terminalsInOriginalVI)
                        {
                            errorMessageBuilder.Append(
                                $"{"\n  Item [".NotLocalized()}{i}] -- Terminal = {terminalDataPair.Key.DataType.GetName()}, Data Accessor = {terminalDataPair.Value.DataItemName}");
                            i++;
                        }
                        throw new ArgumentException(errorMessageBuilder.ToString());
                    }
                }

                owningDiagram.WireWithin(tracker as WireableTerminal, methodCallTerminals.ElementAt(index));
            }
            // Every call terminal must get an accessor; fewer accessors than terminals throws with
            // the full list in the message.
            if (index + 1 != methodCallTerminals.Count())
            {
                int i = 0;
                var errorMessageBuilder = new StringBuilder();
                errorMessageBuilder.Append(
                    $"{"Create SubVI From Selection -- The original code did not wire all of the MethodCall terminals -- Terminal Index = ".NotLocalized()}" +
                    $"{index}, Terminals Count = {methodCallTerminals.Count()}");
                foreach (KeyValuePair<WireableTerminal, DataAccessor> terminalDataPair in terminalsInOriginalVI)
                {
                    errorMessageBuilder.Append($"{"\n  Item [".NotLocalized()}{i}] -- Terminal = {terminalDataPair.Key.DataType.GetName()}, Data Accessor = {terminalDataPair.Value.DataItemName}");
                    i++;
                }
                throw new ArgumentException(errorMessageBuilder.ToString());
            }
        }
        #endregion

        #region Calculate Center Point
        /// <summary>
        /// Returns the position the new subVI should have based on the current selection
        /// </summary>
        Point CalculateSubVIPosition()
        {
            // Non-accessor nodes are weighted by area and give the centre; accessors are used only
            // when nothing else is selected. Wires and border nodes are ignored.
            double totalNonDataAccessorElementsArea = 0;

            double nonDataAccessorElementsWeightedXPosition = 0;
            double nonDataAccessorElementsWeightedYPosition = 0;

            double totalDataAccessorElementsArea = 0;
            double dataAccessorElementsWeightedXPosition = 0;
            double dataAccessorElementsWeightedYPosition = 0;

            // Favor the center of mass of non-dataAccessors, and use the
            // dataAccessors only if no other nodes are found in the selection.
            foreach (IViewElement viewElement in SelectionTool.SelectedElements.OfType<IViewElement>())
            {
                var selectedArea = viewElement.Bounds.Width * viewElement.Bounds.Height;

                var xPosition = (viewElement.Bounds.Left + viewElement.Bounds.Right) / 2;
                var yPosition = (viewElement.Bounds.Top + viewElement.Bounds.Bottom) / 2;

                if (!(viewElement is BorderNode) && !(viewElement is Wire))
                {
                    if (viewElement is DataAccessor)
                    {
                        totalDataAccessorElementsArea += selectedArea;
                        dataAccessorElementsWeightedXPosition += xPosition * selectedArea;
                        dataAccessorElementsWeightedYPosition += yPosition * selectedArea;
                    }
                    else
                    {
                        totalNonDataAccessorElementsArea += selectedArea;
                        nonDataAccessorElementsWeightedXPosition += xPosition * selectedArea;
                        nonDataAccessorElementsWeightedYPosition += yPosition * selectedArea;
                    }
                }
            }

            Point subVIPosition = new Point(0, 0);
            if (totalNonDataAccessorElementsArea != 0)
            {
                subVIPosition.X = nonDataAccessorElementsWeightedXPosition / totalNonDataAccessorElementsArea;
                subVIPosition.Y = nonDataAccessorElementsWeightedYPosition / totalNonDataAccessorElementsArea;
            }
            else if (totalDataAccessorElementsArea != 0)
            {
                subVIPosition.X = dataAccessorElementsWeightedXPosition / totalDataAccessorElementsArea;
                subVIPosition.Y = dataAccessorElementsWeightedYPosition / totalDataAccessorElementsArea;
            }
            // The result snaps to a 5-unit grid: X 122.4 becomes 120 and 123 becomes 125. With no
            // sized elements the position stays (0, 0).
            subVIPosition.X = Math.Round(subVIPosition.X / 5.0) * 5.0;
            subVIPosition.Y = Math.Round(subVIPosition.Y / 5.0) * 5.0;
            return subVIPosition;
        }
        #endregion

        #region IInteractiveTransactionOwner functions
        void IInteractiveTransactionOwner.CompleteTransaction(bool cancel)
        {
        }

        TransactionTransferPolicy IInteractiveTransactionOwner.NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // The interactive transaction is never handed on to a new interactive operation, so
            // this tool keeps ending it itself.
            return TransactionTransferPolicy.DoNotTransferToNewTransaction;
        }
        #endregion
        #endregion Implementation

        #region Properties
        ICreateSubVIFromSelectionUserInteraction UserInteraction { get; set; }
        CreateSubVIExecutionComplete OperationCompleteCallback { get; set; }

        LaunchWizard LaunchWizard{ get; set; }

        protected internal ICompositionHost Host { get; set; }

        DocumentEditSite EditSite
        {
            get
            {
                return DocumentEditSite.GuessEditSite(Host);
            }
        }

        DesignerEditControl ActiveDesigner
        {
            get
            {
                if (EditSite != null && EditSite.ActiveDocumentEditor != null)
                {
                    return EditSite.ActiveDocumentEditor.Designer;
                }

                return null;
            }
        }

        /// <summary>
        /// Null when there is no active designer; most members use this without a null check.
        /// </summary>
        SelectionToolViewModel SelectionTool
        {
            get
            {
                if (ActiveDesigner != null)
                {
                    return SelectionToolViewModel.GetSelectionTool(ActiveDesigner.ViewModel);
                }
                return null;
            }
        }
        #endregion Properties
    }
}
