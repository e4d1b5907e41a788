using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// The ActorTemplateFactory class generates a template VI for each actor node which is capable of handling 
    /// inputs and outputs at a segment's boundary. The Segment's Actor outputs are DataValidPairs just like BD inputs.
    /// These inputs are arranged in the BD as a flat set of terminals excluding the InputEnable terminals, per DSPD's requirements.
    /// 
    /// Almost all actors must be transformed in some way to accept and manage the input and output pairs.  At the end of
    /// this immediate pass:
    /// - Primitive actors have been transformed to VIs.
    /// - Actors remaining in the BD use only the input/output ready/valid protocol.
    /// - One actor, corresponding to the BD, is available to represent the BD whereever required.
    /// 
    /// Alvin nodes are implemented by providing HLS VIs as appropriately named VIs below the Segment in the
    /// virtual file structure.  If no such subordinate HLS VI exists, a default VI is generated which does
    /// not use the HLS function.
    /// </summary>
    public class ActorTemplateFactory
    {
        #region local class definitions

        /// <summary>
        /// A simple holder for the DataAccessorName, AlvinTerminalName, DataType, and Direction of a terminal
        /// </summary>
        private class TerminalInfo : Tuple<string, string, ValriTor, Direction> 
        {
            /// <summary>
            /// Constructs the TerminalInfo containing 4 required values.
            /// </summary>
            /// <param name="dataAccessorName">The name of the data accessor.</param>
            /// <param name="alvinTerminalName">The name of the terminal.</param>
            /// <param name="dataType">The ValriTor of the actor.</param>
            /// <param name="direction">The direction of the terminal</param>
            public TerminalInfo(string dataAccessorName, string alvinTerminalName, ValriTor dataType, Direction direction)
                : base(dataAccessorName, alvinTerminalName, dataType, direction)
            {
            }

            /// <summary>
            /// The name of the data accessor
            /// </summary>
            public string DataAccessorName { get { return Item1; } } 
            /// <summary>
            /// The name of the terminal
            /// </summary>
            public string AlvinTerminalName { get { return Item2; } } 
            /// <summary>
            /// The ValriTor of the actor 
            /// </summary>
            public ValriTor DataType { get { return Item3; } } 
            /// <summary>
            /// The direction of the terminal
            /// </summary>
            public Direction Direction { get { return Item4; } } 
        }

        #endregion

        /// <summary>
        /// Container for Compilation parameters
        /// </summary>
        private readonly DspDiagramCompileInfo _compileInfo;

        /// <summary>
        /// Key count for HLS and homogene-style clump actors
        /// </summary>
        private int _hlsAndHomogeneousClumpCount;

        /// <summary>
        /// Key count for simple clump actors
        /// </summary>
        private int _simpleClumpCount;

        /// <summary>
        /// Factory that knows how to build extensions using templates once we get to the bottom.
        /// </summary>
        private ActorTemplateFactoryForNodeExtensions _nodeExtensionsFactory;

        /// <summary>
        /// The constructor for the ActorTemplateFactory object.
        /// </summary>
        /// <param name="compileInfo">The container for compilation parameters.</param>
        public ActorTemplateFactory(DspDiagramCompileInfo compileInfo)
        {
            _compileInfo = compileInfo;
            _nodeExtensionsFactory = new ActorTemplateFactoryForNodeExtensions(compileInfo);
        }

        /// <summary>
        /// Create a new DecomposedActor from an existing actor.  This may be done in one of two ways: if there
        /// exists a duplicate actor VI, we can simply copy the node and wire them up. Otherwise, we must build an existing
        /// template Dfir root then place it in the calling VI. The resulting DecomposedActor will always have debug 
        /// information among other extra components that are useful for debugging.
        /// </summary>
        /// <param name="actor">Actor to create the DecomposedActor from.</param>
        /// <param name="destinationDfirRoot">Node to wire the debug information to.</param>
        /// <param name="actorId">the actor Id to create a new subdiagram for.</param>
        /// <returns>A Decomposed actor which is not yet linked to code at all, waiting for Dfir changes.</returns>
        public async Task<DecomposedActor> GetDecomposedActorAsync(Node actor, DfirRoot destinationDfirRoot, string actorId)
        {
            // Get the actor's Dfir.
            var actorDfirRoot = await GetActorAsync(actor);

            var copyInfo = DSPDHelpers.CopyTemplateViIntoDiagram(actor, destinationDfirRoot.BlockDiagram, actorDfirRoot, actorId);

            var methodToken = HlsMethodCallAttribute.GetSparseAttributeToken(actorDfirRoot);
            var destToken = HlsMethodCallAttribute.GetSparseAttributeToken(destinationDfirRoot);
            // Copy the HLS method-call attributes from the template onto the copied nodes in the
            // destination. This needs copyInfo, so it must run after the template is copied.
            foreach (var methodCall in actorDfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>().Where(methodcall => (methodcall.HasAttributeStorage(methodToken))))
            {
                methodToken[methodCall].CopyAttributeFieldsTo(
                    destToken[copyInfo.GetMappingFor(methodCall)],
                    new NodeCopyInfo());
            }

            return DecomposedActor.Create(actor, actorDfirRoot, copyInfo);
        }

        /// <summary>
        /// Return a template for the given actor.
        /// </summary>
        /// <param name="actor">The actor to return a template for.</param>
        /// <returns>An actor for the given node.</returns>
        private async Task<DfirRoot> GetActorAsync(Node actor)
        {
            // The type checks are first-match, so their order decides which template a node gets.
            // A node implementing IAsyncDspNodeDfirTransform always uses its own transform, even
            // if it is also one of the types below.
            if (actor is IAsyncDspNodeDfirTransform)
            {
                return await (actor as IAsyncDspNodeDfirTransform).FPGATransformAsync(_compileInfo);
            }

            if (actor is Primitive)
            {
                return GetDfirTemplateForPrimitiveActor(actor);
            }

            if (actor is XilinxIPNode)
            {
                return await (actor as XilinxIPNode).CreateXilinxIPActorDiagramAsync(_compileInfo);
            }

            if (actor is NodeExtension)
            {
                return await _nodeExtensionsFactory.GetNodeExtensionTemplateAsync(actor as NodeExtension);
            }

            if (actor is MethodCall)
            {
                // A method call whose runtime target name contains "__HLS__" becomes an HLS
                // harness. Any other method call becomes a homogeneous clump.
                if (ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString((actor as MethodCall).TargetName).Contains("__HLS__"))
                {
                    return GetHLSClumpActorFromMethodCall((MethodCall)actor);
                }

                return await GetHomogenousClumpActorFromMethodCallAsync((MethodCall)actor);
            }

            if (actor is SimpleClumpNode)
            {
                return await GetSimpleClumpActorAsync(actor);
            }

            if (actor is HomogeneousBuddyClumpNode)
            {
                 return await GetHomogeneousBuddyClumpActorAsync(actor);
            }

            if (actor is StaticScheduleClumpNode)
            {
                return await StaticScheduleClumpGenerator.GetStaticScheduleClumpActorAsync((StaticScheduleClumpNode)actor, this);
            }

            if (actor is FeedbackInputNode)
            {
                return GetFeedbackActor(actor);
            }

            if (actor is Constant)
            {
                return await GetConstantActorAsync(actor);
            }

            if (actor is UnwiredActorClumpNode)
            {
                return await GetSimpleClumpActorAsync(actor);
            }

            if (actor is CompoundArithmeticNode)
            {
                return GetCompoundArithmeticActor(actor);
            }

            if (actor is AlvinNode)
            {
                return await GetAlvinActorAsync((AlvinNode)actor);
            }
            
            // Any node type not matched above gets the generic primitive-style template.
            return GetDfirTemplateForPrimitiveActor(actor);
        }

        /// <summary>
        /// Takes in an actor that is a <see cref="CompoundArithmeticNode"/> and returns a VI template for this actor.
        /// This involves creating an and gate with the same amount of inputs as the compound arithmetic node and and gating
        /// all the data valid values together. This new AND gate is also wired directly to the valid output of the actor.
        /// </summary>
        /// <param name="actor">The actor to build the template from.</param>
        /// <returns>The template for the actor.</returns>
        private DfirRoot GetCompoundArithmeticActor(Node actor)
        {
            var compoundArithClump = DSPDHelpers.CreateSubDfirRoot("Compound arithmetic template", actor.ParentDiagram);
            var originalCompoundNode = actor as CompoundArithmeticNode;
            var newCompoundNode = compoundArithClump.BlockDiagram.CopyNode(originalCompoundNode).GetMappingFor(originalCompoundNode) as CompoundArithmeticNode;
            newCompoundNode.CopyNodeConfiguration(originalCompoundNode);

            // The compound AND gets one input per DSPD-ordered input. The actor's output valid is
            // the AND of all input valids, and only the first output terminal is exposed as Data
            // out 0.
            var inputTerminals = newCompoundNode.DfirRoot.GetActorAttributes(newCompoundNode).InputTerminalsDSPDOrdered;
            var compoundAndNode = DSPDHelpers.CreateCompoundAnd(compoundArithClump.BlockDiagram, inputTerminals.Count());

            DSPDHelpers.CreateAccessorOnTerminal(DSPDHelpers.GetCompoundAndOutputTerminal(compoundAndNode), CycleAccurateHelpers.DataOutValidLabel(0));
            DSPDHelpers.CreateAccessorOnTerminal(newCompoundNode.OutputTerminals.First(), CycleAccurateHelpers.DataOutLabel(0));

            for (int i = 0; i < inputTerminals.Count(); i++)
            {
                WiringHelpers.WireTogether(
                    DataAccessor.Create(
                        compoundArithClump.BlockDiagram,
                        compoundArithClump.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(i), PFTypes.Boolean),
                        Direction.Output).Terminal,
                    DSPDHelpers.GetCompoundAndInputTerminal(compoundAndNode, i),
                    SourceModelIdCollection.Empty,
                    true);

                WiringHelpers.WireTogether(
                    DataAccessor.Create(
                        compoundArithClump.BlockDiagram,
                        compoundArithClump.CreateDataItem(CycleAccurateHelpers.DataInLabel(i), inputTerminals[i].DataType),
                        Direction.Output).Terminal,
                    inputTerminals[i],
                    SourceModelIdCollection.Empty,
                    true);
            }

            return compoundArithClump;
        }

        /// <summary>
        /// Handles a feedback actor.
        /// </summary>
        /// <param name="actor">The actor that should be a FeedbackActor</param>
        /// <returns>A diagram that corresponds to the feedback actor</returns>
        private DfirRoot GetFeedbackActor(Node actor)
        {
            throw new NotImplementedException("getfeedbackactor for node" + actor);
        }

        /// <summary>
        /// Takes a <see cref="HomogeneousBuddyClumpNode"/> and turns it into a template actor.
        /// </summary>
        /// <param name="actor">The Node to turn into a template actor.</param>
        /// <returns>A Dfir root containing the template for the given node.</returns>
        private async Task<DfirRoot> GetHomogeneousBuddyClumpActorAsync(Node actor)
        {
            var homogenousClump = await HomogeneousBuddyClumpActorGenerator.CreateAsync(
                actor as HomogeneousBuddyClumpNode,
                this,
                _compileInfo);

            return homogenousClump.ClumpDfirRoot;
        }

        /// <summary>
        /// Takes a <see cref="SimpleClumpNode"/> or a <see cref="UnwiredActorClumpNode"/> and turns it into a template actor.
        /// </summary>
        /// <param name="actor">The Node to turn into a template actor.</param>
        /// <returns>A Dfir root containing the template for the given node.</returns>
        private async Task<DfirRoot> GetSimpleClumpActorAsync(Node actor)
        {
            // Create the VI and diagram main pieces.
            DfirRoot clumpVI = DSPDHelpers.CreateSubDfirRoot("SimClu_" + actor.UniqueId, actor.DfirRoot.BlockDiagram);
            Diagram clumpDiagram = clumpVI.BlockDiagram;

            // Get the center actor (if there is one.)
            Node centerActor;
            if (actor is SimpleClumpNode)
            {
                centerActor = ((SimpleClumpNode)actor).CenterActorNode();
            }
            else
            {
                centerActor = ((UnwiredActorClumpNode)actor).CenterActorNode();
            }

            // If there is a center actor, create a copy of it and move its children to the outside.  Also
            // build the code within.
            if (centerActor != null)
            {
                // The postfix increment gives each center actor copy a distinct id within this
                // factory instance.
                DecomposedActor centerActorClone = await GetDecomposedActorAsync(centerActor, clumpVI, "Sc" + _simpleClumpCount++ + "Ac:" + (centerActor).ToString().RemoveNationalInstrumentsAndPrimitivePrefix());
                
                DataAccessor inputEnableDataAccessor = HandleInputsOnSimpleClump(centerActorClone, clumpVI);
                // Outputs must be rebuilt before the DataOut accessors are deleted below.
                // HandleOutputsOnSimpleClump reads their source terminals.
                HandleOutputsOnSimpleClump(centerActorClone.DataOut, centerActor, clumpDiagram, clumpVI);

                // Delete the DataOut nodes of the center actor copy.
                foreach (var dataOutValidPair in centerActorClone.DataOut)
                {
                    dataOutValidPair.RemoveFromGraphWithUnwire();
                }

                // The input enable is removed only when no constant input consumed it, so clumps
                // with only tunnel inputs expose no enable.
                if (!inputEnableDataAccessor.Terminal.IsConnected)
                {
                    inputEnableDataAccessor.RemoveFromGraphWithUnwire();
                }
            }
            
            DfirDebugHelpers.DSPDWriteDotFile(clumpVI, "clump VI");
            return clumpVI;
        }

        /// <summary>
        /// Takes care of the input terminals on the given SimpleClump.
        /// </summary>
        /// <param name="centerActor">The center actor of the SimpleClump (can be up to one input on the actor.)</param>
        /// <param name="clumpVI">The VI of the SimpleClump.</param>
        private static DataAccessor HandleInputsOnSimpleClump(DecomposedActor centerActor, DfirRoot clumpVI)
        {
            Diagram diagram = clumpVI.BlockDiagram;

            // Get the input enable, or create one if there wasn't one before.
            DataAccessor inputEnableDataAccessor = centerActor.InputEnable;
            // A center actor without an input enable still gets one, because constant inputs use
            // it as their valid. The caller removes it again if nothing ends up wired to it.
            if (inputEnableDataAccessor == null)
            {
                inputEnableDataAccessor = DataAccessor.Create(diagram, clumpVI.CreateDataItem("Input enable", PFTypes.Boolean), Direction.Output);
            }

            int constantIndex = 0;
            int tunnelIndex = 0;

            // Check for constants before tunnels on the input nodes.
            var inputTerminals = centerActor.Actor.GetActorAttributes().InputDataTerminalsDSPDOrdered;
            var constants = new Constant[inputTerminals.Count];
            var constantArrayForTunnelIndex = new int[inputTerminals.Count];
            // This builds a map from each input position to its external tunnel index, with -1
            // marking a constant input. For example, inputs [tunnel, constant, tunnel] give [0,
            // -1, 1], so the clump exposes only Data in 0 and Data in 1.
            foreach (var actorSourceProducers in inputTerminals.Select(inputTerminal => inputTerminal.GetImmediateSourceTerminal().ParentNode))
            {
                if (actorSourceProducers is Constant)
                {
                    constants[constantIndex] = actorSourceProducers as Constant;
                    constantArrayForTunnelIndex[constantIndex] = -1;
                }
                else if (actorSourceProducers is Tunnel)
                {
                    constants[constantIndex] = null;
                    constantArrayForTunnelIndex[constantIndex] = tunnelIndex++;
                }

                ++constantIndex;
            }

            // The DataOut 'fragments' do not include the enable data and valid items and should stay intact until larger
            // building occurs.
            constantIndex = 0;

            var readyForInputDataAccessors = new List<DataAccessor>(centerActor.DataRFI);

            foreach (var dataIn in centerActor.DataIn)
            {
                // centerActor.DataIn is assumed to be in the same order and count as
                // InputDataTerminalsDSPDOrdered, because both are indexed by constantIndex.
                if (constantArrayForTunnelIndex[constantIndex] != -1)
                {
                    // NOTE: This makes me a bit nervous - I expect there will be compilation
                    // errors if segments need to communicate using data/valid pairs, as we can
                    // replace the ready for input as well.  We need to add checks to determine
                    // if we need to make a PPR piece that holds the ready for input from circuitry.
                    dataIn.ReplaceWithNewDataValidPair(
                        CycleAccurateHelpers.DataInLabel(constantArrayForTunnelIndex[constantIndex]),
                        CycleAccurateHelpers.DataInValidLabel(constantArrayForTunnelIndex[constantIndex]),
                        dataIn.Data.DataItem.DataType);
                }
                else
                {
                    // The constant is copied into the clump and drives the center actor directly,
                    // so it never becomes an external input.
                    var constCopy = diagram.CopyNode(constants[constantIndex]).GetMappingFor(constants[constantIndex]) as Constant;
                    Log.Assert(1648531209u, constCopy != null, "constCopy != null");
                    dataIn.Data.ReplaceAccessorWithNodeConnection(constCopy.OutputTerminal);

                    var readyForInputAccessor = readyForInputDataAccessors.FindAccessorWithLabel(
                        CycleAccurateHelpers.ReadyForInputLabel(constantIndex));

                    if (readyForInputAccessor != null)
                    {
                        // When the center actor has a ready-for-input for this constant input, the
                        // constant's valid becomes input enable AND that ready signal, fed back
                        // through a feedback node.
                        var rfiFeedbackNode = FeedbackNodeCreator.Create(
                            diagram,
                            false,
                            1,
                            InitializationStyle.Never,
                            null,
                            PFTypes.Boolean);

                        readyForInputAccessor.ReplaceAccessorWithNodeConnection(rfiFeedbackNode.InputNode.FeedbackTerminal);
                        
                        // Remove this accessor so that we don't use it unnecessarily below.
                        readyForInputDataAccessors.Remove(readyForInputAccessor);
                        
                        // Wiring the feedback note to the AndPrimitive
                        var andPrimitiveForValid = AndPrimitive.Create(diagram);
                        WiringHelpers.WireTogether(
                            rfiFeedbackNode.OutputNode.OutputTerminal,
                            andPrimitiveForValid.XTerminal,
                            diagram.SourceModelIds);
                        // Wiring the center actor's input enable to the AndPrimitive
                        WiringHelpers.WireTogether(
                            inputEnableDataAccessor.Terminal, 
                            andPrimitiveForValid.YTerminal,
                            SourceModelIdSource.OutputTerminalWithSourceModelId);

                        // Replace the valid of the center actor's dataValidPair with an And of the input enable
                        // and the rfiFeedbackNode's output.
                        dataIn.Valid.ReplaceAccessorWithNodeConnection(andPrimitiveForValid.IsXAndYTerminal);
                    }
                    else
                    {
                        // Without a ready-for-input for this input, the constant is valid whenever
                        // the clump is enabled.
                        dataIn.Valid.ReplaceAccessorWithNodeConnection(inputEnableDataAccessor.Terminal);
                    }
                }

                ++constantIndex;
            }

            // For the ready for inputs that are left over, add a constant BM_TRUE to them or a tunnel
            // depending up on whether they correspond to a valid input tunnel.
            foreach (var remainingReadyForInputAccessor in readyForInputDataAccessors)
            {
                // A leftover ready-for-input is mapped back to its input position by the index in
                // its name. A name without an index is treated as index 0.
                constantIndex = DSPDHelpers.IndexFromName(remainingReadyForInputAccessor.DataItem.Name);
                constantIndex = constantIndex == -1 ? 0 : constantIndex;
                // A tunnel input keeps its ready-for-input under the external tunnel index. A
                // constant input's ready-for-input has nobody outside to drive, so it is removed.
                if (constantArrayForTunnelIndex[constantIndex] != -1)
                {
                    DSPDHelpers.ReplaceAccessorWithNewAccessor(
                        remainingReadyForInputAccessor,
                        CycleAccurateHelpers.ReadyForInputLabel(constantArrayForTunnelIndex[constantIndex]),
                        PFTypes.Boolean);
                }
                else
                {
                    remainingReadyForInputAccessor.RemoveFromGraphWithUnwire();
                }
            }

            return inputEnableDataAccessor;
        }

        /// <summary>
        /// Takes care of the output terminals on the given SimpleClump.
        /// </summary>
        /// <param name="actorDataAccessorsOut">The output data accessors that lead to the outside world.</param>
        /// <param name="centerActor">The center actor of the SimpleClump (can be up to one input on the actor.)</param>
        /// <param name="clumpDiagram">The diagram of the SimpleClump</param>
        /// <param name="clumpVI">The VI of the SimpleClump.</param>
        private static void HandleOutputsOnSimpleClump(IEnumerable<DataValidPair> actorDataAccessorsOut, Node centerActor, Diagram clumpDiagram, DfirRoot clumpVI)
        {
            int outputTerminalIndex = 0;
            int outputAccessorIndex = 0;

            // Get the indeces of the output accessors.
            var actorOutputTerminals = DspDiagramDfirUtilities.GetActorAttributes(centerActor.DfirRoot, centerActor).OutputTerminalsDSPDOrdered;
            var clumpDfirOutputTerminalArrays = new List<int>[actorOutputTerminals.Count];
            int clumpDfirOutputTerminalArrayIndex = 0;
            // For each output terminal this records which external output indices it feeds: one
            // per branch output, or one for a tunnel. For example, output 0 feeding a 2-way branch
            // and output 1 feeding a tunnel gives [[0, 1], [2]].
            foreach (var outputTerminal in actorOutputTerminals)
            {
                var childConsumers = new List<Node>(outputTerminal.GetImmediateSinkTerminals().Select(t => t.ParentNode));
                foreach (var childConsumer in childConsumers)
                {
                    if (childConsumer is BranchNode)
                    {
                        var branch = childConsumer as BranchNode;
                        clumpDfirOutputTerminalArrays[clumpDfirOutputTerminalArrayIndex] = new List<int>();

                        foreach (var childOfBranchNode in branch.OutputTerminals)
                        {
                            clumpDfirOutputTerminalArrays[clumpDfirOutputTerminalArrayIndex].Add(outputAccessorIndex++);
                        }
                    }
                    else if (childConsumer is Tunnel)
                    {
                        clumpDfirOutputTerminalArrays[clumpDfirOutputTerminalArrayIndex] = new List<int> { outputAccessorIndex++ };
                    }
                }

                clumpDfirOutputTerminalArrayIndex++;
            }

            outputTerminalIndex = 0;
            // actorDataAccessorsOut is assumed to follow the same order as
            // OutputTerminalsDSPDOrdered, since both are indexed by outputTerminalIndex.
            foreach (var dataValidPair in actorDataAccessorsOut)
            {
                // Output terminals with neither a branch nor a tunnel consumer keep a null entry
                // and get no external accessors.
                if (clumpDfirOutputTerminalArrays[outputTerminalIndex] != null)
                {
                    Terminal dataOutputTerminal = dataValidPair.Data.Terminal.GetImmediateSourceTerminal();
                    Terminal validOutputTerminal = dataValidPair.Valid.Terminal.GetImmediateSourceTerminal();

                    // Each external index gets its own data/valid accessor pair. All pairs for one
                    // terminal are wired to the same data and valid sources.
                    foreach (var index in clumpDfirOutputTerminalArrays[outputTerminalIndex])
                    {
                        var dataOutAccessor = DataAccessor.Create(
                        clumpDiagram,
                        clumpVI.CreateDataItem(
                            CycleAccurateHelpers.DataOutLabel(index),
                            dataValidPair.Data.DataItem.DataType),
                        Direction.Input);

                        var validOutAccessor = DataAccessor.Create(
                            clumpDiagram,
                            clumpVI.CreateDataItem(
                                CycleAccurateHelpers.DataOutValidLabel(index),
                                dataValidPair.Valid.DataItem.DataType),
                            Direction.Input);

                        WiringHelpers.WireTogether(
                            dataOutAccessor.Terminal,
                            dataOutputTerminal,
                            SourceModelIdCollection.Empty,
                            true);

                        WiringHelpers.WireTogether(
                            validOutAccessor.Terminal,
                            validOutputTerminal,
                            SourceModelIdCollection.Empty,
                            true);
                    }
                }

                outputTerminalIndex++;
            }
        }

        /// <summary>
        /// (Asychronously) builds an Alvin Node into its template form. This includes an HLS Harness VI with the given directives 
        /// and method calls as well as the dependent HLS VI. It is created using either a generated VI, or by using a user's selected VI.
        /// </summary>
        /// <param name="alvin">The Alvin Node</param>
        /// <returns>A Dfir Root that is the DfirRoot of the HLS Harness VI.</returns>
        private async Task<DfirRoot> GetAlvinActorAsync(AlvinNode alvin)
        {
            // Get the target DfirRoot.
            var alvinH = await alvin.GetTargetDfirAsync(_compileInfo.Host);
            List<TerminalInfo> terminals = new List<TerminalInfo>();
            int inputCounter = 0;

            foreach (var terminal in DspDiagramDfirUtilities.GetActorAttributes(alvin).InputTerminalsDSPDOrdered)
            {
                // Find the parameter corresponding to this terminal.
                var methodInfo = alvin.MethodType;
                // First throws if no method parameter has the terminal's name, so every Alvin
                // terminal must match a parameter by name.
                var correspondingParameter = methodInfo.GetParameters().First(p => p.GetName() == terminal.Name);

                // Add the data in DataAccessor to the terminals list.
                terminals.Add(
                    new TerminalInfo(
                        "Data in " + inputCounter++,
                         methodInfo.GetUserVisibleParameterName(correspondingParameter),
                         terminal.DataType,
                         Direction.Input));
            }

            inputCounter = 0;
            var outputTerminals = DspDiagramDfirUtilities.GetActorAttributes(alvin).OutputTerminalsDSPDOrdered;

            // Add the data out DataAccessor to the terminals list.
            foreach (var terminal in outputTerminals)
            {
                // Find the parameter corresponding to this terminal.
                var methodInfo = alvin.MethodType;
                var correspondingParameter = methodInfo.GetParameters().First(p => p.GetName() == terminal.Name);

                terminals.Add(
                    new TerminalInfo(
                        "Data out " + inputCounter++,
                        methodInfo.GetUserVisibleParameterName(correspondingParameter),
                        terminal.DataType,
                        Direction.Output));
            }

            var alvinDfirRoot = GetAlgorithmHarnessViFromActorNode(alvin, alvinH, alvin.TargetName, terminals, alvin.MethodType, alvin.InputMode, alvin.OutputMode);

            // inputCounter now holds the number of outputs, because it was reset before the output
            // loop. The counter logic is built only when there are at least two outputs and their
            // token counts differ; equal rates need no counter.
            if ((inputCounter > 1) && outputTerminals.Any(t => t.GetTokenCount() != outputTerminals.ElementAt(0).GetTokenCount()))
            {
                uint maxTokenCount = outputTerminals.Max(t => t.GetTokenCount());
                var vi = alvinDfirRoot.BlockDiagram;
                var counterClumpDfirRoot = await _compileInfo.GetDfirFromTemplateAsync("DSPD_SCTL_Counter.gcdl", vi);
                var counterDataAccessors = counterClumpDfirRoot.BlockDiagram.Nodes.OfType<DataAccessor>().ToList();
                var copyDict = DSPDHelpers.CopyTemplateViIntoDiagram(alvin, vi, counterClumpDfirRoot, "Alvin Counter" + alvin.UniqueId);

                var zeroConst = DSPDHelpers.FindAccessorWithLabel(counterDataAccessors, "Zero constant");
                // The type is sized for maxTokenCount + 1 so that the zero constant, the rollover
                // count and each compare constant share one type. For example, a maximum of 4
                // tokens needs a type that can hold 5.
                var typeOfConstant = DataTypeHelpers.GetSmallestUnsignedFxpTypeThatCanHoldConstant(maxTokenCount + 1);

                DSPDHelpers.ReplaceAccessorWithDefaultConstantForType(copyDict.GetMappingFor(zeroConst) as DataAccessor, typeOfConstant);

                var tokenAccessor = DSPDHelpers.FindAccessorWithLabel(counterDataAccessors, "Rollover Count");

                DSPDHelpers.ReplaceAccessorWithObjectConstant(
                                    copyDict.GetMappingFor(tokenAccessor) as DataAccessor,
                                    Number.Create((ulong)maxTokenCount),
                                    typeOfConstant);

                var allDataAccessors = vi.Nodes.OfType<DataAccessor>().ToList();
                var dataValidPairWithInnerCountSource = DSPDHelpers.FindAccessorWithLabel(allDataAccessors, CycleAccurateHelpers.DataOutValidLabel(0));
                // Read the source of output 0's valid before the loop below unwires any valid
                // accessors. If output 0 itself has fewer tokens than the maximum, its accessor is
                // unwired there, and this captured terminal is still needed to advance the
                // counter.
                var dataValidPairWithInnerCountSourceT = dataValidPairWithInnerCountSource.Terminal.GetImmediateSourceTerminal();
                var counterAdvancerDataAccessor = DSPDHelpers.FindAccessorWithLabel(counterDataAccessors, "Advance");

                // The counter advances each time output 0 is valid, so it counts the firings of
                // the highest-rate stream. This assumes output 0 carries maxTokenCount tokens.
                DSPDHelpers.ReplaceAccessorWithNodeConnection(copyDict.GetMappingFor(counterAdvancerDataAccessor) as DataAccessor, dataValidPairWithInnerCountSourceT);

                var innerCountAccessor = copyDict.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(counterDataAccessors, "Count")) as DataAccessor;
                // Take the counter's internal source terminal before removing the accessor, so the
                // count can still be wired into the comparisons below.
                var innerCountAccT = innerCountAccessor.Terminal.GetImmediateSourceTerminal();

                innerCountAccessor.RemoveFromGraphWithUnwire();

                var rolloverAccessor = copyDict.GetMappingFor(DSPDHelpers.FindAccessorWithLabel(counterDataAccessors, "Rollover")) as DataAccessor;
                // Same pattern as for the count: keep the source of the rollover signal, then drop
                // its accessor.
                var rolloverAccT = rolloverAccessor.Terminal.GetImmediateSourceTerminal();

                rolloverAccessor.RemoveFromGraphWithUnwire();

                int outIndex = 0;
                foreach (var outTermine in outputTerminals)
                {
                    //finds the first accessor that has input of the specific output terminals, and gets which index
                    // it corresponds to.
                    if (outTermine.GetTokenCount() < maxTokenCount)
                    {

                        var validPair = DSPDHelpers.FindAccessorWithLabel(allDataAccessors, CycleAccurateHelpers.DataOutValidLabel(outIndex)).Terminal;

                        validPair.Unwire();

                        // For an array-based output with N tokens, valid is output 0's valid AND
                        // (count < N). For example, with max 4 and N 2, it is valid on counts 0
                        // and 1 of each group of 4.
                        if (alvin.IsAlvinTerminalArrayBased(outTermine.Name))
                        {
                            var alvinValidAnd = AndPrimitive.Create(vi);
                            WiringHelpers.WireTogether(alvinValidAnd.IsXAndYTerminal, validPair, SourceModelIdSource.OutputTerminalWithSourceModelId);
                            WiringHelpers.WireTogether(alvinValidAnd.XTerminal, dataValidPairWithInnerCountSourceT, SourceModelIdSource.OutputTerminalWithSourceModelId);
                            var conditionA = IsLessPrimitive.Create(vi);
                            WiringHelpers.WireTogether(conditionA.IsXLessThanYTerminal, alvinValidAnd.YTerminal, SourceModelIdSource.OutputTerminalWithSourceModelId);
                            WiringHelpers.WireTogether(conditionA.XTerminal, innerCountAccT, SourceModelIdSource.OutputTerminalWithSourceModelId);
                            DSPDHelpers.CreateObjectConstantOnTerminal(conditionA.YTerminal, Number.Create((ulong)outTermine.GetTokenCount()), typeOfConstant);
                        }
                        else
                        {
                            // A scalar output with fewer tokens is valid only when the counter
                            // rolls over, which is once per maxTokenCount advances.
                            WiringHelpers.WireTogether(validPair, rolloverAccT, SourceModelIdSource.OutputTerminalWithSourceModelId);
                        }
                    }
                    outIndex++;
                }
            }

            return alvinDfirRoot;
        }

        /// <summary>
        /// Creates a VI for a MethodCall node and then calls GetAlgorithmHarnessViFromActorNode to retrieve the DfirRoot of the new HLS Harness VI
        /// </summary>
        /// <param name="actorAsMethodCall">The method call being transformed</param>
        /// <returns>The DfirRoot of the HLS Harness VI</returns>
        private DfirRoot GetHLSClumpActorFromMethodCall(MethodCall actorAsMethodCall)
        {
            DfirRoot algorithmVI = null;

            var methodCallSparseToken = MethodCallImplementationAttributes.GetSparseAttributeToken(actorAsMethodCall.DfirRoot);
            if (methodCallSparseToken != null)
            {
                algorithmVI = methodCallSparseToken[actorAsMethodCall].Implementation;
            }
            // An HLS method call must carry an implementation attribute naming its algorithm VI.
            Log.Assert(2029857974u, algorithmVI != null, "ActorTemplateFactory assertion failure");

            var targetName = actorAsMethodCall.TargetName;

            var methodInfo = algorithmVI.MethodType;

            // For method calls, the user-visible parameter name serves as both the accessor name
            // and the terminal name, giving accessors such as "<name>.data" and "<name>.valid".
            var terminalInfos = actorAsMethodCall.Terminals.Select(
                    term => new { term, termInfo = actorAsMethodCall.GetParameterInfo(term) }).Select(a => new TerminalInfo(
                    actorAsMethodCall.MethodSignature.GetUserVisibleParameterName(a.termInfo),
                    actorAsMethodCall.MethodSignature.GetUserVisibleParameterName(a.termInfo),
                    a.termInfo.GetDataType(),
                    a.term.Direction));
            
            return GetAlgorithmHarnessViFromActorNode(
                actorAsMethodCall,
                algorithmVI,
                ExtendedQualifiedName.CreateDefinitionName(targetName.SourceName, targetName.OwningComponentRuntimeName),
                terminalInfos,
                methodInfo,
                TerminalMode.Implicit,
                TerminalMode.Implicit);
        }

        /// <summary>
        /// Builds an AlgorithmIntegrationNode from the target VI given and wires accessors for the inputs and outputs of instantiated node.
        /// Also sets the dependent DfirRoot on the generated node to the given <paramref name="algorithmVI"/> and retrieves its HLS directives.
        /// </summary>
        /// <param name="actorNode">The node (this node will be modified as well)</param>
        /// <param name="algorithmVI">The target VI</param>
        /// <param name="targetName">The target name of the node</param>
        /// <param name="actorNodeTerminals">The terminals of the node.</param>
        /// <param name="methodInfo">The ValriTor of the node</param>
        /// <param name="inputMode">The input mode of the terminals</param>
        /// <param name="outputMode">The output mode of the terminals</param>
        /// <returns>The DfirRoot of the generated HLS harness VI</returns>
        private DfirRoot GetAlgorithmHarnessViFromActorNode(
            Node actorNode,
            DfirRoot algorithmVI,
            ExtendedQualifiedName targetName,
            IEnumerable<TerminalInfo> actorNodeTerminals,
            ValriTor methodInfo,
            TerminalMode inputMode,
            TerminalMode outputMode)
        {
            Log.Assert(1041437102u, algorithmVI != null, "ActorTemplateFactory assertion failure");
            Log.Assert(3291980678u, algorithmVI.BuildSpec != null, "why no build spec?");

            // Create the harness DfirRoot named after the target.
            var alvinDfirRoot = DSPDHelpers.CreateSubDfirRoot(
                targetName.GetLastStringIdentifier(),
                actorNode.DfirRoot.BlockDiagram);

            // The actor attribute token must exist on the harness root before GetActorAttributes
            // is used on it below.
            alvinDfirRoot.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(DspDiagramAttributeTokenNames.ActorAttributesTokenName);
            // The actor must have a single initiation interval, which is passed to the HLS
            // directives as a uint.
            var ii = (uint)actorNode.DfirRoot.GetActorAttributes(actorNode).InitiationInterval.SingleValue;
            var directives = ClumpingUtilities.GetHlsDirectives(actorNode, ii, _compileInfo);

            directives.InputMode = inputMode;
            directives.OutputMode = outputMode;

            // Create PluginNodeTerminalInfo that describes the terminal count, mode, direction, and data types of the actorNode.
            var pluginNodeTerminalInfo = new PluginNodeTerminalInfo(
                actorNode.Terminals.Select(
                    terminal => new CommonPluginNodeTerminalInfo
                    {
                        DataType = CalculateDataTypeForAlvinNodeTerminal(inputMode, outputMode, terminal),
                        Direction = terminal.Direction,
                        Name = terminal.Name
                    }).ToArray());

            // Create Target VI of the HLS harness
            Node alvinHLSNode = AlgorithmIntegrationNode.Create(
                alvinDfirRoot.BlockDiagram,
                methodInfo,
                targetName,
                directives,
                pluginNodeTerminalInfo);

            // The harness records the algorithm VI it depends on.
            alvinDfirRoot.GetActorAttributes(alvinHLSNode).DependentDfirRoot = algorithmVI;

            // generate HLS metadata, only fields of this type are considered to be coming from HLS config

            var hlsMetadata =  HlsMethodCallAttribute.GetSparseAttributeToken(alvinHLSNode.DfirRoot)[alvinHLSNode];
            hlsMetadata.IsHLSNode = true;
            hlsMetadata.VIName = algorithmVI.LastNameStringIdentifier;

            // Add compound and to Harness VI input side.
            var validInputCount = actorNode.Terminals.Count(t => t.Direction == Direction.Input);
            // The AND is sized by the actor node's input terminals. Its output becomes the HLS
            // node's input valid, so the node runs only when every input is valid.
            var actorInputCompoundNode = DSPDHelpers.CreateCompoundNode(alvinDfirRoot.BlockDiagram, validInputCount, CompoundArithmeticNodeMode.And);

            const string inputValidIdentifier = "input valid";
            const string outputValidIdentifier = "output valid";
            const string readyForInputIdentifier = "ready for input";
            const string outputReadyForOutputIdentifier = "ready for output";

            // Wire input side of Harness VI
            var actorInputEnableTerminal = alvinHLSNode.GetTerminalByName(inputValidIdentifier);
            Log.Assert(3506160807u, actorInputEnableTerminal != null, "ActorTemplateFactory assertion failure");

            WiringHelpers.WireTogether(
                DSPDHelpers.GetCompoundAndOutputTerminal(actorInputCompoundNode),
                actorInputEnableTerminal,
                SourceModelIdCollection.Empty,
                true);

            var actorOutputEnableTerminal = alvinHLSNode.GetTerminalByName(outputValidIdentifier);
            Log.Assert(3486519975u, actorOutputEnableTerminal != null, "ActorTemplateFactory assertion failure");

            var actorReadyInputTerminal = alvinHLSNode.GetTerminalByName(readyForInputIdentifier);
            Log.Assert(1573678268u, actorReadyInputTerminal != null, "ActorTemplateFactory assertion failure");

            var actorReadyForOutputIdentifier = alvinHLSNode.GetTerminalByName(outputReadyForOutputIdentifier);
            Log.Assert(1971983946u, actorReadyForOutputIdentifier != null, "ActorTemplateFactory assertion failure");

            // Ready-for-output is tied to true, so the HLS node is never held back by downstream
            // readiness inside this harness.
            DSPDHelpers.CreateBooleanConstantOnTerminal(actorReadyForOutputIdentifier, true);
            return HlsHarnessActorHandleTerminals(
                actorNodeTerminals,
                alvinDfirRoot,
                actorInputCompoundNode,
                validInputCount,
                actorReadyInputTerminal,
                actorOutputEnableTerminal,
                alvinHLSNode);
        }

        /// <summary>
        /// Calculates the data type for a given Alvin Node terminal using whether the given terminal is an input or
        /// an output, the <paramref name="inputMode"/>, and the <paramref name="outputMode"/>.
        /// </summary>
        /// <param name="inputMode">The input mode of the terminals.</param>
        /// <param name="outputMode">The output mode of the terminals.</param>
        /// <param name="terminal">The terminal to calculate the datatype for.</param>
        /// <returns>The ValriTor of the terminal, possibly the ephemeral type if the terminal was an array and
        /// would be treated as a stream.</returns>
        private static ValriTor CalculateDataTypeForAlvinNodeTerminal(TerminalMode inputMode, TerminalMode outputMode, Terminal terminal)
        {
            var terminalMode = terminal.Direction == Direction.Input ? inputMode : outputMode;
            // Only an array terminal in Stream mode is reduced to its element type; for example,
            // an array of I16 streams as I16. Implicit mode, which method calls use, keeps the
            // array type.
            return terminal.DataType.IsArray() && terminalMode == TerminalMode.Stream ? PFTypes.GetElementTypeUsingEphemeral(terminal.DataType) : terminal.DataType;
        }

        /// <summary>
        /// Does everything needed within the HLS Harness to be able to call the Alvin method inside the HLS VI.
        /// </summary>
        /// <param name="actorNodeTerminals">The terminals of the Alvin Node.</param>
        /// <param name="harnessVI">The Harness VI.</param>
        /// <param name="inputValidOrNode">The Input Valid Node created in GetAlgorithmHarnessViFromActorNode.</param>
        /// <param name="inputCount">The amount of input terminals of the Alvin Node.</param>
        /// <param name="readyForInputTerm">The Ready For Input <see cref="Terminal"/> of the Alvin Node in the Harness VI.</param>
        /// <param name="outputValidTerm">The Output Valid <see cref="Terminal"/> of the Alvin Node in the Harness VI.</param>
        /// <param name="alvin">The Alvin Node to implement.</param>
        /// <returns>The Harness VI with the Alvin method inside itself</returns>
        private DfirRoot HlsHarnessActorHandleTerminals(
            IEnumerable<TerminalInfo> actorNodeTerminals,
            DfirRoot harnessVI,
            Node inputValidOrNode,
            int inputCount,
            Terminal readyForInputTerm,
            Terminal outputValidTerm,
            Node alvin)
        {
            foreach (var terminalInfo in actorNodeTerminals)
            {
                var dataAccessor = terminalInfo.Direction == Direction.Input ?
                    DataAccessor.Create(
                        harnessVI.BlockDiagram,
                        harnessVI.CreateDataItem(terminalInfo.DataAccessorName + ".data", terminalInfo.DataType),
                        Direction.Output) :
                    DataAccessor.Create(
                        harnessVI.BlockDiagram,
                        harnessVI.CreateDataItem(terminalInfo.DataAccessorName + ".data", terminalInfo.DataType),
                        Direction.Input);

                var dataAccessorValidIn = terminalInfo.Direction == Direction.Input ?
                    DataAccessor.Create(
                        harnessVI.BlockDiagram,
                        harnessVI.CreateDataItem(terminalInfo.DataAccessorName + ".valid", PFTypes.Boolean),
                        Direction.Output) :
                    DataAccessor.Create(
                        harnessVI.BlockDiagram,
                        harnessVI.CreateDataItem(terminalInfo.DataAccessorName + ".valid", PFTypes.Boolean),
                        Direction.Input);

                // wire input logic to data accessor OR valid
                if (terminalInfo.Direction == Direction.Input)
                {
                    var dataAccessorReadyAccessorIn = DataAccessor.Create(
                        harnessVI.BlockDiagram,
                        harnessVI.CreateDataItem(terminalInfo.DataAccessorName.Replace("Data in ", "Ready for input "), PFTypes.Boolean),
                        Direction.Input);

                    // Input valids fill the compound AND from the highest slot down. With 3
                    // inputs, the first input goes to slot 2, the second to slot 1 and the third
                    // to slot 0. The number of input TerminalInfos must match validInputCount, or
                    // slots go unwired or the index drops below zero.
                    WiringHelpers.WireTogether(
                        dataAccessorValidIn.Terminal,
                        DSPDHelpers.GetCompoundAndInputTerminal(inputValidOrNode, inputCount - 1),
                        SourceModelIdCollection.Empty,
                        false);

                    inputCount--;

                    // Every input's ready-for-input accessor is driven from the one
                    // ready-for-input terminal of the HLS node, so all inputs are accepted or
                    // stalled together.
                    WiringHelpers.WireTogether(
                        dataAccessorReadyAccessorIn.Terminal,
                        readyForInputTerm,
                        SourceModelIdCollection.Empty,
                        true);
                }
                else
                {
                    // Every output's valid accessor is driven from the single output-valid
                    // terminal of the HLS node.
                    WiringHelpers.WireTogether(
                        outputValidTerm,
                        dataAccessorValidIn.Terminal,
                        SourceModelIdCollection.Empty,
                        true);
                }

                var alvinTerminal = alvin.GetTerminalByName(terminalInfo.AlvinTerminalName);

                WiringHelpers.WireTogether(dataAccessor.Terminal, alvinTerminal,
                    SourceModelIdCollection.Empty, true);
            }

            // The breadcrumb key comes from a counter shared with homogeneous clumps, so each
            // harness in this factory gets a distinct "HLS_n" key.
            DSPDHelpers.UpdateBreadcrumbs(harnessVI.BlockDiagram, "HLS_" + _hlsAndHomogeneousClumpCount++);
            return harnessVI;
        }

        /// <summary>
        /// Builds the template for a method call that is not an HLS call, using a homogeneous clump.
        /// </summary>
        /// <param name="actorAsMethodCall">The method call being transformed</param>
        /// <returns>The DfirRoot of the generated actor.</returns>
        private async Task<DfirRoot> GetHomogenousClumpActorFromMethodCallAsync(MethodCall actorAsMethodCall)
        {
            var homogenousClump = await HomogenousClumpActorGenerator.CreateAsync(actorAsMethodCall, this);
            return homogenousClump.ActorDfir;
        }

        /// <summary>
        /// Builds a template for a <see cref="Constant"/> actor whose output is always valid when enabled.
        /// </summary>
        /// <param name="actor">The constant to build the template from.</param>
        /// <returns>The template for the actor.</returns>
        private Task<DfirRoot> GetConstantActorAsync(Node actor)
        {
            var constant = actor as Constant;
            var constantVI = DSPDHelpers.CreateSubDfirRoot("Constant_" + actor.UniqueId, actor.ParentDiagram);

            DSPDHelpers.CreateAccessorOnTerminal(
                DSPDHelpers.CreateAccessor(constantVI, PFTypes.Boolean, Direction.Output, "Input enable").Terminal,
                CycleAccurateHelpers.DataOutValidLabel(0));

            // Data out 0 always carries the constant's value in its own output type.
            DSPDHelpers.CreateObjectConstantOnTerminal(
                DSPDHelpers.CreateAccessor(constantVI, constant.OutputTerminal.DataType, Direction.Input, CycleAccurateHelpers.DataOutLabel(0)).Terminal,
                constant.Value,
                constant.OutputTerminal.DataType);

            return Task.FromResult(constantVI);
        }

        /// <summary>
        /// Sets up an actor so that it can actually be built down the road.  Primitives are handled by converting them to VIs, and
        /// clumps are handled by sticking their contents into the clump's node.  This method does the job of making Dfir roots for primitives
        /// that will be used as opaque references to target elements (see <see cref="GetAlvinActorAsync"/> or <see cref="GetSimpleClumpActorAsync"/>).
        /// </summary>
        /// <param name="dspdNode">The node from the original Dfir structure.</param>
        /// <returns>A Dfir element that we can now build.</returns>
        private DfirRoot GetDfirTemplateForPrimitiveActor(Node dspdNode)
        {
            // Check if it is a primitive.
            var primNode = dspdNode as Primitive;

            // Create the VI and diagram
            string name = primNode != null ? primNode.TypeSpecificData.ResourceName : dspdNode.GetType().Name;
            // The name combines the primitive's resource name, or the node type name for
            // non-primitives, with UniqueId so that templates do not collide.
            DfirRoot primVI = DSPDHelpers.CreateSubDfirRoot(name + "_" + dspdNode.UniqueId, dspdNode.DfirRoot.BlockDiagram);
            Diagram primDiagram = primVI.BlockDiagram;
            var actorAttributes = dspdNode.DfirRoot.GetActorAttributes(dspdNode);

            // Need to know about inputs and outputs.
            var copyInfo = primDiagram.CopyNode(dspdNode);

            // Now build VIs.  Make a trivial AND of the input valids.
            var validInput = Constant.Create(primDiagram, true, PFTypes.Boolean);
            var andOfValids = DSPDHelpers.CreateCompoundAnd(primDiagram, actorAttributes.InputTerminalsDSPDOrdered.Count);
            int i = 0;
            foreach (var itDct in actorAttributes.InputTerminalsDSPDOrdered)
            {
                DSPDHelpers.CreateAccessorOnTerminal(copyInfo.GetMappingFor(itDct), CycleAccurateHelpers.DataInLabel(i));
                // Every input's ready-for-input is driven by constant true, so this template never
                // stalls its producers.
                DSPDHelpers.CreateAccessorOnTerminal(validInput.OutputTerminal, CycleAccurateHelpers.ReadyForInputLabel(i));
                WiringHelpers.WireTogether(
                    DataAccessor.Create(
                        primVI.BlockDiagram,
                        primVI.CreateDataItem(CycleAccurateHelpers.DataInValidLabel(i), PFTypes.Boolean),
                        Direction.Output).Terminal,
                    DSPDHelpers.GetCompoundAndInputTerminal(andOfValids, i),
                    SourceModelIdCollection.Empty,
                    true);

                i++;
            }

            // The output mappings are gathered from the copy so that override attributes move from
            // the original outputs to the copied ones below.
            var originalOutputs = actorAttributes.OutputTerminalsDSPDOrdered.Select(copyInfo.GetMappingFor);
            i = 0;
            foreach (var otDct in actorAttributes.OutputTerminalsDSPDOrdered)
            {
                DSPDHelpers.CreateAccessorOnTerminal(copyInfo.GetMappingFor(otDct), CycleAccurateHelpers.DataOutLabel(i));
                // Every output shares one valid, the AND of all input valids, so all outputs
                // become valid together.
                WiringHelpers.WireTogether(
                    DataAccessor.Create(
                        primVI.BlockDiagram,
                        primVI.CreateDataItem(CycleAccurateHelpers.DataOutValidLabel(i), PFTypes.Boolean),
                        Direction.Input).Terminal,
                    DSPDHelpers.GetCompoundAndOutputTerminal(andOfValids),
                    SourceModelIdCollection.Empty,
                    true);
                i++;
            }

            DSPDHelpers.TransferOverrideAttribute(
                actorAttributes.OutputTerminalsDSPDOrdered,
                new List<Terminal>(originalOutputs));

            return primVI;
        }
    }
}
