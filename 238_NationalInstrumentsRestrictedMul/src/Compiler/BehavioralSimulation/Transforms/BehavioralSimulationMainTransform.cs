using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Compiler.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Transforms
{
    /// <summary>
    /// Transform for performing behavioral simulation of a DSP Diagram.
    /// The entire simulation occurs at MPA. We only do a little bit of work here,
    /// but any remaining tasks will be done at MPA.
    /// </summary>
    public class BehavioralSimulationMainTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Reference to a simulation options interface.
        /// </summary>
        private readonly ISimulationOptions _simulationOptions;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="simulationOptions">Simulation options to use.</param>
        public BehavioralSimulationMainTransform(ISimulationOptions simulationOptions)
        {
            _simulationOptions = simulationOptions;
        }

        /// <inheritdoc/>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Checked before anything below touches the diagram, so an abandoned compile returns
            // with the DFIR unchanged.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // An empty diagram only gets the state-machine shell for the connector pane. None of
            // the attribute changes, cleanup passes or node transforms below run for it.
            if (!dfirRoot.BlockDiagram.Nodes.Any())
            {
                BehavioralSimulationStateMachine.TransformEmptyDiagram(dfirRoot, _simulationOptions.ConnectorPane);
                return;
            }

            // Read once here. The asynchronous DDS, DFT, FFT, FIR and plugin transforms take it
            // whole, and the Alvin transform takes only its Host.
            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            // The node cache filled by CacheMrdNodes lives on these attributes until
            // ResolveTerminalMappings clears it at the end of this method.
            var attributes = DspDiagramDfirUtilities.GetBehavioralSimulationAttributes(dfirRoot);
            FpgaSimulationAttributes.SetIncludeFpgaBehavioralSimulationTransformsAttribute(dfirRoot, false);
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, DspDiagramMessages.BehavioralSimulationTransformCategory);

            dfirRoot.Reentrancy = Reentrancy.SingleReentrant;

            // Get rid of branches
            dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<BranchNode>()
                .Where(branch => branch.InTerm.IsConnected)
                .ToArray()
                .SafeForEach(BranchNode.ReplaceBranchNodeWithWireNode);

            // Remove pipeline one-input nodes so the AAR node pass doesn't see two producers for a single output.
            dfirRoot.BlockDiagram.GetAllNodes()
                .OfType<AccessPatternEnforcerNode>()
                .ToArray()
                .SafeForEach(DSPDHelpers.ConnectAroundAndRemoveOneInputNode);

            // Cache all MRD nodes now. After this we will start the TMA transforms and may
            // trash some mrd nodes. Caching will give us a list of all nodes we start with.
            attributes.CacheMrdNodes(dfirRoot);

            // Need to examine boolean array/boolean conversion to number nodes. These must always convert
            // from boolean->I16.
            ForceBooleanArrayToNumberOutputType.ForceTypeBooleanArrayToNumber(dfirRoot);

            // Let's use the existing framework to truncate-off all output-side terminals of data port nodes
            BehavioralSimulationOptimizeSinkNodes.OptimizeSinkNodes(dfirRoot);

            // clump nodes can be very problematic for simulation (and they shouldn't exist anyways).
            // If the node really must function to enforce code generation order, we can add that back in
            // manually. All of them should go unless we find a good reason otherwise
            BehavioralSimulationClumpNode.TransformClumpNodes(dfirRoot);

            // Snapshot taken before sandboxes, numeric profiling and the state machine add nodes,
            // so only nodes present now get multirate harnesses. It scans only top-level Nodes,
            // unlike the GetAllNodes passes above, and ToArray fixes the set so later edits do not
            // change it.
            var allNodes = dfirRoot.BlockDiagram.Nodes
                                   .NotOfType<Wire, Node>()
                                   .Where(node => node.GetActorAttributes().RequiresMultirateHarness)
                                   .ToArray();

            // at this point in the transform, any nodes which would require harnesses (supervisory nodes, MRD nodes)
            // should have the sandbox node injected, along with a loop. This essentially captures the MCE synthetic
            // loop node and boils it down to availble valid states.
            BehavioralSimulationNodeSandbox.InjectNodeSandboxes(dfirRoot);

            // Runs after sandbox injection and is the only step in this method that is handed the
            // cancellation token.
            BehavioralSimulationNumericProfiling.ExecuteNumericProfilingTransforms(dfirRoot, cancellationToken);

            // All MRD nodes will need to inject dynamic signals
            // early (and conservatively), then cancel as needed.
            BehavioralSimulationStateMachine.InjectStateMachine(dfirRoot, _simulationOptions);
            // Uses the earlier snapshot rather than a fresh scan, so nodes added by sandboxing,
            // profiling or the state machine are not harnessed here.
            BehavioralSimulationMultipleRateNode.InjectMultirateHarnesses(dfirRoot, allNodes);

            // Add any debug points that may exist.
            BehavioralSimulationDebugging.InjectDebugPoints(dfirRoot);

            // Now we can start transforming our actual MRD nodes. Use our local cache
            // of nodes to avoid issues if our transforms trash some MRD nodes.
            var mrdNodes = attributes.MrdNodes;
            // Each transform picks its own node type out of the same cached list. The list is not
            // rebuilt between these steps, so their order decides which diagram shape each one
            // sees.
            BehavioralSimulationInputPort.TransformInputPorts(dfirRoot, mrdNodes);
            BehavioralSimulationStreamConstant.TransformStreamConstants(dfirRoot, mrdNodes);
            BehavioralSimulationCounter.TransformCounters(dfirRoot, mrdNodes);
            BehavioralSimulationLookupTable.TransformLookupTables(dfirRoot, mrdNodes);
            BehavioralSimulationAggregate.TransformAggregateNodes(dfirRoot, mrdNodes);
            BehavioralSimulationDisaggregate.TransformDisaggregateNodes(dfirRoot, mrdNodes);
            BehavioralSimulationDownsample.TransformDownsampleNodes(dfirRoot, mrdNodes);
            BehavioralSimulationUpsample.TransformUpsampleNodes(dfirRoot, mrdNodes);
            BehavioralSimulationReverseStream.TransformReverseStreamNodes(dfirRoot, mrdNodes);
            BehavioralSimulationInterleaveStream.TransformInterleaveNodes(dfirRoot, mrdNodes);
            BehavioralSimulationDistributeStream.TransformDistributeStreamNodes(dfirRoot, mrdNodes);
            BehavioralSimulationStreamNodes.TransformStreamNodes(dfirRoot, mrdNodes);
            BehavioralSimulationMux.TransformMuxNodes(dfirRoot, mrdNodes);
            BehavioralSimulationStreamMaxMin.TransformStreamMaxMinNodes(dfirRoot, mrdNodes);
            BehavioralSimulationStreamToArray.TransformStreamToArrayNodes(dfirRoot, mrdNodes);
            BehavioralSimulationArrayToStream.TransformArrayToStreamNodes(dfirRoot, mrdNodes);
            BehavioralSimulationParameterToData.TransformParameterToDataNodes(dfirRoot, mrdNodes);
            BehavioralSimulationBitSlice.TransformBitSliceNodes(dfirRoot, mrdNodes);
            BehavioralSimulationRotate.TransformRotateNodes(dfirRoot, mrdNodes);
            BehavioralSimulationRotateWithCarry.TransformRotateWithCarryNodes(dfirRoot, mrdNodes);
            // These transforms are awaited one at a time, so each sees the diagram left by the one
            // before. ConfigureAwait(false) lets the rest of this method continue off the calling
            // context.
            await BehavioralSimulationDDS.TransformDdsNodesAsync(dfirRoot, mrdNodes, compileInfo).ConfigureAwait(false);
            await BehavioralSimulationDFT.TransformDftNodesAsync(dfirRoot, mrdNodes, compileInfo).ConfigureAwait(false);
            await BehavioralSimulationFFT.TransformFftNodesAsync(dfirRoot, mrdNodes, compileInfo).ConfigureAwait(false);
            await BehavioralSimulationFIR.TransformFirNodesAsync(dfirRoot, mrdNodes, compileInfo).ConfigureAwait(false);
            BehavioralSimulationSubdiagram.TransformSubdiagramNodes(dfirRoot, mrdNodes);
            await BehavioralSimulationPluginNodes.TransformPluginNodesAsync(dfirRoot, mrdNodes, compileInfo).ConfigureAwait(false);
            // Only the Host from compileInfo is passed here, not the whole compile info.
            await BehavioralSimulationAlvin.TransformAlvinNodesAsync(dfirRoot, mrdNodes, compileInfo.Host).ConfigureAwait(false);
            BehavioralSimulationDataProbe.TransformDataProbes(dfirRoot, mrdNodes);

            // we count on bit eater nodes existing after incoming bits are actually consumed.
            // They may or may not be at this point, so optimize away the extra bit eaters
            // anywhere that tokens were actually consumed. What remains must have not
            // existed as true consumers of tokens in the original diagram.
            BehavioralSimulationBitEater.TransformBitEaterNodes(dfirRoot);

            // Replace output terminals with dummy output terminals where dummy terminals
            // were added on the compiler output terminals.
            BehavioralSimulationOutputPort.TransformOutputPorts(dfirRoot, mrdNodes);

            // We MUST resolve any delay offsets found for delay nodes
            BehavioralSimulationDelay.TransformDelayNodes(dfirRoot, mrdNodes);

            // Handle any terminal count proxies. These need to be dead at
            // this point or else we still have a diagram dependency on supervisory
            // rates.
            BehavioralSimulationResolveTokenCountProxies.ResolveTokenCountProxies(dfirRoot);

            // clear out our cache of MRD nodes and optimization info
            attributes.ResolveTerminalMappings();

            // Clean up any debug point artifacts.
            BehavioralSimulationDebugging.ResolveDebuggingArtifacts(dfirRoot);
        }
    }
}
