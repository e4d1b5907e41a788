using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using SMPoint = NationalInstruments.Core.SMPoint;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Class that decapsulates Create SubVI from Selection into a reusable function.
	/// </summary>
	public class CreateSubVIFromSelection : IInteractiveTransactionOwner
	{
		#region Type Declarations

		private delegate bool HandleFoundNode(Node node, HashSet<Node> visitedNodesOutsideSelection);

		private class WireAndTerminalModificationInformation
		{
			public WireAndTerminalModificationInformation(IEnumerable<WireModificationInformation> wireModificationInformation, IEnumerable<WireTerminal> terminalsToDisconnect)
			{
				WireModificationInformation = wireModificationInformation;
				TerminalsToDisconnect = terminalsToDisconnect;
			}
			public IEnumerable<WireTerminal> TerminalsToDisconnect { get; }
			public IEnumerable<WireModificationInformation> WireModificationInformation { get; }
		}

		private class WireModificationInformation
		{
			public WireModificationInformation(Wire wireToModify, IEnumerable<WireTerminalToDataAccessorInformation> wireTerminalsToModify)
			{
				WireToModify = wireToModify;
				WireTerminalsToModify = wireTerminalsToModify;
			}
			public Wire WireToModify { get; }
			public IEnumerable<WireTerminalToDataAccessorInformation> WireTerminalsToModify { get; }
		}

		private class WireTerminalToDataAccessorInformation
		{
			public WireTerminalToDataAccessorInformation(WireTerminal wireTerminal, ICreateControls controlCreator, MergeScriptBuildResult controlMergeScript)
			{
				ControlCreator = controlCreator;
				ControlMergeScript = controlMergeScript;
				WireTerminal = wireTerminal;
			}

			public WireTerminal WireTerminal { get; }
			public ICreateControls ControlCreator { get; }
			public MergeScriptBuildResult ControlMergeScript { get; }
		}
		#endregion
		#region Fields

		private readonly List<KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>> _terminalsInOriginalCode;
		private readonly List<KeyValuePair<WireableTerminal, WireableTerminal>> _terminalsInOriginalCodeWithPartiallyDeletedWires;
		private readonly List<MocCommon.SourceModel.DataAccessor> _autoCreatedDataAccessors;
		private readonly List<MocCommon.SourceModel.DataAccessor> _implicitlySelectedDataAccessors;
		private IScheduledActivityManager _scheduledActivityManager;
		#endregion

		#region Static API

		/// <summary>
		/// Executes CreateSubVIFromSelection action for the given host.
		/// </summary>
		public static async Task ExecuteAsync(ICompositionHost host, ICreateSubVIFromSelectionUserInteraction userInteraction, CreateSubVIExecutionComplete operationCompleteCallback, LaunchWizard launchWizard)
		{
			var action = new CreateSubVIFromSelection(host, userInteraction, operationCompleteCallback, launchWizard);
			var validationIssues = new List<CreateSubVIFromSelectionValidationIssue>();
			var validationResult = action.ValidateSelectionInternal(validationIssues);

			if (validationResult != CreateSubVIFromSelectionResult.Success)
			{
				action.CallOperationCompleteCallbacks(validationResult, null, null);
			}
			else if (validationIssues.Any())
			{
				action.UserInteraction.HandleSelectionValidationIssues(validationIssues, action.ExecuteInternalWithProgressAsync);
			}
			else
			{
				await action.ExecuteInternalWithProgressAsync(CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI);
			}
		}

		/// <summary>
		/// Validates selection for the given host.
		/// </summary>
		/// <param name="host">Composition host.</param>
		/// <param name="validationIssues">Validation issues <see cref="CreateSubVIFromSelection"/>.</param>
		/// <returns><see cref="CreateSubVIFromSelectionResult"/> validation result for the given host.</returns>
		public static CreateSubVIFromSelectionResult ValidateSelection(ICompositionHost host, IList<CreateSubVIFromSelectionValidationIssue> validationIssues)
		{
			var action = new CreateSubVIFromSelection(host, null, null, null);
			return action.ValidateSelectionInternal(validationIssues);
		}
		#endregion

		#region Properties
		
		private ICreateSubVIFromSelectionUserInteraction UserInteraction { get; set; }

		private CreateSubVIExecutionComplete OperationCompleteCallback { get; set; }
		private LaunchWizard LaunchWizard { get; set; }

		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		protected internal ICompositionHost Host { get; set; }

		private DocumentEditSite EditSite => DocumentEditSite.GuessEditSite(Host);

		private DesignerEditControl ActiveDesigner 
		{
			get 
			{
				return EditSite?.ActiveDocumentEditor?.Designer;
			}
		}

		private SelectionToolViewModel SelectionTool
		{
			get 
			{
				return ActiveDesigner != null ? SelectionToolViewModel.GetSelectionTool(ActiveDesigner.ViewModel) : null;
			}
		}

		private IScheduledActivityManager ScheduledActivityManager
		{
			get
			{
				// Resolved lazily once and cached for later calls.
				if (_scheduledActivityManager == null)
				{
					_scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
				}
				return _scheduledActivityManager;
			}
		}
		#endregion

		private BusyDialogOptions BusyDialogOptions { get; } = BusyDialogOptions.CreateWithDefaultDelay(NationalInstruments.VI.Resources.LocalizedStrings.CreatingSubVIFromSelection_PleaseWait);

		/// <summary>
		/// Constructor for CreateSubVIFromSelectionAction.
		/// </summary>
		protected internal CreateSubVIFromSelection(ICompositionHost host, ICreateSubVIFromSelectionUserInteraction userInteraction, CreateSubVIExecutionComplete operationCompleteCallback, LaunchWizard launchWizard)
		{
			Host = host;
			UserInteraction = userInteraction;
			OperationCompleteCallback = operationCompleteCallback;
			LaunchWizard = launchWizard;
			_terminalsInOriginalCode = new List<KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>>();
			_terminalsInOriginalCodeWithPartiallyDeletedWires = new List<KeyValuePair<WireableTerminal, WireableTerminal>>();
			_autoCreatedDataAccessors = new List<MocCommon.SourceModel.DataAccessor>();
			_implicitlySelectedDataAccessors = new List<MocCommon.SourceModel.DataAccessor>();
		}

		private Task ExecuteInternalWithProgressAsync(CreateSubVIFromSelectionValidationIssueResponse userResponse)
		{
			if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.CancelCreatingSubVI)
			{
				CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.OperationCanceledByUser, null, null);
				return Task.CompletedTask;
			}
			else if (GetCommonDiagramForSelection().TransactionManager.ActiveCompositeTransaction != null)
			{
				CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.OperationCanceledByUser, null, null);
				return Task.CompletedTask;
			}
			else
			{
				// The work is scheduled with data model affinity, which serializes it with other
				// model activities while the busy dialog is shown.
				var scheduledActivity = new BasicAsyncFuncActivity(
					ActivityResourceAffinities.UIThread,
					AsyncTaskPriority.Normal,
					"ExecuteInternalAsync",
					() => true,
					() => ExecuteInternalAsync(userResponse));
				return BusyDialog.ShowIndeterminateBusyDialogAsync(EditSite, scheduledActivity, BusyDialogOptions);
			}
		}

		private async Task ExecuteInternalAsync(CreateSubVIFromSelectionValidationIssueResponse userResponse)
		{

			Diagram diagramToOwnNewSubVICall = GetCommonDiagramForSelection();
			// The interactive transaction stays open across the wizard and the async
			// initialization. Every path must end or cancel it and then dispose it.
			IActiveTransaction originalDiagramTopLevelTransaction = diagramToOwnNewSubVICall.TransactionManager.BeginInteractiveTransaction("Create SubVI From Selection", this);
			// This tag stops border nodes from being deleted automatically while selected code is
			// moved out and deleted.
			originalDiagramTopLevelTransaction.AddTag(new BasicTag(CoreBatchRule.DoNotAutoDeleteBorderNodesTag));
			originalDiagramTopLevelTransaction.AddOrUpdateInteractiveOperationTag(InteractiveOperationKind.StructuralChange);

			// Calculate the position for the new subVI before we delete anything
			Point newSubVIPosition = CalculateSubVIPosition();

			await FixupSelectionAsync(diagramToOwnNewSubVICall);
			string serializedItems = await SelectionTool.SerializeSelectedItemsAsync(SerializationReason.CopyViElements);

			// If the result is an empty string, we know we didn't have a valid selection
			if (serializedItems.Length == 0)
			{
				// An empty serialization means nothing usable was copied. The transaction is ended
				// with cancel set before reporting the error.
				diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, true);
				originalDiagramTopLevelTransaction.Dispose();
				CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult.EmptySelectionError, null, null);
			}
			else
			{
				Document originalDocument = EditSite.ActiveDocument;
				Document newDocument = await CreateNewVIFromSerializedSelectionAsync(serializedItems, originalDocument, diagramToOwnNewSubVICall);
				UserInteraction.OnSubDefinitionCreated(newDocument);

				if (LaunchWizard != null)
				{
					LaunchWizard(PostWizardExecute, userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
				}
				else
				{
					FinishExecute(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
				}
			}
		}

		private Task AllowBusyDialogToShowProgressAsync()
		{
			return ScheduledActivityManager.YieldWithPriorityAsync(AsyncTaskPriority.WorkerHigh, true);
		}

		//Finish executing after showing wizard
		private void PostWizardExecute(CreateSubVIExecutionComplete operationCompleteCallback, CreateSubVIFromSelectionValidationIssueResponse userResponse, Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition)
		{
			OperationCompleteCallback = operationCompleteCallback;
			FinishExecute(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
		}

		private void FinishExecute(CreateSubVIFromSelectionValidationIssueResponse userResponse, Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition)
		{
			var originalEnvoy = newDocument.Envoy;
			var envoys = originalEnvoy.Project.GetLinkedEnvoys(originalEnvoy)
				.Where(e => !e.IsUnderNullTarget())
				.ToList();
			envoys.Add(originalEnvoy);
			var methodCallTargets = new List<IMethodCallTarget>();
			envoys.ForEach(e => methodCallTargets
				.AddRange(e.QueryService<IMethodCallTarget>()
					.Where(mct => !mct.Initialized)));

			// The count is captured before any Initialize call starts, because a callback that
			// completes synchronously would otherwise see the wrong total.
			int uninitializedTargetCount = methodCallTargets.Count;
			// if everything is initialized just do the callbacks and finish executing
			if (uninitializedTargetCount == 0)
			{
				FinishExecuteInternal(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
				return;
			}

			// otherwise initialize and move on once finished
			var documentSite = DocumentEditSite.GetEditSite(ActiveDesigner);
			IDisposable busyDisposable = documentSite.SetBusy();
			Exception initializationException = null;
			foreach (var methodCallTarget in methodCallTargets)
			{
				// Each target's callback decrements the shared count; only the callback that
				// brings it to zero continues, so FinishExecuteInternal runs once after every
				// target has reported, whatever order they finish in.
				methodCallTarget.Initialize(new InitializationToken(), (mct, error) =>
				{
					// Only the first error reported is kept; later errors are dropped so that a
					// single exception is rethrown with its original stack trace.
					initializationException = initializationException ?? error;
					// if every uninitialized mct finished initializing lets move forward
					if (--uninitializedTargetCount == 0)
					{
						busyDisposable.Dispose();
						if (initializationException != null)
						{
							// The top-level transaction is cancelled before rethrowing, so on an
							// initialization failure nothing done to the original diagram is kept.
							originalDiagramTopLevelTransaction.Cancel();
							ExceptionDispatchInfo.Capture(initializationException).Throw();
						}
						FinishExecuteInternal(userResponse, newDocument, diagramToOwnNewSubVICall, originalDiagramTopLevelTransaction, newSubVIPosition);
					}
				});
			}
		}

		private void FinishExecuteInternal(CreateSubVIFromSelectionValidationIssueResponse userResponse, Document newDocument, Diagram diagramToOwnNewSubVICall, IActiveTransaction originalDiagramTopLevelTransaction, Point newSubVIPosition)
		{
			CreateSubVIFromSelectionResult actionResult;
			MocCommonMethodCall newMethodCall = null;
			if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.ContinueCreatingSubVI)
			{
				var relativeName = newDocument.Envoy.MakeRelativeDependencyName();
				newMethodCall = ReplaceSelectedCodeWithSubVI(diagramToOwnNewSubVICall, newSubVIPosition, relativeName);

				actionResult = CreateSubVIFromSelectionResult.Success;
				diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, false);
			}
			else if (userResponse == CreateSubVIFromSelectionValidationIssueResponse.CreateSubVIButDoNotReplaceOriginalCode)
			{
				actionResult = CreateSubVIFromSelectionResult.SuccessButCodeNotReplacedWithMethodCall;
				// The new document is kept, but the transaction on the original diagram is
				// cancelled, so its temporary accessors and wire changes are rolled back.
				diagramToOwnNewSubVICall.TransactionManager.EndInteractiveTransaction(this, true);
			}
			else
			{
				originalDiagramTopLevelTransaction.Dispose();
				// The transaction is disposed first because the throw skips the dispose below.
				throw new NotSupportedException("Create Sub VI From Selection -- Improperly handled validation issue response = " + userResponse);
			}
			originalDiagramTopLevelTransaction.Dispose();
			CallOperationCompleteCallbacks(actionResult, newDocument, newMethodCall);
		}

		private void CallOperationCompleteCallbacks(CreateSubVIFromSelectionResult result, Document newDocument, MocCommonMethodCall newMethodCall)
		{
			UserInteraction.HandleExecutionComplete(result, newDocument, newMethodCall);
			if (OperationCompleteCallback != null)
			{
				OperationCompleteCallback(result, newDocument, newMethodCall);
			}
		}

		private CreateSubVIFromSelectionResult ValidateSelectionInternal(IList<CreateSubVIFromSelectionValidationIssue> validationIssuesForUser)
		{
			// we need to have something that was selected
			if (!SelectionTool.SelectedElements.Any())
			{
				return CreateSubVIFromSelectionResult.EmptySelectionError;
			}
			// if everything is a wire we really don't have a valid selection either
			else if (SelectionTool.SelectedElements.OfType<Wire>().Count() == SelectionTool.SelectedElements.Count())
			{
				return CreateSubVIFromSelectionResult.EmptySelectionError;
			}
			// The items within the selection where not all within the same diagram
			else if (GetCommonDiagramForSelection() == null)
			{
				return CreateSubVIFromSelectionResult.CommonDiagramNotFoundError;
			}
			if (DetectDataAccessorsInsideSelectedLoop())
			{
				validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.LoopContainsDataAccessor);
			}
			if (DetectDataAccessorsIndicatorInsideSelectedCaseStructure())
			{
				validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.CaseStructureContainsIndicator);
			}
			if (DetectCyclesThatWouldBeCreated())
			{
				validationIssuesForUser.Add(CreateSubVIFromSelectionValidationIssue.CycleWouldBeCreated);
			}
			return CreateSubVIFromSelectionResult.Success;
		}

		private Diagram GetCommonDiagramForSelection()
		{
			Diagram commonDiagram = null;
			foreach (var viewElement in SelectionTool.SelectedElements.OfType<IViewElement>())
			{
				Diagram owningDiagram = null;
				if (viewElement is Node)
				{
					owningDiagram = (viewElement as Node).OwningDiagram;
				}
				else if (viewElement is DiagramDecoration)
				{
					owningDiagram = (viewElement as DiagramDecoration).Owner as Diagram;
				}

				if (commonDiagram == null)
				{
					commonDiagram = owningDiagram;
				}
				else if (owningDiagram != null && !ReferenceEquals(commonDiagram, owningDiagram))
				{
					// One element on a different diagram fails the whole selection. Elements with
					// no owning diagram are ignored.
					commonDiagram = null;
					break;
				}
			}
			return commonDiagram;
		}

		private bool DetectDataAccessorsInsideSelectedLoop()
		{
			return TraverseSelectionForDataAccessors(IsDataAccessorInsideSelectedLoop);
		}

		private bool DetectDataAccessorsIndicatorInsideSelectedCaseStructure()
		{
			return TraverseSelectionForDataAccessors(IsDataAccessorIndicatorInsideSelectedCaseStructure);
		}

		private bool TraverseSelectionForDataAccessors(TraverseCheck traverseCheck)
		{
			bool foundDataAccessor = false;
			foreach (var node in SelectionTool.SelectedElements.OfType<MocCommon.SourceModel.DataAccessor>())
			{
				foundDataAccessor = traverseCheck(node);
				if (foundDataAccessor)
				{
					break;
				}
			}
			if (!foundDataAccessor)
			{
				foreach (var selectedStructure in SelectionTool.SelectedElements.OfType<Structure>())
				{
					// Data accessors inside selected structures are checked as well as directly
					// selected ones. The flag guards the callback, which cannot stop the
					// descendant walk early.
					selectedStructure.ForEachDescendantOfType<MocCommon.SourceModel.DataAccessor>((dataAccessor) =>
					{
						if (!foundDataAccessor)
						{
							foundDataAccessor = traverseCheck(dataAccessor);
						}
					});
					if (foundDataAccessor) break;
				}
			}
			return foundDataAccessor;
		}

		private delegate bool TraverseCheck(MocCommon.SourceModel.DataAccessor dataAccessor);

		private bool DetectCyclesThatWouldBeCreated()
		{
			bool didFindCycle = false;
			/* keep track of the nodes visited outside the selection to avoid infinite loops */
			HashSet<Node> visitedNodesOutsideSelection = new HashSet<Node>();
			// go through the outputs of every node in the selection
			foreach (var node in SelectionTool.SelectedElements.OfType<Node>())
			{
				IEnumerable<Terminal> terminalList = node.Terminals;
				if (terminalList != null)
				{
					// The walk starts with no handler for selected nodes, so direct wires between
					// selected nodes do not count as cycles.
					didFindCycle = TraverseDiagramForCycles(terminalList, visitedNodesOutsideSelection, null, HandleNotSelectedNode);
					if (didFindCycle) break;
				}
			}
			visitedNodesOutsideSelection.Clear();
			return didFindCycle;
		}

		private bool TraverseDiagramForCycles(IEnumerable<Terminal> terminals, HashSet<Node> visitedNodesOutsideSelection, HandleFoundNode handleSelectedNodeFound, HandleFoundNode handleNotSelectedNodeFound)
		{
			foreach (var terminal in terminals)
			{
				if (terminal.Direction == Direction.Output)
				{
					//exclude all output nodes except for feedback nodes, since only feedback nodes can have cycles
					var node = GetOwningNode(terminal) as FeedbackNode;
					// Only feedback nodes that are unselected stop the walk, because a feedback
					// node legitimately loops back.
					if (node == null || IsElementSelected(node))
					{
						var wireTerminal = terminal.ConnectedTerminal as WireTerminal;
						if (wireTerminal != null)
						{
							foreach (var terminalConnectedToWire in wireTerminal.Wire.Terminals)
							{
								// The wire terminal on the other end is an output of the wire, so
								// the terminal connected to it is an input of a downstream node.
								if ((terminalConnectedToWire.Direction == Direction.Output) && (wireTerminal != terminalConnectedToWire))
								{
									var adjacentNode = GetOwningNode(terminalConnectedToWire.ConnectedTerminal);
									if (adjacentNode != null)
									{
										bool finished = false;
										if (IsElementSelected(adjacentNode))
										{
											if (handleSelectedNodeFound != null)
											{
												finished = handleSelectedNodeFound(adjacentNode, visitedNodesOutsideSelection);
											}
										}
										else if (handleNotSelectedNodeFound != null)
										{
											finished = handleNotSelectedNodeFound(adjacentNode, visitedNodesOutsideSelection);
										}
										if (finished)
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

		private bool HandleSelectedNode(Node node, HashSet<Node> visitedNodesOutsideSelection)
		{
			return true;
		}

		private bool HandleNotSelectedNode(Node node, HashSet<Node> visitedNodesOutsideSelection)
		{
			bool cycledFound = false;
			// The visited set keeps the walk from revisiting unselected nodes, so loops outside
			// the selection terminate.
			if (!visitedNodesOutsideSelection.Contains(node))
			{
				visitedNodesOutsideSelection.Add(node);
				// Past the first unselected node, reaching any selected node means data would
				// leave the new subVI and come back into it, which forms a cycle.
				cycledFound = TraverseDiagramForCycles(node.Terminals, visitedNodesOutsideSelection, HandleSelectedNode, HandleNotSelectedNode);
			}
			return cycledFound;
		}

		private Node GetOwningNode(Terminal terminal)
		{
			if (terminal != null)
			{
				Element element = terminal.Owner;
				while (element != null)
				{
					var node = element as Node;
					if (node != null)
					{
						return node;
					}
					element = element.Owner;
				}
			}
			return null;
		}

		private bool IsDataAccessorInsideSelectedLoop(MocCommon.SourceModel.DataAccessor dataAccessor)
		{
			bool result = false;
			Loop loop = dataAccessor.GetFirstAncestorOfType<Loop>();
			if (loop != null)
			{
				result = IsElementSelected(loop);
			}
			return result;
		}

		private bool IsDataAccessorIndicatorInsideSelectedCaseStructure(MocCommon.SourceModel.DataAccessor dataAccessor)
		{
			bool result = false;
			// Only accessors with Direction.Input are checked here, for the indicator case.
			if (dataAccessor.Direction == Direction.Input)
			{
				CaseDiagram caseDiagram = dataAccessor.GetFirstAncestorOfType<CaseDiagram>();
				if (caseDiagram != null)
				{
					result = IsElementSelected(caseDiagram);
				}
			}
			return result;
		}

		private async Task FixupSelectionAsync(Diagram diagramToOwnNewSubVICall)
		{
			using (SelectionTool.BeginSelectionChanges())
			{
				FixupWireSelection();
				RecordDataAccessorTerminalsInSelection();
				await CreateDataAccessorsForWireEndPointsNotInSelectionAsync(diagramToOwnNewSubVICall);
			}
			// The sort below runs after switching to a background activity, so a model read lock
			// is taken explicitly around it.
			await ScheduledActivityManager.ContinueOnBackground(AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority, "FixupSelectionAsync");

			// The read lock is taken from the first terminal's model. With an empty list, Key is
			// null, using receives null, and the sort of the empty list runs without a lock.
			using (_terminalsInOriginalCode.FirstOrDefault().Key?.AcquireModelReadLock())
			{
				// Inputs sort before outputs, and each group is then ordered by type category and
				// position. This order must match the order used for connector pane parameters in
				// ConnectDataAccessorsToConnectorPane, because WireOriginalCodeToMethodCall pairs
				// entries with method call terminals by position in the list.
				_terminalsInOriginalCode.Sort(TerminalsInOriginalVITypeAndPositionComparison);
			}
		}

		private int TerminalsInOriginalVITypeAndPositionComparison(KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor> a, KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor> b)
		{
			var dataAccessor1 = a.Value;
			var dataAccessor2 = b.Value;
			int compareValue;
			if (dataAccessor1.Direction == Direction.Input && dataAccessor2.Direction == Direction.Output)
			{
				compareValue = -1;
			}
			else if (dataAccessor1.Direction == Direction.Output && dataAccessor2.Direction == Direction.Input)
			{
				compareValue = 1;
			}
			else
			{
				compareValue = DataAccessorTypeAndPositionComparison(dataAccessor1, dataAccessor2);
			}
			return compareValue;
		}

		private void FixupWireSelection()
		{
			var wiresToSelect = new List<Wire>();
			var wiresToDeselect = new List<Wire>();

			// deselect the border nodes
			foreach (BorderNode borderNode in SelectionTool.SelectedElements.OfType<BorderNode>().ToList<BorderNode>())
			{
				SelectionTool.DeselectItem(borderNode);
			}

			// place the selected elements in two different lists to
			// simplify the maintenance in the next step
			foreach (var viewModelElement in SelectionTool.SelectedElements)
			{
				if (viewModelElement is Wire)
				{
					Wire wire = ((Wire)viewModelElement);
					bool isIntersectingSelectedItems = false;
					foreach (var terminal in wire.Terminals)
					{
						// A wire stays selected only if at least one end is connected inside the
						// selection, including through a selected ancestor.
						isIntersectingSelectedItems = IsElementSelected(terminal.ConnectedTerminal);
						if (isIntersectingSelectedItems)
						{
							break;
						}
					}

					if (isIntersectingSelectedItems)
					{
						wiresToSelect.Add(wire);
					}
					else
					{
						wiresToDeselect.Add(wire);
					}
				}
				else if (viewModelElement is Node)
				{
					foreach (var terminal in ((Node)viewModelElement).Terminals)
					{
						if (terminal.ConnectedTerminal != null)
						{
							// Every wire attached to a selected node is selected as well.
							wiresToSelect.Add((Wire)terminal.ConnectedTerminal.Owner);
						}
					}
				}
			}

			// select the wires in the selectedWires list
			foreach (var wire in wiresToSelect)
			{
				// A wire is deselected before it is selected, so that a wire already selected is
				// selected again under the button-click mode.
				SelectionTool.DeselectItem(wire);
				SelectionTool.SelectItem(wire, false, DesignerSelectionMode.ButtonClickSelect);
			}

			// deselect the wires in the wiresToDeselect list
			foreach (var viewModelElement in wiresToDeselect)
			{
				SelectionTool.DeselectItem(viewModelElement);
			}
		}

		private void RecordDataAccessorTerminalsInSelection()
		{
			foreach (var dataAccessor in SelectionTool.SelectedElements.OfType<MocCommon.SourceModel.DataAccessor>())
			{
				_terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>(dataAccessor.Terminal, dataAccessor));
			}
			// If a node is being decomposed from within a built-in structure it might contain DataAccessors and we need to record them as well
			foreach (var structure in SelectionTool.SelectedElements.OfType<Structure>())
			{
				structure.ForEachDescendantOfType<MocCommon.SourceModel.DataAccessor>((dataAccessor) =>
				{
					_terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>(dataAccessor.Terminal, dataAccessor));
					_implicitlySelectedDataAccessors.Add(dataAccessor);
				});
			}
		}

		private async Task CreateDataAccessorsForWireEndPointsNotInSelectionAsync(Diagram diagramToOwnNewSubVICall)
		{
			WireAndTerminalModificationInformation wireAndTerminalModificationInformation;
			// The qualified targets of unselected terminals are loaded and locked while control
			// merge scripts are built and accessors are created, and they are released afterward.
			using (await EnsureQualifiedTargetsLoadedAsync())
			{
				wireAndTerminalModificationInformation = await DetermineWhichSelectedWiresShouldBeModifiedAsync();
				using (var createDataAccessorTransaction = diagramToOwnNewSubVICall.TransactionManager.BeginTransaction("Create Terminals For Wire End Points Not In Selection"))
				{
					CreateDataAccessorsAndCleanUpWires(wireAndTerminalModificationInformation);
					createDataAccessorTransaction.Commit();
				}
			}
			// Deselect the wires that were selected when we started, and select the modified wires, since we have changed the selection.
			foreach (var modificationInformation in wireAndTerminalModificationInformation.WireModificationInformation)
			{
				// The wire is deselected and selected again so the selection reflects its modified
				// shape.
				SelectionTool.DeselectItem(modificationInformation.WireToModify);
				SelectionTool.SelectItem(modificationInformation.WireToModify, false, DesignerSelectionMode.ButtonClickSelect);
			}
			// Select each of the data accessors being created so they can be selected in the view
			foreach (var dataAccessor in _autoCreatedDataAccessors)
			{
				SelectionTool.SelectItem(dataAccessor, false, DesignerSelectionMode.ButtonClickSelect);
			}
		}

		private async Task<WireAndTerminalModificationInformation> DetermineWhichSelectedWiresShouldBeModifiedAsync()
		{
			// Create new terminals for terminals outside the selection.
			// Right now the only types of terminals that are sharable are Indicators and Controls.
			// So we create a control for each wire being shared in this way and connect it as needed.
			var terminalsToDisconnect = new List<WireTerminal>();
			var wiresToModify = new List<WireModificationInformation>();
			foreach (var selectedWire in SelectionTool.SelectedElements.OfType<Wire>())
			{
				bool wireShouldBeModified = false;
				var wireTerminalModificationInformation = new List<WireTerminalToDataAccessorInformation>();
				foreach (WireTerminal terminal in selectedWire.WireTerminals)
				{
					if (DoesWireTerminalRequiresModification(terminal))
					{
						wireShouldBeModified = true;
						var selectedTerminal = terminal.ConnectedWireableTerminal;
						if (terminal.ConnectedTerminal.Direction == Direction.Input)
						{
							bool skipWireTerminal = false;
							foreach (WireTerminal wireTerminalConnectedToSameDataAccessor in selectedWire.WireTerminals.Where(t => t.ConnectedTerminal.Direction == Direction.Output))
							{
								Element ownerOfConnectedTerminal = wireTerminalConnectedToSameDataAccessor.ConnectedTerminal.Owner;
								if (!IsElementSelected(ownerOfConnectedTerminal))
								{
									// An input wire terminal is also fed by an output that stays
									// outside the selection, so the wire is partly kept. The
									// terminal is disconnected here instead of getting a new
									// accessor, and the outside source and the selected sink are
									// recorded. The deleted segment is rewired after the method
									// call is created.
									_terminalsInOriginalCodeWithPartiallyDeletedWires.Add(new KeyValuePair<WireableTerminal, WireableTerminal>(wireTerminalConnectedToSameDataAccessor.ConnectedWireableTerminal, selectedTerminal));
									terminalsToDisconnect.Add(terminal);
									skipWireTerminal = true;
									break;
								}
							}
							if (skipWireTerminal)
							{
								// Skipped terminals get no data accessor, but the wire still
								// counts as modified so that dangling segments are removed later.
								continue;
							}
						}
						var unconnectedTerminalDirection = selectedTerminal.Direction == Direction.Input ? Directionality.Input : Directionality.Output;
						// The connectable is preferred as the control creator, falling back to the
						// terminal itself. The result may be null if neither implements
						// ICreateControls.
						var controlCreator = selectedTerminal.Connectable as ICreateControls ?? selectedTerminal as ICreateControls;
						var controlMergeScript = await selectedTerminal.CreateControlMergeScriptAsync(controlCreator, unconnectedTerminalDirection);

						wireTerminalModificationInformation.Add(new WireTerminalToDataAccessorInformation(terminal, controlCreator, controlMergeScript));
					}
				}
				if (wireShouldBeModified)
				{
					wiresToModify.Add(new WireModificationInformation(selectedWire, wireTerminalModificationInformation));
				}
			}
			return new WireAndTerminalModificationInformation(wiresToModify, terminalsToDisconnect);
		}


		private bool DoesWireTerminalRequiresModification(WireTerminal wireTerminal)
		{
			var isElementSelected = IsElementSelected(wireTerminal.ConnectedTerminal.Owner);
			var isNodeMoveable = IsNodeMoveableToNewDiagram(wireTerminal.ConnectedTerminal.Owner);
			// A terminal needs an accessor unless its owner is both selected and movable. Built-in
			// structure nodes are never treated as movable, so even selected ones get an accessor.
			return !(isElementSelected && isNodeMoveable);
		}

		private void CreateDataAccessorsAndCleanUpWires(WireAndTerminalModificationInformation wireAndTerminalModificationInformation)
		{
			foreach (var createdDataAccessor in CreateDataAccessorsForWires(wireAndTerminalModificationInformation))
			{
				var terminal = createdDataAccessor.Key;
				var dataAccessor = createdDataAccessor.Value;
				// Reconnecting the wire terminal to the new accessor keeps the wire whole. The
				// terminals on the unselected side stay in the original code.
				terminal.ConnectedTerminal = dataAccessor.Terminal;
			}

			// Terminals that were previously connected to a selected item need to be disconnected and their wire removed
			foreach (var terminalToDisconnect in wireAndTerminalModificationInformation.TerminalsToDisconnect)
			{
				// The terminal is disconnected before it is removed from its wire.
				terminalToDisconnect.ConnectedTerminal = null;
				((Wire)terminalToDisconnect.Owner).RemoveWireTerminal(terminalToDisconnect);
			}

			// Desired wires need to be cleaned of dangling segments.
			foreach (var wireModificationInformation in wireAndTerminalModificationInformation.WireModificationInformation)
			{
				// Dangling segments are removed only after every reconnection and removal, since
				// earlier removal could drop segments still in use.
				wireModificationInformation.WireToModify.RemoveDanglingSegments();
			}
		}

		private IEnumerable<KeyValuePair<WireTerminal, MocCommon.SourceModel.DataAccessor>> CreateDataAccessorsForWires(WireAndTerminalModificationInformation wireAndTerminalModificationInformation)
		{
			List<KeyValuePair<WireTerminal, MocCommon.SourceModel.DataAccessor>> dataAccessors = new List<KeyValuePair<WireTerminal, MocCommon.SourceModel.DataAccessor>>();
			foreach (var modificationInformationForWire in wireAndTerminalModificationInformation.WireModificationInformation)
			{
				MocCommon.SourceModel.DataAccessor inputDataAccessor = null;
				MocCommon.SourceModel.DataAccessor outputDataAccessor = null;
				foreach (var modificationInformationForTerminals in modificationInformationForWire.WireTerminalsToModify)
				{
					var connectedTerminal = modificationInformationForTerminals.WireTerminal.ConnectedWireableTerminal;
					// One input accessor and one output accessor are reused per wire. Every
					// terminal of the same direction on a wire shares a single accessor, which is
					// repositioned toward the highest terminal.
					var dataAccessorToBeConnected = CreateOrUpdateDataAccessor(inputDataAccessor, outputDataAccessor, connectedTerminal, modificationInformationForTerminals);
					if (connectedTerminal.Direction == Direction.Input)
					{
						inputDataAccessor = dataAccessorToBeConnected;
					}
					else
					{
						outputDataAccessor = dataAccessorToBeConnected;
					}
					dataAccessors.Add(new KeyValuePair<WireTerminal, MocCommon.SourceModel.DataAccessor>(modificationInformationForTerminals.WireTerminal, dataAccessorToBeConnected));
					// Each shared accessor is added once per terminal, which produces the
					// consecutive duplicate entries that WireOriginalCodeToMethodCall folds into
					// one call terminal.
					_terminalsInOriginalCode.Add(new KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>(connectedTerminal, dataAccessorToBeConnected));
					_autoCreatedDataAccessors.Add(dataAccessorToBeConnected);
				}
			}
			return dataAccessors;
		}

		private async Task<IDisposable> EnsureQualifiedTargetsLoadedAsync()
		{ 
			var qualifiedTargets = new HashSet<Envoy>();
			foreach (var wire in SelectionTool.SelectedElements.OfType<Wire>())
			{
				foreach (var terminal in wire.WireTerminals)
				{
					var unselectedTerminal = terminal.ConnectedTerminal;
					// Only terminals whose owner is outside the selection contribute dependencies
					// to load.
					if (!IsElementSelected(unselectedTerminal.Owner))
					{
						var qualifiedSource = unselectedTerminal.Connectable as IQualifiedSource;
						if (qualifiedSource != null)
						{
							foreach (var dependency in qualifiedSource.Dependencies)
							{
								foreach (var target in dependency.QualifiedTargets)
								{
									qualifiedTargets.Add(target);
								}
							}
						}
					}
				}
			}
			var lockedSourceFiles = await qualifiedTargets.TryLoadEnvoysAsync(AsyncTaskPriorityToken.WorkerNormal);
			return new DisposeAction(() => lockedSourceFiles.DisposeAll());
		}

		private MocCommon.SourceModel.DataAccessor CreateOrUpdateDataAccessor(MocCommon.SourceModel.DataAccessor newInputDataAccessor, MocCommon.SourceModel.DataAccessor newOutputDataAccessor, WireableTerminal connectedTerminal, WireTerminalToDataAccessorInformation terminalModificationInformation)
		{
			var inputTerminal = connectedTerminal.Direction == Direction.Input;
			var dataAccessor = inputTerminal ? newInputDataAccessor : newOutputDataAccessor;

			float left = connectedTerminal.HotspotDiagramPoint.Point.X;
			// Top is shifted by the small hotspot offset so the accessor's hotspot lines up with
			// the terminal's hotspot height.
			float top = connectedTerminal.HotspotDiagramPoint.Point.Y - TerminalHotspots.SmallTerminalHotspotOffset;

			if (dataAccessor == null)
			{
				MocCommon.SourceModel.DataAccessor duplicateDataAccessor = connectedTerminal.Owner as MocCommon.SourceModel.DataAccessor;
				// create a new data accessor
				if (duplicateDataAccessor != null)
				{
					// When the connected terminal already belongs to a data accessor, a duplicate
					// of that accessor is made instead of a new control.
					dataAccessor = duplicateDataAccessor.DuplicateDataAccessor();
				}
				else
				{
					dataAccessor = MocCommon.SourceModel.DataAccessor.CreateFromTerminal(connectedTerminal, !inputTerminal, terminalModificationInformation.ControlCreator, terminalModificationInformation.ControlMergeScript);
				}

				if (inputTerminal)
				{
					// New accessors are placed 21 units clear of the terminal: to the right of it
					// for an input, and to the left of it, less their own width, for an output.
					dataAccessor.Left = left + 21f;
				}
				else
				{
					dataAccessor.Left = left - dataAccessor.Width - 21f;
				}
				dataAccessor.Top = top;
			}
			else
			{
				// determine if we need to update the data accessor position
				if (TerminalPositionComparison(left, top, dataAccessor.Left, dataAccessor.Top, connectedTerminal.Direction) < 0)
				{
					dataAccessor.Left = left;
					dataAccessor.Top = top;
				}
			}
			return dataAccessor;
		}

		private bool IsElementSelected(Element element)
		{
			bool foundSelectedElement = false;
			while (!foundSelectedElement && element != null)
			{
				foundSelectedElement = SelectionTool.SelectedElements.Contains(element);
				if (!foundSelectedElement)
				{
					element = element.Owner;
				}
			}
			return foundSelectedElement;
		}

		private bool IsNodeMoveableToNewDiagram(Element node)
		{
			return !(node is IStructureBuiltIn);
		}

		/// <summary>
		/// Gets the model definition type for a new document based on the rules described in the Editor Extensibility HLD
		/// This method is made public for testability only.
		/// </summary>
		/// <param name="diagramToOwnNewSubVICall">The diagram belonging to a Document that will contain the new subVI call being created.</param>
		/// <param name="originalEnvoy">The original envoy in the document.</param>
		public static BindingKeyword GetModelDefinitionTypeForNewDocument(Element diagramToOwnNewSubVICall, Envoy originalEnvoy)
		{
			var modelDefinitionTypeHolder = diagramToOwnNewSubVICall.GetFirstSelfAndAncestorOfType<IProvideModelDefinitionType>();
			if (modelDefinitionTypeHolder == null)
			{
				// diagramToOwnNewSubVICall becomes null when you picture a free label and attempt to create a subVI.
				if (originalEnvoy == null)
				{
					return BindingKeyword.Empty;
				}
				else
				{
					return GetModelDefinitionTypeFromElement(originalEnvoy);
				}
			}
			else
			{
				var modelDefinitionType = GetModelDefinitionTypeFromElement(modelDefinitionTypeHolder);
				// if the new definition type does not support our parent context get our default definition type.
				if (!originalEnvoy.GetOwningTargetScope().SupportsModelDefinitionType(modelDefinitionType))
				{
					modelDefinitionType = GetModelDefinitionTypeFromElement(originalEnvoy);
				}
				return modelDefinitionType;
			}
		}

		private static BindingKeyword GetModelDefinitionTypeFromElement(IProvideModelDefinitionType provideModelDefinitionType)
		{
			var interfaceService = ((Element)provideModelDefinitionType).QueryService<IOverrideModelDefinitionTypeForCreateSubVI>().FirstOrDefault();
			if (interfaceService != null)
			{
				return interfaceService.ModelDefinitionTypeForCreateSubVI;
			}

			// A non-empty overriding type wins over the base type, and a service override wins
			// over both.
			if (!provideModelDefinitionType.OverridingModelDefinitionType.IsEmpty())
			{
				return provideModelDefinitionType.OverridingModelDefinitionType;
			}
			else
			{
				return provideModelDefinitionType.ModelDefinitionType;
			}
		}

		private Task<Document> CreateNewVIFromSerializedSelectionAsync(string serializedItems, Document originalDocument, Diagram diagramToOwnNewSubVICall)
		{
			Func<RootDiagram, Task> diagramAction = async newVIDiagram =>
			{
				var newFunctionDefinition = newVIDiagram.Definition as MocCommon.SourceModel.FunctionDefinition;
				var originalFunctionDefinition = this.EditSite.ActiveDocument.Envoy.ReferenceDefinition as MocCommon.SourceModel.FunctionDefinition;

				CopySelectionIntoNewVI(newVIDiagram, serializedItems);
				// Yielding between steps lets the busy dialog repaint during long stages of the
				// copy.
				await AllowBusyDialogToShowProgressAsync();

				DisconnectDuplicateDataAccessorsInNewVI(newVIDiagram);
				await AllowBusyDialogToShowProgressAsync();

				ConnectDataAccessorsToConnectorPane(newVIDiagram);
				await AllowBusyDialogToShowProgressAsync();

				CopyDefinitionProperties(originalFunctionDefinition, newFunctionDefinition);
				await AllowBusyDialogToShowProgressAsync();

				DoAutoLayoutPanelItemsIfAutoPlaceEnabled(newVIDiagram.Definition);
				await AllowBusyDialogToShowProgressAsync();
			};

			return CreateNewDocumentInTheSameHierarchyAsync(originalDocument, diagramToOwnNewSubVICall, diagramAction, "Create Sub VI From Selection");
		}

		/// <summary>
		/// You need write access to the model to call this API, if you are passing in an action you are also responsible for
		/// reading the new VI after the action action completes, if you want to parse information from the new VI for example
		/// 
		/// This API protects against deadlocks within the model lock similar to reading files from disk if this API is called while holding the lock for 
		/// example while you are diagramAction.
		/// </summary>
		/// <param name="originalDocument">the document making the new document</param>
		/// <param name="diagramToOwnNewSubVICall">the diagram that should follow the document and own the new sub VI call</param>
		/// <param name="diagramAction">any action you would like to apply to the root diagram of the file.</param>
		/// <param name="actionDescription">please describe the action you are taking</param>
		/// <returns>The new document created</returns>
		protected Document CreateNewDocumentInTheSameHierarchy(Document originalDocument, Diagram diagramToOwnNewSubVICall, Action<RootDiagram> diagramAction, string actionDescription)
		{
			var tempTaskRemoveMe = CreateNewDocumentInTheSameHierarchyAsync(originalDocument, diagramToOwnNewSubVICall,
				(diagram) =>
				{
					diagramAction(diagram);
					return Task.CompletedTask;
				},
				actionDescription);
			// The synchronous wrapper requires the async path to finish without yielding. A real
			// await inside it would fail the assertion.
			tempTaskRemoveMe.AssertSynchronous();
			return tempTaskRemoveMe.GetImmediateResult();
		}

		/// <summary>
		/// You need write access to the model to call this API, if you are passing in an action you are also responsible for
		/// reading the new VI after the action action completes, if you want to parse information from the new VI for example
		/// 
		/// This API protects against deadlocks within the model lock similar to reading files from disk if this API is called while holding the lock for 
		/// example while you are diagramAction.
		/// </summary>
		/// <param name="originalDocument">the document making the new document</param>
		/// <param name="diagramToOwnNewSubVICall">the diagram that should follow the document and own the new sub VI call</param>
		/// <param name="diagramAsyncFunction">any action you would like to apply to the root diagram of the file.</param>
		/// <param name="actionDescription">please describe the action you are taking</param>
		/// <returns>The new document created</returns>
		private async Task<Document> CreateNewDocumentInTheSameHierarchyAsync(Document originalDocument, Diagram diagramToOwnNewSubVICall, Func<RootDiagram, Task> diagramAsyncFunction, string actionDescription)
		{
			var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
			var newParentElement = originalDocument.Envoy.Owner;
			BindingKeyword modelDefinitionType = GetModelDefinitionTypeForNewDocument(diagramToOwnNewSubVICall, originalDocument.Envoy);

			ILockedSourceFile lockedSourceFile = null;
			Document doc;
			try
			{
				RootDiagram newVIDiagram;
				using (var createDocumentTransaction = originalDocument.Envoy.EnvoyManager.TransactionManager.BeginTransaction("Create new document.", TransactionPurpose.NonUser))
				{
					createDocumentTransaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
					// A failure before this assignment leaves lockedSourceFile null, and the
					// finally block then has nothing to release.
					lockedSourceFile = originalDocument.Envoy.Project.CreateNewFile(newParentElement, modelDefinitionType);
					// The new file is stored next to the original, in the original's relative
					// directory, under the generated envoy name.
					string storagePath = LongPath.Combine(LongPath.GetDirectoryName(originalDocument.ReferencedFileService.RelativeStoragePath), lockedSourceFile.Envoy.Name.Last);
					lockedSourceFile.Envoy.GetReferencedFileService().StoragePath = storagePath;
					createDocumentTransaction.Commit();
				}

				var newEnvoyAsDataModel = lockedSourceFile.Envoy;

				using (newEnvoyAsDataModel.ReferenceDefinition.AcquireModelReadLock())
				{
					newVIDiagram = newEnvoyAsDataModel.ReferenceDefinition.GetDescendantsBreadthFirst(null).OfType<RootDiagram>().FirstOrDefault();
				}
				if (newVIDiagram == null)
				{
					throw new NotSupportedException("Create Sub VI -- Failed to find a Root Diagram in the new Document. Document :" + newEnvoyAsDataModel.MakeAbsoluteQualifiedName());
				}

				// apply the given action
				await diagramAsyncFunction(newVIDiagram);

				//linking to new document
				foreach (var linkedEnvoy in documentManager.ActiveProject.GetLinkedEnvoys(originalDocument.Envoy))
				{
					var targetScope = linkedEnvoy.GetOwningTargetScope();
					// Links are added only in target scopes without a mirror name and not under a
					// null target, and only when they share the original envoy manager.
					var isLinkingNecessary = targetScope.MirrorName.IsEmpty && !((IQualifiedScopeService)targetScope).Envoy.IsNullTargetOrUnderNullTarget();
					var isLinkingAllowed = ReferenceEquals(linkedEnvoy.EnvoyManager, originalDocument.Envoy.EnvoyManager);
					if (isLinkingNecessary && isLinkingAllowed)
					{
						using (var linkTransaction = linkedEnvoy.EnvoyManager.TransactionManager.BeginTransaction("Create Links to New Document", TransactionPurpose.NonUser))
						{
							linkedEnvoy.Owner.AddDuplicateFileReference(newEnvoyAsDataModel.GetReferencedFileService());
							linkTransaction.Commit();
						}
					}
				}

				doc = documentManager.BindDocument(lockedSourceFile.Envoy);
				if (doc == null)
				{
					string message = "Create Sub VI -- Failed to create a Document of type = ";
					throw new NotSupportedException(message + modelDefinitionType + "Document Name :" + lockedSourceFile.Envoy.MakeAbsoluteQualifiedName());
				}
			}
			finally
			{
				// The locked file is released whether or not the document was bound.
				lockedSourceFile?.Dispose();
			}
			return doc;
		}

		private static void CopyDefinitionProperties(MocCommon.SourceModel.FunctionDefinition originalDefinition, MocCommon.SourceModel.FunctionDefinition newDefinition)
		{
			if (newDefinition != null && originalDefinition != null)
			{
				using (var transaction = newDefinition.TransactionManager.BeginTransaction("Copy definition properties into new subVI"))
				{
					newDefinition.Reentrancy = originalDefinition.Reentrancy;
					newDefinition.InlineIntoCaller = originalDefinition.InlineIntoCaller;
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Perform autolayout on the selection which was copied to the new subVI, only if autolayout is already enabled.
		/// </summary>
		private void DoAutoLayoutPanelItemsIfAutoPlaceEnabled(Definition subVIDefinition)
		{
			// Get the users VI Layout setting
			bool autoLayoutEnabled = SubVIPanelCreationUserPreferences.SubVIPanelLayoutIsEnabled;
			if (autoLayoutEnabled)
			{
				// This cast assumes the new definition is a VirtualInstrument and throws if it is
				// not.
				var vi = (VirtualInstrument)subVIDefinition;
				var items = DropUnplacedItemsOnSubVIPanel(vi);
				if (items.Any())
				{
					var layoutManager = vi.Host.GetSharedExportedValue<FrontPanelLayoutManager>();
					layoutManager.DoLayout(items, LayoutReason.PanelLayoutForCreateSubVI);
				}
			}
		}

		private IEnumerable<VisualModel> DropUnplacedItemsOnSubVIPanel(VirtualInstrument vi) 
		{
			var modelsToLayout = new List<VisualModel>();
			using (var transaction = vi.FrontPanel.TransactionManager.BeginTransaction("Drop items on Front Panel"))
			{
				foreach (var ctp in ((MocCommon.SourceModel.FunctionDefinition)vi).ConnectorPane.ConnectedTerminals)
				{
					var param = ctp.Parameter as MocCommon.SourceModel.DataItem;
					if (param != null)
					{
						var itemLayoutControl = param.DefaultDataAccessorForRules.ItemBindingControlElement as VisualModel;
						if (itemLayoutControl != null)
						{
							vi.FrontPanel.AddChild(itemLayoutControl);
							modelsToLayout.Add(itemLayoutControl);
						}
					}
				}

				// The transaction commits only when controls were added, and is otherwise
				// cancelled, leaving the panel unchanged.
				if (modelsToLayout.Any())
				{
					transaction.Commit();
				}
				else
				{
					transaction.Cancel();
				}
				return modelsToLayout;
			}
		}

		private void CopySelectionIntoNewVI(Diagram newVIDiagram, string serializedItems)
		{
			using (var transaction = newVIDiagram.TransactionManager.BeginTransaction("Merge code into new subVI"))
			{
				newVIDiagram.Paste(serializedItems, Host);
				transaction.Commit();
			}
		}

		private void DisconnectDuplicateDataAccessorsInNewVI(Diagram newVIDiagram)
		{
			// connect duplicate sub vi terminals to the terminal with the same name
			var duplicateDataAccessors = new List<MocCommon.SourceModel.DataAccessor>();
			var dataItems = new HashSet<MocCommon.SourceModel.DataItem>();

			newVIDiagram.ForEachDescendantOfType<MocCommon.SourceModel.DataAccessor>((dataAccessor) =>
			{
				// The first accessor for each data item is kept, and later ones are disconnected
				// from it as duplicates.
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
				using (var transaction = newVIDiagram.TransactionManager.BeginTransaction("Disconnect duplicate data accessors"))
				{
					foreach (var dataAccessor in duplicateDataAccessors)
					{
						dataAccessor.DisconnectFromDuplicate();
					}

					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Compares the positions of the terminals, prioritizing the top terminals
		/// if the terminals are at the same height, prioritizes the terminals closer to the respective edge.
		/// Returns 0 if the terminals are at the same position.
		/// </summary>
		/// <param name="leftA">LHS terminal x coordinate.</param>
		/// <param name="topA">LHS terminal y coordinate.</param>
		/// <param name="leftB">RHS terminal x coordinate.</param>
		/// <param name="topB">RHS terminal y coordinate.</param>
		/// <param name="direction">Directionality this terminal will be placed on connector pane</param>
		private int TerminalPositionComparison(double leftA, double topA, double leftB, double topB, Direction direction)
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
				// At equal height, inputs with smaller x sort first and outputs with larger x sort
				// first, so each side favors terminals nearer its own edge.
				result = direction == Direction.Input ? -1 : 1;
			}
			else if (leftA > leftB)
			{
				result = direction == Direction.Input ? 1 : -1;
			}
			return result;
		}

		private int DataAccessorPositionComparison(MocCommon.SourceModel.DataAccessor a, MocCommon.SourceModel.DataAccessor b)
		{
			RootDiagram aDiagram = (RootDiagram)a.OwningDiagram.FindRootDiagram();
			// Both positions are transformed into the root diagram of the first accessor, so
			// accessors nested in different structures are compared in one coordinate space.
			Point aPosition = (Point)a.TransformPoint(new SMPoint(), aDiagram);
			Point bPosition = (Point)b.TransformPoint(new SMPoint(), aDiagram);

			// The tie-break direction comes only from the first accessor's Direction.
			return TerminalPositionComparison(aPosition.X, aPosition.Y, bPosition.X, bPosition.Y, a.Direction);
		}

		private enum TypeCategory { RefnumOrValueClass, OtherType, Error };

		private TypeCategory GetTypeCategory(ValriTor type)
		{
			if (RefnumAttributes.IsRefnum(type) || type.IsValueClass())
			{
				return TypeCategory.RefnumOrValueClass;
			}
			if (type.IsError())
			{
				return TypeCategory.Error;
			}
			return TypeCategory.OtherType;
		}

		private int DataAccessorTypeAndPositionComparison(MocCommon.SourceModel.DataAccessor a, MocCommon.SourceModel.DataAccessor b)
		{
			int compareValue = 0;
			TypeCategory aTerminalTypeCategory = GetTypeCategory(a.DataItem.DataType);
			TypeCategory bTerminalTypeCategory = GetTypeCategory(b.DataItem.DataType);

			// Enum order sets the rank: refnums and value classes come first, then other types,
			// then errors last.
			if (aTerminalTypeCategory < bTerminalTypeCategory)
			{
				compareValue = -1;
			}
			else if (aTerminalTypeCategory > bTerminalTypeCategory)
			{
				compareValue = 1;
			}
			else if (aTerminalTypeCategory == TypeCategory.Error && bTerminalTypeCategory == TypeCategory.Error)
			{
				// For errors sort by their hotspot position but reversed because we want lower y and then higher x.
				compareValue = DataAccessorPositionComparison(b, a);
			}
			else
			{
				compareValue = DataAccessorPositionComparison(a, b);
			}
			return compareValue;
		}

		private void EqualizeLeftRightTerminalsOnConnectorPane(ConnectorPane connectorPane, int leftTerminalsCount, int rightTerminalsCount)
		{
			var currentRightTerminalsCount = connectorPane.GetTerminalsForSide(TerminalSide.Right).Count();
			// For example, 3 inputs, 1 output and 2 existing right slots: the larger count is 3,
			// so 3 - 2 = 1 iteration adds one right slot and one left slot. A negative result adds
			// nothing.
			var totalTerminalsNeeded = Math.Max(leftTerminalsCount, rightTerminalsCount);
			var terminalsToBeAdded = totalTerminalsNeeded - currentRightTerminalsCount;
			// if we have more input terminal then the output terminals we need to add output terminals to match the inputs count
			for (int i = 0; i < terminalsToBeAdded; i++)
			{
				// Slots are always added in right-plus-left pairs, so both sides grow together.
				connectorPane.AddTerminal(TerminalSide.Right);
				connectorPane.AddTerminal(TerminalSide.Left);
			}
		}

		private void ConnectDataAccessorsToConnectorPane(Diagram newVIDiagram)
		{
			var subVIInputs = new List<MocCommon.SourceModel.DataAccessor>();
			var subVIOutputs = new List<MocCommon.SourceModel.DataAccessor>();

			// go through the dataAccessors and terminals in the new subVI
			using (var transaction = newVIDiagram.TransactionManager.BeginTransaction("Connect data accessors to connector pane"))
			{
				newVIDiagram.ForEachDescendantOfType<MocCommon.SourceModel.DataAccessor>((dataAccessor) =>
				{
					if (dataAccessor.DataItem.GetConnectedDirectionDefault() == ParameterCallDirection.Input)
					{
						subVIInputs.Add(dataAccessor);
					}
					else
					{
						subVIOutputs.Add(dataAccessor);
					}
				});
				// Inputs and outputs are sorted with the same comparer as the original-code
				// terminal list. This keeps the parameter order on the connector pane aligned with
				// the order in which the original code is wired to the call.
				subVIInputs.Sort(DataAccessorTypeAndPositionComparison);
				subVIOutputs.Sort(DataAccessorTypeAndPositionComparison);

				// Pre add enough connector pane slots if there are any error data types
				var connectorPane = VirtualInstrument.GetVirtualInstrument(newVIDiagram).ConnectorPane;
				// Only when an error-typed accessor exists are the left and right sides padded to
				// equal counts before parameters are added.
				if (newVIDiagram.Components.OfType<MocCommon.SourceModel.DataAccessor>().Where(dataAccessor => dataAccessor.DataItem.DataType.Equals(SolvaNia.Error)).Any())
				{
					EqualizeLeftRightTerminalsOnConnectorPane(connectorPane, subVIInputs.Count, subVIOutputs.Count);
				}

				// Go through inputs and outputs and add them to the appropriate left and right side of the connector pane
				foreach (var dataAccessor in subVIInputs)
				{
					// All inputs are added before any outputs, matching the input-before-output
					// order used in the original-code list.
					connectorPane.AddParameter(dataAccessor.DataItem);
				}
				foreach (var dataAccessor in subVIOutputs)
				{
					connectorPane.AddParameter(dataAccessor.DataItem);
				}

				transaction.Commit();
			}
		}

		private MocCommonMethodCall ReplaceSelectedCodeWithSubVI(Diagram owningDiagram, Point newSubVICenterPointPosition, QualifiedName newVIName)
		{
			MocCommonMethodCall mocCommonMethodCall;
			using (var transctionManager = owningDiagram.TransactionManager.BeginTransaction("Replace Selected Code with SubVI"))
			{
				DeleteSelectedCodeFromOriginalVI(owningDiagram);
				mocCommonMethodCall = CreateAndWireSubVICallToNewVI(owningDiagram, newSubVICenterPointPosition, newVIName);
				transctionManager.Commit();
			}
			return mocCommonMethodCall;
		}

		private void DeleteSelectedCodeFromOriginalVI(Diagram owningDiagram)
		{
			var selectionTool = SelectionTool;
			Verifier.VerifyValueIsNotNull(selectionTool, "SelectionTool");

			//Delete the data accessors with all broken wires
			bool itemWasDeselected;
			// The loop deselects one accessor at a time, then starts over, because changing the
			// selection while enumerating it is not allowed. This repeats until no selected
			// accessor is left, so accessors survive the delete below.
			do
			{
				itemWasDeselected = false;

				var currentSelectionCount = selectionTool.SelectedElements.Count();

				foreach (var dataAccessor in selectionTool.SelectedElements.OfType<MocCommon.SourceModel.DataAccessor>())
				{
					itemWasDeselected = true;

					// since this data accessor was part of the selection, but it is fully separated from the rest of the code
					// we need to deselect so that it doesn't get deleted with the rest.
					selectionTool.DeselectItem(dataAccessor);

					// If the DataAccessor was in the selection, then selectedElements count will decrease
					if (selectionTool.SelectedElements.Count() == currentSelectionCount - 1)
					{
						// if we found one item, break out of the foreach so we can start again with the right selection
						break;
					}
					else
					{
						throw new ArgumentException("Create SubVI From Selection -- An item was deselected, but the selection size is still the same -- Selected Elements Count = " + selectionTool.SelectedElements.Count() + ", Previous Item Count = " + currentSelectionCount);
					}
				} // end for each data accessor

			} while (itemWasDeselected); // while we found elements that we deselected, do the loop again, since we changed the selection

			foreach (MocCommon.SourceModel.DataAccessor dataAccessor in _autoCreatedDataAccessors)
			{
				// Auto-created accessors are selected again after that loop so they are deleted
				// with the selected code. The original code connects to the method call instead.
				selectionTool.SelectItem(dataAccessor, false, DesignerSelectionMode.ButtonClickSelect);
			}
			// Move the data accessors that were implicitly selected outside of the selection.
			using (IActiveTransaction ensureImplicitlySelectedDataAccessorsAreRemovedFromSelection = owningDiagram.TransactionManager.BeginTransaction("Move implicitly selected DataAccessors out of selection"))
			{
				foreach (MocCommon.SourceModel.DataAccessor implicitlySelectedDataAccessors in _implicitlySelectedDataAccessors)
				{
					MocCommon.SourceModel.DataAccessor dataAccessor = implicitlySelectedDataAccessors;
					// Accessors implicitly selected inside structures are moved to the owning
					// diagram at their absolute position and disconnected. This keeps them out of
					// the delete of their structure, and they stay for rewiring to the call.
					Point dataAccessorTransformedTopLeft = (Point)implicitlySelectedDataAccessors.TransformPoint(new SMPoint(), owningDiagram);
					dataAccessor.Top = (float)dataAccessorTransformedTopLeft.Y;
					dataAccessor.Left = (float)dataAccessorTransformedTopLeft.X;
					implicitlySelectedDataAccessors.Terminal.ConnectedTerminal = null;
					owningDiagram.AddContent(implicitlySelectedDataAccessors);
				}
				ensureImplicitlySelectedDataAccessorsAreRemovedFromSelection.Commit();
			}
			// finally delete everything that's left in the selection
			selectionTool.DeleteSelectedItems();
		}

		private MocCommonMethodCall CreateAndWireSubVICallToNewVI(Diagram owningDiagram, Point newSubVICenterPointPosition, QualifiedName newVIName)
		{
			var mocCommonMethodCall = UserInteraction.CreateMethodCall();
			using (var createAndWireSubVICallTransaction = owningDiagram.TransactionManager.BeginTransaction("Create subVI call in original VI"))
			{
				mocCommonMethodCall.Target = newVIName;
				owningDiagram.AddNode(mocCommonMethodCall);
				createAndWireSubVICallTransaction.Commit();
			}

			// Recalculate width and height after method call is placed within the diagram
			using (var setLocationTransaction = owningDiagram.TransactionManager.BeginTransaction("Reposition the new subVI"))
			{
				// The stored point is a center, so half the width and height are subtracted. This
				// must come after AddNode, because the size is only known once the node is on the
				// diagram.
				mocCommonMethodCall.Left = (float)newSubVICenterPointPosition.X - mocCommonMethodCall.Width / 2;
				mocCommonMethodCall.Top = (float)newSubVICenterPointPosition.Y - mocCommonMethodCall.Height / 2;
				setLocationTransaction.Commit();
			}

			// connect the old code and new sub vi together
			using (var wireTerminalsTransaction = owningDiagram.TransactionManager.BeginTransaction("Wire terminals to the new subVI"))
			{
				// / <summary>
				// / Now we need to wire the terminals up on the new subVI call, this must be done in order.
				// / Since we recorded the terminalsInOriginalVI by order of declaration and this list is already sorted
				// / by terminal type and position we can just find all data accessors pointing to the first terminal first
				// / and keep searching for the next one and so on.
				// / Since we created the deleted dataAccessors in this order it will create controls in the right 
				// / order on the front panel. Some of these are copied from the parents.
				// / </summary>
				// InputTerminals
				var terminalsInOriginalVIInputTerminals = _terminalsInOriginalCode.Where(t => ((Terminal)t.Key).Direction == Direction.Input).ToList<KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>>();
				// OutputTerminals
				var terminalsInOriginalVIOutputTerminals = _terminalsInOriginalCode.Where(t => !(((Terminal)t.Key).Direction == Direction.Input)).ToList<KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>>();

				// Output terminals of the original code feed the method call inputs
				WireOriginalCodeToMethodCall(owningDiagram, terminalsInOriginalVIOutputTerminals, mocCommonMethodCall.InputTerminals.Cast<WireableTerminal>());
				// Input terminals of the original code are fed by the method call outputs
				WireOriginalCodeToMethodCall(owningDiagram, terminalsInOriginalVIInputTerminals, mocCommonMethodCall.OutputTerminals.Cast<WireableTerminal>());
				wireTerminalsTransaction.Commit();
			}

			// recreate the partially deleted wires
			using (var recreatePartiallyDeletedWiresTransaction = owningDiagram.TransactionManager.BeginTransaction("Recreate deleted wire segments"))
			{
				foreach (var kvp in _terminalsInOriginalCodeWithPartiallyDeletedWires)
				{
					// Rewires segments cut where an unselected source also fed a selected sink,
					// now going through the same original terminals.
					owningDiagram.WireWithin(kvp.Key, kvp.Value);
				}
				recreatePartiallyDeletedWiresTransaction.Commit();
			}
			return mocCommonMethodCall;
		}

		private void WireOriginalCodeToMethodCall(Diagram owningDiagram, List<KeyValuePair<WireableTerminal, MocCommon.SourceModel.DataAccessor>> terminalsInOriginalVI, IEnumerable<WireableTerminal> methodCallTerminals)
		{
			int methodCallTerminalIndex = -1;
			MocCommon.SourceModel.DataAccessor dataAccessor = null;
			foreach (var terminal in terminalsInOriginalVI)
			{
				var originalTerminal = terminal.Key;

				// Check if we need to iterate the terminal index.
				// We do this when we find a new data accessor.
				if (!ReferenceEquals(dataAccessor, terminal.Value))
				{
					dataAccessor = terminal.Value;
					methodCallTerminalIndex++;
					// When there are more distinct accessors than call terminals, the method
					// throws without wiring the rest, using the message built here.
					if (methodCallTerminalIndex >= methodCallTerminals.Count())
					{
						var sb = new StringBuilder();
						sb.Append("Create SubVI From Selection -- The original code expected more terminals than MethodCall contains -- Terminal Index = " + methodCallTerminalIndex + ", Terminals Count = " + methodCallTerminals.Count());
						sb.Append("\n  Failed Item -- Terminal = " + originalTerminal + ", Data Accessor = " + dataAccessor);

						int sbTerminalIndex = 0;
						foreach (var item in terminalsInOriginalVI)
						{
							sb.Append("\n  Item [" + sbTerminalIndex + "] -- Terminal = " + item.Key.DataType.GetName() + ", Data Accessor = " + item.Value.DataItemName);
							sbTerminalIndex++;
						}
						throw new ArgumentException(sb.ToString());
					}
				}
				owningDiagram.WireWithin(originalTerminal, methodCallTerminals.ElementAt(methodCallTerminalIndex));
			}

			// For example, three distinct accessors give a final index of 2, which must equal a
			// count of three terminals. Any mismatch throws, and the surrounding transaction is
			// then left uncommitted.
			if (methodCallTerminalIndex + 1 != methodCallTerminals.Count())
			{
				int sbTerminalIndex = 0;
				var sb = new StringBuilder();
				sb.Append("Create SubVI From Selection -- The original code did not wire all of the MethodCall terminals -- Terminal Index = " + methodCallTerminalIndex + ", Terminals Count = " + methodCallTerminals.Count());
				foreach (var item in terminalsInOriginalVI)
				{
					sb.Append("\n  Item [" + sbTerminalIndex + "] -- Terminal = " + item.Key.DataType.GetName() + ", Data Accessor = " + item.Value.DataItemName);
					sbTerminalIndex++;
				}

				throw new ArgumentException(sb.ToString());
			}
		}

		private Point CalculateSubVIPosition()
		{
			// Center the subVI on the area weighted center of the selection,
			// favoring sibling elements over data accessors.
			// also normalize it to 5 pixel grids
			double wSiblingElements = 0.0;
			double xSiblingElements = 0.0;
			double ySiblingElements = 0.0;
			double wDataAccessors = 0.0;
			double xDataAccessors = 0.0;
			double yDataAccessors = 0.0;

			foreach (var constraintable in SelectionTool.SelectedElements.OfType<IViewElement>())
			{
				var bounds = constraintable.Bounds;
				float area = bounds.Width * bounds.Height;

				// For example, bounds 10..30 by 0..20 have area 400 and center (20,10). Summing
				// 400 times 20 and 400 times 10, then dividing by total area, gives the
				// area-weighted center.
				float x = (bounds.Left + bounds.Right) / 2;
				float y = (bounds.Top + bounds.Bottom) / 2;
				// the border nodes will mess up the new subVI position
				if (!(constraintable is BorderNode) && !(constraintable is Wire))
				{
					if (constraintable is MocCommon.SourceModel.DataAccessor)
					{
						wDataAccessors += area;
						xDataAccessors += x * area;
						yDataAccessors += y * area;
					}
					else
					{
						wSiblingElements += area;
						xSiblingElements += x * area;
						ySiblingElements += y * area;
					}
				}
			}
			var center = new Point(0, 0);
			// Accessor centers are used only when no other non-wire element has area. With
			// neither, the center stays at (0,0).
			if (wSiblingElements != 0)
			{
				center.X = xSiblingElements / wSiblingElements;
				center.Y = ySiblingElements / wSiblingElements;
			}
			else if (wDataAccessors != 0)
			{
				center.X = xDataAccessors / wDataAccessors;
				center.Y = yDataAccessors / wDataAccessors;
			}

			// set the center of the new subVI to the calculated center with 5px alignment
			center.X = Math.Round(center.X / 5.0) * 5.0;
			center.Y = Math.Round(center.Y / 5.0) * 5.0;

			return center;
		}

		#region "IInteractiveTransactionOwner"

		/// <summary>
		/// Called when the model is completely finished with the transaction. Runs after it's committed but before internal
		/// listeners are run and before the model is sealed. The default behavior is to do nothing
		/// </summary>
		/// <param name="cancel">Indicates the transaction was canceled</param>
		void IInteractiveTransactionOwner.CompleteTransaction(bool cancel)
		{
		}

		/// <summary>
		/// Called when a new transaction starts before it is partially committed.
		/// </summary>
		/// <param name="newTransaction">The transaction that's about to start.</param>
		/// <returns>The policy for transferring the new transaction into the current one.</returns>
		TransactionTransferPolicy IInteractiveTransactionOwner.NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
		{
			// Any new transaction is let into the open interactive one, so nested edits join it.
			return TransactionTransferPolicy.Nest;
		}

		#endregion
	}
}
