using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Transform to inline subroutine DfirRoots into their caller DfirRoots.
    /// </summary>
    public class InlineSubroutineTransform : IAsyncDfirTransform
    {
        private readonly ISemanticAnalysisTargetInfo _semanticAnalysisTargetInfo;
        private readonly IAnyMocCompiler _anyMocCompiler;
        private readonly IDefineInlining _defineInlining;
        private readonly ProgressToken _progressToken;

        /// <summary>
        /// Constructs an InlineSubroutineTransform by the TargetInfo and the CompileUtilities
        /// </summary>
        /// <param name="targetInfo">Target Info</param>
        /// <param name="anyMocCompiler">Any type of compiler. Will dynamically select the right compiler.</param>
        /// <param name="defineInlining">Defines whether a given method call should be inlined.</param>
        /// <param name="progressToken">ProgressToken for a compile job</param>
        public InlineSubroutineTransform(ISemanticAnalysisTargetInfo targetInfo, IAnyMocCompiler anyMocCompiler, IDefineInlining defineInlining, ProgressToken progressToken)
        {
            _semanticAnalysisTargetInfo = targetInfo;
            Verifier.VerifyArgumentIsNotNull(anyMocCompiler, nameof(anyMocCompiler));
            _anyMocCompiler = anyMocCompiler;
            _defineInlining = defineInlining;
            _progressToken = progressToken;
        }

        /// <summary>
        /// Returns an associated DataItem in the method call with a terminal in a subroutine.
        /// </summary>
        /// <param name="caller">The method call the data item is being retrieved from</param>
        /// <param name="terminal">The terminal of the subroutine we are trying to match the dataitem to.</param>
        /// <param name="subroutine">Subroutine the terminal belongs to.</param>
        /// <returns>A DataItem matched with the terminal.</returns>
        public static DataItem GetDataItemFromMethodCall(MethodCall caller, Terminal terminal, DfirRoot subroutine)
        {
            // Control terminals match Input items and the rest match Output items; InputOutput
            // items match either direction. Returns null if none is found.
            var connectorPaneIndex = caller.GetCallIndexFromTerminal(terminal);
            var dataItemConnectorPaneConfiguration = terminal.Direction == Dfir.Direction.Input ? DataItemConnectorPaneConfiguration.Input : DataItemConnectorPaneConfiguration.Output;
            return subroutine.DataItems.FirstOrDefault(di => di.ConnectorPaneIndex == connectorPaneIndex && (di.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.InputOutput || di.ConnectorPaneConfiguration == dataItemConnectorPaneConfiguration));
        }

        /// <summary>
        /// Helper method to determine how many frames a subroutine will need to be created when inlined inlined to the diagram being compiled (if any).
        /// This method assumes that if <see cref="IsAFrameRequired"/> is true we can create 1 frame for the new contents and that their may not be no dataitems
        /// for the constants being created on the connector pane and that all the dataaccessors are not required to be in the frame.
        /// </summary>
        /// <param name="subroutine">The subroutine to be inlined</param>
        /// <returns>Returns 3 number of frames to be required, 1 otherwise, or 0 if none</returns>
        private static int FramesNeededToInline(DfirRoot subroutine)
        {
            //Not allowed to be on connector pane.
            if (subroutine.DataItems.Any(item => item.ConnectorPaneIndex == -1))
            {
                return 3;
            }

            var dataAccessors = subroutine.BlockDiagram.GetAllNodes().OfType<DataAccessor>().ToList();
            for (var index = 0; index < dataAccessors.Count; index++)
            {
                var dataAccessor = dataAccessors[index];
                if (dataAccessor.DataItem.ConnectorPaneIndex != -1)
                {
                    // Data accessors of connector pane items must sit on the root block diagram.
                    if (dataAccessor.ParentDiagram != dataAccessor.DfirRoot.BlockDiagram)
                    {
                        return 3;
                    }

                    var isInputItem = dataAccessor.DataItem.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Input;
                    var isOutputItem = dataAccessor.DataItem.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Output;
                    var isDataAccessor = dataAccessor.Terminal.Direction == Dfir.Direction.Output;
                    var isControlAccessor = dataAccessor.Terminal.Direction == Dfir.Direction.Input;
                    // An input item must be read (Data accessor) and an output item written
                    // (Control accessor). InputOutput items make both flags false, so they pass
                    // only with a terminal that is neither Data nor Control.
                    if (isInputItem != isDataAccessor || isOutputItem != isControlAccessor)
                    {
                        return 3;
                    }

                    // More than one data accessor for the same data item.
                    for (var otherIndex = index + 1; otherIndex < dataAccessors.Count; otherIndex++)
                    {
                        if (dataAccessors[otherIndex].DataItem == dataAccessor.DataItem)
                        {
                            return 3;
                        }
                    }
                }
            }

            // Reached only when every connector pane accessor is on the root diagram, matches its
            // direction and is unique.
            if (IsAFrameRequired(subroutine))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Helper method to determine if a frame is required for replacing a node with a subroutine.
        /// </summary>
        /// <param name="subroutine">The subroutine to be inlined</param>
        /// <returns>True if a frame is required, false if not</returns>
        private static bool IsAFrameRequired(DfirRoot subroutine)
        {
            // user defined classes cannot have a frame inlined
            if (DeclaringTypeHelper.GetDeclaringType(subroutine).IsUserDefinedClass())
            {
                return true;
            }

            // A subroutine whose root diagram has exactly one node other than accessors and wires
            // can inline without a frame, provided every accessor wires straight to that node. A
            // second such node forces a frame.
            Node firstNode = null;
            foreach (var node in subroutine.BlockDiagram.Nodes)
            {
                if (!(node is DataAccessor || node is Wire))
                {
                    if (firstNode != null)
                    {
                        return true;
                    }
                    firstNode = node;
                }
            }

            // An empty body, with only accessors and wires, still needs a frame to hold the
            // inlined contents.
            if (firstNode == null)
            {
                return true;
            }

            foreach (var item in subroutine.DataItems)
            {
                // An unused connector pane item has no accessor to rewire to, so the frame is
                // needed.
                if (item.IsOnConnectorPane && !item.DataAccessors.Any())
                {
                    return true;
                }

                if (item.DataAccessors.Any(accessor => !AccessorWiredToNode(accessor, firstNode)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Helper method to determine if a dataaccessor's terminals are all connected to a node
        /// </summary>
        /// <param name="accessor">The method call node to check connections from</param>
        /// <param name="node">The node to check the connections for</param>
        /// <returns>True if a terminal is connected to the node</returns>
        private static bool AccessorWiredToNode(DataAccessor accessor, Node node)
        {
            var accessorTerminal = accessor.Terminal;
            if (!accessorTerminal.IsConnected)
            {
                return false;
            }

            // A non-control accessor reads its single source; a control accessor is tested on all
            // its sinks, and one sink on another node is enough to return false.
            if (!accessor.IsControl())
            {
                return accessorTerminal.GetImmediateSourceTerminal().ParentNode == node;
            }

            return accessorTerminal.GetImmediateSinkTerminals().All(terminal => terminal.ParentNode == node);
        }

        /// <summary>
        /// Inlines an IAmTerminalConformant (i.e. method call where the contents of the subroutine
        /// will be modified via the caller) with a given subroutine (i.e. the subroutine to inline)
        /// </summary>
        /// <param name="targetInfo">The target information associated</param>
        /// <param name="caller">The IAmTerminalConformant (i.e. method call, class, etc.) that is calling the subroutine</param>
        /// <param name="subroutine">The subroutine that is being inlined to the IAmTerminalConformant</param>
        /// <returns>An enumeration of nodes that were modified as a result of the inline</returns>
        public static IEnumerable<Node> Inline(ISemanticAnalysisTargetInfo targetInfo, MethodCall caller, DfirRoot subroutine)
        {
            //To inline a Method Call, we are treating what that method call is as a Dfir Root: we modify the inside of the method call. We
            //are using individual MethodCall members (such as what terminal was wired where, and what the diagram that the node resides in is) which allows
            //us to transfer them to the dfir root object inline. The contents will have to be inlined to determine what output they yield, relative to the
            //input once we insert coercions (see the call to CoersionNodeDecomposition).

            ResetConnectedInputTerminalTypesForCoercion(caller);
            // Coercions are placed from the caller's terminal types, so the types must be reset to
            // parameter types first or coercions may be missed or doubled.
            CoercionNodeDecomposition.InsertCoercionsAroundNode(targetInfo, caller);
            IEnumerable<Node> nodesToBeAddedToBlockDiagram;

            // Returns 0, 1 or 3. 0 and 1 share the simple path; 3 selects the
            // construct/body/process path. Any other value would also take the 3-frame path.
            var frameNeeded = FramesNeededToInline(subroutine);
            if (frameNeeded == 1 || frameNeeded == 0)
            {
                // Assuming all simple cases are handled correctly by the FramesNeededToInline and IsFrameRequired
                var destinationDiagram = caller.ParentDiagram;
                if (frameNeeded == 1)
                {
                    // Create a frame and add the nodes to it.
                    var frame = Frame.Create(caller.ParentDiagram);
                    frame.SetSourceModelIds(caller);

                    MarkAsInlinedClassMethodFrameAsNecessary(frame, subroutine);
                    destinationDiagram = frame.Diagram;
                }

                nodesToBeAddedToBlockDiagram = ReplaceNodeWithSubroutine(caller, subroutine, destinationDiagram);
            }
            else
            {
                // There are dataItems or dataaccessors not on the frame.
                // We will need to add dependency order connections between data that belongs to the frame along with the nodes of the frame
                var construct = Frame.Create(caller.ParentDiagram);
                construct.SetSourceModelIds(caller);
                var body = Frame.Create(caller.ParentDiagram);
                body.SetSourceModelIds(caller);
                var process = Frame.Create(caller.ParentDiagram);
                process.SetSourceModelIds(caller);

                MarkAsInlinedClassMethodFrameAsNecessary(body, subroutine);

                // Order connections serialize the frames: construct supplies inputs and constants,
                // body runs the copied contents, process collects outputs.
                Node.CreateOrderConnection(construct, body);
                Node.CreateOrderConnection(body, process);

                //The constructs need to go outside the nodes. This is required even if there
                //are no sequentially important constructs (i.e. dependencies)
                var copyInfo = body.Diagram.CopyNodesFromDiagram(subroutine.BlockDiagram);

                var nodesToAdd = new HashSet<DfirElement> { construct, body, process };

                //On further inspection of the Dfirregion, we have found the following:
                //1. There are no sequentially import constructs, this means, when we insert the contents of the subroutine,
                //   they can be placed anywhere in the diagram, since there are no dependencies.
                //2. There are dependencies, this means we need to identify the frame requirement
                //   (i.e. data items that lie on connector panes, dataaccessors wired to the body, etc) and place them accordingly.

                foreach (var terminal in caller.Terminals)
                {
                    var dataItemOfTerminalInCaller = GetDataItemFromMethodCall(caller, terminal, subroutine);
                    // Every caller terminal must match a subroutine data item by connector pane
                    // index and direction; a missing match fails here.
                    Verifier.VerifyValueIsNotNull(dataItemOfTerminalInCaller, "dataItem");
                    var copiedDataItem = copyInfo.GetMappingFor(dataItemOfTerminalInCaller);
                    if (copiedDataItem != null)
                    {
                        //This datafiteam for this terminal is connected. Update the old data accessors, and add the
                        //data item with no owner to the frame.
                        if (terminal.IsConnected)
                        {
                            //This node exists on the the subvi, swap it, the input(s) of the method call is represented as a data accessor.
                            var dataAccessorForCopiedDataItem = DataAccessor.Create(terminal.Direction == Dfir.Direction.Input ? construct.Diagram : process.Diagram, copiedDataItem, terminal.Direction);
                            var connectedTerminal = terminal.ConnectedTerminal;
                            // The caller-side terminal is disconnected before rewiring so that it
                            // carries only one wire, to the new accessor.
                            connectedTerminal.Disconnect();
                            dataAccessorForCopiedDataItem.SetSourceModelIds(terminal);
                            dataAccessorForCopiedDataItem.Terminal.SetSourceModelIds(terminal);
                            WiringHelpers.WireTogether(connectedTerminal, dataAccessorForCopiedDataItem.Terminal, SourceModelIdSource.SourceParentNode);
                            copiedDataItem.UpdateSourceModelIdsForInlineIntoCaller(terminal);

                            nodesToAdd.Add(dataAccessorForCopiedDataItem);
                            nodesToAdd.Add(dataAccessorForCopiedDataItem.Terminal);
                            nodesToAdd.Add(copiedDataItem);
                        }
                        //This terminal is an input terminal. Create a constant to store the default value
                        //and wire it to the new copied data accessor and add the constant to the construct frame because there is a base
                        //wire being added, meaning it is the first node executed
                        else if (terminal.Direction == Dfir.Direction.Input)
                        {
                            var dataAccessorForCopiedDataItem = DataAccessor.Create(construct.Diagram, copiedDataItem, Dfir.Direction.Input);
                            var constantForCopiedDataItem = CreateConstantFromDataItem(copiedDataItem, construct.Diagram);

                            WiringHelpers.WireTogether(constantForCopiedDataItem.OutputTerminal, dataAccessorForCopiedDataItem.Terminal, SourceModelIdSource.SourceParentNode);

                            //Set the source model ids.
                            dataAccessorForCopiedDataItem.SetSourceModelIds(terminal);
                            dataAccessorForCopiedDataItem.Terminal.SetSourceModelIds(terminal);
                            constantForCopiedDataItem.SetSourceModelIds(terminal);
                            foreach (var constantTerminal in constantForCopiedDataItem.Terminals)
                            {
                                constantTerminal.SetSourceModelIds(terminal);
                            }
                            copiedDataItem.UpdateSourceModelIdsForInlineIntoCaller(terminal);

                            //Add the new data accessor, constant and datitem to the frame.
                            nodesToAdd.Add(dataAccessorForCopiedDataItem);
                            nodesToAdd.Add(dataAccessorForCopiedDataItem.Terminal);
                            nodesToAdd.Add(constantForCopiedDataItem);
                            nodesToAdd.AddRange(constantForCopiedDataItem.Terminals);
                            nodesToAdd.Add(copiedDataItem);
                        }
                    }
                    else
                    {
                        if (terminal.IsConnected)
                        {
                            //This terminal is an input terminal add a structural order connection starting at the terminal
                            //source.
                            if (terminal.IsInput)
                            {
                                var sourceTerminala = terminal.GetImmediateSourceTerminal();
                                if (sourceTerminala != null && sourceTerminala.ParentNode != null)
                                {
                                    // Without a copied item the input cannot carry data, so an
                                    // order connection still keeps its source running before the
                                    // construct frame.
                                    Node.CreateOrderConnection(sourceTerminala.ParentNode, construct);
                                }
                            }
                            //The terminal is an output, distinguish between a dataItem, and a wire.
                            //Add the terminals that are connected to the output terminal.
                            if (terminal.IsOutput)
                            {
                                // If several output terminals are unwired, ConnectedTerminal is
                                // null and the Select keeps those nulls, so Any is true even when
                                // nothing is wired downstream.
                                var terminalsConnectedToOutput = terminal.ConnectedTerminal.ParentNode.OutputTerminals.Select(t => t.ConnectedTerminal).ToList();
                                if (terminalsConnectedToOutput.Any())
                                {
                                    var constantForCopiedDataItem = CreateConstantFromDataItem(dataItemOfTerminalInCaller, construct.Diagram);
                                    foreach (var terminalConnectedToOutput in terminalsConnectedToOutput)
                                    {
                                        WiringHelpers.WireTogether(constantForCopiedDataItem.OutputTerminal, terminalConnectedToOutput, terminal.SourceModelIds, true);
                                    }

                                    nodesToAdd.Add(constantForCopiedDataItem);
                                    nodesToAdd.AddRange(constantForCopiedDataItem.Terminals);
                                }
                            }
                        }
                    }
                }

                // add any additional DataItems / DataAccessors
                foreach (var currentDataItemOnSubroutine in subroutine.DfirRoot.DataItems)
                {
                    var copiedDataItemOnSubroutine = copyInfo.GetMappingFor(currentDataItemOnSubroutine);

                    // Items not on the connector pane (index -1) get default constants because no
                    // caller terminal feeds them.
                    if (copiedDataItemOnSubroutine != null)
                    {
                        // Iterate through dataItems not on a connectorPane
                        if (currentDataItemOnSubroutine.ConnectorPaneIndex == -1)
                        {
                            var dataAccessorForCopiedDataItem = DataAccessor.Create(construct.Diagram, copiedDataItemOnSubroutine, Dfir.Direction.Input);
                            var constantForCopiedDataItem = CreateConstantFromDataItem(copiedDataItemOnSubroutine, construct.Diagram);

                            WiringHelpers.WireTogether(constantForCopiedDataItem.OutputTerminal, dataAccessorForCopiedDataItem.Terminal, SourceModelIdSource.SourceParentNode);

                            // Set the source model ids
                            dataAccessorForCopiedDataItem.SetSourceModelIds(caller);
                            dataAccessorForCopiedDataItem.Terminal.SetSourceModelIds(caller);
                            constantForCopiedDataItem.SetSourceModelIds(caller);
                            foreach (var constantTerminal in constantForCopiedDataItem.Terminals)
                            {
                                constantTerminal.SetSourceModelIds(caller);
                            }

                            // add the new nodes to the nodes to add collection
                            nodesToAdd.Add(dataAccessorForCopiedDataItem);
                            nodesToAdd.Add(dataAccessorForCopiedDataItem.Terminal);
                            nodesToAdd.Add(constantForCopiedDataItem);
                            nodesToAdd.AddRange(constantForCopiedDataItem.Terminals);
                        }

                        // enforce no duplication.
                        // Because there might be a dataitem that is both on the connector pane as well as on the block diagram we use a collection type that prevents duplication.
                        if (!nodesToAdd.Contains(copiedDataItemOnSubroutine))
                        {
                            // Update the source model IDs based on the subroutine.
                            copiedDataItemOnSubroutine.UpdateSourceModelIdsForInlineIntoCaller(caller);
                            nodesToAdd.Add(copiedDataItemOnSubroutine);
                        }
                    }
                }

                //Now add all nodes, with the source model ids from the subroutine, then update dependencies.
                var updatedTerminals = new HashSet<Terminal>();
                foreach (var currentNode in subroutine.BlockDiagram.GetAllNodes())
                {
                    var copiedNode = copyInfo.GetMappingFor(currentNode);
                    if (copiedNode != null)
                    {
                        // Only do this for the nodes that are not already a part of the nodesToAdd collection.
                        if (!nodesToAdd.Contains(copiedNode))
                        {
                            copiedNode.UpdateSourceModelIdsForInlineIntoCaller(caller);
                        }
                        updatedTerminals.AddRange(copiedNode.Terminals);
                    }
                }

                // Add source model ids to the source terminals which would have been skipped when copying source model ids from the call to the nodes
                // see JIRA 89349. Currently we skip source terminals as such terminals are to the same node and needs to be updated together. However, source terminals
                // are borderline data accessor wires per say ("control wires") so we should copy the terminal source model ids to these.
                var skippedTerminals = from t in updatedTerminals.Except(nodesToAdd)
                                       select t;
                foreach (var skippedTerminal in skippedTerminals)
                {
                    skippedTerminal.UpdateSourceModelIdsForInlineIntoCaller(caller);
                }

                // Must run before RemoveFromGraphWithUnwire, while caller.ParentDiagram is still
                // reachable from the caller.
                caller.DfirRoot.UpdateDependenciesForInline(caller.ParentDiagram, subroutine, copyInfo);

                // Remove the call node and it's connector pane aliases
                caller.RemoveFromGraphWithUnwire();

                // Add the frames to the diagram.
                nodesToBeAddedToBlockDiagram = body.Diagram.GetAllNodes();

                UpdateFixedPointParameters(subroutine, caller.DfirRoot, nodesToBeAddedToBlockDiagram);
            }

            // Recorded on both paths so the caller depends on the subroutine's code even after the
            // call node is gone.
            var inlinedCodeDependency = new DfirDependencyItem(new InlinedCodeDependency(subroutine), Enumerable.Empty<DfirElement>());
            caller.DfirRoot.AddDependencies(inlinedCodeDependency.ToEnumerable());

            return nodesToBeAddedToBlockDiagram;
        }

        /// <summary>
        /// Used to reset connected input terminals to their override, if they exist, before coercion which may be placed based
        /// on terminal types of the caller prior to inlining a subVI. This is done to make sure coercion is placed appropriately.
        /// </summary>
        /// <param name="methodCall">The method call to reset connected inputs for</param>
        private static void ResetConnectedInputTerminalTypesForCoercion(MethodCall methodCall)
        {
            foreach (var connectedInput in methodCall.ConnectedInputs)
            {
                var dataType = methodCall.GetParameterInfo(connectedInput).GetDataType();
                connectedInput.DataType = dataType;
            }
        }

        /// <summary>
        /// Creates a constant node with a given DataItem.
        /// </summary>
        /// <param name="newData">The data item that will be represented by the constant</param>
        /// <param name="diagram">The diagram to create the node on</param>
        /// <returns>A constant that represents the given data item.</returns>
        private static Constant CreateConstantFromDataItem(DataItem newData, Diagram diagram)
        {
            // Prefers the item's own default; otherwise uses the type default. A null data type
            // would throw here.
            var defaultValue = newData.DefaultValue ?? newData.DataType.CreateDefaultValue();
            var constant = Constant.Create(diagram, defaultValue, newData.DataType);
            constant.SetSourceModelIdsForNodeAndTerminals(newData);
            return constant;
        }

        ///<inheritdoc/>
        public async System.Threading.Tasks.Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Queue is seeded once from the current diagram; method calls produced by inlining are
            // appended at the end, so nested subroutines are inlined breadth-first until none
            // remain.
            Queue<MethodCall> methodCallNodes = new Queue<MethodCall>(dfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>());

            while (methodCallNodes.Count > 0)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }
                var methodCall = methodCallNodes.Dequeue();

                if (methodCall.IsEnabled() && _defineInlining.ShouldInline(methodCall))
                {
                    // Get the DfirRoot that we need to inline.
                    var dependeeIdentity = new CompileSpecification(methodCall.TargetName, methodCall.MethodName.BuildSpec);

                    var subroutine = await _anyMocCompiler.GetTargetDfirAsync(dependeeIdentity, cancellationToken, _progressToken,
                        nameof(ExecuteAsync));

                    // Cancellation after the await ends the loop quietly with a break, while
                    // cancellation at the top of the loop throws; callers see different outcomes
                    // depending on when the token fires.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    // A null subroutine is recorded as a dependency with an invalid revision
                    // before aborting, so the failure can be reported against this call.
                    if (subroutine == null)
                    {
                        // Add Dependency status if unable to get DFIR
                        var dependency = new CodeDependency(methodCall.MethodName, SemanticRevisionId.Invalid, null);
                        methodCall.DfirRoot.AddDependency(methodCall, dependency);

                        TargetCompileAbortedDueToErrorException.ThrowIt(dependeeIdentity);
                    }

                    // The dependency update must run before the abort throws;
                    // DfirMessageService.PopulateMessageCounts needs the graph mapping it records
                    // to merge the broken subroutine's messages into the caller.
                    if (DfirMessageHelper.CalculateIsBroken(subroutine))
                    {
                        // need to do this for dependency message counts
                        // Even though this is broken (with compile errors) we still need to inline it so that we can map dependencies.
                        // We need to do this here because later on, the message count code (DfirMessageService.PopulateMessageCounts)
                        // attempts to both gather messages on this dfirroot, then merge in the message(s) for the broken dependencies.
                        // If the code above never gets run, we won't have the GraphToGrapMapping for this dfirRoot/subroutine in order
                        // to properly merge in the message(s) to the MAIN vi.
                        methodCall.DfirRoot.UpdateDependenciesForInline(methodCall.ParentDiagram, subroutine, new NodeCopyInfo());
                        TargetCompileAbortedDueToErrorException.ThrowIt(dependeeIdentity);
                    }

                    // Checked after the broken test, so a broken subroutine aborts with its
                    // compile error rather than this exception.
                    if (!subroutine.IsInlinable(dfirRoot))
                    {
                        throw new InvalidOperationException("The dfir root is not inlineable.");
                    }

                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    var otherInlineNodes = Inline(_semanticAnalysisTargetInfo, methodCall, subroutine);
                    // Inline may return nodes from a subroutine that itself contains calls;
                    // enqueuing them makes inlining transitive. A subroutine that calls itself
                    // would keep adding calls, since nothing here tracks what was already inlined.
                    methodCallNodes.EnqueueRange(otherInlineNodes.OfType<MethodCall>());
                }
            }
        }

        /// <summary>
        /// Replaces a node with a subroutine to be inlined.
        /// </summary>
        /// <param name="nodeToBeReplaced">The node that is being replaced.</param>
        /// <param name="subroutine">The subroutine where the replacement are sourced from.</param>
        /// <param name="destinationDiagram">The destination diagram where the new nodes will be created to.</param>
        /// <returns>A list of nodes that have been replaced.</returns>
        public static IEnumerable<Node> ReplaceNodeWithSubroutine(Node nodeToBeReplaced, DfirRoot subroutine, Diagram destinationDiagram)
        {
            NodeCopyInfo copyInfo;
            return ReplaceNodeWithSubroutine(nodeToBeReplaced, subroutine, destinationDiagram, out copyInfo);
        }

        /// <summary>
        /// Replaces a node with a subroutine to be inlined.
        /// </summary>
        /// <param name="nodeToBeReplaced">The node that is being replaced.</param>
        /// <param name="subroutine">The subroutine where the replacement are sourced from.</param>
        /// <param name="destinationDiagram">The destination diagram where the new nodes will be created to.</param>
        /// <returns>A list of nodes that have been replaced.</returns>
        public static IEnumerable<Node> ReplaceNodeWithSubroutineWithNoDependencies(Node nodeToBeReplaced, DfirRoot subroutine, Diagram destinationDiagram)
        {
            // Remove all the dependencies straight off the dfirRoot because in this use case we do not care about
            // automatically preserving them: We are ignoring them because of the original chain shortcut.
            nodeToBeReplaced.DfirRoot.UpdateOrRemoveDependencies(nodeToBeReplaced);
            NodeCopyInfo copyInfo;
            return ReplaceNodeWithSubroutine(nodeToBeReplaced, subroutine, destinationDiagram, out copyInfo, false);
        }

        /// <summary>
        /// Replaces a node with a subroutine to be inlined and also update the dependencies on the destination diagram's DfirRoot
        /// </summary>
        /// <param name="nodeToBeReplaced">The node that is being replaced.</param>
        /// <param name="subroutine">The subroutine where the replacement are sourced from.</param>
        /// <param name="destinationDiagram">The destination diagram where the new nodes will be created to.</param>
        /// <param name="nodeCopyInfo">An out parameter that represents the mapping of the new node to the original node.</param>
        /// <returns>A list of nodes that have been replaced.</returns>
        public static IEnumerable<Node> ReplaceNodeWithSubroutine(Node nodeToBeReplaced, DfirRoot subroutine, Diagram destinationDiagram, out NodeCopyInfo nodeCopyInfo)
        {
            return ReplaceNodeWithSubroutine(nodeToBeReplaced, subroutine, destinationDiagram, out nodeCopyInfo, true);
        }

        /// <summary>
        /// Replaces a node with a subroutine to be inlined.
        /// </summary>
        /// <param name="nodeToBeReplaced">The node that is being replaced.</param>
        /// <param name="subroutine">The subroutine where the replacement are sourced from.</param>
        /// <param name="destinationDiagram">The destination diagram where the new nodes will be created to.</param>
        /// <param name="nodeCopyInfo">An out parameter that represents the mapping of the new node to the original node.</param>
        /// <param name="updateDependencies">True if the dependencies will be copied to the caller, false if it will be ignored.</param>
        /// <returns>A list of nodes that have been replaced.</returns>
        private static IEnumerable<Node> ReplaceNodeWithSubroutine(Node nodeToBeReplaced, DfirRoot subroutine, Diagram destinationDiagram, out NodeCopyInfo nodeCopyInfo, bool updateDependencies)
        {
            Verifier.VerifyValueIsNotNull(nodeToBeReplaced, nameof(nodeToBeReplaced));
            // NodesToDestroy starts with the replaced node, so it is removed along with the data
            // accessors after rewiring.
            var replacementState = new SubroutineReplacementState(nodeToBeReplaced);

            nodeCopyInfo = InlineSubroutineForNodeCore(nodeToBeReplaced, subroutine, destinationDiagram, replacementState.AllNewNodes, replacementState.AllInlinedTerminals, replacementState.NodesToDestroy, updateDependencies);

            // Runs after the copy so reflectors are merged along with the nodes.
            destinationDiagram.DfirRoot.CopyReflectorsFromInlinedDfirRoot(subroutine);

            //Need to update the input (and creating wires), then delete the dataitem, and the dataaccessor (when applicable)
            foreach (var terminal in nodeToBeReplaced.Terminals)
            {
                DataAccessor dataAccessor;
                DataItem dataItem;
                GetDataAccessorAndDataItemFromNodeTerminal(terminal, subroutine, nodeCopyInfo, out dataAccessor, out dataItem);
                if (terminal.IsInput)
                {
                    ConnectInputTerminalToDataAccessor(terminal, replacementState, dataAccessor, dataItem, destinationDiagram);
                }
                else
                {
                    ConnectOutputTerminalToDataAccessor(terminal, replacementState, dataAccessor, dataItem, destinationDiagram);
                }

                if (dataAccessor != null)
                {
                    // In case of a Class method conversion to a frame we need to update connections to property accessors and
                    // hence remove the inlined Class and Cluster nodes.
                    replacementState.NodesToDestroy.Add(dataAccessor);
                }
                // Items are removed only after UpdateTerminalsAndDestroyNodesForInline, so their
                // accessors are unwired before the items disappear. Items of the subroutine itself are kept.
                if (!subroutine.DataItems.Contains(dataItem))
                {
                    replacementState.DataItemsToDestroy.Add(dataItem);
                }
            }

            UpdateTerminalsAndDestroyNodesForInline(nodeToBeReplaced, replacementState.AllInlinedTerminals, replacementState.NodesToDestroy, replacementState.AllNewNodes);

            foreach (var node in replacementState.DataItemsToDestroy)
            {
                node.RemoveFromGraph();
            }

            return replacementState.AllNewNodes;
        }

        /// <summary>
        /// Gets the DataAccessor and DataItem for the provided terminal of a method call.
        /// If the method call inlines to a block diagram NOT to the root of a dfir root then
        /// a data accessor will have been placed. Otherwise a dataaccessor will not be found. For the
        /// data accessor not to be found it must mean the inline is being done on a node that has a dataitem
        /// that connects the subroutines body to the node.
        /// </summary>
        /// <param name="terminal">The terminal of the node that being inlined</param>
        /// <param name="subroutine">The subroutine who's block diagram map's the terminals with.</param>
        /// <param name="nodeCopyInfo">The node mapping between the subroutine's original node and the copied node</param>
        /// <param name="dataAccessor">The out parameter of the data accessor for the terminal</param>
        /// <param name="dataItem">The out parameter of the data item for the terminal</param>
        private static void GetDataAccessorAndDataItemFromNodeTerminal(Terminal terminal, DfirRoot subroutine, NodeCopyInfo nodeCopyInfo, out DataAccessor dataAccessor, out DataItem dataItem)
        {
            dataItem = null;
            try
            {
                // Any exception other than DataAccessorNotFoundException propagates. On that
                // exception the item is looked up by connector pane index, and the exception is
                // rethrown only if that also fails or the node is not a MethodCall.
                dataAccessor = terminal.MapMethodCallTermToInlinedDataAccessor(subroutine, nodeCopyInfo);
                dataItem = dataAccessor.DataItem;
            }
            catch (DataAccessorNotFoundException)
            {
                // If the data accessor is not found just set it to null. The data item will still be used.
                dataAccessor = null;
                var methodCall = terminal.ParentNode as MethodCall;
                if (methodCall != null)
                {
                    // Use the datatitem from the terminal and subroutine, preferring its copy.
                    var originalDataItem = GetDataItemFromMethodCall(methodCall, terminal, subroutine);
                    dataItem = originalDataItem != null ? nodeCopyInfo.GetMappingFor(originalDataItem) ?? originalDataItem : null;
                }
                // Cannot continue if the dataitem is null
                if (dataItem == null)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Connects the given input terminal to the existing data accessor or creates tunnel to connect them.
        /// </summary>
        /// <param name="terminal">The input terminal to connect.</param>
        /// <param name="replacementState">The DfirRootReplacementState for the current replacement.</param>
        /// <param name="dataAccessor">The data accessor that may exist on the block diagram. If absent the dataItem will be used to create a tunnel.</param>
        /// <param name="dataItem">The data item to use to create a tunnel if the data accessor does not exist.</param>
        /// <param name="destinationDiagram">The destination diagram for where the terminal resides.</param>
        private static void ConnectInputTerminalToDataAccessor(Terminal terminal, SubroutineReplacementState replacementState, DataAccessor dataAccessor, DataItem dataItem, Diagram destinationDiagram)
        {
            if (dataAccessor != null)
            {
                // An unwired input still needs a value for the accessor's sinks, so a default
                // constant is wired in first.
                if (!terminal.IsConnected)
                {
                    //send in a constant to this wire
                    var constant = CreateConstantFromDataItem(dataItem, terminal.ParentDiagram);
                    replacementState.AllNewNodes.Add(constant);
                    WiringHelpers.WireTogether(constant.OutputTerminal, terminal, terminal.SourceModelIds, true);
                }

                // The accessor is moved beside the terminal so that wires between them stay within
                // one diagram.
                if (dataAccessor.ParentDiagram != terminal.ParentDiagram)
                {
                    MoveDataAccessorAndRewire(dataAccessor, terminal.ParentDiagram, terminal.SourceModelIds, null);
                }

                // Remove the data accessor for the terminal we are wiring it as we wired it to the current diagram
                if (dataAccessor.Terminal.IsConnected)
                {
                    // The wire on the accessor's terminal is destroyed because its sinks are
                    // reattached to the caller terminal below.
                    replacementState.NodesToDestroy.Add(dataAccessor.Terminal.ConnectedTerminal.ParentNode);
                }

                // ToArray takes a snapshot, since UpdateConnections rewires sinks while they are
                // being enumerated.
                foreach (var t in dataAccessor.Terminal.GetImmediateSinkTerminals().ToArray())
                {
                    // only associate if control or dependency, else update the source model ids alone.
                    replacementState.Associator.UpdateConnections(terminal, t);
                    replacementState.AllInlinedTerminals.Remove(t);
                }
            }
            else
            {
                if (terminal.IsConnected)
                {
                    //create a tunnel, wire it to the terminal, to introduce dependencies
                    var tunnel = destinationDiagram.ParentStructure.CreateTunnel(Dfir.Direction.Input, TunnelMode.LastValue, false, dataItem.DataType, dataItem.DataType);
                    var sourceTerminal = terminal.ConnectedTerminal;
                    sourceTerminal.Disconnect();
                    WiringHelpers.WireTogether(sourceTerminal, tunnel.GetOuterTerminal(), terminal.SourceModelIds);
                }
            }
        }

        /// <summary>
        /// Connects the given output terminal to the existing data accessor or creates tunnel to connect them.
        /// </summary>
        /// <param name="terminal">The output terminal to connect.</param>
        /// <param name="replacementState">The DfirRootReplacementState for the current replacement.</param>
        /// <param name="dataAccessor">The data accessor that may exist on the block diagram. If absent the dataItem will be used to create a tunnel.</param>
        /// <param name="dataItem">The data item to use to create a tunnel if the data accessor does not exist.</param>
        /// <param name="destinationDiagram">Other diagram to connect to.</param>
        private static void ConnectOutputTerminalToDataAccessor(Terminal terminal, SubroutineReplacementState replacementState, DataAccessor dataAccessor, DataItem dataItem, Diagram destinationDiagram)
        {
            if (terminal.IsConnected)
            {
                if (dataAccessor != null)
                {
                    // An output accessor with nothing written to it would leave downstream wires
                    // without a source, so it gets a default constant.
                    if (!dataAccessor.Terminal.IsConnected)
                    {
                        //send in a constant to this wire
                        var constant = CreateConstantFromDataItem(dataAccessor.DataItem, dataAccessor.ParentDiagram);
                        replacementState.AllNewNodes.Add(constant);
                        WiringHelpers.WireTogether(constant.OutputTerminal, dataAccessor.Terminal, terminal.SourceModelIds, true);
                    }

                    if (dataAccessor.ParentDiagram != terminal.ParentDiagram)
                    {
                        //here we need to make the wire be connected to a tunnel because the terminal need to be moved to the subdiagram
                        var defaultValueForTunnel = dataItem.DefaultValue ?? dataItem.DataType.CreateDefaultValue();
                        MoveDataAccessorAndRewire(dataAccessor, terminal.ParentDiagram, terminal.SourceModelIds, defaultValueForTunnel);
                    }
                    // Remove the data accessor for the terminal we are wiring it as we wired it to the current diagram
                    replacementState.NodesToDestroy.Add(dataAccessor.Terminal.ConnectedTerminal.ParentNode);
                    // Need to update the terminal to associate the datatargetterminal with the correct sources.
                    var t = dataAccessor.Terminal.GetImmediateSourceTerminal();

                    // only associate if control or dependency, else update the source model ids alone.
                    replacementState.Associator.UpdateConnections(terminal, t);

                    replacementState.AllInlinedTerminals.Remove(t);
                }
                else
                {
                    // Outputs with no accessor are replaced by the item's default value fed to
                    // every wired sink.
                    var terminalsToWireFrom = terminal.ConnectedTerminal.ParentNode.OutputTerminals.Select(t => t.ConnectedTerminal).ToList();
                    if (terminalsToWireFrom.Any())
                    {
                        //Create a constant to wire to the terminal (for outputs that do not have a data accessor)
                        var newConstant = CreateConstantFromDataItem(dataItem, destinationDiagram);
                        replacementState.AllNewNodes.Add(newConstant);
                        foreach (var otherTerminal in terminalsToWireFrom)
                        {
                            WiringHelpers.WireTogether(newConstant.OutputTerminal, otherTerminal, terminal.SourceModelIds, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inlines a subroutine on behalf of a node. This is used for cases like inlining to drop and for getter and setter property nodes.
        /// </summary>
        /// <param name="nodeThatInlineIsOnBehalfOf">The node that the subroutine will be inlined on.</param>
        /// <param name="subroutine">The subroutine to be inlined to the node.</param>
        /// <param name="destinationDiagram">The diagram where the subroutine will be inlined to.</param>
        /// <param name="nodeCopyInfo">Out parameter of the copied information for the inlined diagram nodes to their original nodes.</param>
        /// <returns>All new nodes that were inlined.</returns>
        public static IEnumerable<Node> InlineSubroutineOnBehalfOfNode(Node nodeThatInlineIsOnBehalfOf, DfirRoot subroutine, Diagram destinationDiagram, out NodeCopyInfo nodeCopyInfo)
        {
            Verifier.VerifyValueIsNotNull(nodeThatInlineIsOnBehalfOf, nameof(nodeThatInlineIsOnBehalfOf));
            var allInlinedTerminals = new HashSet<Terminal>();
            var nodesToDestroy = new List<Node>();
            var allNewNodes = new HashSet<Node>();

            nodeCopyInfo = InlineSubroutineForNodeCore(nodeThatInlineIsOnBehalfOf, subroutine, destinationDiagram, allNewNodes, allInlinedTerminals, nodesToDestroy, true);

            UpdateTerminalsAndDestroyNodesForInline(nodeThatInlineIsOnBehalfOf, allInlinedTerminals, nodesToDestroy, allNewNodes);

            return allNewNodes;
        }

        /// <summary>
        /// Updates the source model ids to an inlined node and
        /// destroys the nodes required to be destroyed.
        /// </summary>
        /// <param name="relatedNodeForInline">The node that is being inlined on behalf of.</param>
        /// <param name="allInlinedTerminals">All terminals being inlined.</param>
        /// <param name="toDestroy">The nodes to destroy after updating the source model ids</param>
        /// <param name="allNewNodes">The nodes to update the source model ids.</param>
        private static void UpdateTerminalsAndDestroyNodesForInline(Node relatedNodeForInline, HashSet<Terminal> allInlinedTerminals, List<Node> toDestroy, HashSet<Node> allNewNodes)
        {
            foreach (var t in allInlinedTerminals)
            {
                t.UpdateSourceModelIdsForInlineIntoCaller(relatedNodeForInline);
            }

            // Destroyed nodes are taken out of allNewNodes before the order update, so order
            // connections never point at removed nodes.
            foreach (var node in toDestroy)
            {
                allNewNodes.Remove(node);
            }

            // update the related node order connections now
            DecompositionAssociator.UpdateOrderConnection(relatedNodeForInline, allNewNodes);

            foreach (var node in toDestroy)
            {
                // Wires are removed plainly; other nodes are unwired so that no wire is left
                // dangling.
                if (node is Wire)
                {
                    node.RemoveFromGraph();
                }
                else
                {
                    node.RemoveFromGraphWithUnwire();
                }
            }
        }

        /// <summary>
        /// Inlines a subroutine on behalf of a node. This is used for cases like inlining to drop and for getter and setter property nodes.
        /// </summary>
        /// <param name="relatedNodeForInline">The node that the subroutine will be inlined on behalf of.</param>
        /// <param name="subroutine">The subroutine to be inlined to the node.</param>
        /// <param name="destinationDiagram">The diagram where the subroutine will be inlined to.</param>
        /// <param name="allNewNodes">All new nodes that will be created for the inline process.</param>
        /// <param name="allInlinedTerminals">All terminals that will be updated for the inline process.</param>
        /// <param name="toDestroy">All nodes to destroy for the inline process.</param>
        /// <param name="updateDependencies">True if the dependencies will be copied to the caller, false if it will be ignored.</param>
        /// <returns>Out parameter of the copied information for the inlined diagram nodes to their original nodes.</returns>
        private static NodeCopyInfo InlineSubroutineForNodeCore(Node relatedNodeForInline, DfirRoot subroutine, Diagram destinationDiagram, HashSet<Node> allNewNodes, HashSet<Terminal> allInlinedTerminals, List<Node> toDestroy, bool updateDependencies = true)
        {
            var copyInfo = destinationDiagram.CopyNodesFromDiagram(subroutine.BlockDiagram);

            if (updateDependencies)
            {
                destinationDiagram.DfirRoot.UpdateDependenciesForInline(destinationDiagram, subroutine, copyInfo);
            }

            MergeSubroutineDfirRootAndBlockDiagramAttributesIntoDestination(subroutine, destinationDiagram, copyInfo);

            foreach (var node in subroutine.BlockDiagram.GetAllNodes())
            {
                var copiedNode = copyInfo.GetMappingFor(node);
                allNewNodes.Add(copiedNode);
                copiedNode.UpdateSourceModelIdsForInlineIntoCaller(relatedNodeForInline);
                allInlinedTerminals.AddRange(copiedNode.Terminals);
                if (copiedNode is DebugPoint)
                {
                    // Debug points are copied and then destroyed, so none reach the compiled
                    // caller.
                    toDestroy.Add(copiedNode); // do not allow debug points to be in final result
                }
            }

            UpdateFixedPointParameters(subroutine, destinationDiagram.DfirRoot, allNewNodes);

            // Update the source IDs on the data items.
            foreach (var dataItem in subroutine.DataItems)
            {
                var copiedDataItem = copyInfo.GetMappingFor(dataItem);
                // Unlike the node loop above, a null related node here skips the update instead of
                // passing null.
                if (relatedNodeForInline != null && copiedDataItem != null)
                {
                    copiedDataItem.UpdateSourceModelIdsForInlineIntoCaller(relatedNodeForInline);
                }
            }
            return copyInfo;
        }

        /// <summary>
        /// Merges the subroutine attibutes into the sub diagram while inlining.
        /// </summary>
        /// <param name="subroutine">The subroutine with the attributes to copy into the sub diagram.</param>
        /// <param name="destinationDiagram">The destination diagram that should receive the attributes to be copied from the subroutine.</param>
        /// <param name="copyInfo">The graph mapping for nodes between the subroutine and the destination diagram.</param>
        private static void MergeSubroutineDfirRootAndBlockDiagramAttributesIntoDestination(DfirRoot subroutine, Diagram destinationDiagram, NodeCopyInfo copyInfo)
        {
            var dfirRoot = subroutine;
            var sourceDiagram = dfirRoot.BlockDiagram;

            OverrideAttributes.CopyAttributes(sourceDiagram, copyInfo);
            ReserveDependency.MergeIntoDfirRoot(subroutine, destinationDiagram.DfirRoot);
        }

        /// <summary>
        /// Updates the fixed point parameters of the nodes after inlining
        /// </summary>
        /// <param name="subroutine">The subroutine that is being inlined into the caller</param>
        /// <param name="caller">The caller that will have the subroutine inlined to</param>
        /// <param name="copiedNodes">The node that have attributes that need to be updated for fixed point parameters</param>
        private static void UpdateFixedPointParameters(DfirRoot subroutine, DfirRoot caller, IEnumerable<Node> copiedNodes)
        {
            // Parameters are compared first so nodes are touched only when the two roots differ,
            // keeping subroutine arithmetic under the subroutine's settings.
            if (!subroutine.GetFixedPointParameters().Equals(caller.GetFixedPointParameters()))
            {
                var subroutineFixedPointParameters = subroutine.GetFixedPointParameters();
                foreach (var node in copiedNodes.Where(n => n.IsConfigurable()))
                {
                    // The loop variable is unused: SetFixedPointParameters runs once per output
                    // terminal, and nodes without outputs are skipped.
                    foreach (var terminal in node.OutputTerminals)
                    {
                        node.SetFixedPointParameters(subroutineFixedPointParameters);
                    }
                }
            }
        }

        /// <summary>
        /// This method moves the datatransfer (including preserving the wire connections and tunnels) between root block diagram and sub-diagram.
        /// This method is required for supporting Event node in sub-diagram of data accessor.
        /// JIRA Number: 363481
        /// </summary>
        /// <param name="dataAccessor">The datatransfer neeeds to be moved.</param>
        /// <param name="diagram">The destination diagram where the datatransfer contained diagram.</param>
        /// <param name="sourceModelId">The source model ID which combines the data transfer and the method node.</param>
        /// <param name="defaultValueForOutputTunnel">Default data item value for the output tunnel.</param>
        private static void MoveDataAccessorAndRewire(DataAccessor dataAccessor, Diagram diagram, SourceModelIdCollection sourceModelId, object defaultValueForOutputTunnel)
        {
            var parentStructure = dataAccessor.ParentDiagram.ParentStructure;
            Dictionary<Terminal, Terminal> splitterTerminals;
            HashSet<OrderConnection> orderConnections;
            // DisconnectAndMove reports which broken wire ends belong together; rewiring each
            // pair, with a tunnel where needed, restores the data paths across the boundary.
            diagram.DisconnectAndMove(dataAccessor, out splitterTerminals, out orderConnections);
            // Swap the unwired terminals by performing the setter instead
            foreach (var splitter in splitterTerminals)
            {
                WiringHelpers.WireTogether(splitter.Key, splitter.Value, sourceModelId, false, defaultValueForOutputTunnel);
            }

            // If moving left the accessor unwired, a last-value tunnel on the old structure
            // carries its value out. Its direction follows the accessor: control writes and data
            // reads.
            if (!dataAccessor.Terminal.IsConnected)
            {
                var direction = dataAccessor.IsControl() ? Dfir.Direction.Input : Dfir.Direction.Output;
                var newTunnel = parentStructure.CreateTunnel(direction, TunnelMode.LastValue, false, dataAccessor.Terminal.DataType, dataAccessor.Terminal.DataType);
                WiringHelpers.WireTogether(dataAccessor.Terminal, newTunnel.GetOuterTerminal(), sourceModelId, false, defaultValueForOutputTunnel);
            }
        }

        /// <summary>
        /// Marks the frame to skip class method access scope checking when the subroutine is a method of a user defined class.
        /// </summary>
        /// <param name="frame">The frame that receives the inlined contents.</param>
        /// <param name="subroutine">The subroutine being inlined.</param>
        private static void MarkAsInlinedClassMethodFrameAsNecessary(Frame frame, DfirRoot subroutine)
        {
            if (DeclaringTypeHelper.GetDeclaringType(subroutine).IsUserDefinedClass())
            {
                // The inlined body runs in the caller's scope, where the class's non-public
                // methods would otherwise fail the access check.
                frame.MarkToSkipClassMethodAccessScopeChecking();
            }
        }

        /// <summary>
        /// A simple state manager for subroutine replacement that aggregates relative node data in one object.
        /// </summary>
        private sealed class SubroutineReplacementState
        {
            internal HashSet<Terminal> AllInlinedTerminals
            {
                get;
            }

            internal HashSet<Node> AllNewNodes
            {
                get;
            }

            internal List<Node> NodesToDestroy
            {
                get;
            }

            internal List<DataItem> DataItemsToDestroy
            {
                get;
            }

            internal DecompositionAssociator Associator
            {
                get;
            }

            internal SubroutineReplacementState(Node nodeToBeReplaced)
            {
                AllInlinedTerminals = new HashSet<Terminal>();
                AllNewNodes = new HashSet<Node>();
                NodesToDestroy = new List<Node> { nodeToBeReplaced };
                DataItemsToDestroy = new List<DataItem>();
                Associator = new DecompositionAssociator();
            }
        }
    }
}
