using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    /// <summary>
    /// Provides general purpose utilities used in code generation of behavioral simulation code.
    /// </summary>
    public static class BehavioralSimulationUtilities
    {
        #region Data structures

        /// <summary>
        /// Tells CreateStatusCheck how to read its payload. Explicit means a message string,
        /// Dynamic means the name of a native message function, and Terminal means a terminal that
        /// already carries the message.
        /// </summary>
        private enum StatusMessagePayloadMode
        {
            Explicit,
            Dynamic,
            Terminal,
        }

        #endregion

        #region Type Information

        /// <summary>
        /// Gets scalar data types.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>ValriTor.</returns>
        public static ValriTor GetElementDataType(this ValriTor type)
        {
            ValriTor elementType;
            ValriTor arrayType;
            GetDataTypes(type, out elementType, out arrayType);
            return elementType;
        }

        /// <summary>
        /// Gets scalar data types.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>ValriTor.</returns>
        public static ValriTor GetElementDataType(this Terminal terminal)
        {
            return GetElementDataType(terminal.DataType);
        }

        /// <summary>
        /// Gets array data types.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>ValriTor.</returns>
        public static ValriTor GetArrayDataType(this ValriTor type)
        {
            ValriTor elementType;
            ValriTor arrayType;
            GetDataTypes(type, out elementType, out arrayType);
            return arrayType;
        }

        /// <summary>
        /// Gets array data types.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>ValriTor.</returns>
        public static ValriTor GetArrayDataType(this Terminal terminal)
        {
            return GetArrayDataType(terminal.DataType);
        }

        /// <summary>
        /// Gets scalar and array data types.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="elementType">The element type.</param>
        /// <param name="arrayType">The array type.</param>
        /// <returns>True if the terminal's data type is an array; otherwise, false.</returns>
        public static bool GetDataTypes(this Terminal terminal, out ValriTor elementType, out ValriTor arrayType)
        {
            return GetDataTypes(terminal.DataType, out elementType, out arrayType);
        }

        /// <summary>
        /// Gets scalar and array data types.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="elementType">The element type.</param>
        /// <param name="arrayType">The array type.</param>
        /// <returns>True if the type is an array; otherwise, false.</returns>
        public static bool GetDataTypes(this ValriTor type, out ValriTor elementType, out ValriTor arrayType)
        {
            // A scalar Int32 gives element Int32, a 1D Int32 array, and returns false. An Int32
            // array gives element Int32, the array itself, and returns true.
            var isArray = type.IsArray();

            elementType = isArray ? type.GetElementType() : type;
            arrayType = isArray ? type : type.MakeArray();
            return isArray;
        }

        /// <summary>
        /// Expands a type to have one higher dimension than the original type.  If is it not an array, it will
        /// become an array.  If the type is unset, then it leaves the type unset.
        /// </summary>
        /// <param name="originalType">The original type.</param>
        /// <returns>ValriTor with higher demension.</returns>
        public static ValriTor ExpandTypeToOneHigherDimension(this ValriTor originalType)
        {
            // An unset type stays unset. A scalar becomes a 1D array, and a 1D array becomes a 2D
            // array of its element type.
            if (originalType.IsUnset())
            {
                return originalType;
            }

            if (originalType.IsArray())
            {
                return PFTypes.GetElementTypeIfArrayUsingEphemeral(originalType).MakeArray(2);
            }
            else
            {
                return originalType.MakeArray();
            }
        }

        /// <summary>
        /// Gets the number of dimensions of the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The rank of the array type, or zero if the type is not an array.</returns>
        public static int GetDimension(this ValriTor type)
        {
            // Scalars have dimension 0; a 1D array has dimension 1.
            if (!type.IsArray())
            {
                return 0;
            }

            return type.GetRank();
        }

        #endregion

        #region Terminal Attributes

        /// <summary>
        /// Gets the tokens per firing for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The number of tokens per firing.</returns>
        public static uint GetTokensPerFiring(this Terminal terminal)
        {
            return GetTerminalAttributes(terminal).TokenCount.SingleValue;
        }

        /// <summary>
        /// Gets the elements per token for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The number of elements per token.</returns>
        public static uint GetElementsPerToken(this Terminal terminal)
        {
            return GetTerminalAttributes(terminal).ElementsPerToken;
        }

        /// <summary>
        /// Gets the elements per firing for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The number of element per firing.</returns>
        public static uint GetElementsPerFiring(this Terminal terminal)
        {
            // For example, 3 tokens per firing times 4 elements per token gives 12 elements per
            // firing.
            return terminal.GetTokensPerFiring() * terminal.GetElementsPerToken();
        }

        /// <summary>
        /// Gets the elements per iteration for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The number of elements per iteration.</returns>
        public static uint GetElementsPerIteration(this Terminal terminal)
        {
            // For example, 2 firings per iteration times 12 elements per firing gives 24 elements
            // per iteration.
            return terminal.ParentNode.GetFiringsPerIteration() * terminal.GetElementsPerFiring();
        }

        /// <summary>
        /// Gets the tokens per iteration for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The number of tokens per iteration.</returns>
        public static uint GetTokensPerIteration(this Terminal terminal)
        {
            // For example, 2 firings per iteration times 3 tokens per firing gives 6 tokens per
            // iteration.
            return terminal.ParentNode.GetFiringsPerIteration() * terminal.GetTokensPerFiring();
        }

        public static bool IsParameterPort(this Node node)
        {
            // Only data accessors can be parameter ports; any other node returns false.
            if (node is DataAccessor dataAccessor)
            {
                return dataAccessor.DfirRoot.GetDataAccessorAttributes(dataAccessor).IsParameterPort;
            }

            return false;
        }

        /// <summary>
        /// An unconnected terminal counts as valid. A directly wired source must be a parameter
        /// port or an Int32 constant. When the source is reached only through chained wires, an
        /// Int32 tunnel is also accepted.
        /// </summary>
        public static bool IsInvalidParameterTerminalConnection(this Terminal sinkTerminal)
        {
            if (!sinkTerminal.IsConnected)
            {
                return false;
            }

            var sourceTerminal = sinkTerminal.GetSourceTerminal();

            // If the source terminal is directly wired to the sink terminal this will be a valid connection.
            if (sourceTerminal == null)
            {
                // If not, there may be wires chained together.  Perform the more expensive check for the ultimate
                // source terminal.
                sourceTerminal = WiringHelpers.GetUltimateSourceTerminal(sinkTerminal);

                // If we could not even get the ultimate source, assume it is invalid.
                if (sourceTerminal == null)
                {
                    return true;
                }

                // A tunnel source is only valid when it carries an Int32 value.
                if (sourceTerminal.ParentNode is Tunnel)
                {
                    return !sourceTerminal.DataType.IsInt32();
                }
            }

            var sourceNode = sourceTerminal.ParentNode;
            var isParameterPort = sourceNode.IsParameterPort();
            // Only the constant's first output terminal is checked for Int32.
            var isInt32Constant = sourceNode is Constant && sourceNode.OutputTerminals[0].DataType.IsInt32();

            // the only valid sources for a parameter terminal are a parameter port or a Int32 constant without pre-division
            return !isParameterPort && !isInt32Constant;
        }

        /// <summary>
        /// Determines whether this instance [is parameter terminal] the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns><c>true</c> if the specified terminal is parameter terminal; otherwise, <c>false</c>.</returns>
        public static bool IsParameterTerminal(this Terminal terminal)
        {
            return terminal.GetTerminalAttributes().IsParameterTerminal;
        }

        /// <summary>
        /// Determine whether the number of firings per iteration for the node is parameterized.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if the number of firings per iteration for the node is parameterized.</returns>
        public static bool IsFiringsPerIterationParameterized(this Node node)
        {
            var attributes = node.GetActorAttributes();
            return attributes.FiringsPerIteration.IsParameterized;
        }

        /// <summary>
        /// Determine whether the number of tokens per firing for the terminal is parameterized.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns><c>true</c> if the number of tokens per firing is parameterized.</returns>
        public static bool IsTokensPerFiringParameterized(this Terminal terminal)
        {
            return terminal.GetTerminalAttributes().TokenCount.IsParameterized;
        }

        #endregion

        #region Property Manipulation

        /// <summary>
        /// Injects an array constant containing the values of a parameterized attribute for each parameter configuration into the block diagram.
        /// </summary>
        /// <param name="diagram">The diagram to inject the nodes into.</param>
        /// <param name="attributeValue">The parameterized attribute value.</param>
        /// <param name="configurationIndexSourceTerminal">The terminal which should be used as the index for the array
        /// element terminal.  If this parameter is null the index terminal is registered with the configuration
        /// index terminal mapper.</param>
        /// <param name="parameterValueModifierFunc">The function to apply to the parameter value.  If null no transformation is made to the parameter.</param>
        /// <returns>The terminal that is the output of the array constant.</returns>
        public static Terminal InjectParameterizedArrayConstant(
            this Diagram diagram,
            IParameterizedAttributeValue<uint> attributeValue,
            Terminal configurationIndexSourceTerminal,
            Func<int, int, int> parameterValueModifierFunc)
        {
            // Set up an array of Int32
            int configurationCount = diagram.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations.Count;
            // Holds one Int32 entry per parameter configuration, indexed by configuration index at
            // run time. For example, with values 4, 8 and 16 and a modifier (v, i) => v / 2, the
            // array holds 2, 4 and 8.
            object[] args = new object[configurationCount];
            for (int i = 0; i < configurationCount; i++)
            {
                var value = (int)attributeValue.ForConfigurationIndex(i);
                if (parameterValueModifierFunc != null)
                {
                    value = parameterValueModifierFunc(value, i);
                }

                args[i] = value;
            }

            var arrayConstant = diagram.CreateArrayConstant(null, PFTypes.Int32, (uint)configurationCount, args);
            var indexNode = ArrayIndexNode.Create(diagram, 1, 1);
            arrayConstant.OutputTerminal.ConnectTerminals(indexNode.ArrayInTerminal);
            // A given index terminal is wired directly. Otherwise the index input is left for the
            // configuration index terminal mapper to connect.
            if (configurationIndexSourceTerminal != null)
            {
                configurationIndexSourceTerminal.ConnectTerminals(indexNode.GetIndexTerminal(0, 0));
            }
            else
            {
                diagram.DfirRoot.GetBehavioralSimulationAttributes().ConfigurationIndexTerminalMapper.AddSinkTerminal(
                    indexNode.GetIndexTerminal(0, 0));
            }

            // The element output yields the entry for the current configuration.
            return indexNode.GetElementOutTerminal(0);
        }

        #endregion

        #region Parameter Port Manipulation

        /// <summary>
        /// Gets the parameter ports in canonical order.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <returns>System.Collections.Generic.IEnumerable&lt;DataAccessor&gt;.</returns>
        public static IEnumerable<DataAccessor> GetParameterPortsInCanonicalOrder(this DfirRoot dfirRoot)
        {
            // Sorting by ParameterIdentifier gives every caller the same order, whatever order the
            // nodes are enumerated in.
            return ((dfirRoot.BlockDiagram.GetAllNodes()).OfType<DataAccessor>().Where(accessor => IsParameterPort(accessor))).OrderBy(accessor => dfirRoot.GetDataAccessorAttributes(accessor).ParameterIdentifier);
        }

        /// <summary>
        /// Gets the parameter ports wired to the actor in canonical order.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>System.Collections.Generic.IEnumerable&lt;DataAccessor&gt;.</returns>
        public static IEnumerable<DataAccessor> GetParameterPortsToActorInCanonicalOrder(this Node node)
        {
            var dfirRoot = node.DfirRoot;
            // Ports are ordered by ParameterIdentifier, so repeats of the same port sit next to
            // each other. The loop below therefore only compares with the last port kept.
            var parameterPortTerminals = (from t in node.GetActorAttributes().ParameterTerminalsDSPDOrdered
                                          select t.GetUpstreamParameterPort())
                                         .OrderBy(accessor => dfirRoot.GetDataAccessorAttributes(accessor).ParameterIdentifier);

            // Some DSP blocks wire the same parameter port to multiple terminals.  This can mess up later compiler logic.
            // Just replace them with a single terminal.
            var list = new List<DataAccessor>();
            int i = -1;
            foreach (var port in parameterPortTerminals)
            {
                // i is the index of the last kept port. For example, ports A, A, B yield the list
                // A, B.
                if (list.Any() && list.ElementAt(i) == port)
                {
                    continue;
                }

                list.Add(port);
                i++;
            }

            return list;
        }

        /// <summary>
        /// Gets the parameter initialization for parameter port.
        /// </summary>
        /// <param name="parameterPort">The parameter port.</param>
        /// <returns>The parameter initialization.</returns>
        /// <exception cref="SimulationException">Cannot get the ParameterInitialization for a ParameterPort.</exception>
        public static ParameterInitialization GetParameterInitializationForParameterPort(this DataAccessor parameterPort)
        {
            // The match fails for a null initialization or for any other initialization kind.
            if (!(parameterPort.GetActorAttributes().DataInitialization is ParameterInitialization parameterInitialization))
            {
                throw new SimulationException("Cannot get the ParameterInitialization for a ParameterPort");
            }

            return parameterInitialization;
        }

        /// <summary>
        /// Gets the domain size for the parameter.
        /// </summary>
        /// <param name="parameterPort">The parameter port.</param>
        /// <returns>The domain size for the parameter.</returns>
        public static int GetDomainSize(this DataAccessor parameterPort)
        {
            // The domain size is the count of domain values. Ports without a parameter
            // initialization throw SimulationException.
            return parameterPort.GetParameterInitializationForParameterPort().DomainValues.Count;
        }

        #endregion

        #region Parameterized Attributes

        /// <summary>
        /// Gets the number of firings per iteration.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The number of firings per iteration.</returns>
        /// <exception cref="SimulationException">Firings per iteration is undefined on node:  + node.</exception>
        public static uint GetFiringsPerIteration(this Node node)
        {
            // A null node or missing attributes throw SimulationException instead of a null
            // reference.
            var behavioralSimulationAttributes = node?.GetActorAttributes();
            if (behavioralSimulationAttributes != null)
            {
                return behavioralSimulationAttributes.FiringsPerIteration.SingleValue;
            }
            throw new SimulationException("Firings per iteration is undefined on node: " + node);
        }

        /// <summary>
        /// Gets the number of firings per iteration.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The number of firings per iteration.</returns>
        /// <exception cref="SimulationException">Firings per iteration is undefined on node:  + node.</exception>
        public static IFiringsPerIteration GetFiringsPerIterationParameterized(this Node node)
        {
            var behavioralSimulationAttributes = node?.GetActorAttributes();
            if (behavioralSimulationAttributes != null)
            {
                return behavioralSimulationAttributes.FiringsPerIteration;
            }
            throw new SimulationException("Firings per iteration is undefined on node: " + node);
        }

        /// <summary>
        /// Gets an input terminal for the specified input terminal.  If the input terminal has a single element per
        /// firing, the ultimate source terminal is returned.  Otherwise, an array index node is created and disconnected,
        /// and an element terminal of the array index node is returned.
        /// </summary>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <returns>The input terminal that provides a single data element per firing.</returns>
        public static Terminal GetInputTerminalElement(this Terminal inputTerminal)
        {
            var node = inputTerminal.ParentNode;
            // With one element per firing, or when the node is clumped, nothing is rewired and the
            // immediate source is returned.
            if (inputTerminal.GetElementsPerFiring() == 1 || node.IsClumped<Node>())
            {
                return WiringHelpers.GetImmediateSourceTerminal(inputTerminal);
            }

            var diagram = node.ParentDiagram;

            var originalType = inputTerminal.DataType;
            // Otherwise an array index node reading element 0 is spliced in. The source now feeds
            // the index node, the input terminal is left unconnected, and the caller wires the
            // returned element in its place.
            var arrayIndex = ArrayIndexNode.Create(diagram, 1, 1);
            diagram.CreateAndConnectConstant(0, PFTypes.Int32, arrayIndex.GetIndexTerminal(0, 0));
            inputTerminal.ReplaceInputTerminal(arrayIndex.ArrayInTerminal);
            var element = arrayIndex.GetElementOutTerminal(0);
            // The element terminal takes the input terminal's original type, so downstream typing
            // matches what the node expected.
            element.DataType = originalType;

            return element;
        }

        #endregion

        #region MethodCall Utilities

        public static Terminal GetInputTerminal(this MethodCall methodCall, int terminalIndex)
        {
            // The index follows the parameter order of the method type.
            return methodCall.GetTerminals().ElementAt(terminalIndex).Input;
        }

        public static Terminal GetOutputTerminal(this MethodCall methodCall, int terminalIndex)
        {
            return methodCall.GetTerminals().ElementAt(terminalIndex).Output;
        }

        /// <summary>
        /// Gets the terminal of the method call for the parameter that the called VI, <paramref name="calledDfirRoot"/>, shows
        /// its users as <paramref name="userVisibleName"/>; null when it has no such parameter.
        /// </summary>
        public static Terminal GetTerminalByUserVisibleName(this MethodCall methodCall, string userVisibleName, DfirRoot calledDfirRoot)
        {
            var methodType = calledDfirRoot.MethodType;
            return methodType.GetParameters()
                .Where(parameter => methodType.GetUserVisibleParameterName(parameter) == userVisibleName)
                .Select(parameter => methodCall.GetTerminalInfo(parameter).First)
                .FirstOrDefault();
        }

        public static Terminal GetReturnValueTerminal(this MethodCall methodCall)
        {
            var methodType = methodCall.GetDescribingType();
            var returnType = methodType.GetReturnType();
            return methodCall.GetTerminalInfo(returnType).First;
        }

        public static IList<TerminalInfo> GetTerminals(this MethodCall methodCall)
        {
            var methodType = methodCall.GetDescribingType();
            return methodType.GetParameters().Select(methodCall.GetTerminalInfo).ToList();
        }

        private static ValriTor GetDescribingType(this MethodCall methodCall)
        {
            // Only the first overload describes the call; a missing one trips the logged
            // assertion.
            var methodType = methodCall.MethodSignature;
            Log.AssertIsNotNull(0xB2AF956, methodType, "No method type associated with method call");
            return methodType;
        }

        #endregion

        #region Iteration Control Harness

        /// <summary>
        /// Sets the iteration control harness for the node being simulated.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="iterationControlHarness">The iteration control harness.</param>
        public static void SetIterationControlHarness(
            this Node node,
            BehavioralSimulationIterationControlHarness iterationControlHarness)
        {
            // A null node or missing attributes make this a no-op.
            var behavioralSimulationAttributes = node?.DfirRoot.GetActorAttributes(node);
            if (behavioralSimulationAttributes != null)
            {
                behavioralSimulationAttributes.IterationControlHarness = iterationControlHarness;
            }
        }

        /// <summary>
        /// Gets the iteration control harness for the node being simulated.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The iteration control harness.</returns>
        /// <exception cref="SimulationException">Iteration control harness undefined</exception>
        public static BehavioralSimulationIterationControlHarness GetIterationControlHarness(this Node node)
        {
            ActorAttributes behavioralSimulationAttributes;
            // The nearest ancestor that holds a harness wins. The walk follows ParentNode until it
            // runs out.
            while (node != null)
            {
                behavioralSimulationAttributes = node.DfirRoot.GetActorAttributes(node);
                if (behavioralSimulationAttributes != null && behavioralSimulationAttributes.IterationControlHarness != null)
                {
                    return behavioralSimulationAttributes.IterationControlHarness;
                }

                node = node.ParentNode;
            }

            // Neither the node, nor any of its ancestors were the stepped node
            throw new SimulationException("Iteration control harness undefined");
        }

        #endregion

        #region Moving and Reconnecting Nodes

        /// <summary>
        /// Disconnects all terminals of node, and moves nodes into targetDiagram.
        /// </summary>
        /// <param name="nodeToMove">The node to move.</param>
        /// <param name="targetDiagram">Diagram to move the node into.</param>
        public static void DisconnectAndMoveNode(this Node nodeToMove, Diagram targetDiagram)
        {
            // Every connected terminal is unwired before reparenting, so no wire crosses into the
            // target diagram.
            var connectedTerminals = nodeToMove.Terminals.Where(Terminal.IsConnectedPredicate);
            connectedTerminals.SafeForEach(terminal =>
            {
                terminal.Unwire();
            });

            nodeToMove.ReparentNodeInto(targetDiagram);
        }

        /// <summary>
        /// Disconnects all terminals of all node in group, and moves group into targetDiagram.
        /// </summary>
        /// <param name="nodesToMove">The node group to move.</param>
        /// <param name="targetDiagram">Diagram to move the group into.</param>
        public static void DisconnectAndMoveNodes(this NodeGroup nodesToMove, Diagram targetDiagram)
        {
            var addedOrderConnections = new HashSet<OrderConnection>();
            var nodeMap = new Dictionary<Terminal, Terminal>();
            // Terminals split by the move are recorded in nodeMap as pairs.
            targetDiagram.DisconnectAndMove(nodesToMove, nodeMap, addedOrderConnections);

            // The Wire API does not allow us to explicitly create a wire with a single outside port.  This means we
            // had to create 2 dangling ports.  Need to flatten the wires again.
            var danglingPorts = new List<Terminal>();
            danglingPorts.AddRange(nodeMap.Keys);
            danglingPorts.AddRange(nodeMap.Values);
            // Either side of a pair may be a wire port, so both keys and values are checked.
            foreach (var dangler in danglingPorts.Where(terminal => terminal.ParentNode is Wire))
            {
                ((Wire)(dangler.ParentNode)).RemoveOutput(dangler);
            }
        }

        /// <summary>
        /// Move existing node into a target diagram while restoring connections that were originally connected prior to the move.
        /// </summary>
        /// <param name="nodeToMove">The node to move.</param>
        /// <param name="targetDiagram">The host diagram of the node.</param>
        public static void MoveAndReconnectNode(this Node nodeToMove, Diagram targetDiagram)
        {
            // Nothing happens when the node is already in the target diagram.
            if (nodeToMove.ParentDiagram != targetDiagram)
            {
                var nodeGroup = new NodeGroup();
                nodeGroup.AddNode(nodeToMove);
                nodeGroup.MoveAndReconnectNodes(targetDiagram);
            }
        }

        /// <summary>
        /// Move existing node group into a target diagram while restoring connections that were originally connected prior to the move.
        /// </summary>
        /// <param name="nodesToMove">The nodes to move.</param>
        /// <param name="targetDiagram">The host diagram of the nodes.</param>
        public static void MoveAndReconnectNodes(this NodeGroup nodesToMove, Diagram targetDiagram)
        {
            // When we dissolve framesinto their parent diagrams the association between wires and their source model IDs is lost.
            // The ID lives on the terminals and is lost during the move.  The loss of information results in  inconstent semantics
            // between diagram compiled freom source and diagram compiled from DFIR. Therefore collect SourceModelIdCollection properties
            // from terminals with connections while moving them from one diagram to another.
            var wireSourceModelIdMap = new Dictionary<Terminal, SourceModelIdCollection>();
            // Ids are captured before the move, since DisconnectAndMove drops them from the
            // terminals.
            nodesToMove.Nodes.SelectMany(node => node.Terminals).Where(terminal => terminal.IsConnected)
                .SafeForEach(terminal => wireSourceModelIdMap.Add(terminal, terminal.ConnectedTerminal.ParentNode.SourceModelIds));

            // Move the nodes into the target diagram
            var nodeMap = new Dictionary<Terminal, Terminal>();
            var addedOrderConnections = new HashSet<OrderConnection>();
            targetDiagram.DisconnectAndMove(nodesToMove, nodeMap, addedOrderConnections);

            // Reconnect each pair of terminals split by the move, keeping the original wire source model Ids
            foreach (var nodePair in nodeMap)
            {
                var leftType = nodePair.Key;
                var rightTrue = nodePair.Value;

                SourceModelIdCollection sourceModelIdCollection = default(SourceModelIdCollection);
                // The id is looked up on the left terminal first, then on the right. If neither
                // side was connected before the move, null is passed.
                if (!wireSourceModelIdMap.TryGetValue(leftType, out sourceModelIdCollection))
                {
                    wireSourceModelIdMap.TryGetValue(rightTrue, out sourceModelIdCollection);
                }

                WiringHelpers.WireTogether(leftType, rightTrue, sourceModelIdCollection);
            }
        }

        /// <summary>
        /// Inlines the specified frame.
        /// </summary>
        /// <param name="frame">The frame.</param>
        public static void Inline(this Frame frame)
        {
            // Remove the frame
            FrameInliner.MoveCodeOut(frame, mergeSequencedScoping: false);
            // The code is moved out first, so only the emptied frame is removed.
            frame.RemoveFromGraphWithUnwire();
        }

        #endregion

        #region Node Manipulation

        /// <summary>
        /// Sets the source model Id of the element to that of the associated node, or to an empty collection if
        /// there is no associated node.
        /// </summary>
        /// <param name="element">The element to set the source model Id on.</param>
        /// <param name="associatedNode">The associated node.</param>
        /// <returns>The element.</returns>
        public static DfirElement SetSourceModelId(this DfirElement element, Node associatedNode)
        {
            // A null associated node gives an empty id collection.
            var sourceModelIds = associatedNode != null ? associatedNode.SourceModelIds : SourceModelIdCollection.Empty;
            element.SetSourceModelIds(sourceModelIds);
            return element;
        }

        /// <summary>
        /// Copies the actor attributes from one node to another.
        /// </summary>
        /// <param name="sourceNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="targetNode">The node to copy the attributes to.</param>
        public static void CopyActorAttributes(this Node sourceNode, Node targetNode)
        {
            sourceNode.GetActorAttributes().CopyAttributeFieldsTo(targetNode.GetActorAttributes(), new NodeCopyInfo());
        }

        /// <summary>
        /// Copies terminal attributes from the source terminal to the target terminal.
        /// </summary>
        /// <param name="sourceTerminal">The terminal to copy attributes from.</param>
        /// <param name="targetTerminal">The terminal to copy attributes to.</param>
        public static void CopyTerminalAttributesTo(this Terminal sourceTerminal, Terminal targetTerminal)
        {
            var dfirRoot = sourceTerminal.ParentDiagram.DfirRoot;
            var terminalAttributes = dfirRoot.GetTerminalAttributes(sourceTerminal);
            // Missing source attributes leave the target unchanged.
            if (terminalAttributes != null)
            {
                dfirRoot.SetTerminalAttributes(targetTerminal, terminalAttributes);
            }
        }

        public static void ReflectAttributes(this Node node, Structure structure)
        {
            // Copy actor attributes from the node to the structure
            node.CopyActorAttributes(structure);
            // The structure receives the node's actor attributes but is marked as not on the
            // source model diagram.
            structure.GetActorAttributes().IsOnSourceModelDiagram = false;

            // Copy terminal attribute influence from the node to the structure.
            foreach (var tunnel in structure.Tunnels)
            {
                var innerTerminal = tunnel.GetInnerTerminal();
                // An input tunnel takes its attributes from the first ultimate sink inside this
                // structure. An output tunnel takes them from its ultimate source. No data valid
                // terminal is passed on.
                var terminalToInheritValuesFrom = tunnel.Direction == Direction.Input
                    ? WiringHelpers.GetUltimateSinkTerminalsThroughAllTunnels(innerTerminal)
                        .FirstOrDefault(sinkTerminal => sinkTerminal.ParentNode.IsChildOf(structure))
                    : WiringHelpers.GetUltimateSourceTerminal(innerTerminal);

                terminalToInheritValuesFrom.ReflectTerminalAttributes(tunnel.GetOuterTerminal(), null);
            }
        }

        /// <summary>
        /// Wire two terminals together. Input -> Output or vice versa.
        /// </summary>
        /// <param name="sourceTerminal">The output terminal</param>
        /// <param name="sinkTerminal">The input terminal</param>
        public static void ConnectTerminals(this Terminal sourceTerminal, Terminal sinkTerminal)
        {
            WiringHelpers.WireTogether(sourceTerminal, sinkTerminal, SourceModelIdSource.CopyOrEmpty, true);
        }

        /// <summary>
        /// Wire two terminals together. Input -> Output or vice versa.
        /// </summary>
        /// <param name="sourceTerminal">The output terminal</param>
        /// <param name="sinkTerminal">The input terminal</param>
        /// <param name="sourceModelId">The associated source model Id.</param>
        public static void ConnectTerminals(this Terminal sourceTerminal, Terminal sinkTerminal, SourceModelIdCollection sourceModelId)
        {
            WiringHelpers.WireTogether(sourceTerminal, sinkTerminal, sourceModelId, true);
        }

        /// <summary>
        /// Wire one output terminal to several input terminals.
        /// </summary>
        /// <param name="sourceTerminal">The output terminal</param>
        /// <param name="sinkTerminals">The input terminals</param>
        public static void ConnectTerminals(this Terminal sourceTerminal, params Terminal[] sinkTerminals)
        {
            ConnectTerminals(sourceTerminal, (IEnumerable<Terminal>)sinkTerminals);
        }

        /// <summary>
        /// Wire one output terminal to several input terminals.
        /// </summary>
        /// <param name="sourceTerminal">The output terminal</param>
        /// <param name="sinkTerminals">The input terminals</param>
        public static void ConnectTerminals(this Terminal sourceTerminal, IEnumerable<Terminal> sinkTerminals)
        {
            foreach (var sinkTerminal in sinkTerminals)
            {
                ConnectTerminals(sourceTerminal, sinkTerminal);
            }
        }

        /// <summary>
        /// Finds a data accessor by name from a collection of data accessors.
        /// </summary>
        /// <param name="dataAccessors">The collection of data accessors to search.</param>
        /// <param name="dataAccessorName">The name of the data accessor.</param>
        /// <returns>The data accessor.</returns>
        public static DataAccessor FindDataAccessor(IEnumerable<DataAccessor> dataAccessors, string dataAccessorName)
        {
            // Matching ignores case and leading or trailing spaces only, so " Gain " matches
            // "GAIN" but tabs are not trimmed. Returns null when nothing matches.
            return dataAccessors.FirstOrDefault(accessor => accessor.DataItem.Name.Trim(' ').ToUpperInvariant() == dataAccessorName.Trim(' ').ToUpperInvariant());
        }

        /// <summary>
        /// Gets the parent node of a terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The parent node of the terminal</returns>
        public static Node GetParentNode(this Terminal terminal)
        {
            var node = terminal.ParentNode;
            // Border nodes such as tunnels report the structure that owns them.
            if (node is BorderNode)
            {
                return node.ParentNode;
            }

            return node;
        }

        /// <summary>
        /// Gets the constant wired to the number terminal of a fixed point conversion node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The connected constant, or null if the node is not a fixed point conversion node or no constant is wired.</returns>
        public static Constant GetConstantConnectedToFxpConversionNode(this Node node)
        {
            if (node is ToFixedPointPrimitive toFixedPoint)
            {
                return toFixedPoint.ValueInTerminal.GetConstantConnectedToTerminal();
            }

            if (node is ToComplexFixedPointPrimitive toComplexFixedPoint)
            {
                return toComplexFixedPoint.ValueInTerminal.GetConstantConnectedToTerminal();
            }

            return null;
        }

        /// <summary>
        /// Gets the constant immediately wired to the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The connected constant, or null if the terminal is not connected to a constant.</returns>
        public static Constant GetConstantConnectedToTerminal(this Terminal terminal)
        {
            if (!terminal.IsConnected)
            {
                return null;
            }

            // Only the immediate source is checked; a constant reached through a tunnel or another
            // node is not found.
            return WiringHelpers.GetImmediateSourceTerminal(terminal).ParentNode as Constant;
        }

        /// <summary>
        /// Expands the data type of the port and its data item to one higher dimension.
        /// </summary>
        /// <param name="port">The port.</param>
        public static void ExpandPortDataType(this DataAccessor port)
        {
            var terminal = port.Terminal;
            var expandedType = terminal.DataType.ExpandTypeToOneHigherDimension();
            terminal.DataType = expandedType;
            port.DataItem.DataType = expandedType;
        }

        /// <summary>
        /// Determines whether the specified node is an input port.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if the specified node is an input port; otherwise, <c>false</c>.</returns>
        public static bool IsInputPort(this Node node)
        {
            // An input port's own terminal is an output, since data flows from the port into the
            // diagram.
            return node is DataAccessor dataAccessor
                && dataAccessor.Terminal.Direction == Direction.Output;
        }

        /// <summary>
        /// Determines whether the specified node is an output port.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if the specified node is an output port; otherwise, <c>false</c>.</returns>
        public static bool IsOutputPort(this Node node)
        {
            return node is DataAccessor dataAccessor
                && dataAccessor.Terminal.Direction == Direction.Input;
        }

        /// <summary>
        /// Determines whether the specified node is clumped.
        /// </summary>
        /// <typeparam name="TNodeType">The type of the node.</typeparam>
        /// <param name="node">The node.</param>
        /// <returns><c>true</c> if the specified node is clumped; otherwise, <c>false</c>.</returns>
        public static bool IsClumped<TNodeType>(this Node node) where TNodeType : Node
        {
            // The type test comes first, so attributes are read only for nodes of TNodeType.
            return node is TNodeType && node.GetActorAttributes().ClumpFrame != null;
        }

        /// <summary>
        /// Replaces existing input terminal with new terminal.
        /// This will reflect the source model id from existing input terminal to new terminal.
        /// </summary>
        /// <param name="existingTerminal">Existing terminal.</param>
        /// <param name="newTerminal">New terminal.</param>
        public static void ReplaceInputTerminal(this Terminal existingTerminal, Terminal newTerminal)
        {
            // When the terminal is not connected, nothing happens and newTerminal stays unwired.
            if (existingTerminal.IsConnected)
            {
                // The source is captured before disconnecting, because afterward it can no longer
                // be reached from this terminal.
                var sourceTerminal = WiringHelpers.GetImmediateSourceTerminal(existingTerminal);
                // Attributes and type move to the new terminal before the old wire is broken.
                existingTerminal.ReflectTerminalAttributes(newTerminal, null);
                var connectedTerminal = (Terminal)existingTerminal.ConnectedTerminal;
                existingTerminal.Disconnect();
                // Both ends are disconnected. If the far end belongs to a wire, that port is
                // removed as well, so no dangling port remains.
                connectedTerminal.Disconnect();

                // Cleaning up every "dangling wire" going forward may just be a bad idea. Originally this mechanism
                // that was introduced to handle a null reference exception arising from the SineWaveNPoints.lvdsp that
                // involved NULL frame coming out of DSP diagrams feeding into SuppressBadFiringsPrimitive node.
                if (connectedTerminal.ParentNode is Wire connectedTerminalParentNode)
                    connectedTerminalParentNode.RemoveOutput(connectedTerminal);

                sourceTerminal.ConnectTerminals(newTerminal);
            }
        }

        /// <summary>
        /// Replaces existing output terminal with new terminal.
        /// This will reflect the source model id from existing output terminal to new terminal.
        /// </summary>
        /// <param name="existingTerminal">Existing terminal.</param>
        /// <param name="newTerminal">New terminal.</param>
        public static void ReplaceOutputTerminal(this Terminal existingTerminal, Terminal newTerminal)
        {
            existingTerminal.ReplaceOutputTerminal(newTerminal, null);
        }

        /// <summary>
        /// Replaces existing output terminal with new terminal.
        /// This will reflect the source model id from existing output terminal to new terminal.
        /// </summary>
        /// <param name="existingTerminal">Existing terminal.</param>
        /// <param name="newTerminal">New terminal.</param>
        /// <param name="dataValidTerminal">The data valid terminal.</param>
        public static void ReplaceOutputTerminal(this Terminal existingTerminal, Terminal newTerminal, Terminal dataValidTerminal)
        {
            if (existingTerminal.IsConnected)
            {
                // The checks run only when the terminal is connected; an unconnected terminal
                // returns without validating the arguments.
                if (existingTerminal.Direction != Direction.Output
                    || newTerminal.Direction != Direction.Output
                    || existingTerminal == newTerminal)
                {
                    throw new SimulationException("Both terminals must be output terminals and cannot reference the same terminal");
                }

                existingTerminal.ReflectTerminalAttributes(newTerminal, dataValidTerminal);

                if (dataValidTerminal != null)
                {
                    // Feed the new data valid terminal into the nodes that used to be fed from the old output terminal.
                    // Do this before other cleanup in case they had to unwrap a tunnel, which will lose its connection to
                    // the original tunnel in existing terminal.
                    existingTerminal.GetUltimateSinkTerminalsThroughAllTunnels()
                        .SafeForEach(sink => sink.SetDataValidTerminal(dataValidTerminal));
                }

                newTerminal.SetSourceModelIds(existingTerminal.SourceModelIds);
                // The sinks and the wire ids are captured before Disconnect.
                var existingSinkTerminals = existingTerminal.GetImmediateSinkTerminals();
                var existingWireId = existingTerminal.ConnectedTerminal != null
                    ? existingTerminal.ConnectedTerminal.ParentNode.SourceModelIds
                    : SourceModelIdCollection.Empty;
                existingTerminal.Disconnect();
                // Every former sink is rewired to the new terminal and keeps the old wire's source
                // model ids.
                existingSinkTerminals.SafeForEach(sink => newTerminal.ConnectTerminals(sink, existingWireId));
            }
        }

        /// <summary>
        /// Copies source model Id and other DFIR attributes from one terminal to another and notes that the attributes were reflected
        /// through the terminal attributes of copyToTerminal.
        /// </summary>
        /// <param name="copyFromTerminal">The terminal to copy source model Id from.</param>
        /// <param name="copyToTerminal">The terminal to copy source model Id to.</param>
        /// <param name="dataValidTerminal">The data valid terminal to copy terminal attributes from.</param>
        public static void ReflectTerminalAttributes(this Terminal copyFromTerminal, Terminal copyToTerminal, Terminal dataValidTerminal)
        {
            // Either terminal being null makes this a no-op.
            if (copyFromTerminal != null && copyToTerminal != null)
            {
                copyFromTerminal.CopyTerminalAttributesTo(copyToTerminal);
                copyToTerminal.DataType = copyFromTerminal.DataType;

                if (dataValidTerminal != null)
                {
                    copyToTerminal.SetDataValidTerminal(dataValidTerminal);
                }

                // Records on the target that its attributes came from another terminal.
                copyToTerminal.GetTerminalAttributes().HadAttributesReflected = true;
            }
        }

        #endregion

        #region Create Nodes

        /// <summary>
        /// Creates the and connect to fixed point primitive.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <param name="type">The type.</param>
        /// <returns>The number terminal of the fixed point primitive.</returns>
        public static Terminal CreateAndConnectToFixedPointPrimitive(this Diagram diagram, Terminal inputTerminal, ValriTor type)
        {
            var fxpNode = ToFixedPointPrimitive.Create(diagram);
            // The fixed-point output feeds inputTerminal and is then forced to the given type. The
            // returned number input is unwired for the caller to feed.
            fxpNode.ValueOutTerminal.ConnectTerminals(inputTerminal);
            fxpNode.ValueOutTerminal.OverrideUnsafe(type);
            return fxpNode.ValueInTerminal;
        }

        /// <summary>
        /// Creates a shallow constant node in the diagram.
        /// </summary>
        /// <param name="diagram">The diagram to create the node.</param>
        /// <param name="value">The value of the constant node.</param>
        /// <param name="dataType">The data type of the constant.</param>
        /// <param name="sinkTerminals">The sink terminals to connect the constant to.</param>
        /// <returns>The constant node that was created.</returns>
        public static Constant CreateAndConnectConstant(this Diagram diagram, object value, ValriTor dataType, params Terminal[] sinkTerminals)
        {
            var constant = Constant.Create(diagram, value, dataType);
            // The constant feeds every given sink; passing no sinks leaves it unwired.
            constant.OutputTerminal.ConnectTerminals(sinkTerminals);
            return constant;
        }

        /// <summary>
        /// Creates a cluster constant for no error
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>The no error cluster constant</returns>
        public static Constant CreateNoErrorConstant(this Diagram diagram)
        {
            // Status false, code 0 and an empty source.
            return diagram.CreateErrorConstantHelper(false, 0, string.Empty);
        }

        /// <summary>
        /// Creates a cluster constant from an error code
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorCode">A unique error code</param>
        public static Constant CreateErrorConstant(this Diagram diagram, BehavioralSimulationRuntimeError errorCode)
        {
            return diagram.CreateErrorConstant(errorCode, true);
        }

        /// <summary>
        /// Creates a cluster constant from an error code and error status
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorCode">A unique error code.</param>
        /// <param name="status">Whether this initial error signals an error condition or a warning.</param>
        public static Constant CreateErrorConstant(this Diagram diagram, BehavioralSimulationRuntimeError errorCode, bool status)
        {
            // Codes missing from the map fall back to the internal error message and a fixed code,
            // so the constant always has a readable source.
            string errorSource;
            if (!_runtimeErrorMap.TryGetValue(errorCode, out errorSource))
            {
                // We should have mapped all the behavioral simulation codes.
                errorSource = _runtimeErrorMap[BehavioralSimulationRuntimeError.InternalError];
                return diagram.CreateErrorConstantHelper(status, -90200, errorSource);
            }

            return diagram.CreateErrorConstantHelper(status, (int)errorCode, errorSource);
        }

        /// <summary>
        /// Creates a cluster constant from error code information
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="status">Whether this initial error signals an error condition or a warning.</param>
        /// <param name="code">A unique error code</param>
        /// <param name="source">The error source.</param>
        private static Constant CreateErrorConstantHelper(this Diagram diagram, bool status, int code, string source)
        {
            var errorCluster = DataServices.CreateErrorCluster(status, code, source);
            return Constant.Create(diagram, errorCluster, PFTypes.Error);
        }

        /// <summary>
        /// Create an error cluster from individual values
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorStatusSourceTerminal">The error status source terminal.</param>
        /// <param name="errorCodeSourceTerminal">The error code source terminal.</param>
        /// <param name="errorSourceSourceTerminal">The error source source terminal.</param>
        /// <returns>A terminal containing the source of the new error cluster</returns>
        public static Terminal CreateErrorCluster(
            this Diagram diagram,
            Terminal errorStatusSourceTerminal,
            Terminal errorCodeSourceTerminal,
            Terminal errorSourceSourceTerminal)
        {
            var createError = PropertyNode.Create(diagram, PFTypes.Error);

            var errorStatusTerminal =
                createError.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Boolean, "status").Terminal;
            var errorCodeTerminal =
                createError.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Int32, "code").Terminal;
            var errorSourceTerminal =
                createError.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.String, "source").Terminal;

            // The property node needs an instance to write into, and a default error cluster
            // provides it.
            diagram.CreateAndConnectConstant(PFTypes.Error.CreateDefaultValue(), PFTypes.Error,
                                             createError.InstanceInTerminal);

            errorStatusSourceTerminal.ConnectTerminals(errorStatusTerminal);
            errorCodeSourceTerminal.ConnectTerminals(errorCodeTerminal);
            errorSourceSourceTerminal.ConnectTerminals(errorSourceTerminal);

            return createError.InstanceOutTerminal;
        }

        /// <summary>
        /// Creates a scalar feedback node.  It is looped and the initialization only occurs once.
        /// </summary>
        /// <param name="diagram">The diagram to create the feedback node in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the new feedback node.</param>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>
        /// The feedback node that was created.
        /// </returns>
        public static FeedbackNodeCreator CreateScalarFeedbackNode(
            this Diagram diagram,
            Node associatedNode,
            int delay,
            ValriTor dataType,
            string annotation = null)
        {
            var initialValue = Constant.Create(diagram, dataType.CreateDefaultValue(), dataType);

            return diagram.CreateFeedbackNodeWithLoopInitialization(associatedNode, delay, initialValue, annotation);
        }

        /// <summary>
        /// Creates a one dimensional array feedback node.  It is looped and the initialization only occurs once.
        /// </summary>
        /// <param name="diagram">The diagram to create the feedback node in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the new feedback node.</param>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="size">The size.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>
        /// The feedback node that was created.
        /// </returns>
        public static FeedbackNodeCreator CreateOneDimensionalArrayFeedbackNode(
            this Diagram diagram,
            Node associatedNode,
            int delay,
            ValriTor dataType,
            uint size,
            string annotation)
        {
            // The array holds size entries, each set to the default value.
            var initialValue = diagram.CreateArrayConstant(associatedNode, dataType, size);

            return diagram.CreateFeedbackNodeWithLoopInitialization(associatedNode, delay, initialValue, annotation);
        }

        /// <summary>
        /// Creates a two dimensional array feedback node.  It is looped and the initialization only occurs once.
        /// </summary>
        /// <param name="diagram">The diagram to create the feedback node in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the new feedback node.</param>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="scalarType">Type of the scalar.</param>
        /// <param name="rowSize">Size of the row.</param>
        /// <param name="columnSize">Size of the column.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>
        /// The feedback node that was created.
        /// </returns>
        public static FeedbackNodeCreator CreateTwoDimensionalArrayFeedbackNode(
            this Diagram diagram,
            Node associatedNode,
            int delay,
            ValriTor scalarType,
            uint rowSize,
            uint columnSize,
            string annotation)
        {
            var initialValue = diagram.CreateTwoDimensionalArrayConstant(associatedNode, scalarType, rowSize, columnSize);

            return diagram.CreateFeedbackNodeWithLoopInitialization(associatedNode, delay, initialValue, annotation);
        }

        /// <summary>
        /// Creates a feedback node.  It is looped and the initialization only occurs once.
        /// </summary>
        /// <param name="diagram">The diagram to create the feedback node in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the new feedback node.</param>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="initialValue">The constant node containing the intialized value for the feedback node.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>The feedback node that was created.</returns>
        private static FeedbackNodeCreator CreateFeedbackNodeWithLoopInitialization(
            this Diagram diagram,
            Node associatedNode,
            int delay,
            Constant initialValue,
            string annotation)
        {
            // Create the feedback node which wraps the contents of the loop and the initialization of that loop
            var simulationLoop = diagram.DfirRoot.GetBehavioralSimulationAttributes().MainLoop;
            // The feedback node is bound to the main simulation loop with loop initialization. Its
            // initial value is applied once rather than on every execution of the diagram.
            var feedbackNode = FeedbackNodeCreator.Create(diagram, false, delay, InitializationStyle.InitializerOnLoop, simulationLoop, initialValue.DataType);
            feedbackNode.ReflectNodeAnnotationToFeedbackNode(associatedNode, annotation);

            // Reparent the constant node into the init section of the feedback node
            initialValue.DisconnectAndMoveNode(simulationLoop.ParentDiagram);
            // The constant is moved to the diagram that holds the main loop and then wired to the
            // init border node.
            initialValue.OutputTerminal.ConnectTerminals(feedbackNode.InputNode.InitializerBorderNode.Terminal);

            return feedbackNode;
        }

        /// <summary>
        /// Creates a feedback node with a first call initialization.  It is not looped so the initialization occurs in
        /// the first iteration, and the simulation body uses the outside diagram for its source diagram.
        /// </summary>
        /// <param name="diagram">The diagram to create the feedback node in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the new feedback node.</param>
        /// <param name="delay">The delay of the feedback node.</param>
        /// <param name="initialValue">The constant node containing the intialized value for the feedback node.
        /// </param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>
        /// The feedback node that was created.
        /// </returns>
        public static FeedbackNodeCreator CreateFeedbackNodeWithFirstCallInitialization(
            this Diagram diagram,
            Node associatedNode,
            int delay,
            Constant initialValue,
            string annotation)
        {
            // No loop is given, so initialization happens on the first call and the init value is
            // wired in the caller's diagram.
            var feedbackNode = FeedbackNodeCreator.Create(diagram, false, delay, InitializationStyle.InitializeOnFirstCall, null, initialValue.DataType);
            feedbackNode.ReflectNodeAnnotationToFeedbackNode(associatedNode, annotation);

            initialValue.OutputTerminal.ConnectTerminals(feedbackNode.OutputNode.InitialValueInTerminal);

            return feedbackNode;
        }

        /// <summary>
        /// Reflects the node annotation to feedback node.
        /// </summary>
        /// <param name="feedbackNode">The feedback node.</param>
        /// <param name="associatedNode">The associated node.</param>
        /// <param name="annotation">The annotation.</param>
        private static void ReflectNodeAnnotationToFeedbackNode(
            this FeedbackNodeCreator feedbackNode,
            Node associatedNode,
            string annotation)
        {
            feedbackNode.InputNode.SetSourceModelId(associatedNode);
            feedbackNode.InputNode.Annotate(annotation);

            feedbackNode.OutputNode.SetSourceModelId(associatedNode);
            feedbackNode.OutputNode.Annotate(annotation);
        }

        /// <summary>
        /// Creates a shift register with an initial value of the data type's default instance.  The initial value is
        /// only read for the first iteration of the shift register.
        /// </summary>
        /// <param name="loop">The loop node to create the delay entries for the shift register in.</param>
        /// <param name="depth">The depth of the shift register.</param>
        /// <param name="initialValues">Initial value of the shift register entries.</param>
        /// <param name="dataType">The data type for the shift register.</param>
        /// <returns>
        /// The created shift register.
        /// </returns>
        public static LeftShiftRegister CreatePersistentShiftRegister(
            this Loop loop, int depth, object initialValues, ValriTor dataType)
        {
            var diagram = loop.ParentDiagram;
            var initialConstant = Constant.Create(diagram, initialValues, dataType);

            // A delay-1 feedback node carries the right shift register's final value into the next
            // run of the loop. On the first call it yields initialConstant instead. The right
            // register's outer terminal is wired back to its feedback input below.
            var leftShiftFeedback = diagram.CreateFeedbackNodeWithFirstCallInitialization(
                    loop, 1, initialConstant, "Persistent Shift Register Buffer");

            // Create the shift register
            var leftShift = loop.CreateShiftRegister(depth, leftShiftFeedback.OutputNode.OutputTerminal, dataType);

            // Create the feedback loop
            leftShift.AssociatedRightShiftRegister.GetOuterTerminal(0)
                .ConnectTerminals(leftShiftFeedback.InputNode.FeedbackTerminal);

            return leftShift;
        }

        /// <summary>
        /// Creates a shift register with an initial value of the data type's default instance.  The initial value is
        /// only read for the first iteration of the shift register.
        /// </summary>
        /// <param name="loop">The loop node to create the delay entries for the shift register in.</param>
        /// <param name="depth">The depth of the shift register.</param>
        /// <param name="initialValues">Initial value of the shift register entries.</param>
        /// <param name="dataType">The data type for the shift register.</param>
        /// <returns>
        /// The created shift register.
        /// </returns>
        public static LeftShiftRegister CreateShiftRegister(
            this Loop loop, int depth, object initialValues, ValriTor dataType)
        {
            var initialConstant = Constant.Create(loop.ParentDiagram, initialValues, dataType);

            return loop.CreateShiftRegister(depth, initialConstant.OutputTerminal, dataType);
        }

        /// <summary>
        /// Creates the shift register.
        /// </summary>
        /// <param name="loop">The loop.</param>
        /// <param name="depth">The depth.</param>
        /// <param name="initialValuesTerminal">The initial values terminal.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>LeftShiftRegister.</returns>
        public static LeftShiftRegister CreateShiftRegister(
            this Loop loop, int depth, Terminal initialValuesTerminal, ValriTor dataType)
        {
            var leftShift = loop.CreateShiftRegister(dataType, depth);

            initialValuesTerminal.ConnectTerminals(leftShift.GetOuterTerminal(0));

            return leftShift;
        }

        /// <summary>
        /// Creates a counter node, which takes no inputs and outputs a counter value each iteration.
        /// </summary>
        /// <param name="diagram">The diagram to create the counter in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the counter.</param>
        /// <param name="incrementValue">The increment value.</param>
        /// <returns>The output terminal of the counter node.</returns>
        public static Terminal CreateCounter(
            this Diagram diagram,
            Node associatedNode,
            int incrementValue)
        {
            var constant = Constant.Create(diagram, incrementValue, PFTypes.Int32);
            return diagram.CreateCounter(associatedNode, constant.OutputTerminal);
        }

        /// <summary>
        /// Creates a counter node, which takes no inputs and outputs a counter value each iteration.
        /// </summary>
        /// <param name="diagram">The diagram to create the counter in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the counter.</param>
        /// <param name="incrementTerminal">The increment terminal.</param>
        /// <returns>The output terminal of the counter node.</returns>
        public static Terminal CreateCounter(
            this Diagram diagram,
            Node associatedNode,
            Terminal incrementTerminal)
        {
            // The Int32 default is 0, so the counter starts at 0.
            var initialValue = Constant.Create(diagram, PFTypes.Int32.CreateDefaultValue());
            var counterFeedback = diagram.CreateFeedbackNodeWithFirstCallInitialization(
                    associatedNode,
                    1,
                    initialValue,
                    "Int32 Counter");

            // The feedback output plus the increment is fed back into the feedback input, closing
            // the cycle.
            var addForCounter = diagram.CreateNode<AddPrimitive>(associatedNode, null, AddPrimitive.Create);
            counterFeedback.OutputNode.OutputTerminal.ConnectTerminals(addForCounter.XTerminal);
            incrementTerminal.ConnectTerminals(addForCounter.YTerminal);
            addForCounter.XPlusYTerminal.ConnectTerminals(counterFeedback.InputNode.FeedbackTerminal);

            // The value before the add is returned. With an increment of 2 the outputs are 0, 2, 4
            // and so on.
            return counterFeedback.OutputNode.OutputTerminal;
        }

        /// <summary>
        /// Creates an array constant filled with the default instance value of the specified dataType.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The node the array constant will be an equivalent for.</param>
        /// <param name="dataType">The scalar element type of the array.</param>
        /// <param name="size">The size.</param>
        /// <returns>The array constant node that was created.</returns>
        public static Constant CreateArrayConstant(this Diagram diagram, Node associatedNode, ValriTor dataType, uint size)
        {
            ValriTor elementType;
            ValriTor arrayType;
            dataType.GetDataTypes(out elementType, out arrayType);

            // A size of 0 yields an empty array, and the loop below sets nothing.
            var emptyDataArray = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(elementType), size);

            // McDfirToCdfDfirTransform will map empty arrays to scalars.  Set the data here to preserve the array.
            for (int i = 0; i < emptyDataArray.Length; i++)
            {
                emptyDataArray.SetValue(dataType.CreateDefaultValue(), i);
            }

            var constant = Constant.Create(diagram, emptyDataArray, elementType.MakeArray());
            constant.SetSourceModelId(associatedNode);
            return constant;
        }

        /// <summary>
        /// Creates an array constant filled with the default instance value of the specified dataType.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The node the array constant will be an equivalent for.</param>
        /// <param name="dataType">The scalar element type of the array.</param>
        /// <param name="size">The size.</param>
        /// <param name="arrayValue">Initializing value returned by the constant node.</param>
        /// <returns>The array constant node that was created.</returns>
        public static Constant CreateArrayConstant(this Diagram diagram, Node associatedNode,
            ValriTor dataType, uint size, object[] arrayValue)
        {
            dataType.GetDataTypes(out ValriTor elementType, out ValriTor arrayType);

            var emptyDataArray = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(elementType), size);

            // McDfirToCdfDfirTransform will map empty arrays to scalars.  Set the data here to preserve the array.
            for (int i = 0; i < emptyDataArray.Length; i++)
            {
                // arrayValue must have at least size entries, or IndexOutOfRangeException is
                // thrown; extra entries are ignored. Each value must suit the element's runtime
                // type, or SetValue throws InvalidCastException.
                emptyDataArray.SetValue(arrayValue[i], i);
            }

            var constant = Constant.Create(diagram, emptyDataArray, elementType.MakeArray());
            constant.SetSourceModelId(associatedNode);
            return constant;
        }

        /// <summary>
        /// Creates a two dimensionalarray constant filled with the default instance value of the specified scalar
        /// dataType.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the constant.</param>
        /// <param name="scalarType">The scalar element type of the 2d array.</param>
        /// <param name="rowSize">Size of the row.</param>
        /// <param name="columnSize">Size of the column.</param>
        /// <returns>
        /// The array constant node that was created.
        /// </returns>
        public static Constant CreateTwoDimensionalArrayConstant(
            this Diagram diagram,
            Node associatedNode,
            ValriTor scalarType,
            uint rowSize,
            uint columnSize)
        {
            // The array is rowSize by columnSize, so 2 by 3 gives six default elements.
            var emptyDataArray = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(scalarType), rowSize, columnSize);

            for (int row = 0; row < rowSize; row++)
            {
                for (int column = 0; column < columnSize; column++)
                {
                    // Set to an instance of the dataType
                    emptyDataArray.SetValue(scalarType.CreateDefaultValue(), row, column);
                }
            }

            var constant = Constant.Create(diagram, emptyDataArray, scalarType.MakeArray(2));
            constant.SetSourceModelId(associatedNode);
            return constant;
        }

        /// <summary>
        /// Creates a boolean case structure.
        /// </summary>
        /// <param name="diagram">The diagram to create the case structure in.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the case structure.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="trueDiagram">The true diagram.  When this method returns, contains the true case diagram.</param>
        /// <param name="falseDiagram">The false diagram  When this method returns, contains the false case diagram.</param>
        /// <returns>
        /// The case structure that was created.
        /// </returns>
        public static CaseStructure CreateBooleanCaseStructure(
            this Diagram diagram,
            Node associatedNode,
            string annotation,
            out Diagram trueDiagram,
            out Diagram falseDiagram)
        {
            // Both outs stay null when the callback returns no case structure.
            trueDiagram = null;
            falseDiagram = null;

            var caseStructure = diagram.CreateNode<CaseStructure>(associatedNode, null, CaseStructure.Create);

            if (caseStructure != null)
            {
                caseStructure.CreateDiagram();

                caseStructure.Annotate(annotation);

                var selector = caseStructure.Selector;

                selector.SetDataType(PFTypes.Boolean);
                selector.CreateRange(1, DataRange.CreateSingleValueRange(true));
                // Case diagram index 1 is the true case and index 0 is the false case; callers
                // rely on this pairing.
                trueDiagram = caseStructure.Diagrams[1];

                selector.CreateRange(0, DataRange.CreateSingleValueRange(false));
                falseDiagram = caseStructure.Diagrams[0];
            }
            return caseStructure;
        }

        /// <summary>
        /// Create an error case structure
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The associated node to compute breadcrumbs for the constant.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="errorTerminal">The error terminal.</param>
        /// <param name="errorDiagram">The error diagram. When this method returns, contains the error diagram</param>
        /// <param name="noErrorDiagram">The no error diagram. When this method returns, contains the no error diagram</param>
        /// <returns>The error case structure created</returns>
        public static CaseStructure CreateErrorCaseStructure(this Diagram diagram, Node associatedNode,
                                                             string annotation, Terminal errorTerminal,
                                                             out Diagram errorDiagram, out Diagram noErrorDiagram)
        {
            var caseStructure = diagram.CreateBooleanCaseStructure(
                associatedNode,
                annotation,
                out errorDiagram,
                out noErrorDiagram);

            // The selector is the error status, so a status of true selects errorDiagram.
            diagram.GetErrorStatus(errorTerminal).ConnectTerminals(caseStructure.Selector.GetOuterTerminal(0));

            return caseStructure;
        }

        /// <summary>
        /// Get the Error Status from an error terminal
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorTerminal">The error cluster terminal to get the error status from.</param>
        /// <returns>A terminal containing the error status</returns>
        public static Terminal GetErrorStatus(this Diagram diagram, Terminal errorTerminal)
        {
            // Each call adds its own property node that reads a single field.
            var getError = PropertyNode.Create(diagram, PFTypes.Error);
            errorTerminal.ConnectTerminals(getError.InstanceInTerminal);
            return
                getError.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Boolean, "status").Terminal;
        }

        /// <summary>
        /// Get the Error Code from an error terminal
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorTerminal">The error cluster terminal to get the error status from.</param>
        /// <returns>A terminal containing the error code</returns>
        public static Terminal GetErrorCode(this Diagram diagram, Terminal errorTerminal)
        {
            var getError = PropertyNode.Create(diagram, PFTypes.Error);
            errorTerminal.ConnectTerminals(getError.InstanceInTerminal);
            return
                getError.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.Int32, "code").Terminal;
        }

        /// <summary>
        /// Get the Error Source from an error terminal
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="errorTerminal">The error cluster terminal to get the error status from.</param>
        /// <returns>A terminal containing the error source</returns>
        public static Terminal GetErrorSource(this Diagram diagram, Terminal errorTerminal)
        {
            var getError = PropertyNode.Create(diagram, PFTypes.Error);
            errorTerminal.ConnectTerminals(getError.InstanceInTerminal);
            return
                getError.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.String, "source").Terminal;
        }

        /// <summary>
        /// Creates the execution context case structure.  The programmatic mode diagram is the true diagram, and
        /// the interactive mode diagram is the false diagram.
        /// </summary>
        /// <param name="diagram">The diagram to create the case structure in.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="interactiveDiagram">The interactive diagram.  When function returns will contain the interactive
        /// diagram.</param>
        /// <param name="programmaticDiagram">The programmatic diagram.  When function returns will contain the programmatic
        /// diagram.</param>
        /// <returns>The case structure that was created.</returns>
        public static CaseStructure CreateExecutionContextCaseStructure(
            this Diagram diagram,
            string annotation,
            out Diagram interactiveDiagram,
            out Diagram programmaticDiagram)
        {
            // The out arguments are swapped relative to CreateBooleanCaseStructure. The true case
            // becomes the programmatic diagram and the false case becomes the interactive one.
            var executionContextStructure = diagram.CreateBooleanCaseStructure(
                null,
                annotation,
                out programmaticDiagram,
                out interactiveDiagram);

            var equalTo = diagram.CreateNode<IsEqualPrimitive>(null, null, IsEqualPrimitive.Create);
            // The selector is X == 1, where X is supplied later through the simulation context
            // terminal mapper. A value of 1 selects the programmatic case, and any other value
            // selects the interactive case.
            diagram.CreateAndConnectConstant(1, PFTypes.Int32, equalTo.YTerminal);
            equalTo.IsXEqualToYTerminal.ConnectTerminals(executionContextStructure.Selector.GetOuterTerminal(0));

            diagram.DfirRoot.GetBehavioralSimulationAttributes().SimulationContextTerminalMapper.AddSinkTerminal(equalTo.XTerminal);

            return executionContextStructure;
        }

        /// <summary>
        /// Creates a frame node in the specified diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The node the frame will be an equivalent for.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns>
        /// The frame node that was created.
        /// </returns>
        public static Frame CreateFrame(this Diagram diagram, Node associatedNode, string annotation)
        {
            return diagram.CreateNode<Frame>(associatedNode, annotation, Frame.Create);
        }

        /// <summary>
        /// Creates the flat sequence frame.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="previousFrame">The previous frame.</param>
        /// <returns>A flat sequence frame.</returns>
        public static FlatSequenceFrame CreateFlatSequenceFrame(
            this Diagram diagram, string annotation, FlatSequenceFrame previousFrame = null)
        {
            var frame = FlatSequenceFrame.Create(diagram, previousFrame);
            // No node is associated, so the source model id is an empty collection.
            SetSourceModelId(frame, null);
            frame.Annotate(annotation);
            if (previousFrame != null)
            {
                // The order connection makes this frame run after the previous one.
                Node.CreateOrderConnection(previousFrame, frame);
            }

            return frame;
        }

        public static void CreateCoreGenInstanceIdentifier(Terminal sinkTerminal)
        {
            var node = sinkTerminal.ParentNode;
            var loop = node.DfirRoot.GetBehavioralSimulationAttributes().MainLoop;
            var diagram = loop.ParentDiagram;

            // Cdecl export of the simulation support library with no parameters, returning a
            // UInt32 instance identifier.
            var getIidType = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                                                        "GetCoreGenInstanceIdentifier",
                                                        System.Runtime.InteropServices.CallingConvention.Cdecl)
            {
                ReturnType = PFTypes.UInt32
            }.CreateNativeMethodType();

            var getIidMc = MethodCall.CreateWithErrorTerminals(diagram, getIidType, NativeMethodType.GetExtendedQualifiedName(getIidType).CreateCompilableDefinitionName());
            getIidMc.SetSourceModelId(node);
            var returnOutTerminal = getIidMc.GetReturnValueTerminal();
            // The identifier is produced in the diagram holding the main loop and reaches the sink
            // through an input tunnel. Every iteration therefore sees the same value.
            var getIidTunnel = loop.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.UInt32, PFTypes.UInt32);
            returnOutTerminal.ConnectTerminals(getIidTunnel.GetOuterTerminal());
            getIidTunnel.GetInnerTerminal().ConnectTerminals(sinkTerminal);

            // After we're done with the IID we need to deallocate it.
            var deleteIntance = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                                                            "DeleteCoreGenSession",
                                                            System.Runtime.InteropServices.CallingConvention.Cdecl)
                                                            {
                                                                ReturnType = PFTypes.Void
                                                            };
            deleteIntance.AddParameter(PFTypes.UInt32, "Instance Identifier");

            // getIidType is reused here for the delete signature; the get call above already holds
            // its own type.
            getIidType = deleteIntance.CreateNativeMethodType();
            var deleteIidMc = MethodCall.CreateWithErrorTerminals(diagram, getIidType, NativeMethodType.GetExtendedQualifiedName(getIidType).CreateCompilableDefinitionName());
            deleteIidMc.SetSourceModelId(node);
            // The delete call consumes the same identifier through the tunnel, so it depends on
            // the value the get call produced.
            getIidTunnel.GetInnerTerminal().ConnectTerminals(deleteIidMc.GetInputTerminal(0));
        }

        /// <summary>
        /// Creates the sandbox.  Since there is no 'Sandbox' class in the DataFlow tree anymore, it makes a frame.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="annotation">The annotation.</param>
        /// <returns></returns>
        public static Frame CreateSandbox(this Diagram diagram, Node associatedNode, string annotation)
        {
            return diagram.CreateFrame(associatedNode, annotation);
        }

        /// <summary>
        /// Creates the node.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="createCallback">The create callback.</param>
        /// <returns></returns>
        /// <exception cref="SimulationException">No diagram specified for CreateNode</exception>
        public static T CreateNode<T>(this Diagram diagram, Node associatedNode, string annotation, CreateNodeCallback<T> createCallback) where T : Node
        {
            // Without a diagram, the associated node's parent diagram is used; if both are
            // missing, this throws.
            if (diagram == null)
            {
                if (associatedNode == null || associatedNode.ParentDiagram == null)
                {
                    throw new SimulationException("No diagram specified for CreateNode");
                }
            }

            diagram = diagram ?? associatedNode.ParentDiagram;

            var node = createCallback(diagram);

            // A null result from the callback is returned without a source model id or annotation.
            if (node != null)
            {
                node.SetSourceModelId(associatedNode);
                node.Annotate(annotation);
            }

            return node;
        }

        /// <summary>
        /// Creates a node of type <typeparamref name="T"/> through its factory <c>Create(Diagram)</c>, without an annotation
        /// (the form 263's linear-algebra nodes call).
        /// </summary>
        public static T CreateNode<T>(this Diagram diagram, Node associatedNode) where T : Node
        {
            var create = typeof(T).GetMethod("Create", new[] { typeof(Diagram) });
            return diagram.CreateNode<T>(associatedNode, null, d => (T)create.Invoke(null, new object[] { d }));
        }

        /// <summary>
        /// Creates the status check.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="errorCodeTerminal">The error code terminal.</param>
        /// <param name="messageTerminal">The message.</param>
        /// <param name="abortSimulation">if set to <c>true</c> [abort simulation].</param>
        public static void CreateStatusCheck(this Diagram diagram, Node associatedNode, Terminal errorCodeTerminal, Terminal messageTerminal, bool abortSimulation)
        {
            diagram.CreateStatusCheck(associatedNode, errorCodeTerminal, StatusMessagePayloadMode.Terminal, messageTerminal, abortSimulation);
        }

        /// <summary>
        /// Creates the status check.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="errorCodeTerminal">The error code terminal.</param>
        /// <param name="message">The message.</param>
        /// <param name="abortSimulation">The abort simulation.</param>
        public static void CreateStatusCheck(this Diagram diagram, Node associatedNode, Terminal errorCodeTerminal, string message, bool abortSimulation)
        {
            diagram.CreateStatusCheck(associatedNode, errorCodeTerminal, StatusMessagePayloadMode.Explicit, message, abortSimulation);
        }

        /// <summary>
        /// Creates the status check.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="associatedNode">The behavioral simulation attributes applicable to the node when it is a part of a
        /// DSP diagram with multirate, implicit synchronization, and parameterized attributes.</param>
        /// <param name="messageMethod">The message method.</param>
        /// <param name="errorCodeTerminal">The error code terminal.</param>
        /// <param name="abortSimulation">The abort simulation.</param>
        public static void CreateStatusCheck(this Diagram diagram, Node associatedNode, string messageMethod, Terminal errorCodeTerminal, bool abortSimulation)
        {
            diagram.CreateStatusCheck(associatedNode, errorCodeTerminal, StatusMessagePayloadMode.Dynamic, messageMethod, abortSimulation);
        }

        /// <summary>
        /// Builds a check that runs only when the error code is nonzero. It logs the message and
        /// then splits on execution context. The programmatic case emits an error cluster, which is
        /// registered with the error terminal mapper. The interactive case emits a no-error
        /// cluster.
        /// </summary>
        private static void CreateStatusCheck(this Diagram diagram, Node associatedNode, Terminal errorCodeTerminal, StatusMessagePayloadMode statusMessagePayloadMode, object statusMessagePayload, bool abortSimulation)
        {
            var originalType = errorCodeTerminal.DataType;

            // Convert booleans to integers
            if (!originalType.IsInteger())
            {
                // A boolean is turned into 0 or 1, so true triggers the check.
                if (originalType.IsBoolean())
                {
                    var booleanToZeroOrOne = diagram.CreateNode<BooleanTo0Or1Primitive>(associatedNode, null, BooleanTo0Or1Primitive.Create);
                    errorCodeTerminal.ConnectTerminals(booleanToZeroOrOne.BooleanTerminal);
                    errorCodeTerminal = booleanToZeroOrOne.ZeroOrOneTerminal;
                }
                else
                {
                    // A type that is neither integer nor boolean returns here, before any node is
                    // created, so no check is added.
                    return;
                }
            }

            Diagram trueDiagram;
            Diagram falseDiagram;
            var caseStructure = diagram.CreateBooleanCaseStructure(
                associatedNode,
                "Error Test",
                out trueDiagram,
                out falseDiagram);

            var isNotZeroNode = diagram.CreateNode<IsNotEqualTo0Primitive>(associatedNode, null, IsNotEqualTo0Primitive.Create);

            errorCodeTerminal.ConnectTerminals(isNotZeroNode.XTerminal);
            isNotZeroNode.IsXNotEqualTo0Terminal.ConnectTerminals(caseStructure.Selector.GetOuterTerminal(0));

            Terminal messageTerminal;

            switch (statusMessagePayloadMode)
            {
                case StatusMessagePayloadMode.Explicit:
                    messageTerminal = Constant.Create(trueDiagram, statusMessagePayload, PFTypes.String).OutputTerminal;
                    break;
                // The payload names an export of the simulation support library. It takes the
                // Int32 error code and returns a C string, so the message is fetched at run time
                // and only when the code is nonzero.
                case StatusMessagePayloadMode.Dynamic:
                    var getMessageType = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                                                            statusMessagePayload as string,
                                                            System.Runtime.InteropServices.CallingConvention.Cdecl)
                                                            {
                                                                ReturnType = NativeMethodParameterType.CString
                                                            };
                    getMessageType.AddParameter(PFTypes.Int32, "Error Code");
                    ValriTor type = getMessageType.CreateNativeMethodType();
                    var getMessageCall = MethodCall.CreateNativeCallWithErrorTerminals(trueDiagram, type);
                    errorCodeTerminal.ConnectTerminals(getMessageCall.GetInputTerminal(0));
                    messageTerminal = getMessageCall.GetReturnValueTerminal();
                    break;
                case StatusMessagePayloadMode.Terminal:
                    // No need to be cloning things and creating constants to put a value onto a wire.
                    messageTerminal = statusMessagePayload as Terminal;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statusMessagePayloadMode));
            }

            var dfirRoot = diagram.DfirRoot;
            // Logging happens before the execution-context split, so the message is logged in both
            // interactive and programmatic contexts.
            trueDiagram.LogErrorMessage(associatedNode, errorCodeTerminal, messageTerminal, abortSimulation);

            // If the value in the structure's execution context is 1 ('Palette Mode'), rethrow the exception.  If the value
            // is 0 ('Interactive Mode'), don't rethrow the exception
            Diagram interactiveDiagram;
            Diagram programmaticDiagram;
            var executionContextStructure = trueDiagram.CreateExecutionContextCaseStructure(
                 "Simulation Options Execution Context",
                 out interactiveDiagram,
                 out programmaticDiagram);

            // With abortSimulation false, the programmatic cluster carries status false and code
            // 0. With true, it carries status true and a fixed nonzero code.
            var error_On = abortSimulation ? -90203 : 0;
            var errorAbortCluster = Constant.Create(programmaticDiagram, abortSimulation, PFTypes.Boolean).OutputTerminal;
            errorCodeTerminal = Constant.Create(programmaticDiagram, error_On, PFTypes.Int32).OutputTerminal;
            // The cluster is assembled from the abort flag, the replacement code and the message.
            var errorCluster = programmaticDiagram.CreateErrorCluster(errorAbortCluster, errorCodeTerminal, messageTerminal);

            var trueTunnel = executionContextStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Error, PFTypes.Error);
            errorCluster.ConnectTerminals(
                trueTunnel.GetInnerTerminal(programmaticDiagram.Index));
            // Both cases must drive the output tunnel. The interactive case supplies the default
            // error cluster, so nothing downstream sees an error there.
            interactiveDiagram.CreateAndConnectConstant(PFTypes.Error.CreateDefaultValue(), PFTypes.Error, trueTunnel.GetInnerTerminal(interactiveDiagram.Index));

            // Register the resulting error cluster with the error terminal mapper
            dfirRoot.GetBehavioralSimulationAttributes().ErrorTerminalMapper.AddSourceTerminal(trueTunnel.GetOuterTerminal());
        }

        /// <summary>
        /// Extracts the error information from the error terminal and calls log message with
        /// the extracted information
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="associatedNode"></param>
        /// <param name="errorClusterTerminal"></param>
        /// <param name="abortSimulation"></param>
        public static void LogError(this Diagram diagram, Node associatedNode, Terminal errorClusterTerminal,
                                    bool abortSimulation)
        {
            var errorCodeTerminal = diagram.GetErrorCode(errorClusterTerminal);
            var errorMessage = diagram.GetErrorSource(errorClusterTerminal);

            diagram.LogErrorMessage(associatedNode, errorCodeTerminal, errorMessage, abortSimulation);
        }

        /// <summary>
        /// Logs the error message.
        /// </summary>
        /// <param name="diagram">The diagram to create the error log message node in.</param>
        /// <param name="associatedNode">The associated node.</param>
        /// <param name="errorCodeTerminal">The error code terminal.</param>
        /// <param name="messageTerminal">The message terminal containing the message to log.</param>
        /// <param name="abortSimulation">if set to <c>true</c> the simulation should abort.</param>
        private static void LogErrorMessage(this Diagram diagram, Node associatedNode, Terminal errorCodeTerminal, Terminal messageTerminal,
                                            bool abortSimulation)
        {
            var dfirRoot = diagram.DfirRoot;
            // The node identifier is the first source model id of the associated node, or of the
            // block diagram when no node is given.
            var identifier = associatedNode != null ? associatedNode.Identifier() : dfirRoot.BlockDiagram.Identifier();

            var logErrorType = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                                                            "LogStatus",
                                                            System.Runtime.InteropServices.CallingConvention.Cdecl)
                                                            {
                                                                ReturnType = PFTypes.Void
                                                            };
            logErrorType.AddParameter(PFTypes.UInt32, "Session Identifier");
            logErrorType.AddParameter(NativeMethodParameterType.CString, "Node Identifier");
            logErrorType.AddParameter(PFTypes.Int32, "Error Code");
            logErrorType.AddParameter(PFTypes.Boolean, "Abort Simulation");
            logErrorType.AddParameter(NativeMethodParameterType.CString, "Message");
            ValriTor type = logErrorType.CreateNativeMethodType();

            var logStatusCall = MethodCall.CreateNativeCallWithErrorTerminals(diagram, type);
            // GetTerminals returns terminals in parameter order. Indices 0 to 4 are therefore
            // session identifier, node identifier, error code, abort flag and message, matching
            // the AddParameter calls.
            var parametersList = logStatusCall.GetTerminals();
            diagram.CreateAndConnectConstant(identifier.ToParsableString(), PFTypes.String, parametersList[1].Input);
            diagram.CreateAndConnectConstant(abortSimulation, PFTypes.Boolean, parametersList[3].Input);
            errorCodeTerminal.ConnectTerminals(parametersList[2].Input);
            messageTerminal.ConnectTerminals(parametersList[4].Input);
            logStatusCall.SetSourceModelId(associatedNode);

            // The session identifier input is left for the session id terminal mapper to connect
            // later.
            dfirRoot.GetBehavioralSimulationAttributes().SessionIdTerminalMapper.AddSinkTerminal(parametersList[0].Input);
        }

        /// <summary>
        /// Creates the iteration complete.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="simulationAttributes"></param>
        /// <param name="iterationCountSourceTerminal"></param>
        public static void CreateIterationCompleteCallback(
            this Diagram diagram, BehavioralSimulationAttributes simulationAttributes, Terminal iterationCountSourceTerminal)
        {
            Diagram interactiveDiagram;
            Diagram programmaticDiagram;

            // interactiveDiagram receives the true case. The update call is placed only there, so
            // the iteration count is reported only when the selector fed by the iteration reset
            // mapper is true. The false case stays empty.
            var caseStructure = diagram.CreateBooleanCaseStructure(null, null, out interactiveDiagram, out programmaticDiagram);
            simulationAttributes.IterationResetTerminalMapper.AddSinkTerminal(caseStructure.Selector.GetOuterTerminal(0));
            // Update the iteration count callback
            var updateIterationCountType = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls,
                                                                       "UpdateIterationCount",
                                                                       System.Runtime.InteropServices.CallingConvention.Cdecl)
                                                                       {
                                                                           ReturnType = PFTypes.Void
                                                                       };
            updateIterationCountType.AddParameter(PFTypes.UInt32, "Session Identifier");
            updateIterationCountType.AddParameter(PFTypes.Int32, "Iteration Count");
            var type = updateIterationCountType.CreateNativeMethodType();
            var updateIterationCountMethodCall = MethodCall.CreateWithErrorTerminals(interactiveDiagram, type, NativeMethodType.GetExtendedQualifiedName(type).CreateCompilableDefinitionName());
            updateIterationCountMethodCall.SetSourceModelId(interactiveDiagram);

            var dfirRoot = diagram.DfirRoot;
            var parameterList = updateIterationCountMethodCall.GetTerminals();
            // The session identifier is not known yet; the mapper connects it later. Indices 0 and
            // 1 follow the AddParameter order above.
            dfirRoot.GetBehavioralSimulationAttributes().SessionIdTerminalMapper.AddSinkTerminal(parameterList[0].Input);
            iterationCountSourceTerminal.ConnectTerminals(parameterList[1].Input);
        }

        /// <summary>
        /// Coerces the terminal value.
        /// </summary>
        /// <param name="diagram">The diagram to create the coerce terminal features in.</param>
        /// <param name="valueTerminal">The value terminal.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="coercedTerminal">The coerced terminal.</param>
        /// <param name="outOfRangeTerminal">The out of range terminal.</param>
        public static void CoerceTerminalValue(
            this Diagram diagram,
            Terminal valueTerminal,
            uint maxValue,
            out Terminal coercedTerminal,
            out Terminal outOfRangeTerminal)
        {
            // Check to ensure that the iteration count does not exceed the integer type max
            var greaterPrimitive = IsGreaterPrimitive.Create(diagram);
            // The type is set explicitly so the comparison output is boolean before it feeds the
            // select node.
            greaterPrimitive.IsXGreaterThanYTerminal.DataType = PFTypes.Boolean;
            outOfRangeTerminal = greaterPrimitive.IsXGreaterThanYTerminal;
            valueTerminal.ConnectTerminals(greaterPrimitive.XTerminal);

            // Coerce the value if it is larger than the max number of iterations, otherwise leave unmodified
            var selectPrimitive = SelectPrimitive.Create(diagram);
            coercedTerminal = selectPrimitive.SelectTrueOrFalseTerminal;
            // For example, with maxValue 100, an input of 150 gives outOfRange true and a coerced
            // value of 100. An input of 50 gives false and 50.
            outOfRangeTerminal.ConnectTerminals(selectPrimitive.STerminal);
            valueTerminal.ConnectTerminals(selectPrimitive.FTerminal);

            // Set the maximum value constant to the true terminal and the maximum value constant to the y terminal is
            // out of range
            diagram.CreateAndConnectConstant(maxValue, PFTypes.UInt32, greaterPrimitive.YTerminal, selectPrimitive.TTerminal);
        }

        /// <summary>
        /// Gets the data valid terminal.
        /// </summary>
        /// <param name="terminal">Terminal to get data valid terminal.</param>
        /// <returns>The data valid terminal if sample false when aligned; otherwise, null.</returns>
        public static Terminal GetDataValidTerminal(this Terminal terminal)
        {
            return terminal.GetTerminalAttributes().DataValidTerminal;
        }

        /// <summary>
        /// Sets the data valid terminal.
        /// </summary>
        /// <param name="terminal">Terminal to set data valid terminal on.</param>
        /// <param name="dataValidTerminal">The data valid raw value from Sample False/Sample True Nodes.</param>
        public static void SetDataValidTerminal(this Terminal terminal, Terminal dataValidTerminal)
        {
            terminal.GetTerminalAttributes().DataValidTerminal = dataValidTerminal;
        }

        /// <summary>
        /// Gets the behavioral simulation attributes for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get behavioral simulation attributes for.</param>
        /// <returns>The behavioral simulation terminal attributes for the given terminal.</returns>
        /// <exception cref="SimulationException">Unable to get attributes for terminal:  + terminal</exception>
        private static TerminalAttributes GetTerminalAttributes(this Terminal terminal)
        {
            var terminalAttributes = terminal.DfirRoot.GetTerminalAttributes(terminal);
            if (terminalAttributes == null)
            {
                throw new SimulationException("Unable to get attributes for terminal: " + terminal);
            }

            return terminalAttributes;
        }

        /// <summary>
        /// Gets the identifier of the specified node.
        /// </summary>
        /// <param name="node">The node to get the identifier of.</param>
        /// <returns>The identifier of the node.</returns>
        public static ContentId Identifier(this Node node)
        {
            // First() throws InvalidOperationException when the node has no source model ids or
            // the first group is empty.
            return node.SourceModelIds.First().First().SourceModelId;
        }

        /// <summary>
        /// Updates the breadcrumbs of the node with the annotation, if one is given.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="annotation"></param>
        public static void Annotate(this Node node, string annotation)
        {
            if (!string.IsNullOrEmpty(annotation))
            {
                node.UpdateBreadcrumbsForNode(annotation);
            }
        }

        /// <summary>
        /// Annotates the output node.  Reflects the source model Id of associated node on the new node.
        /// </summary>
        /// <param name="node">The node to annotate.</param>
        /// <param name="annotation">The annotation to add to the node.</param>
        /// <param name="associatedNode">The associated node.</param>
        public static void Annotate(this Node node, string annotation, Node associatedNode)
        {
            node.SetSourceModelId(associatedNode);
            node.Annotate(annotation);
        }
        #endregion

        #region Creates Inputs

        /// <summary>
        /// Creates a diagram for converting the fractional portion of a numeric down to a boolean value.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="numericTerminal">The numeric terminal.</param>
        /// <param name="outputTerminalToReplace">If not null, the output terminal of the diagram will immediately replace this terminal.</param>
        /// <returns>The boolean output terminal.</returns>
        public static Terminal InsertNumericToBooleanConversion(this Diagram diagram, Terminal numericTerminal, Terminal outputTerminalToReplace)
        {
            // Any nonzero value, including 0.5, gives true.
            var isNotZero = IsNotEqualTo0Primitive.Create(diagram);
            numericTerminal.ConnectTerminals(isNotZero.XTerminal);
            // Passing null leaves the wiring to the caller. Otherwise the former consumers of
            // outputTerminalToReplace now read the boolean.
            if (outputTerminalToReplace != null)
            {
                outputTerminalToReplace.ReplaceOutputTerminal(isNotZero.IsXNotEqualTo0Terminal);
            }

            return isNotZero.IsXNotEqualTo0Terminal;
        }

        #endregion

        #region Type Mapping

        /// <summary>
        /// Map ValriTor to an interop type in simulation support DLL
        /// </summary>
        /// <param name="valriTor">LabVIEW ValriTor</param>
        /// <returns>Interop type for simulation support DLL</returns>
        public static BehavioralSimulationInteropType MapToInteropType(this ValriTor valriTor)
        {
            // Arrays map by their element type, so an Int32 array maps to Int32.
            var elementType = valriTor.GetElementDataType();
            switch (elementType.GetKind())
            {
                case ValriTorKind.Boolean:
                    return BehavioralSimulationInteropType.Boolean;
                case ValriTorKind.Int8:
                    return BehavioralSimulationInteropType.Int8;
                case ValriTorKind.UInt8:
                    return BehavioralSimulationInteropType.UInt8;
                case ValriTorKind.Int16:
                    return BehavioralSimulationInteropType.Int16;
                case ValriTorKind.UInt16:
                    return BehavioralSimulationInteropType.UInt16;
                case ValriTorKind.Int32:
                    return BehavioralSimulationInteropType.Int32;
                case ValriTorKind.UInt32:
                    return BehavioralSimulationInteropType.UInt32;
                case ValriTorKind.Int64:
                    return BehavioralSimulationInteropType.Int64;
                case ValriTorKind.UInt64:
                    return BehavioralSimulationInteropType.UInt64;
                case ValriTorKind.Single:
                    return BehavioralSimulationInteropType.Single;
                case ValriTorKind.Double:
                    return BehavioralSimulationInteropType.Double;
                case ValriTorKind.ComplexSingle:
                    return BehavioralSimulationInteropType.ComplexSingle;
                case ValriTorKind.ComplexDouble:
                    return BehavioralSimulationInteropType.ComplexDouble;
                case ValriTorKind.FixedPoint:
                case ValriTorKind.FixedPointWithIndependerenreVo:
                    // Both fixed-point kinds share one interop type; the same holds for the
                    // complex kinds below.
                    return BehavioralSimulationInteropType.Fxp;
                case ValriTorKind.ComplexFixedPoint:
                case ValriTorKind.ComplexFixedPointWithIndependerenreVo:
                    return BehavioralSimulationInteropType.ComplexFxp;
                default:
                    // This generally means the type is a struct or string or something and hence not mapped
                    return BehavioralSimulationInteropType.Unknown;
            }
        }
        #endregion

        /// <summary>
        /// Gets the primitive list.
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>IEnumerable&lt;Object&gt;.</returns>
        public static IEnumerable<Object> ConvertByteArrayToNumericList(this byte[] byteArray, ValriTor dataType)
        {
            // Arrays are decoded by their element type, with the elements packed back to back in
            // the byte array.
            dataType = PFTypes.GetElementTypeIfArrayUsingEphemeral(dataType);

            switch (dataType.GetKind())
            {
                case ValriTorKind.Boolean:
                    // One byte per boolean; any nonzero byte reads as true.
                    return ConvertByteArrayToNumericListHelper(byteArray, 1, BitConverter.ToBoolean);
                case ValriTorKind.Int8:
                    return ConvertByteArrayToNumericListHelper(byteArray, 1, ToInt8);
                case ValriTorKind.UInt8:
                    return ConvertByteArrayToNumericListHelper(byteArray, 1, ToUInt8);
                case ValriTorKind.Int16:
                    return ConvertByteArrayToNumericListHelper(byteArray, 2, BitConverter.ToInt16);
                case ValriTorKind.UInt16:
                    return ConvertByteArrayToNumericListHelper(byteArray, 2, BitConverter.ToUInt16);
                case ValriTorKind.Int32:
                    return ConvertByteArrayToNumericListHelper(byteArray, 4, BitConverter.ToInt32);
                case ValriTorKind.UInt32:
                    return ConvertByteArrayToNumericListHelper(byteArray, 4, BitConverter.ToUInt32);
                case ValriTorKind.Int64:
                    return ConvertByteArrayToNumericListHelper(byteArray, 8, BitConverter.ToInt64);
                case ValriTorKind.UInt64:
                    return ConvertByteArrayToNumericListHelper(byteArray, 8, BitConverter.ToUInt64);
                case ValriTorKind.Single:
                    return ConvertByteArrayToNumericListHelper(byteArray, 4, BitConverter.ToSingle);
                case ValriTorKind.Double:
                    return ConvertByteArrayToNumericListHelper(byteArray, 8, BitConverter.ToDouble);
                case ValriTorKind.ComplexSingle:
                    return ConvertByteArrayToNumericListHelper(byteArray, 8, ToComplexSinglePoint);
                case ValriTorKind.ComplexDouble:
                    return ConvertByteArrayToNumericListHelper(byteArray, 16, ToComplexDoublePoint);
                case ValriTorKind.FixedPoint:
                case ValriTorKind.FixedPointWithIndependerenreVo:
                    return ConvertByteArrayToFixedPointListHelper(byteArray, 8, ToFixedPoint, dataType);
                case ValriTorKind.ComplexFixedPoint:
                case ValriTorKind.ComplexFixedPointWithIndependerenreVo:
                    return ConvertByteArrayToFixedPointListHelper(byteArray, 16, ToComplexFixedPoint, dataType);
                // Types without a mapping return null, not an empty list, so callers must check
                // for null.
                default:
                    // This results in a wire with no probe written when there's not a primitive type
                    return null;
            }
        }

        private delegate T ToNumberDelegate<out T>(byte[] byteArray, int index);

        private delegate T ToFixedPointDelegate<out T>(byte[] byteArray, int index, ValriTor fxpType);

        /// <summary>
        /// Generates an enumerable list of T from the given byte array.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="byteArray">The byte array from which to generate the list</param>
        /// <param name="numericElementSize">The size (in bytes) of a numeric element.</param>
        /// <param name="numericConversionDelegate">A function which converts a byte in the array to the corresponding numeric value.</param>
        /// <returns>The enumerable list of T.</returns>
        private static IEnumerable<Object> ConvertByteArrayToNumericListHelper<T>(this byte[] byteArray, int numericElementSize, ToNumberDelegate<T> numericConversionDelegate)
        {
            // Integer division drops a trailing partial element. For example, 10 bytes with 4-byte
            // elements gives 2 values and the last 2 bytes are ignored. An empty array gives an
            // empty list.
            var numberOfNumericElements = byteArray.Length / numericElementSize;

            var numbers = new List<Object>();
            // We go through each chunk of element size bytes and convert it to the number
            for (int i = 0; i < numberOfNumericElements; i++)
            {
                var startIndex = i * numericElementSize;
                // BitConverter reads in the host byte order.
                numbers.Add(numericConversionDelegate(byteArray, startIndex));
            }

            return numbers;
        }

        /// <summary>
        /// Generates an enumerable list of T from the given byte array and the ValriTor of the desired data.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="byteArray">The byte array from which to generate the list</param>
        /// <param name="numericElementSize">The size (in bytes) of a numeric element.</param>
        /// <param name="fixedPointConversionDelegate">A function which converts a sub-array of numericElementSize bytes starting at a given index to the corresponding fxp value with the given type.</param>
        /// <param name="fxpType"></param>
        /// <returns>The enumerable list of T.</returns>
        private static IEnumerable<Object> ConvertByteArrayToFixedPointListHelper<T>(this byte[] byteArray, int numericElementSize, ToFixedPointDelegate<T> fixedPointConversionDelegate, ValriTor fxpType)
        {
            // The same rule applies to fixed point: 8 bytes per real value and 16 per complex
            // value.
            var numberOfNumericElements = byteArray.Length / numericElementSize;

            var numbers = new List<Object>();
            // We go through each chunk of element size bytes and convert it to the number
            for (int i = 0; i < numberOfNumericElements; i++)
            {
                var startIndex = i * numericElementSize;
                numbers.Add(fixedPointConversionDelegate(byteArray, startIndex, fxpType));
            }

            return numbers;
        }

        /// <summary>
        /// Special case conversion for an int8 since in C# the byte isn't sign converted.
        /// </summary>
        /// <param name="byteArray">The byte array containing the int8.</param>
        /// <param name="startIndex">The location of the beginning of the int8 in the byte array.</param>
        /// <returns></returns>
        private static sbyte ToInt8(this byte[] byteArray, int startIndex)
        {
            // The cast reinterprets the bits, so byte 255 becomes -1.
            return (sbyte)byteArray[startIndex];
        }

        /// <summary>
        /// Special case conversion for a uint8, which doesn't have any API.
        /// </summary>
        /// <param name="byteArray">The byte array containing the uint8.</param>
        /// <param name="startIndex">The location of the beginning of the uint8 in the byte array.</param>
        /// <returns></returns>
        private static byte ToUInt8(this byte[] byteArray, int startIndex)
        {
            return byteArray[startIndex];
        }

        /// <summary>
        /// Special case conversion for a complex single.
        /// </summary>
        /// <param name="byteArray">The byte array containing the cxsg.</param>
        /// <param name="startIndex">The location of the beginning of the chunk in the byte array.</param>
        /// <returns></returns>
        private static Point ToComplexSinglePoint(this byte[] byteArray, int startIndex)
        {
            // The chunk is composed of 2 singles, the first being the real value.
            var real = BitConverter.ToSingle(byteArray, startIndex);
            // The real part starts at startIndex and the imaginary part four bytes later.
            var imaginary = BitConverter.ToSingle(byteArray, startIndex + 4);

            return ToComplexSinglePoint(real, imaginary);
        }

        /// <summary>
        /// Special case conversion for a complex double.
        /// </summary>
        /// <param name="byteArray">The byte array containing the cxdb.</param>
        /// <param name="startIndex">The location of the beginning of the chunk in the byte array.</param>
        /// <returns></returns>
        private static Point ToComplexDoublePoint(this byte[] byteArray, int startIndex)
        {
            // The chunk is composed of 2 doubles, the first being the real value.
            var real = BitConverter.ToDouble(byteArray, startIndex);
            // The real part starts at startIndex and the imaginary part eight bytes later.
            var imaginary = BitConverter.ToDouble(byteArray, startIndex + 8);

            return ToComplexDoublePoint(real, imaginary);
        }

        /// <summary>
        /// Special case conversion for a fxp.
        /// </summary>
        /// <param name="byteArray">The byte array containing the fxp.</param>
        /// <param name="startIndex">The location of the beginning of the chunk in the byte array.</param>
        /// <param name="fxpType"></param>
        /// <returns></returns>
        private static double ToFixedPoint(this byte[] byteArray, int startIndex, ValriTor fxpType)
        {
            // The raw 64 bits are read as a fixed-point value of fxpType and returned as a double,
            // which can hold less precision than a 64-bit word.
            return FixedPoint
                .GetNumberFromNativeFixedPoint(BitConverter.ToUInt64(byteArray, startIndex), fxpType)
                .ToDouble(null);
        }

        /// <summary>
        /// Special case conversion for a complex fxp.
        /// </summary>
        /// <param name="byteArray">The byte array containing the complex fxp.</param>
        /// <param name="startIndex">The location of the beginning of the chunk in the byte array.</param>
        /// <param name="fxpType"></param>
        /// <returns></returns>
        private static Point ToComplexFixedPoint(this byte[] byteArray, int startIndex, ValriTor fxpType)
        {
            // Both halves are decoded with the real fixed-point type derived from the complex
            // type. The real part is at startIndex and the imaginary part 8 bytes later.
            var realFxpType = PFTypes.DemoteComplexToReal(fxpType);
            var real = ToFixedPoint(byteArray, startIndex, realFxpType);
            var imag = ToFixedPoint(byteArray, startIndex + 8, realFxpType);
            return new Point(real, imag);
        }

        /// <summary>
        /// Converts two floats into a Complex Single Point.
        /// </summary>
        /// <param name="real">The real value.</param>
        /// <param name="imaginary">The imaginary value.</param>
        /// <returns></returns>
        private static Point ToComplexSinglePoint(float real, float imaginary)
        {
            return new Point(real, imaginary);
        }

        /// <summary>
        /// Converts two doubles into a Complex Double Point.
        /// </summary>
        /// <param name="real">The real value.</param>
        /// <param name="imaginary">The imaginary value.</param>
        /// <returns></returns>
        private static Point ToComplexDoublePoint(double real, double imaginary)
        {
            return new Point(real, imaginary);
        }
        /// <summary>
        /// Generates a node that formats the values of the token terminals into a string.
        /// </summary>
        /// <param name="diagram">Diagram to add node to.</param>
        /// <param name="formatText">A string the defines the fixed portion of string.</param>
        /// <param name="tokenTerminals"> Terminals that are used as individual format tokens.</param>
        /// <returns>An output terminal in the supplied diagram that contains formatted text.</returns>
        public static Terminal FormatIntoString(this Diagram diagram, string formatText, params Terminal[] tokenTerminals)
        {
            var formatString = Constant.Create(diagram, formatText, PFTypes.String);

            // Add Format Into String Node and Feed with incoming terminals
            var formatIntoString = FormatIntoStringNode.Create(diagram, tokenTerminals.Length);

            formatString.OutputTerminal.ConnectTerminals(formatIntoString.FormatStringTerminal);

            var formatStringElemTerminals = formatIntoString.ValueInTerminals.ToArray();
            // Token i feeds element input i; the node is sized to the number of tokens.
            tokenTerminals.ForEach((elemTerminal, i) =>
            {
                elemTerminal.ConnectTerminals(formatStringElemTerminals[i]);
            });

            return formatIntoString.StringOutTerminal;
        }

        /// <summary>
        /// Determines whether the specified node is child of an ancestor structure.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="ancestor">The ancestor.</param>
        /// <returns><c>true</c> if the specified node is child of an ancestor; otherwise, <c>false</c>.</returns>
        public static bool IsChildOf(this Node node, Structure ancestor)
        {
            if (ancestor == null || node == null)
                return false;

            // The node itself is never compared, so a structure is not its own child. The walk
            // stops once it reaches the root.
            do
            {
                DfirElement parent = node.ParentDiagram.ParentNode;
                node = (Node)parent;

                if (node == ancestor)
                {
                    return true;
                }
            }
            while(!(node is DfirRoot));

            return false;
        }

        /// <summary>
        /// Gets the source node of type specified.
        /// </summary>
        /// <typeparam name="TNodeType">The type of the node.</typeparam>
        /// <param name="sinkTerminal">The sink terminal.</param>
        /// <returns>TNodeType.</returns>
        public static TNodeType GetSourceNodeOfType<TNodeType>(this Terminal sinkTerminal) where TNodeType : Node
        {
            var sourceTerminal = sinkTerminal.GetSourceTerminal();
            if (sourceTerminal == null)
            {
                // Returns null when no source is found or when the source's node has a different
                // type.
                return default(TNodeType);
            }

            return sourceTerminal.ParentNode as TNodeType;
        }

        /// <summary>
        /// This finds the source terminal of a sink.
        /// </summary>
        /// <param name="sinkTerminal">The sink terminal.</param>
        /// <returns>The first source terminal found in other words the root of a wire.</returns>
        public static Terminal GetSourceTerminal(this Terminal sinkTerminal)
        {
            // Walks upstream until a real producer is found. Branch nodes are stepped through via
            // their input, tunnels on for loops count as sources, and other tunnels are crossed to
            // the side that feeds them. A null sink, or a hop with no ultimate source, ends the
            // walk with null.
            while (true)
            {
                var sourceTerminal = sinkTerminal?.GetUltimateSourceTerminal();

                if (sourceTerminal == null)
                {
                    return null;
                }

                Node parentNode = sourceTerminal.ParentNode;
                if (parentNode is BranchNode)
                {
                    sinkTerminal = parentNode.InputTerminals.First();
                    continue;
                }

                var tunnel = parentNode as Tunnel;
                // For-loop tunnels stop the walk and are returned as the source themselves.
                if (tunnel == null || tunnel.ParentNode is ForLoop)
                {
                    return sourceTerminal;
                }

                // DFIR focus on accurately modeling nodes and their connections.  It avoids restrictions and policies
                // that encumber actual user programs.  The DFIR language treats output tunnels of unmerged case
                // structures as having values existing at every point after the tunnel regardless of whether the
                // non-source diagrams assigned a value to the tunnel.  LabVIEW semantics dictates that this should
                // trigger a compile error.  This function is used exclusively to validate DSP diagram actor wiring, so
                // clients should not rely on this function to find the true data type source if there are tunnels
                // in-between.  This also can't handle when a structure without a default case is the true source, but
                // there is at least one vacuous diagram.
                if (tunnel.ParentNode is DisableStructure disableStructure)
                {
                    if (tunnel.IsOuter(sourceTerminal))
                    {
                        // A disable structure runs only its active frame, so an output tunnel is
                        // traced into that frame's inner terminal and no other.
                        sinkTerminal = tunnel.GetInnerTerminal(disableStructure.ActiveFrame.FrameIndex);
                    }
                    else
                    {
                        sinkTerminal = tunnel.GetOuterTerminal();
                    }
                }
                else
                {
                    // For an output tunnel the walk continues from the first connected
                    // input-direction terminal on the tunnel, which is an inner terminal of one of
                    // the cases. For an input tunnel it continues from the outer terminal. If no
                    // such terminal is connected, the next pass returns null.
                    sinkTerminal = tunnel.IsOuter(sourceTerminal)
                        ? tunnel.Terminals.FirstOrDefault(terminal => terminal.IsConnected && terminal.Direction == Direction.Input)
                        : tunnel.GetOuterTerminal();
                }
            }
        }

        /// <summary>
        /// Concatenates up to two dimensions of data into one.  This is required during behavioral simulation
        /// code generation to support arrays of arrays corresponding to array of tokens.  The output will be a 1d
        /// array of all the data elements.
        /// </summary>
        /// <param name="tokenCountTerminal">The number of tokens terminal.</param>
        /// <param name="dataArraySize">Each array of data size.</param>
        /// <param name="inputTerminal">The output containing a 2D array, the dimensions being the number of tokens
        /// and size of the data in each array of tokens.  This function will create a reshape array node that will
        /// flatten the 2d array to 1d.
        /// </param>
        /// <returns>Output terminal for the 2D array containing number of tokens and array size.</returns>
        public static Terminal Concatenate2DArrayTokens(Terminal tokenCountTerminal, int dataArraySize, out Terminal inputTerminal)
        {
            Diagram diagram = tokenCountTerminal.ParentDiagram;

            // Create constants for data array size and firings per iteration
            var inputSize = MultiplyPrimitive.Create(diagram);
            tokenCountTerminal.ConnectTerminals(inputSize.XTerminal);
            diagram.CreateAndConnectConstant(dataArraySize, PFTypes.Int32, inputSize.YTerminal);

            // Set up output losing the two dims and going to 1 dim
            var reshapeArrayNode = ReshapeArrayNode.Create(diagram, 1);
            // The product is the length of the flattened 1D array. For example, 3 tokens with a
            // data size of 4 give 12 elements.
            inputSize.XTimesYTerminal.ConnectTerminals(reshapeArrayNode.GetDimensionSizeTerminal(0));
            inputTerminal = reshapeArrayNode.ArrayInTerminal;

            // Return output terminal
            return reshapeArrayNode.ArrayOutTerminal;
        }

        /// <summary>
        /// Expands a 1D array to have a second dimension.  This is used by behavioral simulation code generation to
        /// support a 2D array of tokens with one dimension corresponding to the number of tokens and the other
        /// dimension corresponding to the data array size.
        /// </summary>
        /// <param name="tokenCountTerminal">The number of tokens terminal.</param>
        /// <param name="dataArraySize">Each array of data size.</param>
        /// <param name="inputTerminal">
        /// A 1D array containing the number of data array elements.</param>
        /// <returns>
        /// 2D Array containing Number of Tokens by Data Array Size.
        /// </returns>
        public static Terminal Expand1DArrayTokens(Terminal tokenCountTerminal, int dataArraySize, out Terminal inputTerminal)
        {
            Diagram diagram = tokenCountTerminal.ParentDiagram;

            // Create the reshape array node
            var reshapeArrayNode = ReshapeArrayNode.Create(diagram, 2);
            tokenCountTerminal.ConnectTerminals(reshapeArrayNode.GetDimensionSizeTerminal(0));
            // For example, 12 elements with 3 tokens and a data size of 4 give a 3 by 4 array.
            diagram.CreateAndConnectConstant(dataArraySize, PFTypes.Int32, reshapeArrayNode.GetDimensionSizeTerminal(1));
            inputTerminal = reshapeArrayNode.ArrayInTerminal;

            // Return output terminal
            return reshapeArrayNode.ArrayOutTerminal;
        }

        /// <summary>
        /// A map of runtime error numbers to string messages.
        /// </summary>
        private static readonly Dictionary<BehavioralSimulationRuntimeError, String> _runtimeErrorMap = new Dictionary<BehavioralSimulationRuntimeError, String>()
        {
            {BehavioralSimulationRuntimeError.InsufficientInputDataError, LocalizedStrings.BehavioralSimulationUtilities_InsufficientInputData_Error },
            {BehavioralSimulationRuntimeError.EmptyDiagramError, LocalizedStrings.BehavioralSimulationUtilities_EmptyDiagram_Error },
            {BehavioralSimulationRuntimeError.InternalError, LocalizedStrings.BehavioralSimulationUtilities_InternalSimulation_Error },
            {BehavioralSimulationRuntimeError.InvalidParameterValueError, LocalizedStrings.BehavioralSimulationUtilities_InvalidParameterValue_Error }
        };
    }
}

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    /// <summary>
    /// Makes a node on <paramref name="diagram"/> (the form of the nodes' own Create methods that CreateNode takes).
    /// </summary>
    public delegate T CreateNodeCallback<T>(NationalInstruments.Dfir.Diagram diagram) where T : NationalInstruments.Dfir.Node;
}
